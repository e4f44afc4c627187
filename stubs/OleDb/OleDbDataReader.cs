// Stand-in for System.Data.OleDb.OleDbDataReader over the rows that OleDbCommand selected from a
// sheet (see OleDbConnection.cs). A number cell reads with GetDouble and a text cell with
// GetString; the other call, a blank cell, an unknown column or a read with no current row throws,
// as the Jet provider does.
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	public class OleDbDataReader
	{
		private readonly List<string> columns;
		private readonly List<ICell[]> rows;
		private int current = -1;

		internal OleDbDataReader(List<string> columns, List<ICell[]> rows)
		{
			this.columns = columns;
			this.rows = rows;
		}

		public bool Read()
		{
			if (current < rows.Count)
				current++;
			return current < rows.Count;
		}

		public int GetOrdinal(string name)
		{
			int i = columns.FindIndex(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				throw new IndexOutOfRangeException(name);
			return i;
		}

		public double GetDouble(int ordinal)
		{
			ICell cell = Cell(ordinal);
			if (cell.CellType == CellType.Numeric ||
				cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric)
				return cell.NumericCellValue;
			throw new InvalidCastException("Column " + columns[ordinal] + " is not a number here");
		}

		public string GetString(int ordinal)
		{
			ICell cell = Cell(ordinal);
			if (cell.CellType == CellType.String ||
				cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String)
				return cell.StringCellValue;
			throw new InvalidCastException("Column " + columns[ordinal] + " is not text here");
		}

		public void Close()
		{
		}

		private ICell Cell(int ordinal)
		{
			if (current < 0 || current >= rows.Count)
				throw new InvalidOperationException("No data exists for the row/column.");
			ICell cell = rows[current][ordinal];
			if (cell == null || cell.CellType == CellType.Blank)
				throw new InvalidCastException("Column " + columns[ordinal] + " is blank here");
			return cell;
		}
	}
}
