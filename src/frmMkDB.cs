/*
 * Builds a new Excel workbook database from a folder of images, through DBExcel SQL calls.
 * btnBrowse_Click only fills the folder box. btnCreate_Click checks the inputs, collects and sorts
 * the image file names, creates table DATA with a fixed column list plus one FrameN column for
 * each of 1..Form1.MaxFrames, then inserts the rows. LOADTHISFILE is cleared in the constructor
 * and set only after the workbook is closed, so the caller reads it once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SampleFreq
{
	/// <summary>
	/// Creates a database: a workbook in the folder of images, with table DATA holding one row per
	/// image (KEY 1..n, IMAGE, GSD) and the BtnKey rows for the labels and frames. Sets
	/// Form1.LOADTHISFILE to it, or to "" when cancelled or when it can't be made.
	/// </summary>
	public class frmMkDB : System.Windows.Forms.Form
	{
		/// <summary>
		/// File extensions are lower-cased before the lookup, so .JPG and .Tif match as well.
		/// </summary>
		private static readonly string[] ImageTypes = { ".bmp", ".tif", ".tiff", ".jpg", ".jpeg", ".gif", ".png" };

		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblGSD;
		private System.Windows.Forms.TextBox txtGSD;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.Button btnCancel;

		public frmMkDB()
		{
			InitializeComponent();
			Form1.LOADTHISFILE = "";
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblGSD = new System.Windows.Forms.Label();
			this.txtGSD = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnCreate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFolder
			// 
			this.lblFolder.Location = new System.Drawing.Point(12, 15);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(120, 18);
			this.lblFolder.Text = "Folder of images:";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(134, 12);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(240, 20);
			this.txtFolder.TabIndex = 0;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(380, 10);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 24);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblGSD
			// 
			this.lblGSD.Location = new System.Drawing.Point(12, 45);
			this.lblGSD.Name = "lblGSD";
			this.lblGSD.Size = new System.Drawing.Size(120, 18);
			this.lblGSD.Text = "GSD (mm per pixel):";
			// 
			// txtGSD
			// 
			this.txtGSD.Location = new System.Drawing.Point(134, 42);
			this.txtGSD.Name = "txtGSD";
			this.txtGSD.Size = new System.Drawing.Size(80, 20);
			this.txtGSD.TabIndex = 2;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 75);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(120, 18);
			this.lblName.Text = "Workbook name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(134, 72);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(240, 20);
			this.txtName.TabIndex = 3;
			// 
			// btnCreate
			// 
			this.btnCreate.Location = new System.Drawing.Point(299, 106);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 24);
			this.btnCreate.TabIndex = 4;
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(380, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// frmMkDB
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(467, 142);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblGSD);
			this.Controls.Add(this.txtGSD);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmMkDB";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Database";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
				txtFolder.Text = dialog.SelectedPath;
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			double gsd;
			string folder = txtFolder.Text.Trim();
			string name = txtName.Text.Trim();
			if (folder == "" || name == "" || txtGSD.Text.Trim() == "")
			{
				MessageBox.Show("Please fill in the folder, the GSD and the workbook name.", "ERROR");
				return;
			}
			if (!double.TryParse(txtGSD.Text, out gsd) || gsd <= 0)
			{
				MessageBox.Show("The GSD must be a number of mm per pixel.", "ERROR");
				return;
			}
			List<string> images = new List<string>();
			// A folder that does not exist gives an empty list, and so the same no-image message.
			if (Directory.Exists(folder))
			{
				foreach (string file in Directory.GetFiles(folder))
				{
					if (Array.IndexOf(ImageTypes, Path.GetExtension(file).ToLower()) >= 0)
						images.Add(Path.GetFileName(file));
				}
			}
			if (images.Count == 0)
			{
				MessageBox.Show("No image (bitmap, TIF, JPEG, GIF or PNG) was found in " + folder, "ERROR");
				return;
			}
			// This case-insensitive ordinal sort fixes the KEY order: img10.bmp sorts before
			// img2.bmp, so img10.bmp gets KEY 2.
			images.Sort(StringComparer.OrdinalIgnoreCase);
			// The .xls suffix is added unless the name already ends with it in any case: "survey"
			// becomes "survey.xls", while "A.XLS" stays as it is.
			if (!name.ToLower().EndsWith(".xls"))
				name += ".xls";
			string workbook = Path.Combine(folder, name);
			// An existing file is never overwritten; the user must pick another name.
			if (File.Exists(workbook))
			{
				MessageBox.Show(workbook + " already exists.", "ERROR");
				return;
			}

			string columns = "KEY NUMBER, IMAGE TEXT, GSD NUMBER, COMMENT TEXT, ROTATE NUMBER, WIDTH NUMBER, HEIGHT NUMBER, ";
			for (int I = 1; I <= Form1.MaxFrames; I++)
				columns += "Frame" + I + " TEXT, ";
			columns += "Custom TEXT, BtnKey NUMBER, BtnDef TEXT, NoFrames TEXT, Frame TEXT";
			DBExcel db = new DBExcel(workbook);
			db.Open();
			db.UpDate("CREATE TABLE DATA (" + columns + ")");
			// Rows run to the larger of the image count and Form1.NoLabels, so every label has a
			// BtnKey row. With 3 images and NoLabels 5, rows 1 to 3 carry KEY, IMAGE, GSD, ROTATE
			// 0 and BtnKey, and rows 4 and 5 carry only BtnKey. Only row 1 also gets Custom "F".
			// All numbers are passed as double.
			for (int I = 1; I <= Math.Max(images.Count, Form1.NoLabels); I++)
			{
				if (I > images.Count)
					db.UpDate("INSERT INTO DATA (BtnKey) VALUES (?)", (double)I);
				else if (I > 1)
					db.UpDate("INSERT INTO DATA (KEY, IMAGE, GSD, ROTATE, BtnKey) VALUES (?, ?, ?, ?, ?)",
						(double)I, images[I - 1], gsd, 0.0, (double)I);
				else
					db.UpDate("INSERT INTO DATA (KEY, IMAGE, GSD, ROTATE, BtnKey, Custom) VALUES (?, ?, ?, ?, ?, ?)",
						(double)I, images[I - 1], gsd, 0.0, (double)I, "F");
			}
			db.Close();
			Form1.LOADTHISFILE = workbook;
			this.DialogResult = DialogResult.OK;
		}
	}
}
