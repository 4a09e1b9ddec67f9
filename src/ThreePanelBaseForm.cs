/*
 * Builds a dialog frame for derived forms to fill. A 48-pixel header is docked at the top,
 * kryptonPanel1 is placed just below it at y 49, and a 40-pixel strip is docked at the bottom
 * holding OK and Cancel. Cancel returns DialogResult.Cancel and is the form's CancelButton, so
 * Escape closes the dialog; OK is given no result here.
 */
namespace TelreRo.HomeManager
{
    using System.Drawing;
    using System.Windows.Forms;
    using Krypton.Toolkit;

    /// <summary>
    /// A dialog in three parts: a title across the top, the derived form's panel below it and a
    /// strip with OK and Cancel at the bottom.
    /// </summary>
    public class ThreePanelBaseForm : KryptonForm
    {
        protected KryptonHeader lblTitle;
        protected KryptonPanel kryptonPanel1;
        protected KryptonButton btnOk;
        protected KryptonButton btnCancel;
        private readonly Panel _buttonStrip;

        public ThreePanelBaseForm()
        {
            lblTitle = new KryptonHeader { Dock = DockStyle.Top, Height = 48, Name = "lblTitle" };
            kryptonPanel1 = new KryptonPanel { Location = new Point(0, 49), Name = "kryptonPanel1" };
            // Both buttons are anchored top-right, so they follow the strip's right edge as the
            // form widens. In the 200-wide strip, Cancel ends at 112 + 80 = 192, leaving 8 pixels.
            btnOk = new KryptonButton { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(24, 8), Size = new Size(80, 25), Name = "btnOk" };
            btnCancel = new KryptonButton { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(112, 8), Size = new Size(80, 25), Name = "btnCancel" };
            btnCancel.DialogResult = DialogResult.Cancel;
            _buttonStrip = new Panel { Size = new Size(200, 40), Dock = DockStyle.Bottom };
            _buttonStrip.Controls.Add(btnOk);
            _buttonStrip.Controls.Add(btnCancel);
            Controls.Add(kryptonPanel1);
            Controls.Add(_buttonStrip);
            Controls.Add(lblTitle);
            CancelButton = btnCancel;
        }
    }
}
