namespace TelreRo.UI.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The keys a <see cref="HighlightingTextBox"/> lets through.
    /// </summary>
    public enum EnforcedDataType
    {
        Any,
        Decimal
    }

    /// <summary>
    /// A text box that takes FocusColor and shows its StatusBarText while it has the focus, and
    /// can let only the keys of a decimal number through.
    /// </summary>
    public class HighlightingTextBox : TextBox
    {
        public EnforcedDataType AllowKeysType { get; set; }

        public Color FocusColor { get; set; }

        public Color NormalColor { get; set; }

        public StatusBar StatusBar { get; set; }

        public int PanelNumber { get; set; }

        public string StatusBarText { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (AllowKeysType == EnforcedDataType.Decimal &&
                !(char.IsDigit(e.KeyChar) || e.KeyChar == '.' || char.IsControl(e.KeyChar)))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            if (FocusColor != Color.Empty)
            {
                BackColor = FocusColor;
            }
            if (StatusBar != null)
            {
                StatusBar.Panels[PanelNumber].Text = StatusBarText;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            BackColor = NormalColor;
            base.OnLeave(e);
        }
    }
}
