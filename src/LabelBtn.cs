using System;
using System.Windows.Forms;

namespace SampleFreq
{
	public class LabelBtn : System.Windows.Forms.Form
	{
		public LabelBtn()
		{
			throw new NotImplementedException();
		}
	}
}
