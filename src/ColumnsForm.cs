/*
 * Lets the user edit each Column of a given collection: the list box shows the columns by
 * SourceName, and picking one hands that same object to the property grid, so every edit changes
 * it at once. OK and Cancel only set the dialog result, so Cancel does not undo edits already
 * made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinelix.DataExportControl
{
	/// <summary>
	/// Dialog to set how each column is exported. The Column objects of the collection it is given
	/// are edited in place.
	/// </summary>
	public class ColumnsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblColumns;
		private System.Windows.Forms.ListBox lstColumns;
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.PropertyGrid pgColumn;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ColumnsForm(ColumnCollection columns)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// List the columns, and select the first so that its properties show
			foreach (Column c in columns)
				lstColumns.Items.Add(c);
			// Setting the index fires SelectedIndexChanged, so the first column's properties show
			// on open; an empty collection leaves both the list and the grid empty.
			if (lstColumns.Items.Count>0)
				lstColumns.SelectedIndex = 0;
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
			this.lblColumns = new System.Windows.Forms.Label();
			this.lstColumns = new System.Windows.Forms.ListBox();
			this.lblProperties = new System.Windows.Forms.Label();
			this.pgColumn = new System.Windows.Forms.PropertyGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblColumns
			// 
			this.lblColumns.Location = new System.Drawing.Point(8, 8);
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Size = new System.Drawing.Size(144, 20);
			this.lblColumns.TabIndex = 0;
			this.lblColumns.Text = "Columns:";
			// 
			// lstColumns
			// 
			this.lstColumns.DisplayMember = "SourceName";
			this.lstColumns.Location = new System.Drawing.Point(8, 32);
			this.lstColumns.Name = "lstColumns";
			this.lstColumns.Size = new System.Drawing.Size(144, 264);
			this.lstColumns.TabIndex = 1;
			this.lstColumns.SelectedIndexChanged += new System.EventHandler(this.lstColumns_SelectedIndexChanged);
			// 
			// lblProperties
			// 
			this.lblProperties.Location = new System.Drawing.Point(160, 8);
			this.lblProperties.Name = "lblProperties";
			this.lblProperties.Size = new System.Drawing.Size(264, 20);
			this.lblProperties.TabIndex = 2;
			this.lblProperties.Text = "Properties of the selected column:";
			// 
			// pgColumn
			// 
			this.pgColumn.Location = new System.Drawing.Point(160, 32);
			this.pgColumn.Name = "pgColumn";
			this.pgColumn.Size = new System.Drawing.Size(264, 264);
			this.pgColumn.TabIndex = 3;
			this.pgColumn.ToolbarVisible = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(264, 308);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(349, 308);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// ColumnsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(432, 340);
			this.Controls.Add(this.lblColumns);
			this.Controls.Add(this.lstColumns);
			this.Controls.Add(this.lblProperties);
			this.Controls.Add(this.pgColumn);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Columns";
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The list holds the Column objects themselves, so the grid edits the caller's instance,
		/// not a copy.
		/// </summary>
		private void lstColumns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Show the selected column's properties for editing
			pgColumn.SelectedObject = lstColumns.SelectedItem;
		}
		#endregion
	}
}
