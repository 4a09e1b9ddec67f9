// Stand-in for Krypton.Toolkit, which no registry serves: plain Windows Forms controls with only
// the members this program's forms use.
namespace Krypton.Toolkit
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Nothing in this stub reads the style, so it changes nothing, whereas Krypton draws the panel
    /// background in the chosen palette style.
    /// </summary>
    public enum PaletteBackStyle
    {
        TabOneNote
    }

    /// <summary>
    /// This stub is an empty Form with plain Windows borders, unlike Krypton, which draws its own
    /// palette-styled caption and border.
    /// </summary>
    public class KryptonForm : Form
    {
    }

    public class KryptonPanel : Panel
    {
        public PaletteBackStyle PanelBackStyle { get; set; }
    }

    /// <summary>
    /// In this stub the button derives from Button, so Find&lt;Button&gt; locates it. The Krypton
    /// button does not derive from Button.
    /// </summary>
    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ButtonValues(this);
        }

        public ButtonValues Values { get; }
    }

    public class ButtonValues
    {
        private readonly Button _owner;

        public ButtonValues(Button owner)
        {
            _owner = owner;
        }

        public string Text
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public string ExtraText { get; set; }

        public Image Image
        {
            get { return _owner.Image; }
            set { _owner.Image = value; }
        }

        public ButtonImageStates ImageStates { get; } = new ButtonImageStates();
    }

    public class ButtonImageStates
    {
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedPressed { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>
    /// A title strip: the image on the left, the heading in bold and the description below it.
    /// </summary>
    public class KryptonHeader : Control
    {
        public KryptonHeader()
        {
            Values = new HeaderValues(this);
            BackColor = SystemColors.ControlDark;
            ForeColor = SystemColors.ControlLightLight;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public HeaderValues Values { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 6;
            if (Values.Image != null)
            {
                e.Graphics.DrawImage(Values.Image, x, (Height - Values.Image.Height) / 2);
                x += Values.Image.Width + 6;
            }
            using (var heading = new Font(Font.FontFamily, 11F, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Text, heading, new Point(x, 6), ForeColor);
            }
            TextRenderer.DrawText(e.Graphics, Values.Description, Font, new Point(x, 28), ForeColor);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    public class HeaderValues
    {
        private readonly KryptonHeader _owner;
        private string _description = string.Empty;
        private Image _image;

        public HeaderValues(KryptonHeader owner)
        {
            _owner = owner;
        }

        public string Heading
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; _owner.Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _owner.Invalidate(); }
        }
    }
}
