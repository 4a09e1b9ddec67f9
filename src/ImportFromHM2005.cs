using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TelreRo.Common.Forms;
using TelreRo.HomeManager.BLL;

namespace TelreRo.HomeManager
{
	public class ImportFromHM2005 : TelreRo.HomeManager.ThreePanelBaseForm
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private TelreRo.HomeManager.BLL.HM2005Importer importer;
		private int recordsadded = 0;
		private int recordsskipped = 0;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelRecordsSkipped;
		private System.Windows.Forms.Label labelRecordsAdded;
		private System.Windows.Forms.Label labelFileInfo;
		private Krypton.Toolkit.KryptonButton btnBrowse;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.Label labelMessage;
		private System.ComponentModel.Container components = null;

		public ImportFromHM2005()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public int MaxIncrement
		{
			get
			{
				return this.progressBar1.Maximum;
			}
			set
			{
				this.progressBar1.Maximum = value;
			}
		}

		public void Increment(int incrementValue)
		{
			this.progressBar1.Increment(incrementValue);	
			this.labelMessage.Text = "Processing " + this.progressBar1.Value + " of " + MaxIncrement.ToString();
			System.Windows.Forms.Application.DoEvents();		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelRecordsSkipped = new System.Windows.Forms.Label();
            this.labelRecordsAdded = new System.Windows.Forms.Label();
            this.labelFileInfo = new System.Windows.Forms.Label();
            this.btnBrowse = new Krypton.Toolkit.KryptonButton();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.progressBar1);
            this.kryptonPanel1.Controls.Add(this.labelRecordsSkipped);
            this.kryptonPanel1.Controls.Add(this.labelRecordsAdded);
            this.kryptonPanel1.Controls.Add(this.labelFileInfo);
            this.kryptonPanel1.Controls.Add(this.btnBrowse);
            this.kryptonPanel1.Controls.Add(this.txtFile);
            this.kryptonPanel1.Controls.Add(this.labelFile);
            this.kryptonPanel1.Controls.Add(this.labelMessage);
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 49);
            this.kryptonPanel1.Size = new System.Drawing.Size(418, 182);
            // 
            // btnOk
            // 
            this.btnOk.Text = "Import";
            this.btnOk.Values.ExtraText = "";
            this.btnOk.Values.Image = null;
            this.btnOk.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOk.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOk.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOk.Values.Text = "Import";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Values.ExtraText = "";
            this.btnCancel.Values.Image = null;
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = "Cancel";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(418, 48);
            this.lblTitle.Text = "Import from your Home Manager 2005 Inventory";
            this.lblTitle.Values.Description = "";
            this.lblTitle.Values.Heading = "Import from your Home Manager 2005 Inventory";
            this.lblTitle.Values.Image = null;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 95);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(400, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 18;
            // 
            // labelRecordsSkipped
            // 
            this.labelRecordsSkipped.BackColor = System.Drawing.Color.Transparent;
            this.labelRecordsSkipped.Location = new System.Drawing.Point(8, 143);
            this.labelRecordsSkipped.Name = "labelRecordsSkipped";
            this.labelRecordsSkipped.Size = new System.Drawing.Size(392, 16);
            this.labelRecordsSkipped.TabIndex = 25;
            this.labelRecordsSkipped.Text = "Records skipped: 0";
            // 
            // labelRecordsAdded
            // 
            this.labelRecordsAdded.BackColor = System.Drawing.Color.Transparent;
            this.labelRecordsAdded.Location = new System.Drawing.Point(8, 125);
            this.labelRecordsAdded.Name = "labelRecordsAdded";
            this.labelRecordsAdded.Size = new System.Drawing.Size(392, 16);
            this.labelRecordsAdded.TabIndex = 24;
            this.labelRecordsAdded.Text = "Records imported: 0";
            // 
            // labelFileInfo
            // 
            this.labelFileInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelFileInfo.Location = new System.Drawing.Point(8, 53);
            this.labelFileInfo.Name = "labelFileInfo";
            this.labelFileInfo.Size = new System.Drawing.Size(400, 25);
            this.labelFileInfo.TabIndex = 23;
            // 
            // btnBrowse
            // 
            this.btnBrowse.AutoSize = true;
            this.btnBrowse.Location = new System.Drawing.Point(334, 30);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(76, 23);
            this.btnBrowse.TabIndex = 22;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Values.ExtraText = "";
            this.btnBrowse.Values.Image = null;
            this.btnBrowse.Values.ImageStates.ImageCheckedNormal = null;
            this.btnBrowse.Values.ImageStates.ImageCheckedPressed = null;
            this.btnBrowse.Values.ImageStates.ImageCheckedTracking = null;
            this.btnBrowse.Values.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFile
            // 
            this.txtFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFile.Location = new System.Drawing.Point(8, 31);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(320, 20);
            this.txtFile.TabIndex = 21;
            this.txtFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFile_KeyUp);
            // 
            // labelFile
            // 
            this.labelFile.BackColor = System.Drawing.Color.Transparent;
            this.labelFile.Location = new System.Drawing.Point(8, 16);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(88, 23);
            this.labelFile.TabIndex = 20;
            this.labelFile.Text = "Import file:";
            // 
            // labelMessage
            // 
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelMessage.Location = new System.Drawing.Point(8, 80);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(400, 16);
            this.labelMessage.TabIndex = 19;
            this.labelMessage.Text = "Please wait while Home Manager imports your inventory.";
            // 
            // ImportFromHM2005
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(418, 272);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportFromHM2005";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import from previous version";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ImportFromHM2005_Load);
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtFile.Text = openFileDialog1.FileName;
				CheckFile();
			}
		}

		private void txtFile_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckFile();
		}

		private void CheckFile(){
			try
			{
                if(File.Exists(txtFile.Text) && txtFile.Text.ToLower().EndsWith("hdb"))
			    {
				  HomeInventory2005 homeinventory2005 = new HomeInventory2005(txtFile.Text);
				  homeinventory2005.LoadAll();
				  if(homeinventory2005.RowCount > 0)
				  {
					labelFileInfo.Text = "The selected file contains " + homeinventory2005.RowCount.ToString() + " inventory items to be imported."; 
					progressBar1.Maximum = homeinventory2005.RowCount;
				  }
				  else
				  {
					labelFileInfo.Text = "The selected file does not contain any inventory items."; 
				  }
			    }
			}
			catch
			{
				labelFileInfo.Text = "Home Manager was unable to read the selected file.  Please select a Home Manager 2005 data file";
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{	
			btnOk.Enabled = false;

			try
			{
				if(File.Exists(txtFile.Text) && txtFile.Text.ToLower().EndsWith("hdb"))
				{	
					recordsadded = 0;
					recordsskipped = 0;
					progressBar1.Value = 0;
					labelMessage.Visible = true;
					progressBar1.Visible = true;
					Cursor.Current = Cursors.WaitCursor;
					importer.Import(txtFile.Text);

					string msg;
					msg = recordsadded.ToString() + " items imported";
					msg = msg + Environment.NewLine + recordsskipped.ToString() + " items skipped";
					MessageBoxInformation.Show(msg, "Finished");
					this.Close();
				}
				else
				{
					MessageBoxInformation.Show("Unable to locate the file.  Please select a file using the Browse button.", "Missing file");
				}
			}		
			catch
			{	
				Cursor.Current = Cursors.Default;
				labelMessage.Visible = false;
				progressBar1.Visible = false;
				string msg = "Home Manager was unable to identify the selected file.  Please select a Home Manager 2005 file.";
				MessageBoxInformation.Show(msg, "0 records imported");
				btnOk.Enabled = true;
			}
}

		private void importer_RecordAdded(object sender, System.EventArgs e)
		{
			this.labelRecordsAdded.Visible = true;
			this.progressBar1.Increment(1);
			this.recordsadded++;
			this.labelRecordsAdded.Text = "Imported: " + this.recordsadded.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		private void importer_RecordSkipped(object sender, System.EventArgs e)
		{
			this.labelRecordsSkipped.Visible = true;
			this.progressBar1.Increment(1);
			this.recordsskipped++;
			this.labelRecordsSkipped.Text = "Skipped: " + this.recordsskipped.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		private void ImportFromHM2005_Load(object sender, System.EventArgs e)
		{	
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Application.DoEvents();
				this.labelMessage.Visible = false;
				this.labelRecordsAdded.Visible = false;
				this.labelRecordsSkipped.Visible = false;
				this.progressBar1.Visible = false;
				importer = new HM2005Importer();
				importer.RecordAdded += new System.EventHandler(this.importer_RecordAdded);
				importer.RecordSkipped += new System.EventHandler(this.importer_RecordSkipped);
				openFileDialog1.Filter = "Home Manager data files (*.hdb)|*.hdb";
				openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Home Manager";

				if(File.Exists(openFileDialog1.InitialDirectory + "\\HomeInvData.hdb"))
				{
					txtFile.Text = openFileDialog1.InitialDirectory + "\\HomeInvData.hdb"; 
					CheckFile();
				}
			}
			finally
			{
			    Cursor.Current = Cursors.Default;
			}
        }
}
}
