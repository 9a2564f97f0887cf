/*
 * Modal dialog for the HTML export settings: file path, page title, table border size and colour,
 * cell padding, cell spacing and whether headings are written. Each property reads and writes its
 * control directly, so values set before ShowDialog are what the user sees and edits, and what
 * remains after the dialog closes is read back from the controls. The border colour is picked
 * through a ColorDialog opened by its button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinelix.DataExportControl
{
	/// <summary>
	/// Dialog to set the location and format of the html export file
	/// </summary>
	public class HTMLformatForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFilePath;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblBorderSize;
		private System.Windows.Forms.NumericUpDown nudBorderSize;
		private System.Windows.Forms.Label lblBorderColor;
		private System.Windows.Forms.Button btnBorderColor;
		private System.Windows.Forms.Label lblCellPadding;
		private System.Windows.Forms.NumericUpDown nudCellPadding;
		private System.Windows.Forms.Label lblCellSpacing;
		private System.Windows.Forms.NumericUpDown nudCellSpacing;
		private System.Windows.Forms.CheckBox chkIncludeHeadings;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HTMLformatForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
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
			this.lblFilePath = new System.Windows.Forms.Label();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblBorderSize = new System.Windows.Forms.Label();
			this.nudBorderSize = new System.Windows.Forms.NumericUpDown();
			this.lblBorderColor = new System.Windows.Forms.Label();
			this.btnBorderColor = new System.Windows.Forms.Button();
			this.lblCellPadding = new System.Windows.Forms.Label();
			this.nudCellPadding = new System.Windows.Forms.NumericUpDown();
			this.lblCellSpacing = new System.Windows.Forms.Label();
			this.nudCellSpacing = new System.Windows.Forms.NumericUpDown();
			this.chkIncludeHeadings = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCellPadding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCellSpacing)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFilePath
			// 
			this.lblFilePath.Location = new System.Drawing.Point(8, 12);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(104, 20);
			this.lblFilePath.TabIndex = 0;
			this.lblFilePath.Text = "File path:";
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(120, 8);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Size = new System.Drawing.Size(264, 20);
			this.txtFilePath.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(8, 44);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(104, 20);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Title:";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(120, 40);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(264, 20);
			this.txtTitle.TabIndex = 3;
			// 
			// lblBorderSize
			// 
			this.lblBorderSize.Location = new System.Drawing.Point(8, 76);
			this.lblBorderSize.Name = "lblBorderSize";
			this.lblBorderSize.Size = new System.Drawing.Size(104, 20);
			this.lblBorderSize.TabIndex = 4;
			this.lblBorderSize.Text = "Border size:";
			// 
			// nudBorderSize
			// 
			this.nudBorderSize.Location = new System.Drawing.Point(120, 72);
			this.nudBorderSize.Name = "nudBorderSize";
			this.nudBorderSize.Size = new System.Drawing.Size(64, 20);
			this.nudBorderSize.TabIndex = 5;
			// 
			// lblBorderColor
			// 
			this.lblBorderColor.Location = new System.Drawing.Point(8, 108);
			this.lblBorderColor.Name = "lblBorderColor";
			this.lblBorderColor.Size = new System.Drawing.Size(104, 20);
			this.lblBorderColor.TabIndex = 6;
			this.lblBorderColor.Text = "Border colour:";
			// 
			// btnBorderColor
			// 
			this.btnBorderColor.Location = new System.Drawing.Point(120, 104);
			this.btnBorderColor.Name = "btnBorderColor";
			this.btnBorderColor.Size = new System.Drawing.Size(64, 24);
			this.btnBorderColor.TabIndex = 7;
			this.btnBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
			// 
			// lblCellPadding
			// 
			this.lblCellPadding.Location = new System.Drawing.Point(8, 140);
			this.lblCellPadding.Name = "lblCellPadding";
			this.lblCellPadding.Size = new System.Drawing.Size(104, 20);
			this.lblCellPadding.TabIndex = 8;
			this.lblCellPadding.Text = "Cell padding:";
			// 
			// nudCellPadding
			// 
			this.nudCellPadding.Location = new System.Drawing.Point(120, 136);
			this.nudCellPadding.Name = "nudCellPadding";
			this.nudCellPadding.Size = new System.Drawing.Size(64, 20);
			this.nudCellPadding.TabIndex = 9;
			// 
			// lblCellSpacing
			// 
			this.lblCellSpacing.Location = new System.Drawing.Point(8, 172);
			this.lblCellSpacing.Name = "lblCellSpacing";
			this.lblCellSpacing.Size = new System.Drawing.Size(104, 20);
			this.lblCellSpacing.TabIndex = 10;
			this.lblCellSpacing.Text = "Cell spacing:";
			// 
			// nudCellSpacing
			// 
			this.nudCellSpacing.Location = new System.Drawing.Point(120, 168);
			this.nudCellSpacing.Name = "nudCellSpacing";
			this.nudCellSpacing.Size = new System.Drawing.Size(64, 20);
			this.nudCellSpacing.TabIndex = 11;
			// 
			// chkIncludeHeadings
			// 
			this.chkIncludeHeadings.Location = new System.Drawing.Point(120, 200);
			this.chkIncludeHeadings.Name = "chkIncludeHeadings";
			this.chkIncludeHeadings.Size = new System.Drawing.Size(200, 24);
			this.chkIncludeHeadings.TabIndex = 12;
			this.chkIncludeHeadings.Text = "Include headings";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(224, 240);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 13;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "Cancel";
			// 
			// HTMLformatForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 272);
			this.Controls.Add(this.lblFilePath);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.lblBorderSize);
			this.Controls.Add(this.nudBorderSize);
			this.Controls.Add(this.lblBorderColor);
			this.Controls.Add(this.btnBorderColor);
			this.Controls.Add(this.lblCellPadding);
			this.Controls.Add(this.nudCellPadding);
			this.Controls.Add(this.lblCellSpacing);
			this.Controls.Add(this.nudCellSpacing);
			this.Controls.Add(this.chkIncludeHeadings);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HTMLformatForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "HTML Format";
			((System.ComponentModel.ISupportInitialize)(this.nudBorderSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCellPadding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCellSpacing)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		public string FilePath
		{
			get {return txtFilePath.Text;}
			set {txtFilePath.Text = value;}
		}

		public string Title
		{
			get {return txtTitle.Text;}
			set {txtTitle.Text = value;}
		}

		public int BorderSize
		{
			// NumericUpDown holds a decimal, cast here to int. Left at the default range of 0 to
			// 100, setting Value outside it throws ArgumentOutOfRangeException, so BorderSize,
			// CellPadding and CellSpacing only accept 0 to 100.
			get {return (int)nudBorderSize.Value;}
			set {nudBorderSize.Value = value;}
		}

		/// <summary>
		/// The colour is held, and shown, as the background of the border colour button
		/// </summary>
		public Color BorderColor
		{
			// Because the colour lives on the button, it is painted there as soon as it is set,
			// before the dialog is shown.
			get {return btnBorderColor.BackColor;}
			set {btnBorderColor.BackColor = value;}
		}

		public int CellPadding
		{
			get {return (int)nudCellPadding.Value;}
			set {nudCellPadding.Value = value;}
		}

		public int CellSpacing
		{
			get {return (int)nudCellSpacing.Value;}
			set {nudCellSpacing.Value = value;}
		}

		public bool IncludeHeadings
		{
			get {return chkIncludeHeadings.Checked;}
			set {chkIncludeHeadings.Checked = value;}
		}
		#endregion

		#region Event Handlers
		private void btnBorderColor_Click(object sender, System.EventArgs e)
		{
			// Let the user pick the border colour, starting from the current one
			colorDialog.Color = btnBorderColor.BackColor;
			// Cancelling the colour dialog leaves the button, and so BorderColor, as it was.
			if (colorDialog.ShowDialog(this)==DialogResult.OK)
				btnBorderColor.BackColor = colorDialog.Color;
		}
		#endregion
	}
}
