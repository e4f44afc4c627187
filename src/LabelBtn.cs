/*
 * A modal dialog whose result travels through Form1.LOADTHISFILE. The constructor clears it, and
 * only a successful save in btnSave_Click sets it and closes the dialog with OK, so the caller
 * reads the field after ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace SampleFreq
{
	/// <summary>
	/// Creates a label file (.Btn): up to Form1.NoLabels label names, one a line, saved to the file
	/// typed or chosen. Sets Form1.LOADTHISFILE to that file, or to "" when cancelled.
	/// </summary>
	public class LabelBtn : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLabels;
		private System.Windows.Forms.TextBox txtLabels;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		public LabelBtn()
		{
			InitializeComponent();
			Form1.LOADTHISFILE = "";
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblLabels = new System.Windows.Forms.Label();
			this.txtLabels = new System.Windows.Forms.TextBox();
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLabels
			// 
			this.lblLabels.Location = new System.Drawing.Point(12, 9);
			this.lblLabels.Name = "lblLabels";
			this.lblLabels.Size = new System.Drawing.Size(300, 18);
			this.lblLabels.Text = "Labels, one a line (up to " + Form1.NoLabels + "):";
			// 
			// txtLabels
			// 
			this.txtLabels.AcceptsReturn = true;
			this.txtLabels.Location = new System.Drawing.Point(12, 30);
			this.txtLabels.Multiline = true;
			this.txtLabels.Name = "txtLabels";
			this.txtLabels.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLabels.Size = new System.Drawing.Size(300, 260);
			this.txtLabels.TabIndex = 0;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(12, 302);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(40, 18);
			this.lblFile.Text = "File:";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(54, 299);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(258, 20);
			this.txtFile.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(156, 330);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 24);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 330);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// LabelBtn
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 366);
			this.Controls.Add(this.lblLabels);
			this.Controls.Add(this.txtLabels);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LabelBtn";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Labels";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A blank file box opens a save dialog instead. Cancelling that dialog returns with
			// this form still open.
			if (txtFile.Text.Trim() == "")
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "Custom Label Files (*.Btn)|*.Btn";
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				txtFile.Text = dialog.FileName;
			}
			string[] lines = txtLabels.Lines;
			// Lines past Form1.NoLabels are dropped, and blank lines count toward the limit: with
			// NoLabels 20 and 25 lines typed, only the first 20 are written.
			if (lines.Length > Form1.NoLabels)
				Array.Resize(ref lines, Form1.NoLabels);
			try
			{
				System.IO.File.WriteAllLines(txtFile.Text, lines);
			}
			catch (Exception x)
			{
				MessageBox.Show("FAILED to write the label file.\n\n" + x.Message, "ERROR");
				return;
			}
			Form1.LOADTHISFILE = txtFile.Text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
