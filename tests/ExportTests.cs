/*
 * Drives DataExportControl end to end. Most jobs build the same two-row Parts table, point every
 * format's file path at one temp file, export and compare the non-empty lines written. Other cases
 * check the exceptions for a missing source or destination, and that column edits last only until
 * the source or TableName changes. The dialog cases open each modal dialog through AnswerDialog,
 * which edits the shown form from a timer and closes it with OK or Cancel, then check what the
 * control kept.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Prinelix.DataExportControl;
using Xunit;

// The dialog tests run modal forms: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prinelix.DataExportControl.Tests
{
	public class ExportTests
	{
		static DataTable MakeTable()
		{
			DataTable table = new DataTable("Parts");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Qty", typeof(int));
			// The angle brackets check HTML encoding, and the DBNull in the next row checks the
			// [null] placeholder.
			table.Rows.Add("Bolt <M6>", 12);
			table.Rows.Add("Nut", DBNull.Value);
			return table;
		}

		static DataExportControl MakeExport(DataExportControl.DestinationTypes type, string path)
		{
			DataExportControl export = new DataExportControl();
			export.DataTable = MakeTable();
			export.DestinationType = type;
			// All three paths are set, so whichever DestinationType is chosen writes to the same
			// file.
			export.HTMLFormat.FilePath = path;
			export.TextFormat.FilePath = path;
			export.ExcelFormat.FilePath = path;
			return export;
		}

		static string[] ExportLines(DataExportControl export, string path)
		{
			export.Export();
			// Blank lines are dropped, so comparisons ignore empty lines such as a trailing one.
			return File.ReadAllLines(path).Where(l => l.Length > 0).ToArray();
		}

		/// <summary>
		/// Exports after a source column has gone from the table: the error is shown in a message
		/// box, which is answered here, and the file must not stay open
		/// </summary>
		static void FailedExportReleasesFile(DataExportControl export, string path)
		{
			// The Columns list still names Qty, so the next export fails.
			export.DataTable.Columns.Remove("Qty");
			AnswerDialog<Form>(export.Export, f => {}, DialogResult.OK);
			// Throws an IOException, failing the test, if the failed export left the file open.
			File.WriteAllText(path, "");
		}

		#region Export jobs
		[Fact]
		public void HtmlExportWritesEncodedFormattedTable()
		{
			string path = Path.GetTempFileName();
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.HTML, path);
			bool completed = false;
			export.ExportCompleted += delegate { completed = true; };
			export.HTMLFormat.Title = "Parts & prices";
			export.HTMLFormat.BorderSize = 2;
			// Each byte becomes two lowercase hex digits: 0x12, 0x0a, 0xff give #120aff.
			export.HTMLFormat.BorderColor = Color.FromArgb(0x12, 0x0a, 0xff);
			export.HTMLFormat.CellPadding = 3;
			export.HTMLFormat.CellSpacing = 4;
			// Qty is padded on the default left side: 12 becomes 0012, while [null], already 6
			// characters, exceeds the width of 4 and is left as is.
			export.Columns[1].Pad = true;
			export.Columns[1].PadToWidth = 4;
			export.Columns[1].PadCharacter = '0';

			string[] lines = ExportLines(export, path);
			Assert.True(completed);
			Assert.Contains("<title>Parts &amp; prices</title>", lines);
			Assert.Contains("<TABLE BORDER=2 BORDERCOLOR=#120aff CELLPADDING=3 CELLSPACING=4>", lines);
			Assert.Contains("<TR><TH>Name</TH><TH>Qty</TH></TR>", lines);
			Assert.Contains("<TR><TD>Bolt &lt;M6&gt;</TD><TD ALIGN=RIGHT>0012</TD></TR>", lines);
			Assert.Contains("<TR><TD>Nut</TD><TD ALIGN=RIGHT>[null]</TD></TR>", lines);

			export.HTMLFormat.IncludeHeadings = false;
			Assert.DoesNotContain(ExportLines(export, path), l => l.Contains("<TH>"));
			FailedExportReleasesFile(export, path);
		}

		[Fact]
		public void TextExportEndsEveryColumnWithDelimiter()
		{
			string path = Path.GetTempFileName();
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.Text, path);
			export.TextFormat.ColumnDelimiter = "|";
			// The delimiter follows every column, the last one included.
			Assert.Equal(new[] {"Name|Qty|", "Bolt <M6>|12|", "Nut|[null]|"}, ExportLines(export, path));

			export.TextFormat.IncludeHeadings = false;
			Assert.Equal(new[] {"Bolt <M6>|12|", "Nut|[null]|"}, ExportLines(export, path));
			FailedExportReleasesFile(export, path);
		}

		[Fact]
		public void ExcelExportPlacesCellsByPosition()
		{
			string path = Path.GetTempFileName();
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.Excel, path);
			// Headings fill sheet row 1 and data starts at row 2; the saved file lists each row's
			// cells separated by tabs.
			Assert.Equal(new[] {"Name\tQty", "Bolt <M6>\t12", "Nut\t[null]"}, ExportLines(export, path));

			// Without the first column, the second keeps its sheet column; without headings, data starts at row 1
			export.Columns.RemoveAt(0);
			export.ExcelFormat.IncludeHeadings = false;
			// Qty has Position 1 and lands in sheet column 2; column 1 stays empty, hence the
			// leading tab.
			Assert.Equal(new[] {"\t12", "\t[null]"}, ExportLines(export, path));
		}

		[Fact]
		public void DataSetTableIsExported()
		{
			string path = Path.GetTempFileName();
			DataSet ds = new DataSet();
			ds.Tables.Add(new DataTable("Other"));
			ds.Tables.Add(MakeTable());
			DataExportControl export = new DataExportControl();
			export.DataSet = ds;
			export.TableName = "Parts";
			export.DestinationType = DataExportControl.DestinationTypes.Text;
			export.TextFormat.FilePath = path;
			// Columns come from the table named by TableName, not from the first table in the
			// DataSet.
			Assert.Equal(new[] {"Name", "Qty"}, export.Columns.Cast<Column>().Select(c => c.SourceName));
			// With no delimiter set, the default comma is used.
			Assert.Equal(new[] {"Name,Qty,", "Bolt <M6>,12,", "Nut,[null],"}, ExportLines(export, path));
		}

		[Fact]
		public void ColumnEditsShowInOutputUntilSourceChanges()
		{
			string path = Path.GetTempFileName();
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.Text, path);
			Assert.Equal(new[] {0, 1}, export.Columns.Cast<Column>().Select(c => c.Position));
			export.Columns[0].DestinationName = "Part";
			export.Columns[0].Pad = true;
			export.Columns[0].PadSide = Column.PadSides.Right;
			export.Columns[0].PadToWidth = 5;
			export.Columns[0].PadCharacter = '.';
			export.Columns.RemoveAt(1);
			// Nut is padded on the right to 5 with dots; Bolt <M6> is already 9 characters and
			// stays unchanged; the heading Part is not padded.
			Assert.Equal(new[] {"Part,", "Bolt <M6>,", "Nut..,"}, ExportLines(export, path));

			// A new source, or a new TableName, rebuilds the columns
			export.DataTable = MakeTable();
			// The new table discards the Part rename and the removed column.
			Assert.Equal(new[] {"Name", "Qty"}, export.Columns.Cast<Column>().Select(c => c.DestinationName));
			export.Columns.RemoveAt(1);
			// Setting TableName, even to an empty string, rebuilds the columns, so there are 2
			// again.
			export.TableName = "";
			Assert.Equal(2, export.Columns.Count);
		}

		[Fact]
		public void ExportWithoutSourceOrDestinationThrows()
		{
			DataExportControl export = new DataExportControl();
			// With both missing, the two messages are joined into one.
			Assert.Equal("No valid data source set, and destination type unspecified", Assert.Throws<Exception>(() => export.Export()).Message);
			export.DestinationType = DataExportControl.DestinationTypes.HTML;
			Assert.Equal("No valid data source set", Assert.Throws<Exception>(() => export.Export()).Message);
			export = new DataExportControl();
			export.DataTable = MakeTable();
			Assert.Equal("Destination type unspecified", Assert.Throws<Exception>(() => export.Export()).Message);
		}
		#endregion

		#region Dialogs
		/// <summary>
		/// Shows a dialog and answers it once it is open: fill changes it, then it closes with result.
		/// A failure inside fill is thrown here, after the dialog has closed.
		/// </summary>
		static void AnswerDialog<T>(Action show, Action<T> fill, DialogResult result) where T : Form
		{
			// Kept, not thrown from Tick, because an exception there would escape into the
			// dialog's message loop.
			Exception error = null;
			// A Windows Forms timer: its ticks arrive through the message loop that the modal
			// dialog runs, so fill runs on the UI thread while show is blocked.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault();
				// Ticks before the dialog is open or visible are ignored.
				if (form == null || !form.Visible)
					return;
				// Stopped first, so fill runs only once even if it is slow.
				timer.Stop();
				try
				{
					fill(form);
				}
				catch (Exception e)
				{
					error = e;
				}
				// Setting DialogResult closes the modal form and lets show return.
				form.DialogResult = result;
			};
			timer.Start();
			show();
			// Stops the timer in case show returned without opening a form of type T.
			timer.Stop();
			if (error != null)
				throw error;
		}

		[Fact]
		public void HtmlDialogOkWritesFormatBack()
		{
			string path = Path.GetTempFileName();
			// A dummy path checks that the dialog opens filled with the current settings.
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.HTML, "unused");
			AnswerDialog<HTMLformatForm>(export.ShowHTMLFormatDialog, f =>
			{
				Assert.Equal("unused", f.FilePath);
				f.FilePath = path;
				f.Title = "Stock";
				f.BorderSize = 5;
				f.BorderColor = Color.FromArgb(0, 128, 0);
				f.CellPadding = 6;
				f.CellSpacing = 7;
				f.IncludeHeadings = false;
			}, DialogResult.OK);

			HTMLFormat h = export.HTMLFormat;
			// BorderColor is checked through the exported BORDERCOLOR value instead.
			Assert.Equal(new object[] {path, "Stock", 5, 6, 7, false}, new object[] {h.FilePath, h.Title, h.BorderSize, h.CellPadding, h.CellSpacing, h.IncludeHeadings});
			string[] lines = ExportLines(export, path);
			Assert.Contains("<title>Stock</title>", lines);
			Assert.Contains("<TABLE BORDER=5 BORDERCOLOR=#008000 CELLPADDING=6 CELLSPACING=7>", lines);
		}

		[Fact]
		public void ExcelDialogOkWritesFormatBack()
		{
			DataExportControl export = new DataExportControl();
			AnswerDialog<ExcelFormatForm>(export.ShowExcelFormatDialog, f =>
			{
				// Headings are on by default.
				Assert.True(f.IncludeHeadings);
				f.FilePath = "book.xls";
				f.IncludeHeadings = false;
			}, DialogResult.OK);
			Assert.Equal("book.xls", export.ExcelFormat.FilePath);
			Assert.False(export.ExcelFormat.IncludeHeadings);
		}

		[Fact]
		public void TextDialogOkWritesFormatBack()
		{
			DataExportControl export = new DataExportControl();
			AnswerDialog<TextFormatForm>(export.ShowTextFormatDialog, f =>
			{
				Assert.Equal(",", f.ColumnDelimiter);
				f.FilePath = "out.txt";
				f.IncludeHeadings = false;
				f.ColumnDelimiter = ";";
			}, DialogResult.OK);
			Assert.Equal("out.txt", export.TextFormat.FilePath);
			Assert.False(export.TextFormat.IncludeHeadings);
			Assert.Equal(";", export.TextFormat.ColumnDelimiter);
		}

		[Fact]
		public void ColumnsDialogCopiesEditsBackOnlyOnOk()
		{
			string path = Path.GetTempFileName();
			DataExportControl export = MakeExport(DataExportControl.DestinationTypes.Text, path);
			Action<ColumnsForm> edit = f =>
			{
				// Select the second column in the list and edit it in the property grid
				f.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
				// Selecting a list entry puts that Column in the property grid.
				Column c = (Column)f.Controls.OfType<PropertyGrid>().Single().SelectedObject;
				c.DestinationName = "Count";
				c.Pad = true;
				c.PadToWidth = 3;
			};

			// After Cancel nothing edited in the grid reaches export.Columns.
			AnswerDialog(export.ShowColumnsDialog, edit, DialogResult.Cancel);
			Assert.Equal("Qty", export.Columns[1].DestinationName);
			Assert.False(export.Columns[1].Pad);

			AnswerDialog(export.ShowColumnsDialog, edit, DialogResult.OK);
			Assert.Equal("Count", export.Columns[1].DestinationName);
			// Qty is padded left with the default space to width 3: 12 becomes " 12"; [null] is
			// longer and the heading Count is not padded.
			Assert.Equal(new[] {"Name,Count,", "Bolt <M6>, 12,", "Nut,[null],"}, ExportLines(export, path));
		}
		#endregion
	}
}
