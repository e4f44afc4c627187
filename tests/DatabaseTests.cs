/*
 * Loads workbooks written by Workbook.Write into Form1 and checks how it moves through the image
 * rows. It covers the first image shown, a missing image file, keys with a gap, stepping on with
 * and without preloading, and going to a key typed into GetKey. Each test reads the result from
 * Form1's static fields, such as STATE, KEY and lstate, and from its private controls.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class DatabaseTests
	{
		static readonly string[] Labels = { "Grass", "Shrub", "Bare soil" };

		[Fact]
		public void LoadDatabaseShowsTheFirstImageItsLabelsAndFrames()
		{
			string file = Workbook.Write(new double[] { 1, 2, 3 }, Labels, new[] { "1", "4" });
			using (Ui ui = Ui.Loaded(file))
			{
				Assert.Equal(state.IMAGE_LOADED, Form1.STATE);
				Assert.Equal("1", ui.Get<TextBox>("lblKEY").Text);
				Assert.EndsWith("img1.png", ui.Get<Label>("lblImage").Text);
				Assert.NotNull(ui.Get<PictureBox>("pbox").Image);
				Assert.Equal("Shrub", ui.Get<Label>("label2").Text);
				Assert.True(ui.Get<Panel>("panel3").Visible);
				Assert.False(ui.Get<Panel>("panel4").Visible);
				Assert.Equal(2, Form1.NOFRAMES);
				// Frame rows "1", "4" come back reversed.
				Assert.Equal(new double[] { 4, 1 }, Form1.FRAMES);
				// A query that fails at every try gives no reader, not the one before it.
				Assert.Null(Form1.db.GetRec("SELECT * FROM NOSHEET"));
			}
		}

		[Fact]
		public void AMissingFirstImageLeavesNothingToWorkOnAndNextGoesOn()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			// With img1.png gone, key 1 has no image to show.
			File.Delete(Path.Combine(Path.GetDirectoryName(file), "img1.png"));
			using (Ui ui = Ui.Loaded(file))
			{
				Assert.Contains(ui.Said, s => s.Contains("missing image from KEY = 1"));
				Assert.Equal(state.NO_IMAGE, Form1.STATE);
				Assert.Null(ui.Get<PictureBox>("pbox").Image);
				Assert.Equal("Shrub", ui.Get<Label>("label2").Text);
				ui.Call("doBegin");
				ui.Get<Button>("Lighten").PerformClick();
				ui.Get<Button>("btnMoreContrast").PerformClick();
				// 0x100 is the Windows key-down message, given with Keys.Up as ProcessCmdKey
				// receives it. These steps only have to return with no image shown.
				ui.Call("ProcessCmdKey", Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Up);
				ui.Call("btnNextImage");
				Assert.Equal(state.IMAGE_LOADED, Form1.STATE);
				Assert.Equal("2", ui.Get<TextBox>("lblKEY").Text);
			}
		}

		[Fact]
		public void KeysThatSkipANumberAreRefused()
		{
			// Keys 1, 2, 4: the gap after 2 stops the load, and STATE stays IDLE.
			string file = Workbook.Write(new double[] { 1, 2, 4 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				Assert.Contains(ui.Said, s => s.Contains("Bad KEY sequence starting at KEY = 2"));
				Assert.Equal(state.IDLE, Form1.STATE);
			}
		}

		[Fact]
		public void NextImageStepsThroughTheKeysUntilTheyAreExhausted()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Get<MenuItem>("preLoadOFF").PerformClick();
				// Dialogs close with OK, or with No on forms that have no OK button.
				ui.Answer = f => Ui.Click(f, "OK") || Ui.Click(f, "No");
				ui.Get<Button>("btnNext").PerformClick();
				Assert.Equal("2", ui.Get<TextBox>("lblKEY").Text);
				Assert.EndsWith("img2.png", ui.Get<Label>("lblImage").Text);
				ui.Call("btnNextImage");
				Assert.Contains(ui.Said, s => s.Contains("You have exhausted all the images"));
				Assert.Equal(state.NO_IMAGE, Form1.STATE);
			}
		}

		[Fact]
		public void NextImageTakesThePreloadedImage()
		{
			string file = Workbook.Write(new double[] { 1, 2, 3, 4 }, Labels, new[] { "1" });
			// Key 3 gets GSD 3 as text. Key 4's IMAGE becomes the number 5, which names no file,
			// so that row can't be preloaded.
			Workbook.Update(file, "GSD", "3", 3);
			Workbook.Update(file, "IMAGE", 5.0, 4);
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Form.PreLoad = true;
				ui.Call("btnNextImage");
				// The preload finishes on its own, so the test polls for up to 100 × 50 ms.
				for (int i = 0; i < 100 && Form1.lstate != load_state.LOADED; i++)
					Thread.Sleep(50);
				Assert.Equal(load_state.LOADED, Form1.lstate);
				// Key 2 is shown, so the row preloaded is key 3.
				Assert.Equal(3, Form1.NEXT_KEY);
				// The preload keeps its GSD apart until its image is shown.
				Assert.Equal(2, ui.Form.GSD);
				ui.Form.PreLoad = false;
				// With PreLoad off, this step shows the preloaded key 3 and takes its GSD.
				ui.Call("btnNextImage");
				Assert.Equal(3, Form1.KEY);
				Assert.Equal("3", ui.Get<TextBox>("lblKEY").Text);
				Assert.Equal(3, ui.Form.GSD);
				// A row that can't be preloaded leaves the shown image as it is.
				ui.Call("loadAHD");
				Assert.Equal(load_state.NOT_LOADED, Form1.lstate);
				Assert.Equal(state.IMAGE_LOADED, Form1.STATE);
				Assert.Equal("3", ui.Get<TextBox>("lblKEY").Text);
				Assert.DoesNotContain(ui.Said, s => s.Contains("Image is missing"));
			}
		}

		[Fact]
		public void GoToKeyShowsThatKeyAndSaysWhenItIsMissing()
		{
			string file = Workbook.Write(new double[] { 1, 2, 3 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				// The closure reads key each time, so changing it between calls changes the
				// answer.
				string key = "3";
				ui.Answer = f =>
				{
					if (f is GetKey)
						f.Controls.Find("txtKey", false)[0].Text = key;
					return Ui.Click(f, "OK");
				};
				ui.Call("mnuGoToKey_Click", null, null);
				Assert.Equal(3, Form1.KEY);
				Assert.EndsWith("img3.png", ui.Get<Label>("lblImage").Text);
				key = "9";
				ui.Call("mnuGoToKey_Click", null, null);
				Assert.Contains(ui.Said, s => s.Contains("This KEY was not found!"));
				key = "x";
				ui.Said.Clear();
				ui.Call("mnuGoToKey_Click", null, null);
				// A key that is not a number leaves KEY below zero and gives exactly one message.
				Assert.True(Form1.KEY < 0);
				Assert.Single(ui.Said);
				// With img2.png deleted, going to key 2 leaves no image shown.
				File.Delete(Path.Combine(Path.GetDirectoryName(file), "img2.png"));
				key = "2";
				ui.Call("mnuGoToKey_Click", null, null);
				Assert.Equal(state.NO_IMAGE, Form1.STATE);
				Assert.Null(ui.Get<PictureBox>("pbox").Image);
			}
		}
	}
}
