namespace TelreRo.Common.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// An information message box with an OK button.
    /// </summary>
    public static class MessageBoxInformation
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
