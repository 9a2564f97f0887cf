using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Prinelix.DataExportControl
{
	/// <summary>
	/// Exports data from database table to HTML, Excel or text file
	/// </summary>
	[ToolboxBitmapAttribute(typeof(DataExportControl))]
	public class DataExportControl : System.ComponentModel.Component
	{
		// Declare an event to be raised when data export is complete
		public event System.EventHandler ExportCompleted; 


		#region DestinationEnumeration
		public  enum DestinationTypes 
		{
			HTML,  
			Text,
			Excel,
			Unspecified
		}; 
		#endregion

		#region SourceTypeEnumeration
		/// <summary>
		/// Only one source is active at a time. Each source setter records its kind here and clears
		/// the other source fields.
		/// </summary>
		enum SourceTypes {ConnectionStringAndTableName, ConnectionAndTableName, DataSetAndTableName, DataTable, Unspecified};
		#endregion

		#region Class Initialisation / Shutdown
		public DataExportControl()
		{
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();

			// Create format objects
			m_HTMLformat = new HTMLFormat();
			m_ExcelFormat = new ExcelFormat();
			m_TextFormat = new TextFormat();

			// Create collection object to define columns
			m_Columns = new ColumnCollection();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion

		#region Properties
		[
		Category("Data"),
			Description("Collection of Column objects with properties specifying how each column is exported")
			]
		public ColumnCollection Columns
		{
			get {return m_Columns;}
		}

		[
		Category("Data"),
			Description("The type of file data is exported to"),
			DefaultValue(DestinationTypes.Unspecified)
			]
		public DestinationTypes DestinationType
		{
			get {return m_DestinationType;} 
			set {m_DestinationType = value;} 
		}

		[
		Category("Data"),
			Description("ConnectionString used to connect to database containing data to be exported")
			]
		public string ConnectionString
		{
			get {return m_ConnectionString;} 
			set 
			{
				m_ConnectionString = value;
				// An empty connection string changes nothing else. Only a non-empty one makes it
				// the active source and clears the other three.
				if (m_ConnectionString.Length>0)
				{
					m_SourceType = SourceTypes.ConnectionStringAndTableName;
					m_Connection = null;
					m_DataSet = null;
					m_DataTable = null;
					PopulateColumns();
				}
			} 
		}

		[
		Category("Data"),
			Description("The name of the table within the database or DataSet to be exported")
			]
		public string TableName
		{
			get {return m_TableName;} 
			set 
			{
				m_TableName = value;
				// Any change of table name rebuilds the column list from the current source. An
				// empty name leaves the list empty for the database and DataSet sources.
				PopulateColumns();
			} 
		}


		[Category("Data"),
			Description("Connection object to database containing data to be exported")
			]
		public OleDbConnection Connection 
		{
			get {return m_Connection;}
			set 
			{
				m_Connection = value;
				if (m_Connection!=null)
				{
					m_SourceType = SourceTypes.ConnectionAndTableName;
					m_ConnectionString = "";
					m_DataSet = null;
					m_DataTable = null;
					PopulateColumns();
				}
			}
		}

		[Category("Data"),
			Description("DataSet object containing DataTable object to be exported")
			]
		public DataSet DataSet
		{
			get {return m_DataSet;} 
			set 
			{
				m_DataSet = value;
				if (m_DataSet!=null)
				{
					m_SourceType = SourceTypes.DataSetAndTableName;
					m_ConnectionString = "";
					m_Connection = null;
					m_DataTable = null;
					PopulateColumns();
				}
			}
		}

		[Category("Data"),
			Description("DataTable object containing data to be exported")
			]
		public DataTable DataTable 
		{
			get {return m_DataTable;} 
			set 
			{
				m_DataTable = value;
				if (m_DataTable!=null)
				{
					m_SourceType = SourceTypes.DataTable;
					m_ConnectionString = "";
					m_Connection = null;
					m_DataSet = null;
					PopulateColumns();
				}
			}
		}

		[Category("Data"),
			Description("HTMLFormat object with properties specifying the location and format of the html export file")
			]
		public HTMLFormat HTMLFormat 
		{
			get {return m_HTMLformat;} 
		}

		[Category("Data"),
			Description("ExcelFormat object with properties specifying the location and format of the Excel export file")
			]
		public ExcelFormat ExcelFormat 
		{
			get {return m_ExcelFormat;} 
		}

		[Category("Data"),
			Description("TextFormat object with properties specifying the location and format of the text export file")
			]
		public TextFormat TextFormat 
		{
			get {return m_TextFormat;} 
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Export raises no error for a failed write. The three writers catch every exception and
		/// show it in a message box. ExportCompleted is raised only when the writer reaches its
		/// end, so a missing event is the only sign of failure to the caller.
		/// </summary>
		public void Export()
		{
			// Check that data source and destination types have been set
			if (m_DestinationType == DestinationTypes.Unspecified && m_SourceType == SourceTypes.Unspecified)
			{
				throw new Exception("No valid data source set, and destination type unspecified");
			}
			if (m_DestinationType == DestinationTypes.Unspecified)
			{
				throw new Exception("Destination type unspecified");
			}
			if (m_SourceType == SourceTypes.Unspecified)
			{
				throw new Exception("No valid data source set");
			}

			// Determine the type of source, and type of destination, and call
			// appropriate export method
			switch (m_DestinationType)
			{
				case DestinationTypes.Excel:
				{
					switch (m_SourceType)
					{
						case SourceTypes.ConnectionStringAndTableName:
							ExportConnectionStringAndTableNameToExcel();
							break;
						case SourceTypes.ConnectionAndTableName:
							ExportConnectionAndTableNameToExcel();
							break;
						case SourceTypes.DataSetAndTableName:
							ExportDataSetAndTableNameToExcel();
							break;
						case SourceTypes.DataTable:
							ExportDataTableToExcel(m_DataTable);
							break;
					}
					break;
				}
				case DestinationTypes.HTML:
				{
					switch (m_SourceType)
					{
						case SourceTypes.ConnectionStringAndTableName:
							ExportConnectionStringAndTableNameToHTML();
							break;
						case SourceTypes.ConnectionAndTableName:
							ExportConnectionAndTableNameToHTML();
							break;
						case SourceTypes.DataSetAndTableName:
							ExportDataSetAndTableNameToHTML();
							break;
						case SourceTypes.DataTable:
							ExportDataTableToHTML(m_DataTable);
							break;
					}
					break;
				}
				case DestinationTypes.Text:
				{
					switch (m_SourceType)
					{
						case SourceTypes.ConnectionStringAndTableName:
							ExportConnectionStringAndTableNameToText();
							break;
						case SourceTypes.ConnectionAndTableName:
							ExportConnectionAndTableNameToText();
							break;
						case SourceTypes.DataSetAndTableName:
							ExportDataSetAndTableNameToText();
							break;
						case SourceTypes.DataTable:
							ExportDataTableToText(m_DataTable);
							break;
					}
					break;
				}
			}
		}


		private void ExportConnectionStringAndTableNameToHTML()
		{
			// Open connection
			OleDbConnection conn = new OleDbConnection(m_ConnectionString);
			conn.Open();
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, conn);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to html
			ExportDataTableToHTML(ds.Tables[m_TableName]);
			// Close connection
			conn.Close();
		}


		private void ExportConnectionAndTableNameToHTML()
		{
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, m_Connection);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to html
			ExportDataTableToHTML(ds.Tables[m_TableName]);
		}

		private void ExportDataTableToHTML(DataTable table)
		{
			StreamWriter sw = null;

			// Perform export to HTML, handle any errors
			try
			{
				string s, t;

				// Create new StreamWriter for new file (using provided name),
				// write start of html etc.
				sw = new StreamWriter(m_HTMLformat.FilePath);
				sw.WriteLine("<HTML>");
				sw.WriteLine();
				sw.WriteLine("<HEAD>");
				sw.WriteLine();
				// The title and headings are HTML-encoded, so characters such as < and & show as
				// text instead of markup.
				sw.WriteLine("<title>" + System.Net.WebUtility.HtmlEncode(m_HTMLformat.Title) + "</title>");
				sw.WriteLine();
				sw.WriteLine("</HEAD>");
				sw.WriteLine();
				sw.WriteLine("<BODY>");
				sw.WriteLine();
				sw.WriteLine ("<TABLE BORDER=" + m_HTMLformat.BorderSize.ToString() + " BORDERCOLOR=" + this.ToHexColor(m_HTMLformat.BorderColor) + " CELLPADDING=" + m_HTMLformat.CellPadding.ToString() + " CELLSPACING=" + m_HTMLformat.CellSpacing.ToString() + ">");
				sw.WriteLine();

				// Export column headings
				if (m_HTMLformat.IncludeHeadings)
				{
					sw.Write("<TR>");
					foreach (Column c in m_Columns)
					{
						sw.Write("<TH>");
						s = c.DestinationName;
						sw.Write(System.Net.WebUtility.HtmlEncode(s));
						sw.Write("</TH>");
					}
					sw.WriteLine("</TR>");
					sw.WriteLine();
				}


				// Loop through all rows in the table, writing values of chosen
				// columns out to file
				for (int r=0; r<table.Rows.Count; r++)
				{
					sw.Write("<TR>");
					// Loop through all columns, getting the value in the current
					// column of the current row and writing it out to the file
					foreach (Column c in m_Columns)
					{
						sw.Write("<TD");
						// Check data type of current column, to determine if alignment
						// should be left or right
						t = table.Columns[c.m_SourceName].DataType.ToString();
						// Numeric column types are right-aligned so that digits line up in the
						// HTML table. All other types, including dates, stay left-aligned.
						if (t=="System.Byte" || t=="System.Int16" || t=="System.Int32" || t=="System.Int64" || t=="System.Decimal" || t=="System.Single" || t=="System.Double")
							sw.Write(" ALIGN=RIGHT");
						sw.Write(">");

						s = table.Rows[r][c.SourceName].ToString();
						// An empty string, whether from DBNull or a real empty value, is shown as
						// "[null]". The two cannot be told apart in the output. Padding below
						// applies to this marker too.
						if (s.Length==0)
							s = "[null]";
						// PadLeft and PadRight only lengthen the value. A value already at or
						// beyond PadToWidth is written unchanged and is never truncated. For
						// example, "42" padded left to 5 with '0' becomes "00042".
						if (c.Pad)
							if (c.PadSide == Column.PadSides.Left)
								s = s.PadLeft(c.PadToWidth, c.PadCharacter);
							else
								s = s.PadRight(c.PadToWidth, c.PadCharacter);
						// Encoding comes after padding, so the padding characters are encoded
						// along with the value.
						sw.Write(System.Net.WebUtility.HtmlEncode(s));
						sw.Write("</TD>");
					}
					sw.WriteLine("</TR>");
					sw.WriteLine();
				}

				sw.WriteLine ("</TABLE>");
				sw.WriteLine();
				sw.WriteLine("</BODY>");
				sw.WriteLine();
				sw.WriteLine("</HTML>");
				sw.Close();

				// Raise an event indicating that export has completed
				if (ExportCompleted != null)
					ExportCompleted(this, new System.EventArgs());
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Close the file on failure too, so that it is not left open and locked
				if (sw != null)
					sw.Close();
			}
		}

		private void ExportDataTableToText(DataTable table)
		{
			StreamWriter sw = null;

			// Perform export to text file, handle any errors
			try
			{
				string t;

				// Create new StreamWriter for new file (using provided name)
				sw = new StreamWriter(m_TextFormat.FilePath);

				// Export column headings
				if (m_TextFormat.IncludeHeadings)
				{
					foreach (Column c in m_Columns)
					{
						t = c.DestinationName;
						sw.Write(t);
						// The delimiter follows every column, including the last one. Each heading
						// and data line therefore ends with a delimiter.
						sw.Write(TextFormat.ColumnDelimiter);
					}
					sw.WriteLine();
				}


				// Loop through all rows in the table, writing values of chosen
				// columns out to file
				for (int r=0; r<table.Rows.Count; r++)
				{
					// Loop through all columns, getting the value in the current
					// column of the current row and writing it out to the file
					foreach (Column c in m_Columns)
					{
						t = table.Rows[r][c.SourceName].ToString();
						// Same "[null]" rule as the HTML export, so every format shows empty cells
						// the same way.
						if (t.Length==0)
							t = "[null]";
						if (c.Pad)
							if (c.PadSide == Column.PadSides.Left)
								t = t.PadLeft(c.PadToWidth, c.PadCharacter);
							else
								t = t.PadRight(c.PadToWidth, c.PadCharacter);
						sw.Write(t);
						sw.Write(TextFormat.ColumnDelimiter);
					}
					sw.WriteLine();
				}

				sw.Close();

				// Raise an event indicating that export has completed
				if (ExportCompleted != null)
					ExportCompleted(this, new System.EventArgs());
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Close the file on failure too, so that it is not left open and locked
				if (sw != null)
					sw.Close();
			}
		}

		private void ExportDataTableToExcel(DataTable table)
		{
			string s;
			int n;

			//Create COM Objects. Create a COM object for everything that is referenced
			Excel.Application xlApp = null;
			Excel._Workbook xlWorkBook;
			Excel.Workbooks xlWorkBooks;
			Excel.Sheets xlWorkSheets;
			Excel._Worksheet xlWorkSheet;
			// Excel rows are 1-based, so data starts at row 1. When headings are written, n moves
			// to 2 and table row r lands on sheet row r + n (r = 0 goes to row 2).
			n = 1;

			// Perform export to Excel, handle any errors
			try
			{
				//Get the object model reference for these same objects
				xlApp = new Excel.ApplicationClass();
				xlWorkBooks = xlApp.Workbooks;
				xlWorkBook = xlWorkBooks.Add(Type.Missing);
				xlWorkSheets = xlWorkBook.Worksheets;
				// Worksheets is indexed from 1, so this is the first sheet of the new workbook.
				xlWorkSheet = (Excel._Worksheet)xlWorkSheets[1];

				// Export column headings
				if (m_ExcelFormat.IncludeHeadings)
				{
					foreach (Column c in m_Columns)
					{
						// The sheet column comes from Position + 1, not from the order of the
						// collection, so Position 0 is column A. Two columns with the same
						// Position write to the same cell.
						xlWorkSheet.Cells[1,c.Position+1] = c.DestinationName;
					}
					n++;
				}

				// Loop through all rows in the table, writing values of chosen
				// columns out to file
				for (int r=0; r<table.Rows.Count; r++)
				{
					foreach (Column c in m_Columns)
					{
						s = table.Rows[r][c.SourceName].ToString();
						if (s.Length==0)
							s = "[null]";
						if (c.Pad)
							if (c.PadSide == Column.PadSides.Left)
								s = s.PadLeft(c.PadToWidth, c.PadCharacter);
							else
								s = s.PadRight(c.PadToWidth, c.PadCharacter);
						// Every cell is written as a string, so numbers and dates reach Excel as
						// text. Padding is kept, as it is in the other formats.
						xlWorkSheet.Cells[r+n, c.Position+1] = s;
					}
				}

				// The workbook is saved exclusively to FilePath before it is shown to the user.
				xlWorkBook.SaveAs(m_ExcelFormat.FilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
    
				//Show the excel application.
				xlApp.Visible = true;

				// Raise an event indicating that export has completed
				if (ExportCompleted != null)
					ExportCompleted(this, new System.EventArgs());
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				// Excel was never shown, so quit it without saving rather than leave it running hidden
				if (xlApp != null && !xlApp.Visible)
				{
					xlApp.DisplayAlerts = false;
					xlApp.Quit();
				}
			}
		}

		private void ExportConnectionAndTableNameToExcel()
		{
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, m_Connection);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to Excel
			ExportDataTableToExcel(ds.Tables[m_TableName]);
		}

		private void ExportConnectionAndTableNameToText()
		{
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, m_Connection);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to text
			ExportDataTableToText(ds.Tables[m_TableName]);
		}

		private void ExportDataSetAndTableNameToHTML()
		{
			// Call method which exports data to html
			ExportDataTableToHTML(m_DataSet.Tables[m_TableName]);
		}

		private void ExportDataSetAndTableNameToExcel()
		{
			// Call method which exports data to Excel
			ExportDataTableToExcel(m_DataSet.Tables[m_TableName]);
		}

		private void ExportDataSetAndTableNameToText()
		{
			// Call method which exports data to text
			ExportDataTableToText(m_DataSet.Tables[m_TableName]);
		}

		private void ExportConnectionStringAndTableNameToExcel()
		{
			// Open connection
			OleDbConnection conn = new OleDbConnection(m_ConnectionString);
			conn.Open();
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, conn);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to Excel
			ExportDataTableToExcel(ds.Tables[m_TableName]);
			// Close connection
			conn.Close();
		}

		private void ExportConnectionStringAndTableNameToText()
		{
			// Open connection
			OleDbConnection conn = new OleDbConnection(m_ConnectionString);
			conn.Open();
			// Load data into dataset
			OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM "+m_TableName, conn);
			DataSet ds = new DataSet();
			da.Fill(ds, m_TableName);
			// Call method which exports data to text
			ExportDataTableToText(ds.Tables[m_TableName]);
			// Close connection
			conn.Close();
		}

		/// <summary>
		/// The form is loaded from the current settings, and the values are written back only when
		/// the dialog returns OK.
		/// </summary>
		public void ShowHTMLFormatDialog()
		{
			HTMLformatForm form = new HTMLformatForm();
			form.FilePath = m_HTMLformat.FilePath;
			form.BorderSize = m_HTMLformat.BorderSize;
			form.BorderColor = m_HTMLformat.BorderColor;
			form.CellPadding = m_HTMLformat.CellPadding;
			form.CellSpacing = m_HTMLformat.CellSpacing;
			form.IncludeHeadings = m_HTMLformat.IncludeHeadings;
			form.Title = m_HTMLformat.Title;
			
            if (form.ShowDialog()==DialogResult.OK)
			{
				m_HTMLformat.FilePath = form.FilePath;
				m_HTMLformat.BorderSize = form.BorderSize;
				m_HTMLformat.BorderColor = form.BorderColor;
				m_HTMLformat.CellPadding = form.CellPadding;
				m_HTMLformat.CellSpacing = form.CellSpacing;
				m_HTMLformat.IncludeHeadings = form.IncludeHeadings;
				m_HTMLformat.Title = form.Title;
			}
		}

		public void ShowExcelFormatDialog()
		{
			ExcelFormatForm form = new ExcelFormatForm();
			form.FilePath = m_ExcelFormat.FilePath;
			form.IncludeHeadings = m_ExcelFormat.IncludeHeadings;
			
			if (form.ShowDialog()==DialogResult.OK)
			{
				m_ExcelFormat.FilePath = form.FilePath;
				m_ExcelFormat.IncludeHeadings = form.IncludeHeadings;
			}
		}

		public void ShowTextFormatDialog()
		{
			TextFormatForm form = new TextFormatForm();
			form.FilePath = m_TextFormat.FilePath;
			form.IncludeHeadings = m_TextFormat.IncludeHeadings;
			form.ColumnDelimiter = m_TextFormat.ColumnDelimiter;
			
			if (form.ShowDialog()==DialogResult.OK)
			{
				m_TextFormat.FilePath = form.FilePath;
				m_TextFormat.IncludeHeadings = form.IncludeHeadings;
				m_TextFormat.ColumnDelimiter = form.ColumnDelimiter;
			}

		}

		public void ShowColumnsDialog()
		{
			// The dialog edits a copy of the columns. They are copied back only on OK, so Cancel
			// leaves the current columns untouched.
			ColumnCollection tmpCols = new ColumnCollection();
			CopyColumnCollection(m_Columns, tmpCols);
			ColumnsForm form = new ColumnsForm(tmpCols);
			
			if (form.ShowDialog()==DialogResult.OK)
				CopyColumnCollection(tmpCols, m_Columns);
		}
		#endregion
		
		#region Private Methods
		private string ToHexColor(Color c)
		{
			// ToArgb packs the colour as AARRGGBB. "x8" keeps all eight hex digits, including
			// leading zeros, and Substring(2) drops the alpha byte. For example, opaque red gives
			// "ffff0000", which becomes "#ff0000".
			return "#" + c.ToArgb().ToString("x8").Substring(2);
		}

		private void PopulateColumns()
		{
			// Every repopulation discards the current column list, including any names, padding or
			// positions edited through ShowColumnsDialog. Setting a source or TableName therefore
			// resets those edits.
			m_Columns.Clear();

			switch (m_SourceType)
			{
				case SourceTypes.ConnectionStringAndTableName:
					PopulateColumnsFromConnectionStringAndTableName();
					break;
				case SourceTypes.ConnectionAndTableName:
					PopulateColumnsFromConnectionAndTableName();
					break;
				case SourceTypes.DataSetAndTableName:
					PopulateColumnsFromDataSetAndTableName();
					break;
				case SourceTypes.DataTable:
					PopulateColumnsFromDataTable();
					break;
			}
		}

		private void PopulateColumnsFromConnectionStringAndTableName()
		{
			// Check if connection string and table name are available
			if (m_ConnectionString.Length>0 && m_TableName.Length>0)
			{
				// Open connection
				OleDbConnection conn = new OleDbConnection(m_ConnectionString);
				conn.Open();
				// Get schema data
				DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new Object[] {null, null, m_TableName});
				// check that data is present
				if (dt.Rows.Count>0)
				{
					// Add a null column to the column collection for each column of the specified table
					for (int i=1; i<=dt.Rows.Count; i++)
						m_Columns.Add(new Column("", 0));
					// Set the source column name for each of these columns
					foreach (DataRow row in dt.Rows)
					{
						// ORDINAL_POSITION is 1-based, so a column reported at ordinal 3 goes to
						// index 2. The placeholder columns added just above let each schema row be
						// written by its ordinal, whatever order the schema rows come back in. The
						// export then follows table order.
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].m_SourceName = row["COLUMN_NAME"].ToString();
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].DestinationName = row["COLUMN_NAME"].ToString();
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].m_Position = Convert.ToInt32(row["ORDINAL_POSITION"])-1;
					}

				}
				conn.Close();
			}

		}

		private void PopulateColumnsFromConnectionAndTableName()
		{
			// Check if connection is available
			// it might be open, or have it's state set to open
			// so in either of these cases use the connection, and restore it's
			// state to original when done, otherwise open and close
			// connection from this method
			if (m_Connection!=null && m_TableName.Length>0)
			{
				// The original state is remembered so that a connection the caller supplied
				// already open stays open. Only a connection opened here is closed again at the
				// end.
				ConnectionState state = m_Connection.State;
				if (state == ConnectionState.Closed)
					m_Connection.Open();
				// Get schema data
				DataTable dt = m_Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new Object[] {null, null, m_TableName});
				// check that data is present
				if (dt.Rows.Count>0)
				{
					// Add a null column to the column collection for each column of the specified table
					for (int i=1; i<=dt.Rows.Count; i++)
						m_Columns.Add(new Column("", 0));
					// Set the source column name for each of these columns
					foreach (DataRow row in dt.Rows)
					{
						// Same ordinal mapping as for the connection string source. Placeholders
						// are filled by ORDINAL_POSITION - 1, so schema row order does not matter.
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].m_SourceName = row["COLUMN_NAME"].ToString();
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].DestinationName = row["COLUMN_NAME"].ToString();
						m_Columns[Convert.ToInt32(row["ORDINAL_POSITION"])-1].m_Position = Convert.ToInt32(row["ORDINAL_POSITION"])-1;
					}

				}
				// Closes the connection only when this method opened it, which restores the
				// caller's original state.
				if (state == ConnectionState.Closed)
					m_Connection.Close();
			}
		}

		private void PopulateColumnsFromDataSetAndTableName()
		{
			// Check if dataset and table name are available
			if (m_DataSet!=null && m_TableName.Length>0)
			{
				// Loop through all columns in the specified table within the DataSet, so 
				// we have their SourceName property, and we can populate the DestinationName
				// property from this.
				int p = 0;
				// Positions follow the DataColumn order, starting at 0, which is also the Excel
				// column order.
				foreach (DataColumn dc in m_DataSet.Tables[m_TableName].Columns)
				{
					m_Columns.Add(new Column (dc.ColumnName, p));
					p++;
				}
			}
		}

		private void PopulateColumnsFromDataTable()
		{
			// Check if DataTable is available
			if (m_DataTable!=null)
			{
				// Loop through all columns in the specified table, so 
				// we have their SourceName property, and we can populate the DestinationName
				// property from this.
				int p = 0;
				foreach (DataColumn dc in m_DataTable.Columns)
				{
					m_Columns.Add(new Column (dc.ColumnName, p));
					p++;
				}
			}
		}

		private void CopyColumnCollection(ColumnCollection source, ColumnCollection destination)
		{
			Column c;
			destination.Clear();
			foreach (Column sc in source)
			{
				// A new Column is built for each source column so that the two collections never
				// share Column objects. Edits to one do not affect the other.
				c = new Column(sc.SourceName, sc.Position);
				c.DestinationName = sc.DestinationName;
				c.Pad = sc.Pad;
				c.PadCharacter = sc.PadCharacter;
				c.PadSide = sc.PadSide;
				c.PadToWidth = sc.PadToWidth;
				destination.Add(c);
			}

		}
		#endregion

		#region Private Variables
		private System.ComponentModel.Container components = null;
		SourceTypes m_SourceType = SourceTypes.Unspecified;
		DestinationTypes m_DestinationType = DestinationTypes.Unspecified;
		string m_ConnectionString = "";
		string m_TableName = "";
		OleDbConnection m_Connection;
		DataSet m_DataSet;
		DataTable m_DataTable;
		HTMLFormat m_HTMLformat;
		ExcelFormat m_ExcelFormat;
		TextFormat m_TextFormat;
		ColumnCollection m_Columns;
		#endregion
	}

	/// <summary>
	/// Container to hold properties relating to Excel export format
	/// </summary>
	public class ExcelFormat
	{
		public ExcelFormat()
		{
		}

		#region Properties

		/// <summary>
		/// Path and filename of Excel file to export to
		/// </summary>
		public string FilePath 
		{
			get {return m_FilePath;} 
			set {m_FilePath = value;} 
		}

		/// <summary>
		/// Whether or not to include data column headings in exported data
		/// </summary>
		public bool IncludeHeadings 
		{
			get {return m_IncludeHeadings;} 
			set {m_IncludeHeadings = value;} 
		}

		#endregion

		#region Private Variables
		/// <summary>
		/// This default path is used when the dialog or a caller never sets FilePath.
		/// </summary>
		string m_FilePath = @"c:\DataExport.xls";
		/// <summary>
		/// Headings are exported unless they are turned off.
		/// </summary>
		bool m_IncludeHeadings = true;

		#endregion

	}

	/// <summary>
	/// Container to hold properties relating to html export format
	/// </summary>
	public class HTMLFormat
	{
		public HTMLFormat()
		{
		}

		#region Properties

		/// <summary>
		/// Path and filename of html file to export to
		/// </summary>
		public string FilePath 
		{
			get {return m_FilePath;} 
			set {m_FilePath = value;} 
		}

		/// <summary>
		/// Whether or not to include data column headings in exported data
		/// </summary>
		public bool IncludeHeadings 
		{
			get {return m_IncludeHeadings;} 
			set {m_IncludeHeadings = value;} 
		}

		/// <summary>
		/// Title of the html page
		/// </summary>
		public string Title 
		{
			get {return m_Title;} 
			set {m_Title = value;} 
		}

		/// <summary>
		/// Width of the table border
		/// </summary>
		public int BorderSize 
		{
			get {return m_BorderSize;} 
			set {m_BorderSize = value;} 
		}

		/// <summary>
		/// Colour of the table border
		/// </summary>
		public Color BorderColor 
		{
			get {return m_BorderColor;} 
			set {m_BorderColor = value;} 
		}

		/// <summary>
		/// Space between the border of each cell and its contents
		/// </summary>
		public int CellPadding 
		{
			get {return m_CellPadding;} 
			set {m_CellPadding = value;} 
		}

		/// <summary>
		/// Space between cells
		/// </summary>
		public int CellSpacing 
		{
			get {return m_CellSpacing;} 
			set {m_CellSpacing = value;} 
		}

		#endregion

		#region Private Variables
		string m_FilePath = @"c:\DataExport.html";
		bool m_IncludeHeadings = true;
		string m_Title = "";
		int m_BorderSize = 1;
		Color m_BorderColor = Color.Black;
		int m_CellPadding = 0;
		int m_CellSpacing = 0;

		#endregion

	}

	/// <summary>
	/// Container to hold properties relating to text export format
	/// </summary>
	public class TextFormat
	{
		public TextFormat()
		{
		}

		#region Properties

		/// <summary>
		/// Path and filename of text file to export to
		/// </summary>
		public string FilePath 
		{
			get {return m_FilePath;} 
			set {m_FilePath = value;} 
		}

		/// <summary>
		/// Whether or not to include data column headings in exported data
		/// </summary>
		public bool IncludeHeadings 
		{
			get {return m_IncludeHeadings;} 
			set {m_IncludeHeadings = value;} 
		}

		/// <summary>
		/// String written after each column
		/// </summary>
		public string ColumnDelimiter 
		{
			get {return m_ColumnDelimiter;} 
			set {m_ColumnDelimiter = value;} 
		}

		#endregion

		#region Private Variables
		string m_FilePath = @"c:\DataExport.txt";
		bool m_IncludeHeadings = true;
		string m_ColumnDelimiter = ",";

		#endregion

	}
}
