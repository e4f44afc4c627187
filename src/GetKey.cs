/*
 * A modal prompt: OK parses the typed text as a double into the static Form1.KEY, then closes with
 * DialogResult.OK whether or not the parse succeeded.
 */
using System;
using System.Windows.Forms;

namespace SampleFreq
{
	/// <summary>
	/// Asks for the KEY of the image to go to and sets Form1.KEY. Cancel or bad input leaves
	/// Form1.KEY as it was (negative), so nothing happens.
	/// </summary>
	public class GetKey : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public GetKey()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(12, 15);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(90, 18);
			this.lblKey.Text = "Go to KEY:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(104, 12);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(90, 20);
			this.txtKey.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(24, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(112, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// GetKey
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(210, 80);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "GetKey";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go to KEY";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			double value;
			if (double.TryParse(txtKey.Text, out value))
			{
				Form1.KEY = value;
			}
			// This is set even after a failed parse, so typing "12a" still returns OK but leaves
			// KEY unchanged.
			this.DialogResult = DialogResult.OK;
		}
	}
}
