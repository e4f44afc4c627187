using System;
using System.Windows.Forms;

namespace SampleFreq
{
	public class frmMkDB : System.Windows.Forms.Form
	{
		public frmMkDB()
		{
			throw new NotImplementedException();
		}
	}
}
