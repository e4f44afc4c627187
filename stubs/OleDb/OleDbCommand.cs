// Stand-in for System.Data.OleDb.OleDbCommand on an Excel workbook (see OleDbConnection.cs). It
// runs the SQL that SampleFreq sends, on the sheets of the workbook:
//   SELECT * | col, ... FROM table [WHERE col = value]
//   UPDATE table SET col = value, ... [WHERE col = value]   (saved to the file)
//   CREATE TABLE table (col type, ...)                      (a sheet with a header row)
//   INSERT INTO table [(col, ...)] VALUES (value, ...)
// A value is a number, 'text', "text" or ?, which takes the next of Parameters. Column names are
// matched without regard to case. A number matches number cells, a text matches text cells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	public class OleDbCommand
	{
		private static readonly Regex Token = new Regex(
			@"\s*(?:(?<s>'(?:[^']|'')*')|(?<d>""(?:[^""]|"""")*"")|(?<n>-?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|(?<w>[A-Za-z_][A-Za-z0-9_$]*|\[[^\]]*\])|(?<p>[*(),=?]))");

		private readonly string sql;
		private readonly OleDbConnection connection;
		private List<Match> tokens;
		private int at;
		private int nextParameter;

		public OleDbCommand(string sql, OleDbConnection connection)
		{
			this.sql = sql;
			this.connection = connection;
			Parameters = new OleDbParameterCollection();
		}

		public OleDbParameterCollection Parameters { get; private set; }

		/// <summary>
		/// Unlike the .NET class, which throws InvalidOperationException when the connection is not
		/// open, this stub runs without checking the connection, and so does ExecuteNonQuery.
		/// </summary>
		public OleDbDataReader ExecuteReader()
		{
			lock (OleDbConnection.FileLock)
			{
				Start();
				Expect("SELECT");
				List<string> names = new List<string>();
				if (!Accept("*"))
				{
					do
					{
						names.Add(Name());
					} while (Accept(","));
				}
				Expect("FROM");
				ISheet sheet = connection.Sheet(Name());
				List<string> header = Header(sheet);
				if (names.Count == 0)
					names = header;
				int[] columns = names.ConvertAll(n => Column(header, n)).ToArray();
				List<ICell[]> rows = new List<ICell[]>();
				foreach (IRow row in Where(sheet, header))
				{
					ICell[] cells = new ICell[columns.Length];
					for (int i = 0; i < columns.Length; i++)
						cells[i] = row.GetCell(columns[i]);
					rows.Add(cells);
				}
				return new OleDbDataReader(names, rows);
			}
		}

		public int ExecuteNonQuery()
		{
			lock (OleDbConnection.FileLock)
			{
				Start();
				// A CREATE TABLE returns 0 here, whereas the .NET class returns -1 for statements
				// other than UPDATE, INSERT and DELETE.
				int count = 0;
				if (Accept("UPDATE"))
				{
					ISheet sheet = connection.Sheet(Name());
					List<string> header = Header(sheet);
					Expect("SET");
					List<int> columns = new List<int>();
					List<object> values = new List<object>();
					do
					{
						columns.Add(Column(header, Name()));
						Expect("=");
						values.Add(Value());
					} while (Accept(","));
					foreach (IRow found in Where(sheet, header))
					{
						IRow row = found;
						for (int i = 0; i < columns.Count; i++)
							Write(row, columns[i], values[i]);
						count++;
					}
				}
				else if (Accept("CREATE"))
				{
					Expect("TABLE");
					string table = Name();
					if (connection.Workbook().GetSheet(table) != null)
						throw new OleDbException("Table '" + table + "' already exists.");
					IRow row = connection.Workbook().CreateSheet(table).CreateRow(0);
					Expect("(");
					do
					{
						row.CreateCell(row.Cells.Count).SetCellValue(Name());
						int depth = 0;
						while (depth > 0 || !(Peek(",") || Peek(")")))
						{
							if (Accept("(")) depth++;
							else if (Accept(")")) depth--;
							else at++;
						}
					} while (Accept(","));
					Expect(")");
				}
				else
				{
					Expect("INSERT");
					Expect("INTO");
					ISheet sheet = connection.Sheet(Name());
					List<string> header = Header(sheet);
					List<int> columns = new List<int>();
					if (Accept("("))
					{
						do
						{
							columns.Add(Column(header, Name()));
						} while (Accept(","));
						Expect(")");
					}
					else
					{
						for (int i = 0; i < header.Count; i++)
							columns.Add(i);
					}
					Expect("VALUES");
					Expect("(");
					IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
					for (int i = 0; i < columns.Count; i++)
					{
						if (i > 0)
							Expect(",");
						Write(row, columns[i], Value());
					}
					Expect(")");
					count = 1;
				}
				connection.Save();
				return count;
			}
		}

		private void Start()
		{
			tokens = new List<Match>();
			int pos = 0;
			for (Match m = Token.Match(sql); m.Success && m.Index == pos; m = m.NextMatch())
			{
				tokens.Add(m);
				pos = m.Index + m.Length;
			}
			if (sql.Substring(pos).Trim().Length > 0)
				throw new OleDbException("Syntax error in '" + sql + "' at " + pos);
			at = 0;
			nextParameter = 0;
		}

		private bool Peek(string word)
		{
			return at < tokens.Count && string.Equals(tokens[at].Value.Trim(), word, StringComparison.OrdinalIgnoreCase);
		}

		private bool Accept(string word)
		{
			if (!Peek(word))
				return false;
			at++;
			return true;
		}

		private void Expect(string word)
		{
			if (!Accept(word))
				throw new OleDbException("Syntax error in '" + sql + "': " + word + " expected");
		}

		private string Name()
		{
			if (at >= tokens.Count || !tokens[at].Groups["w"].Success)
				throw new OleDbException("Syntax error in '" + sql + "': a name expected");
			return tokens[at++].Groups["w"].Value.Trim('[', ']').TrimEnd('$');
		}

		/// <summary>A number as double, a text as string, or the next parameter's value.</summary>
		private object Value()
		{
			if (at >= tokens.Count)
				throw new OleDbException("Syntax error in '" + sql + "': a value expected");
			Match t = tokens[at++];
			if (t.Groups["n"].Success)
				return double.Parse(t.Groups["n"].Value, CultureInfo.InvariantCulture);
			if (t.Groups["s"].Success)
				return t.Groups["s"].Value.Substring(1, t.Groups["s"].Length - 2).Replace("''", "'");
			if (t.Groups["d"].Success)
				return t.Groups["d"].Value.Substring(1, t.Groups["d"].Length - 2).Replace("\"\"", "\"");
			if (t.Value.Trim() == "?")
			{
				object v = Parameters[nextParameter++].Value;
				if (v == null || v is DBNull || v is string)
					return v as string;
				return Convert.ToDouble(v, CultureInfo.InvariantCulture);
			}
			throw new OleDbException("Syntax error in '" + sql + "': a value expected");
		}

		private static List<string> Header(ISheet sheet)
		{
			List<string> names = new List<string>();
			IRow row = sheet.GetRow(0);
			if (row != null)
				for (int i = 0; i < row.LastCellNum; i++)
					names.Add(row.GetCell(i) == null ? "" : row.GetCell(i).ToString());
			return names;
		}

		private int Column(List<string> header, string name)
		{
			int i = header.FindIndex(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				throw new OleDbException("No value given for one or more required parameters (" + name + ")");
			return i;
		}

		/// <summary>The rows below the header that the WHERE clause, if any, keeps.</summary>
		private List<IRow> Where(ISheet sheet, List<string> header)
		{
			int column = -1;
			object value = null;
			if (Accept("WHERE"))
			{
				column = Column(header, Name());
				Expect("=");
				value = Value();
			}
			if (at < tokens.Count)
				throw new OleDbException("Syntax error in '" + sql + "'");
			List<IRow> rows = new List<IRow>();
			for (int r = 1; r <= sheet.LastRowNum; r++)
			{
				IRow row = sheet.GetRow(r);
				if (column >= 0 && !Matches(row == null ? null : row.GetCell(column), value))
					continue;
				rows.Add(row ?? sheet.CreateRow(r));
			}
			return rows;
		}

		private static bool Matches(ICell cell, object value)
		{
			if (cell == null)
				return false;
			if (value is double)
				return cell.CellType == CellType.Numeric && cell.NumericCellValue == (double)value;
			return cell.CellType == CellType.String &&
				string.Equals(cell.StringCellValue, value as string, StringComparison.OrdinalIgnoreCase);
		}

		private static void Write(IRow row, int column, object value)
		{
			ICell cell = row.GetCell(column) ?? row.CreateCell(column);
			if (value is double)
				cell.SetCellValue((double)value);
			else if (value == null)
				cell.SetCellType(CellType.Blank);
			else
				cell.SetCellValue((string)value);
		}
	}

	public class OleDbParameter
	{
		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public string ParameterName { get; set; }

		public object Value { get; set; }
	}

	public class OleDbParameterCollection
	{
		private readonly List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter this[int index]
		{
			get { return list[index]; }
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter p = new OleDbParameter(name, value);
			list.Add(p);
			return p;
		}
	}
}
