// Stand-in for the Jet OLE DB provider's Excel connection (System.Data.OleDb), which neither Mono
// nor any machine off Windows has. Compiled into SampleFreq only off Windows. The workbook named
// by "Data Source" is read and written with NPOI (HSSF, .xls): a table is the sheet of that name
// and its first row holds the column names.
using System;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		/// <summary>One lock for every workbook, as the preload thread and the window share one file.</summary>
		internal static readonly object FileLock = new object();
		internal readonly string FileName;
		private HSSFWorkbook book;
		private DateTime loaded;

		public OleDbConnection(string connectionString)
		{
			Match m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
			FileName = m.Groups[1].Value.Trim();
		}

		public void Open()
		{
			lock (FileLock)
			{
				Workbook();
			}
		}

		public void Close()
		{
			book = null;
		}

		/// <summary>The workbook as it is on disk now: read again whenever the file has changed.</summary>
		internal HSSFWorkbook Workbook()
		{
			if (!File.Exists(FileName))
			{
				if (book == null)
					book = new HSSFWorkbook();
				return book;
			}
			DateTime time = File.GetLastWriteTimeUtc(FileName);
			if (book == null || time != loaded)
			{
				using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					book = new HSSFWorkbook(fs);
				}
				loaded = time;
			}
			return book;
		}

		internal void Save()
		{
			using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
			{
				book.Write(fs);
			}
			loaded = File.GetLastWriteTimeUtc(FileName);
		}

		internal ISheet Sheet(string table)
		{
			ISheet sheet = Workbook().GetSheet(table);
			if (sheet == null)
				throw new OleDbException("The table '" + table + "' does not exist in " + FileName);
			return sheet;
		}
	}

	public class OleDbException : Exception
	{
		public OleDbException(string message) : base(message)
		{
		}
	}
}
