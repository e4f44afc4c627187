using System;
using System.Drawing;
using System.Windows.Forms;

namespace SampleFreq
{
	public partial class Form1 : Form
	{
		private void DrawGrid()
		{
			throw new NotImplementedException();
		}

		private void drawFrame(int P, Color c)
		{
			throw new NotImplementedException();
		}

		private void MoveNextFrame()
		{
			throw new NotImplementedException();
		}

		private bool isData(int P, out string error, bool oneFrame)
		{
			throw new NotImplementedException();
		}

		private void doFrames()
		{
			throw new NotImplementedException();
		}

		private void send(string cmd)
		{
		}

		private void readWeb(bool atStart)
		{
		}
	}
}
