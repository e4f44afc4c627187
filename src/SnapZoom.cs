/*
 * A modal dialog that shows the current Form1.SNAPVALUE and writes the new value back on OK;
 * Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;

namespace SampleFreq
{
	/// <summary>
	/// Asks for the zoom that each new image and frame snaps to and sets Form1.SNAPVALUE; bad
	/// input sets it negative.
	/// </summary>
	public class SnapZoom : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblZoom;
		private System.Windows.Forms.TextBox txtZoom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SnapZoom()
		{
			InitializeComponent();
			txtZoom.Text = Form1.SNAPVALUE.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblZoom = new System.Windows.Forms.Label();
			this.txtZoom = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblZoom
			// 
			this.lblZoom.Location = new System.Drawing.Point(12, 15);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new System.Drawing.Size(90, 18);
			this.lblZoom.Text = "Zoom value:";
			// 
			// txtZoom
			// 
			this.txtZoom.Location = new System.Drawing.Point(104, 12);
			this.txtZoom.Name = "txtZoom";
			this.txtZoom.Size = new System.Drawing.Size(90, 20);
			this.txtZoom.TabIndex = 0;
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
			// SnapZoom
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(210, 80);
			this.Controls.Add(this.lblZoom);
			this.Controls.Add(this.txtZoom);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SnapZoom";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Snap Zoom";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int value;
			// Non-integers, zero and negatives all become -1 (for example "2.5" or "0"), and the
			// dialog still closes with OK, so the caller must check the sign.
			if (!int.TryParse(txtZoom.Text, out value) || value < 1)
			{
				value = -1;
			}
			Form1.SNAPVALUE = value;
			this.DialogResult = DialogResult.OK;
		}
	}
}
