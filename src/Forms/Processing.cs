/*
 * Shows a topmost progress window for a long loop run on the UI thread: set MaxIncrement, then
 * call Increment per item; each call pumps messages so the window repaints.
 */
namespace TelreRo.HomeManager.Forms
{
    using System;
    using System.Windows.Forms;
    using Krypton.Toolkit;

    /// <summary>
    /// Progress dialog shown while pictures are imported.
    /// </summary>
    public partial class Processing : KryptonForm
	{
		public Processing()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Application.DoEvents();
		}

        public int MaxIncrement
        {
            get { return _progressBar1.Maximum; }
            set { _progressBar1.Maximum = value; }
        }

        public void Increment(int incrementValue)
        {
            _progressBar1.Increment(incrementValue);
            // With MaxIncrement 40, three Increment(1) calls show "Processing 3 of 40".
            _labelMessage.Text = "Processing " + _progressBar1.Value.ToString() + " of " +
                MaxIncrement.ToString();
            Application.DoEvents();
        }
    }
}
