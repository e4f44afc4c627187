/*
 * A modal dialog that divides the typed length by Form1.DIST, which must already hold the measured
 * pixel length, and shows the result. Nothing is stored; OK only closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace SampleFreq
{
	/// <summary>
	/// Asks the real length, in mm, of the line measured on a reference image and shows the GSD:
	/// that length over the line's length in image pixels (Form1.DIST), in mm per pixel.
	/// </summary>
	public class frmMkGSD : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.TextBox txtLength;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmMkGSD()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblLength = new System.Windows.Forms.Label();
			this.txtLength = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLength
			// 
			this.lblLength.Location = new System.Drawing.Point(12, 15);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(150, 18);
			this.lblLength.Text = "Length of the line in mm:";
			// 
			// txtLength
			// 
			this.txtLength.Location = new System.Drawing.Point(164, 12);
			this.txtLength.Name = "txtLength";
			this.txtLength.Size = new System.Drawing.Size(80, 20);
			this.txtLength.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(88, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(169, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmMkGSD
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(258, 80);
			this.Controls.Add(this.lblLength);
			this.Controls.Add(this.txtLength);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmMkGSD";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GSD Measurement";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			double length;
			// A non-positive length or DIST is rejected before the division, so it never divides
			// by zero: 50 mm over 200 pixels shows GSD = 0.25.
			if (!double.TryParse(txtLength.Text, out length) || length <= 0 || Form1.DIST <= 0)
			{
				MessageBox.Show("Bad input: give the length of the line in mm.", "ERROR");
				return;
			}
			MessageBox.Show("GSD = " + (length / Form1.DIST).ToString("0.####") + " mm per pixel", "GSD");
			this.DialogResult = DialogResult.OK;
		}
	}
}
