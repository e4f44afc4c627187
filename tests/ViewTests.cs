/*
 * Checks Form1's image view: Core's block copy of pixels, the frame colour and snap zoom kept from
 * one start to the next, brightness and contrast steps, rotation, and zoom by right click, wheel
 * and arrow keys. Loaded builds a two-image workbook whose first image is 200 × 150, filled with
 * (0, 120, 40). The pixel values below start from that colour.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class ViewTests
	{
		static readonly string[] Labels = { "Grass", "Shrub" };

		static Ui Loaded()
		{
			return Ui.Loaded(Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "4" }));
		}

		[Fact]
		public void CoreCopiesEachPixelIntoABlock()
		{
			Bitmap source = new Bitmap(2, 2);
			source.SetPixel(1, 0, Color.Red);
			source.SetPixel(0, 1, Color.Blue);
			Bitmap target = new Bitmap(7, 7);
			FastBitmap f = new FastBitmap(source), f2 = new FastBitmap(target);
			// Both bitmaps are locked before run and unlocked before GetPixel reads the result.
			f.LockImage();
			f2.LockImage();
			// Each source pixel (x, y) ends up as a 3 × 3 block at 1 + 3x, 1 + 3y. Red at (1, 0)
			// fills x 4–6, y 1–3, blue at (0, 1) fills x 1–3, y 4–6, and target pixel (0, 0) is
			// left alone.
			new Core(0, 2, 0, 2, 1, 1, 3, f, f2).run();
			f.UnlockImage();
			f2.UnlockImage();
			Assert.Equal(Color.Red.ToArgb(), target.GetPixel(4, 1).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), target.GetPixel(6, 3).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), target.GetPixel(3, 6).ToArgb());
			Assert.Equal(0, target.GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void ColourAndSnapZoomComeBackAtTheNextStartAndTheFrameIsDrawnInThatColour()
		{
			string ini = Path.Combine(Application.StartupPath, "SampleFreq.ini");
			try
			{
				using (Ui ui = new Ui())
				{
					ui.Get<MenuItem>("mnuTeal").PerformClick();
					Assert.False(ui.Get<MenuItem>("mnuRed").Checked);
					ui.Answer = f =>
					{
						if (f is SnapZoom)
							f.Controls.Find("txtZoom", false)[0].Text = "x";
						return Ui.Click(f, "OK");
					};
					// The value x is refused, and snap zoom stays off.
					ui.Call("mnuSNAP_ON_Click", null, null);
					Assert.Contains(ui.Said, s => s.Contains("Bad Zoom Value"));
					Assert.False(ui.Get<bool>("SNAPZOOM"));
					ui.Answer = f =>
					{
						if (f is SnapZoom)
							f.Controls.Find("txtZoom", false)[0].Text = "6";
						return Ui.Click(f, "OK");
					};
					ui.Call("mnuSNAP_ON_Click", null, null);
				}
				// SNAPVALUE is set to 8 after the first form is gone, so reading 6 at the next
				// start shows the value came from the ini file.
				Form1.SNAPVALUE = 8;
				using (Ui ui = Loaded())
				{
					Assert.True(ui.Get<MenuItem>("mnuTeal").Checked);
					Assert.True(ui.Get<bool>("SNAPZOOM"));
					Assert.Equal(6, Form1.SNAPVALUE);
					ui.Call("doBegin");
					// The frame is drawn in teal on CUR_IMAGE, and the test expects pixel (1, 20)
					// to lie on it.
					Assert.Equal(Color.FromArgb(0, 255, 255).ToArgb(), ui.Form.CUR_IMAGE.GetPixel(1, 20).ToArgb());
				}
			}
			finally
			{
				File.Delete(ini);
			}
		}

		[Fact]
		public void BrightnessAndContrastChangeEachByteAndRestoreUndoesThem()
		{
			using (Ui ui = Loaded())
			{
				ui.Get<Button>("Lighten").PerformClick();
				// 0 stays 0 while 120 becomes 129 and 40 becomes 43, a factor of 1.075 in both.
				// (199, 0) is the far column of the 200-wide image.
				Assert.Equal(Color.FromArgb(0, 129, 43), ui.Form.BIG_CUR_IMAGE.GetPixel(5, 5));
				Assert.Equal(Color.FromArgb(0, 129, 43), ui.Form.BIG_CUR_IMAGE.GetPixel(199, 0));
				ui.Get<Button>("btnMoreContrast").PerformClick();
				Assert.Equal(Color.FromArgb(0, 139, 39), ui.Form.BIG_CUR_IMAGE.GetPixel(5, 5));
				ui.Get<Button>("btnLessContrast").PerformClick();
				ui.Get<Button>("Darken").PerformClick();
				Assert.Equal(Color.FromArgb(0, 116, 38), ui.Form.BIG_CUR_IMAGE.GetPixel(5, 5));
				ui.Get<Button>("Restore").PerformClick();
				// Restore brings back the starting colour after all four steps.
				Assert.Equal(Color.FromArgb(0, 120, 40), ui.Form.BIG_CUR_IMAGE.GetPixel(5, 5));
			}
		}

		[Fact]
		public void RotateTurnsTheImageAQuarter()
		{
			using (Ui ui = Loaded())
			{
				ui.Get<Button>("btnRotate").PerformClick();
				// The 200 × 150 image becomes 150 × 200, and ROTATE counts one quarter turn.
				Assert.Equal(new Size(150, 200), ui.Form.BIG_CUR_IMAGE.Size);
				Assert.Equal(1, ui.Get<int>("ROTATE"));
			}
		}

		[Fact]
		public void RightClickZoomsAndReturnsAndTheWheelSteps()
		{
			using (Ui ui = Loaded())
			{
				ui.Get<CheckBox>("chkBlock").Checked = true;
				ui.Get<MenuItem>("mnuDualOn").PerformClick();
				ui.Get<MenuItem>("mnun2").PerformClick();
				ui.Form.OnMouseUp(null, new MouseEventArgs(MouseButtons.Right, 1, 40, 40, 0));
				Assert.True(ui.Get<bool>("is_zoomed"));
				Assert.Equal(8, ui.Get<int>("ZOOM"));
				// txtOut reports the time the zoom took, ending in ms.
				Assert.EndsWith(" ms", ui.Get<TextBox>("txtOut").Text);
				Assert.True(ui.Get<PictureBox>("pbox2").Visible);
				Assert.Equal(-2, ui.Get<int>("ZDIFF"));
				ui.Form.OnMouseWheel(null, new MouseEventArgs(MouseButtons.None, 0, 40, 40, 120));
				Assert.Equal("9", ui.Get<TextBox>("txtZoom").Text);
				ui.Form.OnMouseUp(null, new MouseEventArgs(MouseButtons.Right, 1, 40, 40, 0));
				Assert.False(ui.Get<bool>("is_zoomed"));
				// Zooming back puts CUR_IMAGE itself back into pbox.
				Assert.Same(ui.Form.CUR_IMAGE, ui.Get<PictureBox>("pbox").Image);
				// A value that is no zoom, then Up or the wheel up, stays at zoom 1.
				ui.Get<TextBox>("txtZoom").Text = "x";
				ui.Call("ProcessCmdKey", Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Up);
				Assert.Equal("1", ui.Get<TextBox>("txtZoom").Text);
				ui.Get<TextBox>("txtZoom").Text = "0";
				ui.Form.OnMouseWheel(null, new MouseEventArgs(MouseButtons.None, 0, 40, 40, 120));
				Assert.Equal(1, ui.Get<int>("ZOOM"));
				// Nor do Down or the wheel down go past MaxZ.
				ui.Get<TextBox>("txtZoom").Text = "500";
				ui.Form.OnMouseWheel(null, new MouseEventArgs(MouseButtons.None, 0, 40, 40, -120));
				Assert.Equal(100, ui.Get<int>("ZOOM"));
				ui.Get<TextBox>("txtZoom").Text = "500";
				ui.Call("ProcessCmdKey", Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Down);
				Assert.Equal("100", ui.Get<TextBox>("txtZoom").Text);
			}
		}
	}
}
