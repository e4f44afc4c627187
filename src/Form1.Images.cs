/*
 * Loads the images listed in the DATA sheet of an Excel workbook, one row per KEY, and shows each
 * one scaled to the screen, with a grid, zoom and two-click distance measurement. doLoadDB first
 * checks the KEY column with KEY_Check. finish_load then reads a row, resolves its IMAGE path
 * against the workbook folder, and rotates and scales the bitmap. Moving forward prefers a
 * background loadAHD thread that fills the NEXT_* fields for LASTKEY+1; the alive flag and lstate,
 * changed only through chg_load_state, coordinate it. When no preloaded image is ready, the row is
 * queried directly; zoom crops BIG_CUR_IMAGE and reload restores CUR_IMAGE and CUR_SCALE.
 */
using System;
using System.Drawing;
using System.Windows.Forms ;
using System.Data;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SampleFreq
{
  public partial class Form1: System.Windows.Forms.Form
	{
		#region Main
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread for dialogs such as
		/// OpenFileDialog.
		/// </summary>
		[STAThread]
			static void Main() 
		{
			Application.Run(new Form1());
		}
		#endregion Main

		#region Load state
		/// <summary>
		/// Moves lstate through NOT_LOADED, LOADING and LOADED. NOT_LOADED is always accepted,
		/// LOADING only from NOT_LOADED, and LOADED only from LOADING. finish_load holds the same
		/// lock for a whole load, so a call from the other thread waits until that load ends.
		/// </summary>
		public void chg_load_state(load_state new_lstate)
		{
			lock(this)
			{
				if(new_lstate==load_state.NOT_LOADED)
				{
					lstate=load_state.NOT_LOADED;
					return;
				}
				if(new_lstate==load_state.LOADED && lstate==load_state.LOADING)
				{
					lstate=load_state.LOADED;
					return;
				}
				if(new_lstate==load_state.LOADING && lstate==load_state.NOT_LOADED)
				{
					lstate=load_state.LOADING;
					return;
				}
				// Any other request resets the state, so a preload that reports LOADED after the
				// UI set NOT_LOADED is discarded rather than used.
				lstate=load_state.NOT_LOADED;
			}
		}
		#endregion Load state

		#region Form1 Initialization and Load
		/// <summary>
		/// Runs once on startup: it builds the patch arrays from the designer controls, marks every
		/// status slot undefined, and records the startup folder and processor count before reading
		/// the INI file.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			STATE=state.IDLE;
			PreLoad=true;
			PIX=this.pbox.CreateGraphics();
			this.WindowState=FormWindowState.Maximized;

			// The arrays must stay in the same order so that index i refers to the label, panel
			// and yes/no buttons of the same patch.
			Label[] labels={label1,label2,label3,label4,label5,label6,label7,label8,label9,label10};
			Panel[] panels={panel1,panel2,panel3,panel4,panel5,panel6,panel7,panel8,panel9,panel10};
			Button[] yesButtons={btnY1,btnY2,btnY3,btnY4,btnY5,btnY6,btnY7,btnY8,btnY9,btnY10};
			Button[] noButtons={btnN1,btnN2,btnN3,btnN4,btnN5,btnN6,btnN7,btnN8,btnN9,btnN10};
			for(int i=0;i<10;i++)
			{
				patch[i]=labels[i];
				patchP[i]=panels[i];
			}
			for(int i=0;i<10;i++)
			{
				patchYes[i]=yesButtons[i];
				patchNo[i]=noButtons[i];
				patchStat[i]=pstat.UNDEF;
			}
			// Slots from 10 up to NoLabels have no controls and only get a status.
			for(int i=10;i<NoLabels;i++)
			{
				patchStat[i]=pstat.UNDEF;
			}
			rbCurImage.Focus();
			init_Path=Application.StartupPath;

			try
			{
				NoProc=Environment.ProcessorCount;
			}
			catch
			{
				NoProc=1;
			}

			Load_INI();
			CurrentVersion="v1.03";
			Iversion = 3;
			VersionDate="January 3, 2014";
			readWeb(true);
		}
		#endregion Form1 Initialization and Load

		#region Loading Excel Data base and toolbar
		/// <summary>
		/// Resets the rotation, frame and button state before the dialog is shown, so cancelling
		/// the dialog still leaves the view reset.
		/// </summary>
		private void mnuLoadDB_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog1=new OpenFileDialog();
			openFileDialog1.Filter="Excel Spreadsheets (*.xls,*XLS)|*.xls;";
			openFileDialog1.FilterIndex=1;		
			txtError.Visible=false;
			btnSaveResults.Visible=false;
			RotationInProgress=false;
			clear();
			BEGIN=false;
			ROTATE=0;
			rb0.Checked=true;
			labelSet=0;

			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				ExcelName=openFileDialog1.FileName;
				doLoadDB(ExcelName);
			}
		} 
		
		/// <summary>
		/// Expects ExcelName to be set already; the query below reads that field.
		/// </summary>
		public void doLoadDB(string name)
		{
			// A running preload is waited for and its image discarded, so it cannot overwrite db or
			// dtr while this database is read.
			while(alive)
			{
				Thread.Sleep(DBLimit);
			}
			// Clearing the state here keeps btnNextImage from using a NEXT_IMAGE that belongs to
			// the previous workbook.
			chg_load_state(load_state.NOT_LOADED);
			// KEY_Check opens and closes its own connection and sets KEY_is_STR, which every later
			// keyed query depends on.
			if(!KEY_Check())
			{
				return;
			}

			db=new DBExcel(ExcelName);
			db.Open();
			// The unfiltered query makes finish_load show the first row in sheet order.
			dtr=db.GetRec("SELECT * FROM DATA");
			bool loaded=finish_load(false);
			loadbuttons();
			if(!loaded)
			{
				pbox.Image=null;
				return;
			}

			pbox.Image=destmap;
			show2(false);
			CUR_IMAGE=destmap;
			CUR_SCALE=scale;

			// k relates the pscale value to the current display scale and is recomputed every time
			// scale changes.
			k=pscale/scale;
			is_zoomed=false;
			NoInMeas=0;
			STATE=state.IMAGE_LOADED;
			lblKEY.Text=KEY.ToString();
			// Returning to NOT_LOADED lets the new preload's LOADING request succeed, because
			// LOADING is accepted only from NOT_LOADED.
			chg_load_state(load_state.NOT_LOADED);
			if(!alive && PreLoad)
			{
				// A background thread does not keep the process alive once the form closes.
				next=new Thread(new ThreadStart(loadAHD));  
				next.IsBackground=true;
				next.Start();
			}
		}

		/// <summary>
		/// Clearing this flag lets a later next-image request run; zoom and reload call this too.
		/// </summary>
		private void clear()
		{
			btnNextRunning=false;
		}
		#endregion Loading Excel Data base and toolbar

		#region Drawing 10x10 Grid
		/// <summary>
		/// The grid is drawn only when an image is loaded, the zoom is 2 or less and RANDOM is off.
		/// </summary>
		private void btnLines_Click(object sender, System.EventArgs e)
		{
			if(STATE==state.IDLE)
			{
				return;
			}
			if(ZOOM>2)
			{
				return;
			}
			if(RANDOM)
			{
				return;
			}

			DrawGrid();
		}
		#endregion  Drawing 10x10 Grid

		#region NEXT IMAGE Logic
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			btnNextImage();
		}

		/// <summary>
		/// Advances to the row with key LASTKEY+1. It uses the preloaded NEXT_* fields when lstate
		/// is LOADED, waits for a preload still in progress, and otherwise queries and loads the
		/// row on the UI thread.
		/// </summary>
		private void btnNextImage()
		{
			string query, msg;
			int count;

			if(STATE==state.IDLE)
			{
				return;
			}
			if(STATE==state.REF_IMAGE_LOADED)
			{
				MessageBox.Show("You are Calulating GSD, no next image is available!", "ERROR");
				return;
			}
			// Guards against re-entry; the flag is set below and cleared on every return path
			// after that.
			if(btnNextRunning)
			{
				return;
			}
			// Answering Yes keeps the current image so its frames can be finished.
			if(P<NOFRAMES && BEGIN)
			{
				msg="You have not finished all the Frames, Do you want to complete?";
				if(MessageBox.Show(msg, "ERROR", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					return;
				}
			}

			AUTOFINISH = false;
			RotationInProgress=false;
			// The picture boxes stay hidden while the image changes; every return after this point
			// makes them visible again.
			pbox.Visible=false;
			pbox2.Visible=false;
			btnNextRunning=true;
			ROTATE=0;
			if(SNAPZOOM)
			{
				txtZoom.Text=SNAPVALUE.ToString();
			}
			updateBtn(3, labelSet);
			txtError.Visible=false;
			btnSaveResults.Visible=false;
			ZOOM=1;
			BEGIN = false;
			P = -1;
			txtPoint.Text = "";
			txtComment.Text="";
			CDone=false;
			first = true;

			if(lstate==load_state.LOADING)
			{
				count=0;
				// Waits at most 200 sleeps of DBLimit milliseconds each for the preload to finish.
				while(lstate==load_state.LOADING && count < 200)
				{
					count++;
					Thread.Sleep(DBLimit);
				}
				// If the preload did not finish in time, its thread is stopped and the code falls
				// through to the direct query below.
				if (lstate!=load_state.LOADED)
				{
					chg_load_state(load_state.NOT_LOADED);
					if (alive)
					{
						next.Abort();
						next.Join(DBLimit);
						alive=false;
						btnNext.BackColor=Color.PapayaWhip;
					}
				}
			}
			if(lstate==load_state.LOADED)
			{
				// The preload never resizes pbox, so it is sized here from the NEXT_W and NEXT_H
				// values that the preload recorded.
				SetSize(NEXT_W,NEXT_H);
				pbox.Image = NEXT_IMAGE;
				CUR_IMAGE = NEXT_IMAGE;
				BIG_CUR_IMAGE = NEXT_BIG_CUR_IMAGE;
				CUR_SCALE=nextscale;
				GSD=NEXT_GSD;
				LASTKEY = NEXT_KEY;
				KEY = NEXT_KEY;
				if(!rbDBase.Checked)
				{
					lblImage.Text = trunc(NEXT_IMAGELB);
				}
				else
				{
					lblImage.Text = trunc(ExcelName);
				}
				CUR_IMAGE_PATH=NEXT_IMAGELB;
				show2(false);
				// k is computed from the preloaded values before scale and pscale are replaced
				// with them.
				k=npscale / nextscale;
				scale=nextscale;
				pscale=npscale;
				is_zoomed = false;
				NoInMeas = 0;
				STATE=state.IMAGE_LOADED;
				lblKEY.Text = KEY.ToString();
				// The state is reset before a new preload for the following key starts.
				chg_load_state(load_state.NOT_LOADED);
				if(!alive && PreLoad)
				{
					next=new Thread(new ThreadStart(loadAHD));  
					next.IsBackground=true;
					next.Start();
				}
				btnNextRunning=false;
				pbox.Visible = true;
				if (mnuDualOn.Checked)
				{
					pbox2.Visible = true;
				}
				return;
			}
			// db is reopened because loadAHD replaces db and dtr with its own connection.
			try
			{
				db.Close();
				db=new DBExcel(ExcelName);
				db.Open();
				// The KEY type found by KEY_Check decides the literal: with LASTKEY 7, a numeric
				// column queries KEY =8 and a text column queries KEY ='8'.
				if(!KEY_is_STR)
				{
					query="SELECT * FROM DATA WHERE KEY =" + (LASTKEY + 1); 
				}
				else
				{ 
					query="SELECT * FROM DATA WHERE KEY ='"+(LASTKEY + 1)+"'";
				}
				dtr=db.GetRec(query);
			}
			catch (System.Exception ex)
			{
				ex.ToString();
				MessageBox.Show("Error reading the database.\n\n"+ex.ToString());
				STATE=state.NO_IMAGE;
				btnNextRunning=false;
				btnNext.Enabled=true;
				pbox.Visible = true;
				if (mnuDualOn.Checked)
				{
					pbox2.Visible = true;
				}
				return;
			}
			// When no row matches, finish_load reports that the images are exhausted and offers to
			// build statistics.
			if(!finish_load(false))
			{
				pbox.Image = null;
				btnNextRunning=false;
				pbox.Visible = true;
				if (mnuDualOn.Checked)
				{
					pbox2.Visible = true;
				}
				return;
			}
			pbox.Image=CUR_IMAGE;
			show2(false);
			CUR_SCALE=scale;
			k=pscale / scale;
			is_zoomed = false;
			NoInMeas = 0;
			STATE=state.IMAGE_LOADED;
			lblKEY.Text = KEY.ToString();

			if(!alive && PreLoad)
			{
				next=new Thread(new ThreadStart(loadAHD));  
				next.IsBackground=true;
				next.Start();
			}
			btnNextRunning=false;
			pbox.Visible =true;
			if (mnuDualOn.Checked)
			{
				pbox2.Visible=true;
			}
		}
		#endregion NEXT IMAGE Logic

		#region Load Ahead
		/// <summary>
		/// Runs on the worker thread and loads row LASTKEY+1 into the NEXT_* fields through
		/// finish_load(true), which returns false without showing a message on most failures. The
		/// button colour shows whether a preload is running.
		/// </summary>
		private void loadAHD()
		{
			string query;
			if(alive)
			{
				return;
			}
			// A load already marked LOADING is reset instead of being joined.
			if(lstate==load_state.LOADING)
			{
				chg_load_state(load_state.NOT_LOADED);
				alive=false;
				btnNext.BackColor=Color.PapayaWhip;
				return;
			}
			alive=true;
			btnNext.BackColor=Color.LightYellow;
			// If lstate was LOADED, this request turns it into NOT_LOADED, and the later LOADED
			// request is then rejected as well, so the result goes unused.
			chg_load_state(load_state.LOADING);
			try
			{
				db=new DBExcel(ExcelName);
				db.Open();

				if(!KEY_is_STR)
				{
					query="SELECT * FROM DATA WHERE KEY =" + (LASTKEY + 1); 
				}
				else
				{ 
					query="SELECT * FROM DATA WHERE KEY ='"+(LASTKEY + 1).ToString()+"'";
				}
				dtr=db.GetRec(query);
			}
			catch (System.Exception e)
			{
				e.ToString();
				chg_load_state(load_state.NOT_LOADED);
				btnNext.BackColor=Color.PapayaWhip;
				alive=false;
				return;
			}
			if(finish_load(true))
			{
				// LOADED is kept only if no UI reset happened during the load; otherwise the state
				// stays NOT_LOADED.
				chg_load_state(load_state.LOADED);
			}
			else
			{
				chg_load_state(load_state.NOT_LOADED);
			}
			alive=false;
			btnNext.BackColor=Color.PapayaWhip;
			GC.Collect();
		}
		#endregion Load Ahead

		#region menu item actions
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string str;
			str = "SampleFreq "+CurrentVersion+"\nReleased:  "+VersionDate+"\nDeveloped by: Jordan Ellis\n"; 
			str += "In cooperation with the Northgate Grassland Studies Group \n";
			str += "and the Westvale Land Office, Brookfield\n\n";
			str += "SampleFreq "+CurrentVersion+" is available free of charge at http://rangetools.example\n\n";
			str += "The software has been tested and found in specific projects to function properly;";
			str += "however,\n no warranty is implied regarding its proper function across all data sets.\n";
			str += " It is provided AS IS, with no implied liability for usage. Please report suspected bugs to\n";
			str += "support@rangetools.example.";
			str += "\n\n.NET FrameWork Version: "+Environment.Version;
			MessageBox.Show(str, "About SampleFreq "+CurrentVersion+"  "+VersionDate);
		}

		/// <summary>
		/// Checks that the KEY column is a gapless ascending sequence. For example, keys 1, 2, 4
		/// fail at 4 with the message "starting at KEY = 2". The first Read only probes the format,
		/// and the reader is reopened so the scan starts again at the first row.
		/// </summary>
		public bool KEY_Check()
		{
			double value,last;
			// This local flag, not the field of the same name, makes the step-by-one test skip the
			// first row.
			bool first=false;
			bool error=false;
			bool mix=false;
			key_count=0;
			string edit;
			db=new DBExcel(ExcelName);
			db.Open();
			dtr=db.GetRec("SELECT * FROM DATA");
			try
			{
				dtr.Read();
			}

			catch (System.Exception e)
			{
				e.ToString();
				MessageBox.Show("This is a badly formed database!!!\nSee the help for setting up the database.\n\n"+e.ToString());
				STATE=state.IDLE;
				return false;
			}

			db.Close();
			db.Open();
			dtr=db.GetRec("SELECT * FROM DATA");

			// With last at -1, the first key must be greater than -1.
			last=-1;
			while(dtr.Read())
			{
				try
				{

					// GetDouble throws on a text cell, so text keys go through the catch, are
					// parsed, and set KEY_is_STR.
					value=dtr.GetDouble(dtr.GetOrdinal("KEY"));
					mix=true;
					KEY_is_STR=false;
				}
				catch(System.Exception e)
				{
					e.ToString();
					try
					{
						value=double.Parse(dtr.GetString(dtr.GetOrdinal("KEY")));
						KEY_is_STR=true;
						error=true;
					}
					catch
					{
						// A key that cannot be parsed ends the scan, but the workbook is still
						// accepted with the count reached so far.
						dtr.Close();
						db.Close();
						edit = "There are "+key_count+" images to view.   If this is less than expected,";
						edit += " check the database format or recreate the database.";
						MessageBox.Show(edit);
						return true;
					}
				}
				key_count++;
				if((value <= last))
				{
					dtr.Close();
					db.Close();
					edit="Bad KEY sequence starting at KEY = "+last;
					MessageBox.Show(edit);
					return false;
				}
				if(first && value != last+1)
				{
					dtr.Close();
					db.Close();
					edit="Bad KEY sequence starting at KEY = "+last;
					edit+="\nThey Must DIFFER by one digit!!!!!";
					MessageBox.Show(edit);
					return false;
				}
				first=true;
				last=value;
			}

			// Numeric cells set mix and parsed text cells set error; both together reject the
			// workbook.
			if(mix)
			{
				if(error)
				{
					dtr.Close();
					db.Close();
					edit="KEY sequence contains a mixture of numeric values "+
						"and string values\n"+
						"Please convert them to ALL numeric!!!!!!!!!";
					MessageBox.Show(edit);
					return false;
				}
			}
				
			dtr.Close();
			db.Close();
			return true;
		}

		private void mnuGoToKey_Click(object sender, System.EventArgs e)
		{
			if(STATE==state.IDLE || STATE==state.REF_IMAGE_LOADED)
			{
				MessageBox.Show("No database has been loaded");
				return;
			}
			KEY=-232323d; //if function is cancled
			P=-1;
			txtPoint.Text="";
			BEGIN=false;
			Form frm=new GetKey();
			frm.ShowDialog();

			ROTATE=0;
			// A negative KEY, including the sentinel set above when the dialog assigns nothing,
			// stops here.
			if(KEY<0)
			{
				return;
			}
			gotoImage(KEY);
			updateBtn(3, labelSet);
		}

		/// <summary>
		/// Jumps to a given key. It waits for the preload, runs the keyed query, and reads the
		/// first row to confirm the key exists and learn its type. Because that read consumes the
		/// row, the query runs again before finish_load.
		/// </summary>
		private void gotoImage(double KEY)
		{
			string query, msg;

			// The state is reset before and after the wait, so an image preloaded for the old
			// LASTKEY+1 is never taken as the successor of the new key.
			chg_load_state(load_state.NOT_LOADED);
			while(alive)
			{
				Thread.Sleep(DBLimit);
			}
			chg_load_state(load_state.NOT_LOADED);

			try
			{
				db.Close();
				db=new DBExcel(ExcelName);
				db.Open();
				if(!KEY_is_STR)
				{
					query="SELECT * FROM DATA WHERE KEY =" + KEY; 
				}
				else
				{ 
					query="SELECT * FROM DATA WHERE KEY ='"+KEY.ToString()+"'";
				}
				dtr=db.GetRec(query);
			}
			catch (System.Exception e)
			{
				msg=e.ToString();
				MessageBox.Show("Error reading database.\n\n"+msg);
				STATE=state.NO_IMAGE;
				return;
			}
			try
			{
				dtr.Read();
			}
			catch (System.Exception e)
			{
				string str=e.ToString();
				MessageBox.Show("This is a badly formed database!!!\nSee the help for setting up the database.\n\n"+str);
				STATE=state.NO_IMAGE;
				return;
			}
			try
			{
				// For a missing key, Read returns false, both getters then throw, and the inner
				// catch reports that the key was not found.
				KEY=dtr.GetDouble(dtr.GetOrdinal("KEY"));
				KEY_is_STR=false;
			}
			catch (System.Exception e)
			{
				e.ToString();
				try
				{
					KEY=double.Parse(dtr.GetString(dtr.GetOrdinal("KEY")));
					KEY_is_STR=true;
				}
				catch
				{
					dtr.Close();
					db.Close();
					MessageBox.Show("This KEY was not found!\nPlease try a predecessor KEY");
					STATE=state.NO_IMAGE;
					return;
				}
			}
			dtr.Close();
			dtr=db.GetRec(query);
			if(!finish_load(false))
			{
				pbox.Image = null;
				return;
			}
			pbox.Image = CUR_IMAGE;
			show2(false);
			CUR_SCALE=scale;
			k=pscale / scale;
			is_zoomed = false;
			NoInMeas = 0;
			STATE=state.IMAGE_LOADED;
			lblKEY.Text = KEY.ToString();
			if(!alive && PreLoad)
			{
				next=new Thread(new ThreadStart(loadAHD));  
				next.IsBackground=true;
				next.Start();
			}
	   }

		/// <summary>
		/// nxt selects the target: false fills KEY, GSD, CUR_IMAGE and the labels, while true fills
		/// NEXT_KEY, NEXT_GSD and NEXT_IMAGE. Most failures with nxt true return false without a
		/// message; the GSD warning still appears. The whole load runs under lock(this).
		/// </summary>
		private bool finish_load(bool nxt)
		{
			int X, Y;
			int ideg=0;
			Graphics g;

			lock(this)
			{
				try
				{
					dtr.Read();
				}
				catch (System.Exception e)
				{
					string str=e.ToString();
					MessageBox.Show("This is a badly formed database!!!\nSee the help for setting up the database\n"+str);
					STATE=state.NO_IMAGE;
					return false;
				}

				// Reading a key from an empty result throws, which for the current image means the
				// last row has been passed.
				try
				{
					if(!nxt)
					{
						if(!KEY_is_STR)
						{
							KEY=dtr.GetDouble(dtr.GetOrdinal("KEY"));
						}
						else
						{
							KEY=double.Parse(dtr.GetString(dtr.GetOrdinal("KEY")));
						}
					}
					else
					{

						if(!KEY_is_STR)
						{
							NEXT_KEY=dtr.GetDouble(dtr.GetOrdinal("KEY"));
						}
						else
						{
							NEXT_KEY=double.Parse(dtr.GetString(dtr.GetOrdinal("KEY")));
						}
					}
				}
				catch (System.Exception e)
				{
					e.ToString();
					if(nxt)
					{
						return false;
					}
					dtr.Close();
					db.Close();
					string str="You have exhausted all the images!\nDo you want to create statistics?";
					if(MessageBox.Show(str, "Done", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						doStats();
					}
					STATE=state.NO_IMAGE;
					return false;
				}

				if(!nxt)
				{
					// Only current loads advance LASTKEY, which the next-image and preload queries
					// add one to.
					LASTKEY = KEY;
				}

				try
				{
					ImageName=dtr.GetString(dtr.GetOrdinal("IMAGE"));
				}
				catch (System.Exception e)
				{
					e.ToString();
					if(nxt)
					{
						return false;
					}
					string str="Image is missing from KEY = "+KEY;
					MessageBox.Show(str); 
					lblKEY.Text="ERROR";
					lblImage.Text="ERROR";
					STATE=state.NO_IMAGE;
					return false;
				}
				// The GSD cell is tried as text and then as a number; if both fail, the previous
				// GSD is kept and a warning is shown.
				double gsd=GSD;
				try
				{
					gsd=double.Parse(dtr.GetString(dtr.GetOrdinal("GSD")));
				}
				catch
				{
					try
					{
						gsd=dtr.GetDouble(dtr.GetOrdinal("GSD"));
					}
					catch
					{
						string str="GSD is NOT defined "+
							" or inconsistent (all Must be either text or numeric) for image at KEY = "+KEY+".\n";
						MessageBox.Show(str, "ERROR");
					}
				}
				if(nxt)
				{
					NEXT_GSD=gsd;
				}
				else
				{
					GSD=gsd;
				}
				string path=System.IO.Path.GetDirectoryName(ExcelName);
				// Relative IMAGE paths resolve against the workbook folder; Path.Combine returns
				// the second argument unchanged when it is already rooted.
				ImageName=System.IO.Path.Combine(path, ImageName);
				if(!nxt)
				{
					if(!rbDBase.Checked)
					{
						lblImage.Text = trunc(ImageName);
					}
					else
					{
						lblImage.Text = trunc(ExcelName);
					}
					CUR_IMAGE_PATH=ImageName;
				}
				else
				{
					NEXT_IMAGELB = ImageName;
				}

				try
				{
					loadedImage = new Bitmap(ImageName);
				}
				catch(System.Exception e)
				{
					string err=e.ToString();
					if(nxt)
					{
						return false;
					}
					string str="Wrong image type or missing image from KEY = "+
						KEY+"\nAllowed image types are bitmap, TIF, JPEG, GIF or PNG\n"
						+err;
					MessageBox.Show(str); 
					lblKEY.Text="ERROR";
					lblImage.Text="ERROR";
					STATE=state.NO_IMAGE;
					return false;
				}
				Size size=loadedImage.Size;
				X=size.Width;
				Y=size.Height;

				// Portrait images get one quarter turn, plus the saved quarter turns for the key.
				// For example, portrait 1 plus saved 3 gives 4 % 4 = 0, which means no rotation.
				// While a rotation is in progress, ROTATE keeps its value instead of being
				// reloaded.
				if(X < Y)
				{
					ideg=1;
				}
				else
				{
					ideg=0;
				}
				if(!nxt)
				{
					if(!RotationInProgress)
					{
						ROTATE = getSavedData(KEY, true);
					}
					ideg+=ROTATE;
				}
				else
				{
					ideg+=getSavedData(NEXT_KEY, false);
				}

				ideg=ideg % 4;
				if(ideg!=0)
				{
				   if(ideg==1)
				   {
					   loadedImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
				   }
				   else if (ideg==2)
				   {
					   loadedImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
				   }
				   else if (ideg==3)
				   {
					   loadedImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
				   }
				   size=loadedImage.Size;
				   X=size.Width;
				   Y=size.Height;
				}
				if(!nxt)
				{
					SetSize(X, Y);
					// scale maps full-resolution pixels to display pixels: a 4000 px wide image
					// with W of 1800 gives 0.45. BIG_CUR_IMAGE keeps the full-resolution copy that
					// zoom crops.
					scale=(double)W / size.Width;
					BIG_CUR_IMAGE=new Bitmap(loadedImage);
					int width=(int)(loadedImage.Width*scale);
					int height=(int)(loadedImage.Height*scale);
					destmap=new Bitmap(width, height);
					g=Graphics.FromImage(destmap);
					g.DrawImage(loadedImage, 0, 0, width, height);
					g.Dispose();
					CUR_IMAGE=destmap;
					GC.Collect();
				}
				else
				{
					// The dimensions are stored so that btnNextImage can size pbox later; this
					// path never calls SetSize.
					NEXT_W=X;
					NEXT_H=Y;
					int pic_width=GetSize(X, Y);
					nextscale=(double)pic_width/X;
					NEXT_BIG_CUR_IMAGE=new Bitmap(loadedImage);
					int width=(int)(loadedImage.Width*nextscale);
					int height=(int)(loadedImage.Height*nextscale);
					destmap2=new Bitmap(width, height);
					g=Graphics.FromImage(destmap2);
					g.DrawImage(loadedImage, 0, 0, width, height);
					g.Dispose();
					NEXT_IMAGE=destmap2;
					GC.Collect();
				}
				return true;
			}
		}
		#endregion menu item actions

		#region Get Research Sample System Help
		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			// The help PDF is expected in the application's startup folder.
			string help_file=System.IO.Path.Combine(init_Path, "SampleFreqHelp.pdf");
			/* Start the PDF help file*/
			startDocument(help_file);
			return;
		}
		#endregion Get Research Sample System Help

		#region Get PDF reader software
		private void mnuPdfReader_Click(object sender, System.EventArgs e)
		{
			string str= "http://www.adobe.com/";
			try
			{
				// If opening the address throws, the browser executable is started with it
				// directly.
				startDocument(str);
			}
			catch
			{
				System.Diagnostics.Process.Start("IExplore.exe", str);
			}
		}

		/// <summary>
		/// Opens a document or an address with the program the system has for it. Mono's
		/// Process.Start does that on Windows only; elsewhere xdg-open does it.
		/// </summary>
		private static void startDocument(string file)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// The quotes keep a path that contains spaces together as one argument.
				System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\"");
			}
			else
			{
				System.Diagnostics.Process.Start(file);
			}
		}
		#endregion  Get PDF reader software

		#region menu Zooming event handler
		/// <summary>
		/// Left clicks alternate using first: the first stores a point and the second computes the
		/// pixel distance, so (10,20) then (40,60) gives 50. In reference mode an accepted distance
		/// is divided by scale, so with scale 0.5, DIST is 100 full-resolution pixels. A right
		/// click restores an already zoomed view, or otherwise zooms 8× around the click.
		/// </summary>
		public void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(STATE==state.IDLE || STATE==state.NO_IMAGE)
			{
				return;
			}
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if(first)
				{
					x1=e.X;
					y1=e.Y;
					first = false;
					if(STATE==state.REF_IMAGE_LOADED)
					{
						Pen p = new Pen(Color.Red);
						p.Width=3;
						PIX.DrawEllipse(p, e.X, e.Y, 2, 2);
					}
				}
				else
				{
					first = true;
					x2=e.X;
					y2=e.Y;
					dist=Math.Sqrt(((x1-x2)*(x1-x2))+((y1-y2)*(y1-y2)));
					if(STATE==state.REF_IMAGE_LOADED)
					{
						Pen p = new Pen(Color.Red);
						p.Width=3;
						PIX.DrawEllipse(p, e.X, e.Y, 2, 2);
						PIX.DrawLine(p, x2, y2, x1,y1);
						MessageBoxButtons buttons=MessageBoxButtons.YesNo;
						if (MessageBox.Show("Is this measurement satisfactory?","GSD Measurment",buttons)==DialogResult.Yes)
						{
							DIST=dist/scale;
							pbox.Image = null;
							STATE=state.NO_IMAGE;
							Form f1=new frmMkGSD();
							f1.ShowDialog();
							return;
						}
					}
					// When the view is not zoomed, a completed pair of clicks resets the zoom to
					// 1.
					if(!is_zoomed)
					{
						ZOOM=1;
						txtZoom.Text="1";
						return;
					}
				}
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Right) 
			{
				if(is_zoomed)
				{
					reload();
					txtZoom.Text=1.ToString();
					return;
				}
				ZX=e.X;
				ZY=e.Y;
				double z;
				try
				{
					z=8;
					txtZoom.Text=8.ToString();
				}
				catch
				{
					z=8;
					ZOOM=8;
					txtZoom.Text=z.ToString();
				}
				zoom(e.X, e.Y, z);
			}
		}

		/// <summary>
		/// Crops a window of width/Z by height/Z from BIG_CUR_IMAGE, centred on the click mapped to
		/// full resolution and clamped to the image edges. It then stretches the crop into pbox.
		/// </summary>
		private void zoom(int X, int Y, double Z)
		{
			if(STATE==state.IDLE || STATE==state.NO_IMAGE)
			{
				return;
			}
			clear();
			int w, h;
			double doub;
			double old_scale=scale;
			int xx1, yy1, w1, h1;
			int cx=ZX;
			int cy=ZY;
			first = true;

			int z=(int)Z;
			ZOOM=(int)Z;

			is_zoomed=true;

			if(chkBlock.Checked && ZOOM > 4)
			{
				int time1=Environment.TickCount;
				// In block mode above 4×, BigZoom does the work and its time in milliseconds is
				// shown in txtOut.
				BigZoom(cx, cy, true, scale);
				txtOut.Text=(Environment.TickCount-time1) + " ms";
				zoom2(X, Y, Z, old_scale, cx, cy);
				return;
			}

			pbox.Image=BIG_CUR_IMAGE;
			Size size=pbox.Image.Size;

			w=size.Width;
			h=size.Height;
			SetSize(w, h);

			doub=(double)w/z;

			w1=(int)(doub+0.5);

			// Example: width 4000, scale 0.45, Z 8, click X 900 gives w1 500 and centre 2000;
			// integer division gives 4000/16 = 250, so xx1 is 1750.
			doub=(X/scale)-(w/(2*z));
			xx1=(int)(doub+0.5);
			if(xx1+w1 > w)
			{
				xx1=w-w1;
			}
			if(xx1<0)
			{
				xx1=0;
			}

			// XZ and YZ hold the crop edges in unzoomed display pixels; in the example, 1750 and
			// 2250 become 788 and 1013.
			XZ1=(int)(xx1*scale+0.5);
			XZ2=(int)((xx1+w1)*scale+0.5);


			h1=h/z;
			doub=(Y/scale)-(h/(2*z));
			yy1=(int)(doub+0.5);
			if(yy1 < 0)
			{
				yy1=0;
			}
			if(yy1+h1 > h)
			{
				yy1=h-h1;
			}

			YZ1=(int)(yy1*scale+0.5);
			YZ2=(int)((yy1+h1)*scale+0.5);

			Rectangle r = new Rectangle(xx1, yy1, w1, h1);
			Rectangle r2;
			Bitmap crop=new Bitmap(r.Width, r.Height, BIG_CUR_IMAGE.PixelFormat);
			Graphics g = Graphics.FromImage(crop);
			r2 = new Rectangle(0, 0, w1, h1);
			g.DrawImage(BIG_CUR_IMAGE, r2, r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel);
			g.Dispose();
			pbox.Image = crop;

			// scale now maps crop pixels to display pixels, and k is updated to match it.
			scale=(double)W / crop.Width;
			k=pscale / scale;
			Bitmap dest = new Bitmap(pbox.Width, pbox.Height);
			Graphics g2=Graphics.FromImage(dest);
			g2.DrawImage(crop, 0, 0, dest.Width, dest.Height);
			g2.Dispose();
			pbox.Image=dest;

			zoom2(X, Y, Z, old_scale, cx, cy);
			GC.Collect();
			
			// MEAS_MADE and REF_IMAGE_LOADED are kept; every other state becomes IMAGE_LOADED.
			if(STATE==state.MEAS_MADE)
			{
				STATE=state.MEAS_MADE;
			}
			else if (STATE==state.REF_IMAGE_LOADED)
			{
				STATE=state.REF_IMAGE_LOADED;
			}
			else
			{
				STATE=state.IMAGE_LOADED;
			}
			lblKEY.Text = KEY.ToString();
		}

		/// <summary>
		/// Undoes a zoom by restoring the display bitmap and the scale saved when the image was
		/// loaded, on both picture boxes.
		/// </summary>
		public void reload()
		{
			if(STATE==state.IDLE || STATE==state.NO_IMAGE)
			{
				return;
			}
			clear();
			pbox.Image=CUR_IMAGE;
			pbox2.Image=CUR_IMAGE;
			scale=CUR_SCALE;
			k=pscale / scale;
			is_zoomed=false;
			SetSize(pbox.Image.Width ,pbox.Image.Height);
			lblKEY.Text = KEY.ToString();
		}

		/// <summary>
		/// Fits pwidth by pheight into the working area minus 100 by 125 pixels, keeping the aspect
		/// ratio. It then trims W and H down to multiples of N-1. For example, 3000×2000 in
		/// 1820×915 gives W 1372 and H 915; with N of 11, these become 1370 and 910.
		/// </summary>
		private void SetSize(int pwidth, int pheight) 
		{
			double wf, hf;
			System.Drawing.Rectangle r = Screen.PrimaryScreen.WorkingArea; 
			int wx=r.Width;
			int hx=Screen.PrimaryScreen.WorkingArea.Height;
		
			wx=wx-100;
			hx=hx-125;
			
			Wmax=wx;
			Hmax=hx;
			H=Hmax;
			W=Wmax;
			Xmax = W;
			Ymax = H;
			wf = (double)pwidth/Wmax;
			hf = (double)pheight/Hmax;

			if(hf > wf)
			{
				W=(int)(pwidth/hf);
				if(W > Wmax)
				{
					W=Wmax;
				}
			}
			else
			{
				H=(int)(pheight/wf);
				if(H > Hmax)
				{
					H=Hmax;
				}
			}
			
			int count=0;
			// Each loop is capped at N steps; at most N-2 decrements are needed to reach a
			// multiple of N-1.
			while(W % (N-1) != 0 && count < N)
			{
				W--;
				count++;
			}
			count=0;
			while(H % (N-1) != 0 && count < N)
			{
				H--;
				count++;
			}
			
			pbox.Width = W;
			pbox.Height = H;
		}

		#endregion
	}
}
