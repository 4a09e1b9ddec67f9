namespace TelreRo.HomeManager.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Krypton.Toolkit;

    public partial class Processing
    {
        private System.Windows.Forms.Label _labelMessage;
        private Krypton.Toolkit.KryptonPanel _kryptonPanel1;
        private System.Windows.Forms.Label _labelProcessingMessage;
        private System.Windows.Forms.ProgressBar _progressBar1;
        private System.ComponentModel.Container components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._labelMessage = new System.Windows.Forms.Label();
            this._kryptonPanel1 = new Krypton.Toolkit.KryptonPanel();
            this._labelProcessingMessage = new System.Windows.Forms.Label();
            this._progressBar1 = new System.Windows.Forms.ProgressBar();
            this._kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelMessage
            // 
            this._labelMessage.Location = new System.Drawing.Point(8, 104);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Size = new System.Drawing.Size(304, 16);
            this._labelMessage.TabIndex = 2;
            // 
            // _kryptonPanel1
            // 
            this._kryptonPanel1.Controls.Add(this._labelProcessingMessage);
            this._kryptonPanel1.Controls.Add(this._progressBar1);
            this._kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this._kryptonPanel1.Name = "_kryptonPanel1";
            this._kryptonPanel1.PanelBackStyle = Krypton.Toolkit.PaletteBackStyle.TabOneNote;
            this._kryptonPanel1.Size = new System.Drawing.Size(322, 142);
            this._kryptonPanel1.TabIndex = 3;
            // 
            // _labelProcessingMessage
            // 
            this._labelProcessingMessage.BackColor = System.Drawing.Color.Transparent;
            this._labelProcessingMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelProcessingMessage.Location = new System.Drawing.Point(9, 40);
            this._labelProcessingMessage.Name = "_labelProcessingMessage";
            this._labelProcessingMessage.Size = new System.Drawing.Size(304, 32);
            this._labelProcessingMessage.TabIndex = 3;
            this._labelProcessingMessage.Text = "Home Manager is importing your pictures...";
            // 
            // _progressBar1
            // 
            this._progressBar1.Location = new System.Drawing.Point(9, 80);
            this._progressBar1.Name = "_progressBar1";
            this._progressBar1.Size = new System.Drawing.Size(304, 23);
            this._progressBar1.Step = 1;
            this._progressBar1.TabIndex = 2;
            // 
            // Processing
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(322, 142);
            this.Controls.Add(this._labelMessage);
            this.Controls.Add(this._kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Processing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Processing";
            this.TopMost = true;
            this._kryptonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
