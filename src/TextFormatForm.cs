/*
 * Modal dialog for the text export settings: file path, column delimiter and whether a heading
 * line is written. The three properties read and write the controls directly, so a caller fills
 * them before ShowDialog and reads them after it closes. The delimiter is free text, so it can be
 * more than one character or empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinelix.DataExportControl
{
	/// <summary>
	/// Dialog to set the location and format of the text export file
	/// </summary>
	public class TextFormatForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFilePath;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Label lblColumnDelimiter;
		private System.Windows.Forms.TextBox txtColumnDelimiter;
		private System.Windows.Forms.CheckBox chkIncludeHeadings;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TextFormatForm()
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
			this.lblColumnDelimiter = new System.Windows.Forms.Label();
			this.txtColumnDelimiter = new System.Windows.Forms.TextBox();
			this.chkIncludeHeadings = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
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
			// lblColumnDelimiter
			// 
			this.lblColumnDelimiter.Location = new System.Drawing.Point(8, 44);
			this.lblColumnDelimiter.Name = "lblColumnDelimiter";
			this.lblColumnDelimiter.Size = new System.Drawing.Size(104, 20);
			this.lblColumnDelimiter.TabIndex = 2;
			this.lblColumnDelimiter.Text = "Column delimiter:";
			// 
			// txtColumnDelimiter
			// 
			this.txtColumnDelimiter.Location = new System.Drawing.Point(120, 40);
			this.txtColumnDelimiter.Name = "txtColumnDelimiter";
			this.txtColumnDelimiter.Size = new System.Drawing.Size(64, 20);
			this.txtColumnDelimiter.TabIndex = 3;
			// 
			// chkIncludeHeadings
			// 
			this.chkIncludeHeadings.Location = new System.Drawing.Point(120, 72);
			this.chkIncludeHeadings.Name = "chkIncludeHeadings";
			this.chkIncludeHeadings.Size = new System.Drawing.Size(200, 24);
			this.chkIncludeHeadings.TabIndex = 4;
			this.chkIncludeHeadings.Text = "Include headings";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(224, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// TextFormatForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 144);
			this.Controls.Add(this.lblFilePath);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.lblColumnDelimiter);
			this.Controls.Add(this.txtColumnDelimiter);
			this.Controls.Add(this.chkIncludeHeadings);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextFormatForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text Format";
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		public string FilePath
		{
			get {return txtFilePath.Text;}
			set {txtFilePath.Text = value;}
		}

		public string ColumnDelimiter
		{
			// Returned as typed, with no trimming: a delimiter of ", " keeps its space.
			get {return txtColumnDelimiter.Text;}
			set {txtColumnDelimiter.Text = value;}
		}

		public bool IncludeHeadings
		{
			get {return chkIncludeHeadings.Checked;}
			set {chkIncludeHeadings.Checked = value;}
		}
		#endregion
	}
}
