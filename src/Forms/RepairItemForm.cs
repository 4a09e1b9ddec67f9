/*
 * Adds or edits one repair record for the currently selected asset. The repair id passed to the
 * constructor selects the mode: 0 means add, and a positive id loads that repair into the
 * controls. While the form is open, the Application.Idle handler keeps revalidating the two cost
 * boxes and enables OK only when they hold no error. OK then writes every control into a Repair
 * entity and saves it. The problem and service texts are stored as UTF-16 byte arrays, and the two
 * helpers at the end convert them in both directions.
 */
namespace TelreRo.HomeManager.Forms
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using System.Globalization;
    using BLL;
    using TelreRo.HomeManager.Common;

	public class RepairItemForm : ThreePanelBaseForm
	{
		private System.Windows.Forms.ErrorProvider _errorProvider1;
        /// <summary>
        /// Stays 0 in the parameterless constructor, which puts the form in add mode; btnOk_Click
        /// edits only when this is greater than 0.
        /// </summary>
        private readonly int _repairid;

        #region Constructors

        /// <summary>
        /// Initializes a new instance 
        /// </summary>
        public RepairItemForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Handle Idle Event
			Application.Idle += this.Application_Idle;

            // In add mode both pickers start at today, replacing the fixed value the designer
            // gives the repair date.
            _txtProblemDate.Text = DateTime.Today.ToShortDateString();
            _txtRepairDate.Text = DateTime.Today.ToShortDateString();
		}

        /// <summary>
        /// Initializes a new instance 
        /// </summary>
        public RepairItemForm(int repairId)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _repairid = repairId;
            // Runs after InitializeComponent so the controls exist, and before the Idle
            // subscription, so the first validation sees the loaded cost texts.
            LoadControls(repairId);

            // Handle Idle Event
            Application.Idle += this.Application_Idle;
        }
        #endregion

        /// <summary>
        /// Loads the repair into the controls
        /// </summary>
        /// <param name="repairId">Repair Id</param>
        private void LoadControls(int repairId)
        {
            Repair repair = new Repair();
            repair.LoadByPrimaryKey(repairId);

            _txtProblemDate.Value = repair.ProblemDate;
            _txtRepairDate.Value = repair.RepairDate;
            // Decoded with the same UTF-16 encoding that Saverepair uses to store the text.
            _txtProblemSummary.Text = ConvertByteArrayToString(repair.Problem);
            _txtServiceSummary.Text = ConvertByteArrayToString(repair.Solution);
            // The cost boxes are filled from the entity's string form of each cost, not the
            // numeric property.
            _txtMaterialCost.Text = repair.s_MaterialCost;
            _txtLaborCost.Text = repair.s_LaborCost;
        }

        /// <summary>
		/// Set control states and button states
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">EventArgs data</param>
		private void Application_Idle(object sender, EventArgs e)
		{
			// Ensure OK is only enabled when form is valid
			this.btnOk.Enabled = IsValid();
		}

		#region Fields
		private System.Windows.Forms.GroupBox _groupBox2;
		private System.Windows.Forms.DateTimePicker _txtRepairDate;
		private System.Windows.Forms.DateTimePicker _txtProblemDate;
		private System.Windows.Forms.Label _label2;
		private System.Windows.Forms.Label _label1;
		private TelreRo.UI.Controls.HighlightingTextBox _txtProblemSummary;
		private System.Windows.Forms.Label _label3;
		private TelreRo.UI.Controls.HighlightingTextBox _txtServiceSummary;
		private System.Windows.Forms.Label _label4;
		private TelreRo.UI.Controls.HighlightingTextBox _txtMaterialCost;
		private System.Windows.Forms.Label _label6;
		private TelreRo.UI.Controls.HighlightingTextBox _txtLaborCost;
		private System.Windows.Forms.Label _label5;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Application.Idle is static, so without this the application would keep a
				// reference to the disposed form and go on validating its controls.
				Application.Idle -= this.Application_Idle;
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepairItemForm));
            this._errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this._groupBox2 = new System.Windows.Forms.GroupBox();
            this._txtRepairDate = new System.Windows.Forms.DateTimePicker();
            this._txtProblemDate = new System.Windows.Forms.DateTimePicker();
            this._label2 = new System.Windows.Forms.Label();
            this._label1 = new System.Windows.Forms.Label();
            this._txtProblemSummary = new TelreRo.UI.Controls.HighlightingTextBox();
            this._label3 = new System.Windows.Forms.Label();
            this._txtServiceSummary = new TelreRo.UI.Controls.HighlightingTextBox();
            this._label4 = new System.Windows.Forms.Label();
            this._txtMaterialCost = new TelreRo.UI.Controls.HighlightingTextBox();
            this._label6 = new System.Windows.Forms.Label();
            this._txtLaborCost = new TelreRo.UI.Controls.HighlightingTextBox();
            this._label5 = new System.Windows.Forms.Label();
            this.kryptonPanel1.SuspendLayout();
            this._groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Values.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.Size = new System.Drawing.Size(562, 48);
            this.lblTitle.Text = "Add or edit repair details for the selected item.";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._groupBox2);
            this.kryptonPanel1.Size = new System.Drawing.Size(570, 342);
            // 
            // btnOk
            // 
            this.btnOk.Values.ExtraText = "";
            this.btnOk.Values.Image = null;
            this.btnOk.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOk.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOk.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOk.Values.Text = "OK";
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // _errorProvider1
            // 
            this._errorProvider1.ContainerControl = this;
            // 
            // _groupBox2
            // 
            this._groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._groupBox2.BackColor = System.Drawing.Color.Transparent;
            this._groupBox2.Controls.Add(this._txtRepairDate);
            this._groupBox2.Controls.Add(this._txtProblemDate);
            this._groupBox2.Controls.Add(this._label2);
            this._groupBox2.Controls.Add(this._label1);
            this._groupBox2.Controls.Add(this._txtProblemSummary);
            this._groupBox2.Controls.Add(this._label3);
            this._groupBox2.Controls.Add(this._txtServiceSummary);
            this._groupBox2.Controls.Add(this._label4);
            this._groupBox2.Controls.Add(this._txtMaterialCost);
            this._groupBox2.Controls.Add(this._label6);
            this._groupBox2.Controls.Add(this._txtLaborCost);
            this._groupBox2.Controls.Add(this._label5);
            this._groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._groupBox2.Location = new System.Drawing.Point(9, 15);
            this._groupBox2.Name = "_groupBox2";
            this._groupBox2.Size = new System.Drawing.Size(552, 312);
            this._groupBox2.TabIndex = 16;
            this._groupBox2.TabStop = false;
            // 
            // _txtRepairDate
            // 
            this._txtRepairDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._txtRepairDate.Location = new System.Drawing.Point(136, 48);
            this._txtRepairDate.Name = "_txtRepairDate";
            this._txtRepairDate.Size = new System.Drawing.Size(104, 20);
            this._txtRepairDate.TabIndex = 15;
            this._txtRepairDate.Value = new System.DateTime(2007, 1, 4, 20, 54, 17, 296);
            // 
            // _txtProblemDate
            // 
            this._txtProblemDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._txtProblemDate.Location = new System.Drawing.Point(136, 24);
            this._txtProblemDate.Name = "_txtProblemDate";
            this._txtProblemDate.Size = new System.Drawing.Size(104, 20);
            this._txtProblemDate.TabIndex = 14;
            // 
            // _label2
            // 
            this._label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label2.Location = new System.Drawing.Point(8, 48);
            this._label2.Name = "_label2";
            this._label2.Size = new System.Drawing.Size(109, 16);
            this._label2.TabIndex = 4;
            this._label2.Text = "Date of repair:";
            // 
            // _label1
            // 
            this._label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label1.Location = new System.Drawing.Point(8, 24);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(109, 16);
            this._label1.TabIndex = 0;
            this._label1.Text = "Date of problem:";
            // 
            // _txtProblemSummary
            // 
            this._txtProblemSummary.AcceptsReturn = true;
            this._txtProblemSummary.AllowKeysType = TelreRo.UI.Controls.EnforcedDataType.Any;
            this._txtProblemSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._txtProblemSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtProblemSummary.FocusColor = System.Drawing.Color.Empty;
            this._txtProblemSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtProblemSummary.Location = new System.Drawing.Point(136, 80);
            this._txtProblemSummary.Multiline = true;
            this._txtProblemSummary.Name = "_txtProblemSummary";
            this._txtProblemSummary.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._txtProblemSummary.PanelNumber = 0;
            this._txtProblemSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtProblemSummary.Size = new System.Drawing.Size(408, 80);
            this._txtProblemSummary.StatusBar = null;
            this._txtProblemSummary.StatusBarText = "";
            this._txtProblemSummary.TabIndex = 7;
            // 
            // _label3
            // 
            this._label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label3.Location = new System.Drawing.Point(8, 80);
            this._label3.Name = "_label3";
            this._label3.Size = new System.Drawing.Size(128, 16);
            this._label3.TabIndex = 6;
            this._label3.Text = "Summary of problem:";
            // 
            // _txtServiceSummary
            // 
            this._txtServiceSummary.AcceptsReturn = true;
            this._txtServiceSummary.AllowKeysType = TelreRo.UI.Controls.EnforcedDataType.Any;
            this._txtServiceSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._txtServiceSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtServiceSummary.FocusColor = System.Drawing.Color.Empty;
            this._txtServiceSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtServiceSummary.Location = new System.Drawing.Point(136, 168);
            this._txtServiceSummary.Multiline = true;
            this._txtServiceSummary.Name = "_txtServiceSummary";
            this._txtServiceSummary.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._txtServiceSummary.PanelNumber = 0;
            this._txtServiceSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtServiceSummary.Size = new System.Drawing.Size(408, 80);
            this._txtServiceSummary.StatusBar = null;
            this._txtServiceSummary.StatusBarText = "";
            this._txtServiceSummary.TabIndex = 9;
            // 
            // _label4
            // 
            this._label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label4.Location = new System.Drawing.Point(8, 168);
            this._label4.Name = "_label4";
            this._label4.Size = new System.Drawing.Size(120, 16);
            this._label4.TabIndex = 8;
            this._label4.Text = "Service Summary:";
            // 
            // _txtMaterialCost
            // 
            this._txtMaterialCost.AllowKeysType = TelreRo.UI.Controls.EnforcedDataType.Decimal;
            this._txtMaterialCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtMaterialCost.FocusColor = System.Drawing.Color.Empty;
            this._txtMaterialCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtMaterialCost.Location = new System.Drawing.Point(136, 256);
            this._txtMaterialCost.Name = "_txtMaterialCost";
            this._txtMaterialCost.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._txtMaterialCost.PanelNumber = 0;
            this._txtMaterialCost.Size = new System.Drawing.Size(80, 21);
            this._txtMaterialCost.StatusBar = null;
            this._txtMaterialCost.StatusBarText = "";
            this._txtMaterialCost.TabIndex = 11;
            this._txtMaterialCost.Text = "0";
            // 
            // _label6
            // 
            this._label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label6.Location = new System.Drawing.Point(8, 256);
            this._label6.Name = "_label6";
            this._label6.Size = new System.Drawing.Size(112, 16);
            this._label6.TabIndex = 10;
            this._label6.Text = "Material Cost:";
            // 
            // _txtLaborCost
            // 
            this._txtLaborCost.AllowKeysType = TelreRo.UI.Controls.EnforcedDataType.Decimal;
            this._txtLaborCost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtLaborCost.FocusColor = System.Drawing.Color.Empty;
            this._txtLaborCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtLaborCost.Location = new System.Drawing.Point(136, 280);
            this._txtLaborCost.Name = "_txtLaborCost";
            this._txtLaborCost.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._txtLaborCost.PanelNumber = 0;
            this._txtLaborCost.Size = new System.Drawing.Size(80, 21);
            this._txtLaborCost.StatusBar = null;
            this._txtLaborCost.StatusBarText = "";
            this._txtLaborCost.TabIndex = 13;
            this._txtLaborCost.Text = "0";
            // 
            // _label5
            // 
            this._label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label5.Location = new System.Drawing.Point(8, 280);
            this._label5.Name = "_label5";
            this._label5.Size = new System.Drawing.Size(112, 16);
            this._label5.TabIndex = 12;
            this._label5.Text = "Labor Cost:";
            // 
            // RepairItemForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(220)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(570, 440);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepairItemForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Repair Item Form";
            this.kryptonPanel1.ResumeLayout(false);
            this._groupBox2.ResumeLayout(false);
            this._groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#region Control Validation
		/// <summary>
		/// Validates a specified <seealso cref="HighlightingTextBox"/> control
		/// </summary>
		/// <param name="tb"></param>
		private void ValidateSingle(TelreRo.UI.Controls.HighlightingTextBox tb)
		{
			try
			{
				// Parses with the invariant culture, the same culture Saverepair uses, so '.' is
				// the decimal separator whatever the user's locale.
				float.Parse(tb.Text, CultureInfo.InvariantCulture);

				// Ok
				this._errorProvider1.SetError(tb, string.Empty);
			}
			catch (System.FormatException) 
			{
				// Empty text is not flagged, because Saverepair stores 0 for an empty cost box.
				if (tb.TextLength > 0)
				{
					this._errorProvider1.SetError(tb, "Not a valid number.");
				}
				else
				{
					this._errorProvider1.SetError(tb, string.Empty);
				}
			}
			catch (System.ArgumentOutOfRangeException) 
			{
				// Empty text leaves whatever error the box already had.
				if (tb.TextLength > 0)
				{
					this._errorProvider1.SetError(tb, "Not a valid value.");
				}
			}
		}

		/// <summary>
		/// Checks if the form is valid
		/// </summary>
		/// <returns>bool Valid</returns>
		public bool IsValid()
		{
			// Validate textboxes
			ValidateSingle(this._txtLaborCost);
			ValidateSingle(this._txtMaterialCost);

            // Controls
            bool valid = (this._errorProvider1.GetError(this._txtLaborCost) == null ||
                this._errorProvider1.GetError(this._txtLaborCost).Length == 0) &&
                (this._errorProvider1.GetError(this._txtMaterialCost) == null ||
                this._errorProvider1.GetError(this._txtMaterialCost).Length == 0) &&
                (this._errorProvider1.GetError(this._txtProblemDate) == null ||
                this._errorProvider1.GetError(this._txtProblemDate).Length == 0) &&
                (this._errorProvider1.GetError(this._txtRepairDate) == null ||
                this._errorProvider1.GetError(this._txtRepairDate).Length == 0);

			// True only when each of the four controls has a null or empty error string.
			return valid;
		}
		#endregion
		#region Events
		/// <summary>
		/// Saves the repair and closes this form.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">EventArgs data</param>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // Example: new RepairItemForm(7) edits repair 7, while new RepairItemForm() adds a new
            // row.
            if (_repairid > 0)
            {
                EditItem();
            }
            else
            {
                AddItem();
            }
			// Setting DialogResult closes a modal form. If the save throws, this line is not
			// reached and the form stays open.
			this.DialogResult = DialogResult.OK;
		}

        private void AddItem()
        {
            var repair = new Repair();
            // Creates the new row before Saverepair fills its fields.
            repair.AddNew();
            Saverepair(ref repair);
            repair.Save();
        }

        private void EditItem()
        {
            var repair = new Repair();
            // Loads the existing row so that Saverepair overwrites its fields rather than creating
            // a new one.
            repair.LoadByPrimaryKey(this._repairid);
            Saverepair(ref repair);
        }

        private void Saverepair(ref Repair repair)
        {
            // Applies in edit mode too, so an edited repair is assigned to whichever asset is
            // selected at the moment OK is clicked.
            repair.Asset_ID = ApplicationModel.SelectedAssetId;
            repair.Materials = _txtMaterialCost.Text;
            repair.Problem = ConvertStringToByteArray(_txtProblemSummary.Text);
            repair.ProblemDate = _txtProblemDate.Value;
            repair.RepairDate = _txtRepairDate.Value;
            repair.Solution = ConvertStringToByteArray(_txtServiceSummary.Text);
            // An empty box means 0. Otherwise the text goes through the same invariant-culture
            // parse that IsValid checks, and OK stays disabled while that check fails.
            if (_txtMaterialCost.Text == string.Empty)
            {
                repair.MaterialCost = 0.0F;
            }
            else
            {
                repair.MaterialCost = System.Convert.ToSingle(
                                 _txtMaterialCost.Text, CultureInfo.InvariantCulture);
            }
            if (_txtLaborCost.Text == string.Empty)
            {
                repair.LaborCost = 0.0F;
            }
            else
            {
                repair.LaborCost = System.Convert.ToSingle(
                                 _txtLaborCost.Text, CultureInfo.InvariantCulture);
            }
            repair.Save();
        }

        /// <summary>
		/// Cancels data entry and closes this form
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">EventArgs data</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close this form
			this.Close();
		}

        private static byte[] ConvertStringToByteArray(string stringToConvert)
        {
            // UnicodeEncoding is UTF-16 little-endian, so "Hi" becomes the four bytes 48 00 69 00,
            // with no byte order mark.
            var encoding = new UnicodeEncoding();
            return encoding.GetBytes(stringToConvert);
        }

        private static string ConvertByteArrayToString(byte[] byteArrayToConvert)
        {
            // A conversion failure, such as a null stored field, shows as an empty text box
            // instead of an exception.
            try
            {
                UnicodeEncoding encoding = new UnicodeEncoding();
                return encoding.GetString(byteArrayToConvert);
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
