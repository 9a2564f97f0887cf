/*
 * Builds a three-row stock table, hands it to a DataExportControl, takes the destination type and
 * file path from the two command-line arguments, and exports, printing a line when ExportCompleted
 * fires.
 */
using System;
using System.Data;
using Prinelix.DataExportControl;

namespace Example
{
	/// <summary>
	/// Exports a small DataTable. Arguments: html|text|excel, and the path of the file to write.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			DataTable table = new DataTable("Stock");
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Quantity", typeof(int));
			table.Rows.Add("Bolts", 120);
			table.Rows.Add("Nuts & washers", 75);
			// A DBNull quantity; the tests show such values written as [null].
			table.Rows.Add("Hinges", DBNull.Value);

			DataExportControl export = new DataExportControl();
			export.DataTable = table;
			// A first argument other than these three names leaves DestinationType unset, and the
			// tests show Export then throwing an Exception that the destination type is
			// unspecified.
			switch (args[0])
			{
				case "html":
					export.DestinationType = DataExportControl.DestinationTypes.HTML;
					export.HTMLFormat.FilePath = args[1];
					break;
				case "text":
					export.DestinationType = DataExportControl.DestinationTypes.Text;
					export.TextFormat.FilePath = args[1];
					break;
				case "excel":
					export.DestinationType = DataExportControl.DestinationTypes.Excel;
					export.ExcelFormat.FilePath = args[1];
					break;
			}
			// Subscribed before Export so the line is printed when the export finishes.
			export.ExportCompleted += delegate { Console.WriteLine("Exported to " + args[1]); };
			export.Export();
		}
	}
}
