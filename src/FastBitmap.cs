using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SampleFreq
{
	/// <summary>
	/// Direct access to the pixels of a Bitmap between LockImage and UnlockImage, as 32-bit ARGB.
	/// Threads may write disjoint pixels of one locked image at the same time.
	/// </summary>
	public class FastBitmap
	{
		private Bitmap bitmap;
		private BitmapData data;

		public FastBitmap(Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public int Width
		{
			get { return bitmap.Width; }
		}

		public int Height
		{
			get { return bitmap.Height; }
		}

		public void LockImage()
		{
			Rectangle r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			data = bitmap.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
		}

		public void UnlockImage()
		{
			bitmap.UnlockBits(data);
			data = null;
		}

		public int GetPixel(int x, int y)
		{
			return Marshal.ReadInt32(data.Scan0, y * data.Stride + x * 4);
		}

		public void SetPixel(int x, int y, int argb)
		{
			Marshal.WriteInt32(data.Scan0, y * data.Stride + x * 4, argb);
		}
	}
}
