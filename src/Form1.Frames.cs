using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SampleFreq
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// The most frames an image can have: the workbook holds them in columns Frame1 to
		/// FrameMaxFrames.
		/// </summary>
		public const int MaxFrames = 10;

		#region Drawing 10x10 Grid
		/// <summary>
		/// Draws the N x N grid over the shown image.
		/// </summary>
		private void DrawGrid()
		{
			if (CUR_IMAGE == null)
				return;
			Graphics g = Graphics.FromImage(CUR_IMAGE);
			for (int I = 1; I < N; I++)
			{
				int x = CUR_IMAGE.Width * I / N;
				int y = CUR_IMAGE.Height * I / N;
				g.DrawLine(Pens.White, x, 0, x, CUR_IMAGE.Height);
				g.DrawLine(Pens.White, 0, y, CUR_IMAGE.Width, y);
			}
			g.Dispose();
			if (!is_zoomed)
				pbox.Image = CUR_IMAGE;
			pbox.Refresh();
		}
		#endregion Drawing 10x10 Grid

		#region Frames
		/// <summary>
		/// Draws frame P, of FRAMES[P] m² in the shape of the image, from the image's top left
		/// corner, as showFrame zooms to it. GSD is in mm per pixel and CUR_SCALE the display scale.
		/// </summary>
		private void drawFrame(int P, Color c)
		{
			if (CUR_IMAGE == null || BIG_CUR_IMAGE == null || P < 0 || P >= NOFRAMES)
				return;
			double ratioW = (double)BIG_CUR_IMAGE.Width / BIG_CUR_IMAGE.Height;
			double wpix = Math.Sqrt(FRAMES[P] * ratioW * 1000000) / GSD;
			double hpix = wpix / ratioW;
			Graphics g = Graphics.FromImage(CUR_IMAGE);
			Pen pen = new Pen(c, 3);
			g.DrawRectangle(pen, 1, 1, (int)(wpix * CUR_SCALE) - 2, (int)(hpix * CUR_SCALE) - 2);
			g.Dispose();
			if (!is_zoomed)
				pbox.Image = CUR_IMAGE;
			pbox.Refresh();
		}

		/// <summary>
		/// The answers of the current frame as SavePoint stores them and doStats reads them: "F" and
		/// the frame number, then each YES label as its two-digit number and a comma.
		/// </summary>
		private string frameText()
		{
			string str = "F" + (P + 1) + ":";
			for (int I = 0; I < NoLabels; I++)
			{
				if (patchStat[I] == pstat.YES || patchStat[I] == pstat.fYES)
					str += (I + 1).ToString("00") + ",";
			}
			return str;
		}

		/// <summary>
		/// Stores the answers of frame P (or, when training, checks them) and moves on to the next
		/// frame, carrying the YES answers over; after the last frame the image is done.
		/// </summary>
		private void MoveNextFrame()
		{
			if (P < 0 || P >= NOFRAMES)
				return;
			if (rbTrain.Checked)
				checkTraining();
			else
				SavePoint(P, frameText());
			drawFrame(P, INACTIVECOLOR);
			P++;
			if (P < NOFRAMES)
			{
				updateBtn(2, labelSet);
				drawFrame(P, ACTIVECOLOR);
				showFrame();
				txtPoint.Text = (P + 1).ToString();
				return;
			}
			if (is_zoomed)
				reload();
			if (rbTrain.Checked)
				showTraining();
		}

		/// <summary>
		/// Whether the row just read holds answers: for frame P alone, or for any frame. error tells
		/// which frame holds what.
		/// </summary>
		private bool isData(int P, out string error, bool oneFrame)
		{
			error = "";
			int first = oneFrame ? P : 0;
			int last = oneFrame ? P : NOFRAMES - 1;
			for (int I = first; I <= last; I++)
			{
				try
				{
					string str = dtr.GetString(dtr.GetOrdinal("Frame" + (I + 1)));
					if (str.Trim().Length > 0)
					{
						error = "Frame" + (I + 1) + " = " + str;
						return true;
					}
				}
				catch
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Asks for the number of frames and the area of each in m², in the order they are shown,
		/// and stores them in the BtnKey rows in the order loadFrames reads them back.
		/// </summary>
		private void doFrames()
		{
			if (STATE == state.NO_DB || db == null)
			{
				MessageBox.Show("You must first select an Excel SampleFreq DataBase!", "ERROR");
				return;
			}
			int n;
			if (!int.TryParse(Interaction.InputBox("Number of frames (1 to " + MaxFrames + "):", "Frames", NOFRAMES.ToString(), -1, -1), out n)
				|| n < 1 || n > MaxFrames)
			{
				MessageBox.Show("Bad number of frames, the frames are not changed.", "ERROR");
				return;
			}
			double[] frames = new double[n];
			for (int I = 0; I < n; I++)
			{
				string old = (I < NOFRAMES) ? FRAMES[I].ToString() : "";
				if (!double.TryParse(Interaction.InputBox("Area of frame " + (I + 1) + " in m²:", "Frames", old, -1, -1), out frames[I])
					|| frames[I] <= 0)
				{
					MessageBox.Show("Bad frame area, the frames are not changed.", "ERROR");
					return;
				}
			}
			db.Open();
			db.UpDate("UPDATE DATA SET NoFrames = ? WHERE BtnKey = ?", n.ToString(), 1.0);
			for (int k = 1; k <= n; k++)
				db.UpDate("UPDATE DATA SET Frame = ? WHERE BtnKey = ?", frames[n - k].ToString(), (double)k);
			db.Close();
			NOFRAMES = n;
			FRAMES = frames;
		}

		private void mnuDefineFrames_Click(object sender, System.EventArgs e)
		{
			doFrames();
		}

		private void mnuFrameZoomOn_Click(object sender, System.EventArgs e)
		{
			FrameZoom = true;
			mnuFrameZoomOn.Checked = true;
			mnuFrameZoomOff.Checked = false;
		}

		private void mnuFrameZoomOff_Click(object sender, System.EventArgs e)
		{
			FrameZoom = false;
			mnuFrameZoomOn.Checked = false;
			mnuFrameZoomOff.Checked = true;
		}

		private void btnNextPoint_Click(object sender, System.EventArgs e)
		{
			if (BEGIN)
				MoveNextFrame();
		}
		#endregion Frames

		#region Labels
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			patchStat[Array.IndexOf(patchYes, sender) + labelSet] = pstat.YES;
			updateBtn(1, labelSet);
		}

		private void btnNo_Click(object sender, System.EventArgs e)
		{
			patchStat[Array.IndexOf(patchNo, sender) + labelSet] = pstat.NO;
			updateBtn(1, labelSet);
		}

		/// <summary>
		/// rb0, rb10 .. rb50 show the page of ten labels that starts after that number.
		/// </summary>
		private void rbLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rb = (RadioButton)sender;
			if (!rb.Checked)
				return;
			labelSet = int.Parse(rb.Name.Substring(2));
			updateBtn(1, labelSet);
		}
		#endregion Labels

		#region Comment
		private void btnComment_Click(object sender, System.EventArgs e)
		{
			if (STATE != state.IMAGE_LOADED)
				return;
			tmpComment = txtComment.Text;
			object key = KEY_is_STR ? (object)KEY.ToString() : KEY;
			db.Open();
			db.UpDate("UPDATE DATA SET COMMENT = ? WHERE KEY = ?", tmpComment, key);
			db.Close();
			CDone = true;
		}
		#endregion Comment

		#region Training
		/// <summary>
		/// Checks the answers of frame P against those the workbook holds, counting each label's
		/// right and wrong answers and listing the mistakes.
		/// </summary>
		private void checkTraining()
		{
			if (P == 0 || TrainError == null)
			{
				TrainError = new int[NoLabels];
				TrainCorrect = new int[NoLabels];
			}
			db.Open();
			string stored = getRGB((int)KEY, P + 1);
			db.Close();
			if (stored.Trim().Length == 0 || stored == "NA")
			{
				ErrorList.Add("Frame " + (P + 1) + ": the database holds no answers to check against.");
				return;
			}
			for (int I = 0; I < NoLabels; I++)
			{
				if (btn[I + 1].Length <= 1)
					continue;
				bool given = patchStat[I] == pstat.YES || patchStat[I] == pstat.fYES;
				bool right = stored.IndexOf((I + 1).ToString("00") + ",") > 0;
				if (given == right)
				{
					TrainCorrect[I]++;
					continue;
				}
				TrainError[I]++;
				ErrorList.Add("Frame " + (P + 1) + ": " + btn[I + 1] + " is " + (right ? "YES" : "NO") +
					", you answered " + (given ? "YES" : "NO") + ".");
			}
		}

		private void showTraining()
		{
			errorMsg = "Training results for KEY = " + KEY + "\n";
			foreach (string line in ErrorList)
				errorMsg += line + "\n";
			for (int I = 0; I < NoLabels; I++)
			{
				if (btn[I + 1].Length > 1 && TrainCorrect != null)
					errorMsg += btn[I + 1] + ": " + TrainCorrect[I] + " right, " + TrainError[I] + " wrong\n";
			}
			txtError.Text = errorMsg;
			txtError.Visible = true;
			btnSaveResults.Visible = true;
		}

		private void btnSaveResults_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Text files (*.txt)|*.txt";
			if (dialog.ShowDialog() == DialogResult.OK)
				System.IO.File.WriteAllText(dialog.FileName, txtError.Text.Replace("\n", Environment.NewLine));
		}
		#endregion Training

		#region GSD from a reference image
		private void mnuRefImage_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Images (*.bmp,*.tif,*.jpg,*.gif,*.png)|*.bmp;*.tif;*.tiff;*.jpg;*.jpeg;*.gif;*.png";
			if (dialog.ShowDialog() == DialogResult.OK)
				loadRefImage(dialog.FileName);
		}

		/// <summary>
		/// Shows an image of a known length, scaled as finish_load does, for measuring the GSD: two
		/// left clicks draw the line (OnMouseUp).
		/// </summary>
		private void loadRefImage(string file)
		{
			try
			{
				loadedImage = new Bitmap(file);
			}
			catch (Exception e)
			{
				MessageBox.Show("Wrong image type or missing image.\nAllowed image types are bitmap, TIF, JPEG, GIF or PNG\n" + e.Message);
				return;
			}
			SetSize(loadedImage.Width, loadedImage.Height);
			scale = (double)W / loadedImage.Width;
			BIG_CUR_IMAGE = new Bitmap(loadedImage);
			destmap = new Bitmap((int)(loadedImage.Width * scale), (int)(loadedImage.Height * scale));
			Graphics g = Graphics.FromImage(destmap);
			g.DrawImage(loadedImage, 0, 0, destmap.Width, destmap.Height);
			g.Dispose();
			CUR_IMAGE = destmap;
			CUR_SCALE = scale;
			pbox.Image = destmap;
			is_zoomed = false;
			BEGIN = false;
			first = true;
			lblImage.Text = trunc(file);
			STATE = state.REF_IMAGE_LOADED;
		}
		#endregion GSD from a reference image

		#region Companion and update check
		private static string UpdateAddress = ConfigurationManager.AppSettings["UpdateAddress"];
		private static int TrackerPort = int.Parse(ConfigurationManager.AppSettings["TrackerPort"] ?? "9050");

		private void mnuTracker_Click(object sender, System.EventArgs e)
		{
			SPTRACK = !mnuTracker.Checked;
			mnuTracker.Checked = SPTRACK;
		}

		/// <summary>
		/// While the Tracker is on, sends cmd as one UDP datagram to the companion display on this
		/// machine.
		/// </summary>
		private void send(string cmd)
		{
			if (!SPTRACK)
				return;
			if (sock == null)
			{
				sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				endpt = new IPEndPoint(IPAddress.Loopback, TrackerPort);
			}
			try
			{
				sock.SendTo(Encoding.UTF8.GetBytes(cmd), endpt);
			}
			catch (SocketException)
			{
			}
		}

		/// <summary>
		/// Reads the newest version number from the update address and says when it is newer than
		/// this one. Asked from the menu, it also says when this is the newest or the address can't
		/// be reached.
		/// </summary>
		private void readWeb(bool atStart)
		{
			int newest;
			try
			{
				WebRequest request = WebRequest.Create(UpdateAddress);
				request.Timeout = 5000;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					newest = int.Parse(reader.ReadLine().Trim());
			}
			catch (Exception e)
			{
				if (!atStart)
					MessageBox.Show("The update site can't be reached.\n\n" + e.Message, "Update");
				return;
			}
			if (newest > Iversion)
				MessageBox.Show("A newer version of SampleFreq (version " + newest + ") is available.\nThis is " + CurrentVersion + ".", "Update");
			else if (!atStart)
				MessageBox.Show("This is the newest version of SampleFreq (" + CurrentVersion + ").", "Update");
		}

		private void muCkUpdate_Click(object sender, System.EventArgs e)
		{
			readWeb(false);
		}
		#endregion Companion and update check
	}
}
