using System;
using System.Collections;

namespace Prinelix.DataExportControl
{
	/// <summary>
	/// Container to hold properties specifying how one column of the source table is exported
	/// </summary>
	public class Column
	{
		#region PadSideEnumeration
		public enum PadSides
		{
			Left,
			Right
		};
		#endregion

		public Column(string sourceName, int position)
		{
			m_SourceName = sourceName;
			m_Position = position;
			m_DestinationName = sourceName;
		}

		#region Properties

		/// <summary>
		/// Name of the column in the source table
		/// </summary>
		public string SourceName 
		{
			get {return m_SourceName;} 
		}

		/// <summary>
		/// Position of the column in the source table, starting at 0
		/// </summary>
		public int Position 
		{
			get {return m_Position;} 
		}

		/// <summary>
		/// Heading the column is exported under
		/// </summary>
		public string DestinationName 
		{
			get {return m_DestinationName;} 
			set {m_DestinationName = value;} 
		}

		/// <summary>
		/// Whether or not values are padded to PadToWidth
		/// </summary>
		public bool Pad 
		{
			get {return m_Pad;} 
			set {m_Pad = value;} 
		}

		/// <summary>
		/// Side of the value the padding characters are added to
		/// </summary>
		public PadSides PadSide 
		{
			get {return m_PadSide;} 
			set {m_PadSide = value;} 
		}

		/// <summary>
		/// Width values are padded to
		/// </summary>
		public int PadToWidth 
		{
			get {return m_PadToWidth;} 
			set {m_PadToWidth = value;} 
		}

		/// <summary>
		/// Character values are padded with
		/// </summary>
		public char PadCharacter 
		{
			get {return m_PadCharacter;} 
			set {m_PadCharacter = value;} 
		}

		#endregion

		#region Private Variables
		/// <summary>
		/// Internal, as DataExportControl writes them when it fills columns from an OLE DB schema.
		/// </summary>
		internal string m_SourceName;
		internal int m_Position;
		string m_DestinationName;
		bool m_Pad = false;
		PadSides m_PadSide = PadSides.Left;
		int m_PadToWidth = 0;
		char m_PadCharacter = ' ';

		#endregion
	}

	/// <summary>
	/// Collection of Column objects
	/// </summary>
	public class ColumnCollection : CollectionBase
	{
		public void Add(Column column)
		{
			List.Add(column);
		}

		public Column this[int index]
		{
			get {return (Column)List[index];}
		}
	}
}
