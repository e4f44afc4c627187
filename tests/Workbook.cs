/*
 * Each test builds its own workbook with Write, reads one cell back with Text by any key column,
 * and changes one cell with Update by KEY. Each of these opens and closes its own DBExcel
 * connection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SampleFreq.Tests
{
	/// <summary>
	/// Writes a small workbook (table DATA, as ../shared/NOTES.md describes it) and PNG images
	/// beside it in a new folder, through DBExcel's CREATE TABLE and INSERT INTO.
	/// </summary>
	public static class Workbook
	{
		/// <summary>
		/// Every column is created as TEXT, but values are bound as given: KEY, GSD and ROTATE go
		/// in as doubles.
		/// </summary>
		public static readonly string[] Columns = { "KEY", "IMAGE", "GSD", "COMMENT", "ROTATE", "WIDTH", "HEIGHT",
			"Frame1", "Frame2", "Frame3", "Custom", "BtnKey", "BtnDef", "NoFrames", "Frame" };

		public static string Write(double[] keys, string[] labels, string[] frames)
		{
			string dir = Path.Combine(Path.GetTempPath(), "sf" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "survey.xls");
			DBExcel db = new DBExcel(file);
			db.Open();
			db.UpDate("CREATE TABLE DATA (" + string.Join(" TEXT, ", Columns) + " TEXT)");
			// One row for each entry of the longest list. Keys {1, 2}, three labels and one frame
			// give three rows, and row 3 holds only BtnKey and BtnDef.
			int rows = System.Math.Max(keys.Length, System.Math.Max(labels.Length, frames.Length));
			for (int i = 0; i < rows; i++)
			{
				List<string> names = new List<string> { "BtnKey" };
				// Every row gets BtnKey i + 1, the key that label and frame lookups use.
				List<object> values = new List<object> { (double)(i + 1) };
				if (i < keys.Length)
				{
					string image = "img" + (i + 1) + ".png";
					// Image i + 1 is 200 + 40i wide and 150 high, filled with red 60i: img1 is 200
					// × 150 in (0, 120, 40), img2 is 240 × 150 in (60, 120, 40).
					using (Bitmap b = new Bitmap(200 + 40 * i, 150))
					{
						using (Graphics g = Graphics.FromImage(b))
							g.Clear(Color.FromArgb(60 * i, 120, 40));
						b.Save(Path.Combine(dir, image));
					}
					names.AddRange(new[] { "KEY", "IMAGE", "GSD", "ROTATE" });
					values.AddRange(new object[] { keys[i], image, 2.0, 0.0 });
				}
				// Only the first row holds Custom T and NoFrames, the frame count as text.
				if (i == 0)
				{
					names.AddRange(new[] { "Custom", "NoFrames" });
					values.AddRange(new object[] { "T", frames.Length.ToString() });
				}
				if (i < labels.Length)
				{
					names.Add("BtnDef");
					values.Add(labels[i]);
				}
				if (i < frames.Length)
				{
					names.Add("Frame");
					values.Add(frames[i]);
				}
				// One ? placeholder per value, bound in the order of names.
				db.UpDate("INSERT INTO DATA (" + string.Join(", ", names) + ") VALUES (" +
					string.Join(", ", names.ConvertAll(n => "?")) + ")", values.ToArray());
			}
			db.Close();
			return file;
		}

		/// <summary>The text in column of the row whose where column holds key, or null.</summary>
		public static string Text(string file, string column, string where, object key)
		{
			DBExcel db = new DBExcel(file);
			db.Open();
			var r = db.GetRec("SELECT " + column + " FROM DATA WHERE " + where + " = ?", key);
			try
			{
				// A missing row gives null, and so does a cell GetString can't read as text.
				return r.Read() ? r.GetString(0) : null;
			}
			catch (System.InvalidCastException)
			{
				return null;
			}
			finally
			{
				db.Close();
			}
		}

		public static void Update(string file, string column, object value, double key)
		{
			DBExcel db = new DBExcel(file);
			db.Open();
			// The key is bound as a double to match the KEY values Write stored.
			db.UpDate("UPDATE DATA SET " + column + " = ? WHERE KEY = ?", value, key);
			db.Close();
		}
	}
}
