/*
 * Builds a database from a folder of images and measures a GSD on a reference image, both through
 * Form1's own dialogs answered by ui.Answer. Folder makes a temporary folder with two images and a
 * text file, so creation is handed a file that is not an image. The images get keys in name order,
 * a.png first.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class CreateTests
	{
		static string Folder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "sf" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			new Bitmap(300, 200).Save(Path.Combine(dir, "b.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			new Bitmap(300, 200).Save(Path.Combine(dir, "a.png"));
			File.WriteAllText(Path.Combine(dir, "notes.txt"), "not an image");
			return dir;
		}

		[Fact]
		public void CreatedDatabaseLoadsAndTakesTheAnswers()
		{
			string dir = Folder();
			File.WriteAllLines(Path.Combine(dir, "l.Btn"), new[] { "Grass", "Shrub" });
			using (Ui ui = new Ui())
			{
				string[] area = { "1", "1" };
				int typed = 0;
				// The first time the creation dialog opens, its folder is empty: folder and GSD
				// are filled but no name, and a "Please fill in the folder" message is expected.
				// The next time, the folder is already set and only the name is added. Each Frames
				// prompt takes the next entry of area.
				ui.Answer = f =>
				{
					Control[] folder = f.Controls.Find("txtFolder", false);
					if (folder.Length > 0 && folder[0].Text == "")
					{
						folder[0].Text = dir;
						f.Controls.Find("txtGSD", false)[0].Text = "1.5";
					}
					else if (folder.Length > 0)
						f.Controls.Find("txtName", false)[0].Text = "new";
					else if (f.Text == "Frames")
						f.Controls[0].Text = area[typed++];
					// Clicks Create, OK or Yes, whichever button the form has.
					return Ui.Click(f, "Create") || Ui.Click(f, "OK") || Ui.Click(f, "Yes");
				};
				ui.Call("mnuCreateDB_Click", null, null);
				Assert.Contains(ui.Said, s => s.Contains("Please fill in the folder"));
				string file = Path.Combine(dir, "new.xls");
				Assert.Equal(file, Form1.LOADTHISFILE);
				Assert.Equal(state.IMAGE_LOADED, Form1.STATE);
				Assert.EndsWith("a.png", ui.Get<Label>("lblImage").Text);
				// b.jpg sorts after a.png, so it gets key 2.
				Assert.Equal("b.jpg", Workbook.Text(file, "IMAGE", "KEY", 2.0));

				ui.Call("loadLabels", Path.Combine(dir, "l.Btn"), false);
				ui.Call("doBegin");
				ui.Get<Button>("btnY2").PerformClick();
				ui.Call("MoveNextFrame");
				// Shrub is label 02 and the only YES in frame 1.
				Assert.Equal("F1:02,", Workbook.Text(file, "Frame1", "KEY", 1.0));
			}
		}

		[Fact]
		public void GsdIsTheLengthOverTheMeasuredLine()
		{
			string dir = Folder();
			using (Ui ui = new Ui())
			{
				ui.Call("loadRefImage", Path.Combine(dir, "a.png"));
				Assert.Equal(state.REF_IMAGE_LOADED, Form1.STATE);
				double scale = ui.Get<double>("scale");
				string length = "x";
				ui.Answer = f =>
				{
					Control[] box = f.Controls.Find("txtLength", false);
					if (box.Length > 0)
					{
						box[0].Text = length;
						length = "50";
					}
					return Ui.Click(f, "OK") || Ui.Click(f, "Yes");
				};
				// Two clicks 100 pixels apart draw the line. The first length, x, is refused, and
				// the answer then switches to 50.
				ui.Form.OnMouseUp(null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
				ui.Form.OnMouseUp(null, new MouseEventArgs(MouseButtons.Left, 1, 10, 110, 0));
				Assert.Contains(ui.Said, s => s.Contains("Bad input"));
				// The line is 100 screen pixels, or 100 / scale image pixels, so a length of 50
				// gives 50 × scale / 100 = scale / 2 mm per pixel.
				Assert.Contains(ui.Said, s => s.Contains("GSD = " + (scale / 2).ToString("0.####") + " mm per pixel"));
			}
		}
	}
}
