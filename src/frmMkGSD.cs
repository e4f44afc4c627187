using System;
using System.Windows.Forms;

namespace SampleFreq
{
	public class frmMkGSD : System.Windows.Forms.Form
	{
		public frmMkGSD()
		{
			throw new NotImplementedException();
		}
	}
}
