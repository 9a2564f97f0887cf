// Stand-in for Microsoft Excel's COM automation (namespace Excel, as a type-library import names
// it). There is no COM and no Excel here, so this holds only the members that DataExportControl
// calls. The cells that are set are kept, and SaveAs writes them to the file as tab-separated text.
using System;
using System.Collections.Generic;
using System.IO;

namespace Excel
{
	public enum XlSaveAsAccessMode {xlExclusive};

	public class Application
	{
		public Workbooks Workbooks
		{
			get {return m_Workbooks;}
		}

		/// <summary>
		/// Only holds its value: there is no window to show
		/// </summary>
		public bool Visible
		{
			get {return m_Visible;}
			set {m_Visible = value;}
		}

		/// <summary>
		/// Only holds its value: there are no alerts to show
		/// </summary>
		public bool DisplayAlerts
		{
			get {return m_DisplayAlerts;}
			set {m_DisplayAlerts = value;}
		}

		/// <summary>
		/// There is no process to end
		/// </summary>
		public void Quit()
		{
		}

		Workbooks m_Workbooks = new Workbooks();
		bool m_Visible = false;
		bool m_DisplayAlerts = true;
	}

	public class ApplicationClass : Application
	{
	}

	public class Workbooks
	{
		public _Workbook Add(object Template)
		{
			return new _Workbook();
		}
	}

	public class _Workbook
	{
		public Sheets Worksheets
		{
			get {return m_Worksheets;}
		}

		/// <summary>
		/// Writes one line per sheet row, from row 1 to the last used row, with the cells from
		/// column 1 to the last used column separated by tabs. An unset cell is empty.
		/// </summary>
		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout)
		{
			StreamWriter sw = new StreamWriter((string)Filename);
			foreach (_Worksheet sheet in m_Worksheets.m_Sheets)
				sheet.Cells.Write(sw);
			sw.Close();
		}

		Sheets m_Worksheets = new Sheets();
	}

	public class Sheets
	{
		/// <summary>
		/// Sheets are indexed from 1
		/// </summary>
		public object this[object Index]
		{
			get {return m_Sheets[Convert.ToInt32(Index)-1];}
		}

		// A new workbook has one sheet
		internal List<_Worksheet> m_Sheets = new List<_Worksheet>(new _Worksheet[] {new _Worksheet()});
	}

	public class _Worksheet
	{
		public Range Cells
		{
			get {return m_Cells;}
		}

		Range m_Cells = new Range();
	}

	public class Range
	{
		public object this[object RowIndex, object ColumnIndex]
		{
			set
			{
				int row = Convert.ToInt32(RowIndex);
				int column = Convert.ToInt32(ColumnIndex);
				m_Values[Tuple.Create(row, column)] = value;
				m_LastRow = Math.Max(m_LastRow, row);
				m_LastColumn = Math.Max(m_LastColumn, column);
			}
		}

		internal void Write(TextWriter writer)
		{
			object value;
			for (int r=1; r<=m_LastRow; r++)
			{
				string[] line = new string[m_LastColumn];
				for (int c=1; c<=m_LastColumn; c++)
					line[c-1] = m_Values.TryGetValue(Tuple.Create(r, c), out value) ? Convert.ToString(value) : "";
				writer.WriteLine(string.Join("\t", line));
			}
		}

		Dictionary<Tuple<int, int>, object> m_Values = new Dictionary<Tuple<int, int>, object>();
		int m_LastRow = 0;
		int m_LastColumn = 0;
	}
}
