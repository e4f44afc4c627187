/*
 * Drives Form1 through labelling and classifying on workbooks built by Workbook.Write, and checks
 * what the form shows, the answers it holds and what it writes back. Each test loads a new
 * workbook from its own temporary folder through Ui.Loaded. It sets ui.Answer to fill in and close
 * the dialogs the step opens, then calls private handlers by name through ui.Call. Results are
 * read from the form's fields with ui.Get and from the file with Workbook.Text, so both the screen
 * and the stored value are checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SampleFreq.Tests
{
	public class ClassifyTests
	{
		/// <summary>
		/// Workbook.Write puts these into BtnDef one per row, and its row count follows the longest
		/// list, so these three labels give three rows.
		/// </summary>
		static readonly string[] Labels = { "Grass", "Shrub", "Bare soil" };

		static void Click(Ui ui, string button)
		{
			ui.Get<Button>(button).PerformClick();
		}

		/// <summary>Answers each InputBox with the next of texts.</summary>
		static void Typing(Ui ui, params string[] texts)
		{
			// The texts are used in order across all the dialogs that open. Each answered form
			// fills every TextBox it has with the next text until the queue is empty, so a form
			// with two boxes takes two texts.
			Queue<string> queue = new Queue<string>(texts);
			ui.Answer = f =>
			{
				foreach (Control c in f.Controls)
					if (c is TextBox && queue.Count > 0)
						c.Text = queue.Dequeue();
				// Every dialog is closed with OK, even once the queue is empty. In the frames
				// test, "3" is taken as the count, and 1, 4 and 9 become FRAMES.
				return Ui.Click(f, "OK");
			};
		}

		[Fact]
		public void CreateLabelsSavesTheFileAndStoresTheLabelsInTheWorkbook()
		{
			// Two image rows, one frame value and three labels, so the workbook has three rows.
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			// The label file goes beside the workbook, in the test's own temporary folder.
			string btnFile = Path.Combine(Path.GetDirectoryName(file), "plants.Btn");
			using (Ui ui = Ui.Loaded(file))
			{
				// Only the LabelBtn dialog gets text. Any other form that opens, such as a message
				// box, is closed with OK.
				ui.Answer = f =>
				{
					if (f is LabelBtn)
					{
						// Two labels on separate lines, split by CRLF as a multi-line TextBox
						// holds them.
						f.Controls.Find("txtLabels", false)[0].Text = "Tree\r\nRock";
						f.Controls.Find("txtFile", false)[0].Text = btnFile;
						return Ui.Click(f, "Save");
					}
					return Ui.Click(f, "OK");
				};
				ui.Call("mnuCreateLabels_Click", null, null);
				// The .Btn file holds one label per line.
				Assert.Equal(new[] { "Tree", "Rock" }, File.ReadAllLines(btnFile));
				Assert.Equal("Rock", ui.Get<Label>("label2").Text);
				Assert.False(ui.Get<Panel>("panel3").Visible);
				// The new labels replace the workbook's. Rows 1 and 2 of BtnDef take Tree and
				// Rock, and row 3, which held Bare soil, is left empty instead of keeping the old
				// label.
				Assert.Equal("Tree", Workbook.Text(file, "BtnDef", "BtnKey", 1.0));
				Assert.Equal("", Workbook.Text(file, "BtnDef", "BtnKey", 3.0));
				// Custom keeps the T that Write stored, while loading the default labels sets it
				// to F, as the next test shows.
				Assert.Equal("T", Workbook.Text(file, "Custom", "KEY", 1.0));
			}
		}

		[Fact]
		public void LoadDefaultLabelsHidesTheRowsAndMarksTheWorkbook()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Call("mnuLoadDefault_Click", null, null);
				Assert.False(ui.Get<Panel>("panel1").Visible);
				// Switching pages with rb10 and then rb0 must not bring panel1 back.
				ui.Get<RadioButton>("rb10").Checked = true;
				ui.Get<RadioButton>("rb0").Checked = true;
				Assert.False(ui.Get<Panel>("panel1").Visible);
				Assert.Equal("F", Workbook.Text(file, "Custom", "KEY", 1.0));
			}
		}

		[Fact]
		public void YesAndNoAnswerTheLabelsOfTheShownPage()
		{
			// Twelve labels, Label 1 to Label 12. With rb10 checked, label2 shows Label 12 and the
			// third row's panel3 is hidden.
			string[] labels = new string[12];
			for (int i = 0; i < 12; i++)
				labels[i] = "Label " + (i + 1);
			string file = Workbook.Write(new double[] { 1, 2 }, labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Get<RadioButton>("rb10").Checked = true;
				Assert.Equal("Label 12", ui.Get<Label>("label2").Text);
				Assert.False(ui.Get<Panel>("panel3").Visible);
				// On this page the second row is label index 11 and the first row is index 10. So
				// btnY2 sets patchStat[11] to YES, btnN1 sets patchStat[10] to NO, and labels on
				// other pages stay UNDEF.
				Click(ui, "btnY2");
				Click(ui, "btnN1");
				pstat[] stat = ui.Get<pstat[]>("patchStat");
				Assert.Equal(pstat.YES, stat[11]);
				Assert.Equal(pstat.NO, stat[10]);
				Assert.Equal(pstat.UNDEF, stat[1]);
				Assert.Equal(System.Drawing.Color.FromArgb(124, 209, 43), ui.Get<Button>("btnY2").BackColor);
				Assert.Equal(System.Drawing.Color.FromArgb(192, 0, 0), ui.Get<Button>("btnN1").BackColor);
			}
		}

		[Fact]
		public void DefinedFramesAreStoredAsLoadFramesReadsThemBack()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				// The frame values are typed in the order 1, 4, 9, and FRAMES holds them in that
				// order.
				Typing(ui, "3", "1", "4", "9");
				ui.Call("mnuDefineFrames_Click", null, null);
				Assert.Equal(new double[] { 1, 4, 9 }, Form1.FRAMES);
				// Row 1 of Frame holds 9, so the frames are stored last first. Loading reverses
				// them again, just as Frame rows "1", "4" load as FRAMES 4, 1 in DatabaseTests.
				Assert.Equal("9", Workbook.Text(file, "Frame", "BtnKey", 1.0));
				// Clearing FRAMES makes the reload show that the values come from the workbook and
				// not from the earlier call.
				Form1.FRAMES = null;
				ui.Form.doLoadDB(file);
				Assert.Equal(new double[] { 1, 4, 9 }, Form1.FRAMES);

				// A count of 2 with a second area of "x". doFrames reports it, and NOFRAMES keeps
				// the 3 defined before.
				Typing(ui, "2", "1", "x");
				ui.Call("doFrames");
				Assert.Contains(ui.Said, s => s.Contains("Bad frame area"));
				Assert.Equal(3, Form1.NOFRAMES);
			}
		}

		[Fact]
		public void ClassifyingStoresEachFrameAndTheStatisticsCountIt()
		{
			// A list as long as Form1.NoLabels, mostly empty, with the three labels first and Rock
			// at index 59. This way the summary has to carry a label far down the list.
			string[] labels = Enumerable.Repeat("", Form1.NoLabels).ToArray();
			Labels.CopyTo(labels, 0);
			labels[59] = "Rock";
			string file = Workbook.Write(new double[] { 1, 2 }, labels, new[] { "4", "1" });
			// Key 2 gets GSD 3 while key 1 keeps 2, so a GSD taken from the wrong image would
			// show.
			Workbook.Update(file, "GSD", 3.0, 2);
			using (Ui ui = Ui.Loaded(file))
			{
				// Dialogs close with OK, or with No on forms that have no OK button.
				ui.Answer = f => Ui.Click(f, "OK") || Ui.Click(f, "No");
				ui.Call("mnuDualOn_Click", null, null);
				ui.Call("doBegin");
				Assert.True(ui.Get<PictureBox>("pbox2").Visible);
				Click(ui, "btnY1");
				Click(ui, "btnN2");
				ui.Form.Focus();
				ui.Call("OnKeypress", null, new KeyEventArgs(Keys.F));
				// The first label is still YES after F. btnY2 then adds the second label, and the
				// stored frames read 01 in frame 1 and 01, 02 in frame 2.
				Assert.Equal(pstat.YES, ui.Get<pstat[]>("patchStat")[0]);
				Click(ui, "btnY2");
				Click(ui, "btnNextPoint");
				// Each frame cell holds its prefix followed by two-digit label numbers, each
				// ending in a comma.
				Assert.Equal("F1:01,", Workbook.Text(file, "Frame1", "KEY", 1.0));
				Assert.Equal("F2:01,02,", Workbook.Text(file, "Frame2", "KEY", 1.0));
				// The statistics leave the GSD of the image shown as it is.
				ui.Call("mnuStatistics_Click", null, null);
				Assert.Equal(2, ui.Form.GSD);

				ui.Said.Clear();
				// Moving on to key 2 opens no dialog at all.
				Click(ui, "btnNext");
				Assert.Empty(ui.Said);
				Assert.Equal(2, Form1.KEY);
				ui.Call("mnuStatistics_Click", null, null);
			}
			// The summary is written beside the workbook, named after it with _Summary.csv added.
			string summary = File.ReadAllText(Path.ChangeExtension(file, null) + "_Summary.csv");
			Assert.Contains(", , ,% Frequency,50.00%, 50.00%, ", summary);
			// Shrub was answered YES only in Frame2 of key 1, and shows as 0.00% and 50.00%. Rock,
			// never answered, shows 0.00% in both.
			Assert.Contains("Shrub,,,,0.00%, 50.00%, ", summary);
			// Key 2 was shown but none of its frames was answered, and it is listed under ERRORS.
			Assert.Contains("ERRORS at keys 2 - ", summary);
			Assert.Contains("Rock,,,,0.00%, 0.00%, ", summary);
		}

		[Fact]
		public void IsDataLooksAtOneFrameOrAtAll()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "4", "1" });
			// Frame2 of key 1 holds only its prefix with no labels, and Frame1 stays empty.
			Workbook.Update(file, "Frame2", "F2:", 1);
			using (Ui ui = Ui.Loaded(file))
			{
				Form1.dtr = Form1.db.GetRec("SELECT * FROM DATA WHERE KEY = 1");
				Form1.dtr.Read();
				// The arguments are a frame index from 0, an out value and a flag. They go in an
				// array because reflection writes the out value back into args[1].
				object[] args = { 0, null, true };
				Assert.False((bool)ui.Call("isData", args));
				args = new object[] { 1, null, true };
				// Index 1 is Frame2: a prefix alone counts as data, and the column and its value
				// come back in args[1].
				Assert.True((bool)ui.Call("isData", args));
				Assert.Equal("Frame2 = F2:", args[1]);
				args = new object[] { 0, null, false };
				// With false every frame is looked at, so Frame2 counts even when the call starts
				// from index 0.
				Assert.True((bool)ui.Call("isData", args));
			}
		}

		[Fact]
		public void CommentIsWrittenToTheImagesRow()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Get<TextBox>("txtComment").Text = "cloud shadow";
				// Letters typed into the comment box are no commands: i doesn't go to the next image.
				Assert.True(ui.Get<TextBox>("txtComment").Focus());
				ui.Call("OnKeypress", null, new KeyEventArgs(Keys.I));
				Assert.Equal("1", ui.Get<TextBox>("lblKEY").Text);
				Click(ui, "btnComment");
				// The comment goes into the COMMENT column of the shown image's row, and CDone is
				// set.
				Assert.Equal("cloud shadow", Workbook.Text(file, "COMMENT", "KEY", 1.0));
				Assert.True(ui.Form.CDone);
			}
		}

		[Fact]
		public void TrainingChecksTheAnswersAndWritesNothing()
		{
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "4", "1" });
			Workbook.Update(file, "Frame1", "F1:01,", 1);
			Workbook.Update(file, "Frame2", "F2:01,02,", 1);
			using (Ui ui = Ui.Loaded(file))
			{
				// Training compares the answers with those already stored and must leave the
				// workbook unchanged.
				ui.Get<RadioButton>("rbTrain").Checked = true;
				ui.Call("doBegin");
				Click(ui, "btnY2");
				Click(ui, "btnNextPoint");
				Click(ui, "btnNextPoint");
				Assert.True(ui.Get<RichTextBox>("txtError").Visible);
				string text = ui.Get<RichTextBox>("txtError").Text;
				Assert.Contains("Frame 1: Grass is YES, you answered NO.", text);
				Assert.Contains("Frame 1: Shrub is NO, you answered YES.", text);
				Assert.Contains("Shrub: 1 right, 1 wrong", text);
				Assert.Equal("F1:01,", Workbook.Text(file, "Frame1", "KEY", 1.0));
				// Text gives null for a missing row and also for a cell GetString can't read as
				// text, such as the number 0 that Write puts in ROTATE.
				Assert.Null(Workbook.Text(file, "ROTATE", "KEY", 1.0));
			}
		}

		[Fact]
		public void BackAndRestartMoveBetweenFrames()
		{
			// Three frame values, so there are three points per image to step through.
			string file = Workbook.Write(new double[] { 1, 2 }, Labels, new[] { "9", "4", "1" });
			using (Ui ui = Ui.Loaded(file))
			{
				ui.Call("doBegin");
				Click(ui, "btnNextPoint");
				// Back from point 2 returns to point 1. A second Back at point 1 only shows a
				// message.
				Click(ui, "btnBack");
				Assert.Equal("1", ui.Get<TextBox>("txtPoint").Text);
				Click(ui, "btnBack");
				Assert.Contains(ui.Said, s => s.Contains("You are at the first Point"));
				// Restart jumps to the point typed in txtPT, and 0 is refused with a message.
				ui.Get<TextBox>("txtPT").Text = "3";
				Click(ui, "btnRestart");
				Assert.Equal("3", ui.Get<TextBox>("txtPoint").Text);
				ui.Get<TextBox>("txtPT").Text = "0";
				Click(ui, "btnRestart");
				Assert.Contains(ui.Said, s => s.Contains("Need a number higher than 0"));
			}
		}
	}
}
