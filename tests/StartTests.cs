/*
 * Writes SampleFreq.ini into the program's start folder before the form is made, and checks that
 * the form reads snap zoom, its value and the frame colour from it. The file is deleted whether
 * the checks pass or not.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class StartTests
	{
		[Fact]
		public void LoadReadsSnapZoomAndFrameColourFromTheIniFile()
		{
			string ini = Path.Combine(Application.StartupPath, "SampleFreq.ini");
			// One setting per line as NAME = value; the colour is three numbers.
			File.WriteAllText(ini, "SNAPZOOM = ON\nSNAPVALUE = 5\nCOLORVALUE = 0, 255, 255\n");
			try
			{
				using (Ui ui = new Ui())
				{
					Assert.Equal(5, Form1.SNAPVALUE);
					Assert.True(ui.Get<bool>("SNAPZOOM"));
					Assert.True(ui.Get<MenuItem>("mnuTeal").Checked);
					Assert.False(ui.Get<MenuItem>("mnuRed").Checked);
					Assert.Equal(System.Drawing.Color.FromArgb(0, 255, 255), ui.Form.ACTIVECOLOR);
				}
			}
			finally
			{
				File.Delete(ini);
			}
		}
	}
}
