/*
 * Runs the frame-by-frame classification of one image and the summary report built from every
 * image's stored results. doBegin checks the form state, frame sizes and labels, records ROTATE,
 * WIDTH and HEIGHT for the current KEY (or, in training mode, sends the rotation and jumps to the
 * image), then resets P to 0 and calls showFrame. showFrame zooms the picture to the current
 * frame's area, and SavePoint writes a frame's result into that row's Frame column. The fields db
 * and dtr are shared by every query: each method replaces dtr and often closes it. doStats goes
 * through getCell over every key and writes hit counts and frequencies per label and frame to a
 * CSV file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.Odbc;
using System.Threading;

namespace SampleFreq
{

	public partial class Form1 : Form
	{
		
		/// <summary>
		/// Reads ROTATE from the DATA row for rKEY and returns it as an int. It returns 0 when the
		/// reader cannot be read or the column is neither a number nor parseable text.
		/// </summary>
		private int getSavedData(double rKEY, bool first)
		{


			int a=0;


			//*******************************
			//get previous key is ROTATE data
			//*******************************
 
			db.Open();

			// The key is quoted only when KEY_is_STR is set; numeric keys are placed in the SQL
			// bare. The same pattern is used by every query in this file.
			string q;
			if (!KEY_is_STR)
				q="SELECT * FROM DATA WHERE KEY ="+rKEY.ToString();
			else
				q="SELECT * FROM DATA WHERE KEY ='"+rKEY.ToString()+"'";

			dtr=db.GetRec(q);
	
			try
			{
				dtr.Read();
			}
			catch
			{
				MessageBox.Show("Can't Load saved data in WIDTH, HEIGHT, and ROTATE");
				return 0;
			}


			try
			{
				// A numeric ROTATE is read first and truncated, so 90.7 becomes 90. A text value
				// such as "90" is parsed as a fallback; if both attempts fail, a stays 0.
				a = (int)dtr.GetDouble(dtr.GetOrdinal("ROTATE"));
			}
			catch
			{
				try
				{
					a = int.Parse(dtr.GetString(dtr.GetOrdinal("ROTATE")));

				}
				catch(Exception)
				{

				}
			}

			return a;
		}

		
		/// <summary>
		/// Returns a width that fits pwidth by pheight inside Wmax by Hmax and keeps the aspect
		/// ratio. As a side effect it sets Xmax and Ymax to the box limits. Example: with Wmax=800,
		/// Hmax=600 and a 1000x1500 picture, xfs=1.25 and afs=2.5, so rwidth=1000/2.5=400.
		/// </summary>
		private int GetSize(int pwidth, int pheight)
		{
			int rheight, rwidth;
			double afs, xfs;
			rheight = Hmax;
			rwidth = Wmax;
			Xmax = rwidth;
			Ymax = rheight;
       
			
			xfs = (double)pwidth / Wmax;
			afs = (double)pheight / Hmax;
					   
			// keep aspect ratio 
			if (afs > xfs )
			{
				rwidth = (int)(pwidth / afs );
				if (rwidth > Wmax )
				{
					rwidth=Wmax;   
				}
				  
			}
		             
			// When the width ratio dominates, such as 1600x600 in 800x600 where xfs=2 and afs=1,
			// the branch is skipped and Wmax (800) is returned unchanged.
			return rwidth;

		}
		

  
        /// <summary>
        /// The two preload menu items act as a pair: each handler sets PreLoad and checks itself
        /// while unchecking the other.
        /// </summary>
        private void PreloadON_Click(object sender, System.EventArgs e)
        {
          PreLoad=true;
		  PreloadON.Checked=true;
		  preLoadOFF.Checked=false;
        }

        private void preLoadOFF_Click(object sender, System.EventArgs e)
        {
		  PreLoad=false;
		  preLoadOFF.Checked=true;
		  PreloadON.Checked=false;
        }



		/// <summary>
		/// Keyboard shortcuts are ignored while the form is IDLE or the comment box has focus.
		/// Keypad keys are dropped by matching fragments of their Keys name, such as "Add" in
		/// Keys.Add and "Dec" in Keys.Decimal.
		/// </summary>
		public void OnKeypress( object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if ( STATE == state.IDLE ) return;
			if ( txtComment.Focused ) return;

			char m;


			string keyName = e.KeyCode.ToString();
			if (keyName.IndexOf("NumLock")>=0) return;
			if (keyName.IndexOf("Dec")>=0) return;
			if (keyName.IndexOf("Add")>=0) return;
			if (keyName.IndexOf("Sub")>=0) return;
			if (keyName.IndexOf("Mult")>=0) return;
			if (keyName.IndexOf("Div")>=0) return;


			m=(char) e.KeyCode;

			if ( ! e.Shift )
				m = Char.ToLower(m);

			if (m=='i')
			{
				btnNextImage();
				return;
			}

			if (m=='b')
			{
				doBegin();
				return;
			}

			// 'i' and 'b' work before classification has begun; 'f' and 'r' need BEGIN. BEGIN is
			// cleared while txtPT or txtZoom has focus.
			if (!BEGIN) return;

			if (m=='f')
			{
				MoveNextFrame();
				return;
			}

			if ( m=='r' ) 
			{
				showFrame();
				return;
			}
		}

		
		
		/// <summary>
		/// 0x100 and 0x104 are WM_KEYDOWN and WM_SYSKEYDOWN. Up and Down change the zoom, and every
		/// key is still passed on to the base handler.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			
			double v1;
			int v=0;
			if((msg.Msg == 0x100) || (msg.Msg == 0x104))
			{

			    switch (keyData) 
				{
				    //downkey
			      case Keys.Down:

						// If txtZoom is not a number, v stays 0, so ZOOM becomes 0 and is then
						// clamped to 1. A box holding "4.7" with ZOOM 4 gives v=4, so Down steps
						// ZOOM to 3. "-5" is read as 5.
						try
						{
							v1=double.Parse(txtZoom.Text);
							v=(int)v1;
							if (v<0) v=-v;
						}
						catch
						{}

					

						// An arrow press with the box still showing the current ZOOM steps it by
						// one; if the user typed a different value, that value is taken instead.
						// Zoom is kept within 1..MaxZ.
						if ( ZOOM == v ) ZOOM--;
						else ZOOM = v;

						if ( ZOOM > MaxZ ) ZOOM = MaxZ;
						if ( ZOOM < 1 ) ZOOM = 1;
						v1 = ZOOM;
						// The picture is reloaded before zooming around the stored centre ZX, ZY,
						// and the box is then rewritten with the clamped value.
						reload();

						zoom(ZX, ZY, v1 ) ;
						txtZoom.Text=ZOOM.ToString();
						break;

				    //Up key
				    case Keys.Up :



						try
						{
							v1=double.Parse(txtZoom.Text);
							v=(int)v1;
							if (v<0) v=-v;
						}
						catch
						{}

						if ( ZOOM == v ) ZOOM++;
						else ZOOM = v;

						if ( ZOOM > MaxZ ) ZOOM = MaxZ;
						if ( ZOOM < 1 ) ZOOM = 1;

						v1 = ZOOM;
						reload();
						zoom(ZX, ZY, v1 ) ;
						txtZoom.Text=ZOOM.ToString();

						break;


	      
				} 



			}
			           
			return base.ProcessCmdKey(ref msg , keyData);
			
		}


		private void btnBegin_Click
			(object sender, System.EventArgs e)
		{
			this.doBegin();
		}


		/// <summary>
		/// Starts or restarts classification of the current image. It needs a loaded image that is
		/// not a GSD reference image, at least one frame size, and at least one label.
		/// </summary>
		private void  doBegin()
		{
			int I;
			bool dataError=false;

			txtError.Visible=false;
			btnSaveResults.Visible=false;

			if ( STATE == state.IDLE || STATE == state.NO_IMAGE ) return;
	

			//if gsd do not do
			if ( STATE == state.REF_IMAGE_LOADED )
			{
				MessageBox.Show("You are Calulating GSD, no BEGIN is possible!","ERROR");
				return;
			}

			string a;

			if ( NOFRAMES < 1 )
			{
				a="Please set the Frame Sizes first!";
				a+="\n\n";
				a+="Do you want to set them now?";
				if ( MessageBox.Show(a, "ERROR",MessageBoxButtons.YesNo )
					== DialogResult.Yes)
				{
					doFrames();
				}else return ;
			}

			//check to see if any data
			for (I=1; I<=NoLabels; I++)
			{

				// Despite its name, dataError becomes true when any label button text in
				// btn[1..NoLabels] is non-empty, and only then does BEGIN go ahead.
				if (btn[I].Length>= 1)
				{
					dataError=true;
					break;
				}

			}

			if ( ! dataError )
			{
				MessageBox.Show("Please load some labels first!","ERROR");
				return;
			}



			DrawGrid();
			drawFrame(0, ACTIVECOLOR );

			// While already classifying, Yes returns and leaves P where it is; No continues below
			// and resets P to the first frame.
			if  (BEGIN)
			{
				string ab;
				ab="You have been classifying this image,\n";
				ab+="do you mean to go to the next image?";
				ab+="\n\n";
				ab+="NOTE: If you click, YES, you can either go to the next image";
				ab+="\nor continue from the current Frame.";
				ab+="\nIf you click NO, you will reset back to the first Frame.";

				if ( MessageBox.Show(ab, "ERROR?",MessageBoxButtons.YesNo )
					== DialogResult.Yes)
				{
					return;
				}
			}

			// The picture boxes are hidden during setup and shown again at the end, and also on
			// the path where the user declines to overwrite.
			pbox.Visible = false; 
			if ( mnuDualOn.Checked ) pbox2.Visible=false;



			// Outside training mode the database row is checked and updated. In training mode the
			// rotation is sent instead and the image is selected with gotoImage.
			if (!rbTrain.Checked)
			{

				SetSize(BIG_CUR_IMAGE.Width, BIG_CUR_IMAGE.Height);
				setXY();

				db.Open();

				//***************************
				//check to make sure no data
				//***************************

				string q;

				if (!KEY_is_STR)
					q="SELECT * FROM DATA Where Key = "+KEY;
				else
					q="SELECT * FROM DATA Where Key = '"+KEY.ToString()+"'";

				dtr=db.GetRec(q);
				// The row for KEY is positioned with Read before isData is consulted for frame
				// index 0.
				dtr.Read();
				string error;

				if ( isData( 0 ,out error, false ) )
				{
					if ( MessageBox.Show("This DataBase already " 
						                   + "contains data, did you mean to overwite it?",
						                      "Possible Error?",MessageBoxButtons.YesNo )
						== DialogResult.No )
					{
						pbox.Visible = true; 
						if ( mnuDualOn.Checked ) pbox2.Visible=true;
					  
						return;
					}
					else 
					{
						// Agreeing to overwrite sets AUTOFINISH, which stops SavePoint from asking
						// again for each frame.
						AUTOFINISH=true;
					}
				}


				//*******************************
				//update ROTATE data
				//*******************************
			
				if (!KEY_is_STR)
					q="UPDATE DATA SET ROTATE = "+ROTATE+" WHERE KEY = "+KEY;
				else
					q="UPDATE DATA SET ROTATE = "+ROTATE+" WHERE KEY = '"+KEY.ToString()+"'";

				// ROTATE, WIDTH (W) and HEIGHT (H) are written by three separate UPDATE statements
				// against the same KEY.
				db.UpDate(q);

				//*******************************
				//update WIDTH data
				//*******************************

				if (!KEY_is_STR)
					q="UPDATE DATA SET WIDTH = "+W+" WHERE KEY = "+KEY;
				else
					q="UPDATE DATA SET WIDTH = "+W+" WHERE KEY = '"+KEY.ToString()+"'";
				db.UpDate(q);

				//*******************************
				//update HEIGHT data
				//*******************************

				if (!KEY_is_STR)
					q="UPDATE DATA SET HEIGHT = "+H+" WHERE KEY = "+KEY;
				else
					q="UPDATE DATA SET HEIGHT = "+H+" WHERE KEY = '"+KEY.ToString()+"'";
				
				db.UpDate(q);

			}
			else
			{

				SetSize(BIG_CUR_IMAGE.Width, BIG_CUR_IMAGE.Height);
				setXY();

				//**************
				//ROTATE AND send
				//**************

				send("ROTATE:"+ROTATE.ToString());

				gotoImage(KEY);

			}



			// BEGIN is set before showFrame runs, because showFrame returns at once without it.
			// P=0 selects the first frame, and ErrorList starts empty.
			BEGIN=true;
			updateBtn(3, labelSet);

			ErrorList = new ArrayList();

			P=0;
			showFrame();

			txtPoint.Text=(P+1).ToString();

			Cursor.Current = Cursors.Default;

			pbox.Visible = true; 
			if ( mnuDualOn.Checked ) pbox2.Visible=true;
		}


		//**********************
		//set XY grid for FRAMING
		//**********************

		private void setXY()
		{

			// Splits pbox into N equal strips on each axis and stores the N-1 inner line positions
			// in xPoint and yPoint.
			int H,W;
			int y,x;
			Size s;

			s=pbox.Size;
			W=s.Width;
			H=s.Height;

			y=0; x=0;
			// Division happens before multiplication, so the remainder is dropped. With H=502 and
			// N=4, the y lines are 125, 250 and 375.
			for (int I=1; I<N; I++)
			{
				y=H/N*I;
				x=W/N*I;
				yPoint[I-1]=y;
				xPoint[I-1]=x;
			}

		}



		//**************************************
		//btnBack_Click: reset to an OLD:
		//works back from last frame to 1st frame
		//**************************************
		private void btnBack_Click(object sender, System.EventArgs e)
		{

			// Steps P back one frame, repaints the frame just left in yellow and the new one in
			// ACTIVECOLOR, then rezooms. At P=0 it refuses.
			if ( STATE == state.IDLE ) return;

			if (!BEGIN) return;

			   
			//counting backwards

			if ( P > 0 )
			{
				P--;
			}else 
			{
				MessageBox.Show("You are at the first Point.  Can't go back further!","ERROR");
				return; 
			}

			drawFrame(P+1, Color.Yellow );
			drawFrame(P, ACTIVECOLOR );

			showFrame();
			txtPoint.Text=(P+1).ToString();
		}



		//*********************************
		//BigZoom: main core of zoom engine
		//on the original image
		//*********************************

		private void BigZoom(int X, int Y, bool origpbox, double scale)
		{

			// Crops a window of one Zi-th of the image around (X/scale, Y/scale), clamps it inside
			// the image, and records its edges in XZ1..YZ2. It then enlarges the crop by an
			// integer factor into a new bitmap centred in the chosen picture box.
			if ( STATE == state.IDLE ) return;

		    clear();   

			first = true;

			//get current zoom

			double Zm=ZOOM;
			// The second box uses ZOOM plus ZDIFF, never below 1.
			if ( ! origpbox)
			{
				Zm = Zm + ZDIFF;
				if ( Zm < 1 ) Zm = 1;
			}


			int x1,x2,y1,y2;
			double q;

			int Zi=(int)Zm;

			if ( origpbox )
				pbox.Image = BIG_CUR_IMAGE;
			else
				pbox2.Image = BIG_CUR_IMAGE;


			Size progSz;
			if ( origpbox )	progSz=pbox.Image.Size;
			else progSz=pbox2.Image.Size;

			int W = progSz.Width;
			int H = progSz.Height;

			SetSize(W, H);

			//zoom value

			q = (double) W/Zi;
 
			// Adding 0.5 before truncating rounds. With W=1000 and Zi=4, the crop is x2=250; for
			// X=400 and scale=1, x1=400-125=275.
			x2 = (int)(q+0.50); //STRETCH  !!!!!
			q = X/scale - W/(2*Zi);
			x1 = (int)(q+0.50); //STRETCH

			if ( x1+x2 > W)
				x1=W- x2;

			if (x1 < 0 )
				x1=0;

			XZ1 = (int)(x1*scale+0.5);
		    XZ2 = (int)((x2+x1)*scale+0.50);


			//y stuff
			y2 = H/Zi;  // STRETCH
			// Y uses the same centring, but the lower clamp is applied first and the upper one
			// second, which is the reverse of the x order.
			q = Y/scale - H/(2*Zi); //STRETCH
			y1 = (int)(q+0.50);  // STRETCH

			if ( y1 < 0 )
				y1=0;

			if ( y1+y2 > H )
				y1 = H- y2;

			YZ1 = (int)(y1*scale+0.5);
			YZ2 = (int)((y2+y1)*scale+0.50);


			Rectangle rectOrig=new Rectangle (x1,y1,x2,y2);

			// The crop bitmap keeps the source pixel format, and the source rectangle is copied
			// 1:1 into it.
			Bitmap bBorders = new Bitmap( rectOrig.Width , rectOrig.Height , BIG_CUR_IMAGE.PixelFormat );
			
			Graphics orignGPH=System.Drawing.Graphics.FromImage(bBorders);

			Rectangle rectDestBorders=new Rectangle(0,0,x2,y2);

			orignGPH.DrawImage(BIG_CUR_IMAGE,rectDestBorders,rectOrig.X,rectOrig.Y,
				rectOrig.Width,
				rectOrig.Height,
				GraphicsUnit.Pixel);
			orignGPH.Dispose();

			if ( origpbox )
				pbox.Image = bBorders; 
			else
				pbox2.Image = bBorders;

			Bitmap b;
		    if ( origpbox )
				b = new Bitmap(pbox.Width, pbox.Height);  //create blank image
			else
				b = new Bitmap(pbox2.Width, pbox2.Height);  //create blank image

			
			//zoom the bitmap

			int xmult = pbox.Width/ bBorders.Width;

			// xmult is pbox.Width divided by the crop width. With an 800-pixel box and a 250-pixel
			// crop, xmult=3 and xn=(800-750)/2=25. When the crop is wider than the box, xmult is 0
			// and the crop is shown unscaled.
			if ( xmult > 0 )
			{

				int xn = (pbox.Width - bBorders.Width*xmult)/2;
				// Uses xmult for both axes so the pixels stay square.
				int yo = (pbox.Height - bBorders.Height*xmult)/2;

				//coordinates of center
				XC = x2*xmult/2 + xn ;
				YC = y2*xmult/2 + yo ;

				// Both bitmaps are locked once; four Core workers then each fill one quadrant of
				// the crop, split at half its width and height.
				FastBitmap f = new FastBitmap(bBorders);
				FastBitmap f2 = new FastBitmap(b);



				f.LockImage();
				f2.LockImage();

				Core c1 = new Core(0,bBorders.Width/2,0,bBorders.Height/2,
					xn,yo,xmult,f,f2);

				Thread t1 = new Thread(new ThreadStart(c1.run));

				Core c2 = new Core(bBorders.Width/2,bBorders.Width,0,bBorders.Height/2,
					xn,yo,xmult,f,f2);

				Thread t2 = new Thread(new ThreadStart(c2.run));

				Core c3 = new Core(0,bBorders.Width/2,bBorders.Height/2,bBorders.Height,
					xn,yo,xmult,f,f2);

				Thread t3 = new Thread(new ThreadStart(c3.run));

				Core c4 = new Core(bBorders.Width/2,bBorders.Width,
					bBorders.Height/2,bBorders.Height,
					xn,yo,xmult,f,f2);

				Thread t4 = new Thread(new ThreadStart(c4.run));

				t1.Start();
				t2.Start();
				t3.Start();
				t4.Start();

				// Each Join is in its own try block, so a failed join does not stop the others
				// from being awaited.
				try
				{

					t1.Join();

				}
				catch
				{
				}				

				try
				{

					t2.Join();

				}
				catch
				{
				}

				try
				{

					t3.Join();

				}
				catch
				{
				}

				try
				{

					t4.Join();

				}
				catch
				{
				}

				// Unlocking happens only after all four joins, so the bitmaps stay locked while
				// any worker may still be writing.
				f.UnlockImage();
				f2.UnlockImage();

				if ( origpbox )
					pbox.Image = b;
				else
					pbox2.Image = b;
			}
			else
			{
				if ( origpbox )
					pbox.Image = bBorders;
				else
					pbox2.Image = bBorders;
			}
			
		}


		//******************************
		//BuildBmp: zoom core routine
		//******************************

		private void BuildBmp(Bitmap bmpBob, Color p, int n, int x, int y)
		{
			// for n-x-n square pattern

			int i, j;

			// Paints an n-by-n block at (x, y). SetPixel calls outside the bitmap are caught and
			// skipped, so blocks near the edge are clipped.
			for( i=0; i<n; i++)
				for( j=0; j<n; j++)
					try
					{
					
						bmpBob.SetPixel(x+i, y+j, p);
					}
					catch(Exception e1)
					{e1.ToString();}

		}


		private void btnFit_Click(object sender, System.EventArgs e)
		{

  
		  showFrame();
		}
		


		//****************
		//draw frame
		//****************
		private void showFrame()
		{

			// Does nothing unless classifying, P is a valid frame index and frame zoom is enabled.
			if (!BEGIN) return;
			if (P >= NOFRAMES ) return;
			if (!FrameZoom) return;


			double curHpix,curWpix;

			int pcW=pbox.Width;
			int pcH=pbox.Height;

			int sliceW,sliceH;

		    int CurImW=BIG_CUR_IMAGE.Width;
			int CurImH=BIG_CUR_IMAGE.Height;
			double ratioW=(double)CurImW/CurImH;

			// FRAMES[P] is the frame area in square metres and GSD is in millimetres, matching the
			// summary header. Example: 1 m², a 1.5 aspect ratio and GSD 10 give sqrt(1.5e6)/10,
			// about 122.5 pixels, and curWpix is about 81.6.
			curHpix = Math.Sqrt(FRAMES[P]*ratioW*1000000)/GSD;
		    curWpix = curHpix/ratioW;

			// Converts image pixels to picture-box pixels. The cast comes before the integer
			// division: 122.5*800 gives 97979, and 97979/3000 gives 32.
			sliceW = (int)(curHpix*pcW)/CurImW;  // wh
			sliceH = (int)(curWpix*pcH/CurImH);     // ht

			// The scale is the box width over the slice width, for example 800/32=25. The halved
			// slice sizes are then passed as the zoom centre.
			double scale=(double) pcW / sliceW;

			sliceW/=2;
			sliceH/=2;

			int isc = (int) scale;

			txtZoom.Text=isc.ToString();
			zoom( sliceW, sliceH, scale );
			txtPoint.Text=(P+1).ToString();
		
		}

		private void restore()
		{
			// Rezooms using the number in txtZoom. If the box is not numeric, ZOOM is left
			// unchanged but 8 is still passed to zoom as the scale.
			double v=8;

			try
			{

				double v1=double.Parse(txtZoom.Text);
				v=(int)v1;
				if (v<0) v=-v;
				ZOOM=(int)v;

			}
			catch
			{}

			reload();

			zoom( ZX, ZY, v ) ;
			txtZoom.Text=ZOOM.ToString();
		}

				  
        private string getStr()
		{
			// Maps P onto a grid crossing. With N=4 there are 3 lines per axis, so P=5 gives NY=2
			// and NX=1, which selects xPoint[1] and yPoint[2].
			int numInDimension = N-1;
			System.Drawing.Color p;

			Cursor.Current = Cursors.WaitCursor;

			int xx,yy;
			int NX,NY;

			NY=P%numInDimension;
			NX=P/numInDimension;

			double scale;

			// A single width ratio scales both coordinates from picture-box pixels to the full
			// image.
			scale = (double)BIG_CUR_IMAGE.Width / pbox.Width; 

			xx = (int)(xPoint[NX]*scale);
			yy = (int)(yPoint[NY]*scale);

			p = BIG_CUR_IMAGE.GetPixel(xx,yy);
			// Returns the pixel's colour as text starting with a separator, for example ", 12,
			// 200, 34".
			String str =  ", "+p.R.ToString()+", "+p.G.ToString()+", "+p.B.ToString();

			return str;

		}

		private void SavePoint(int P, string str)
		{


			// The P parameter shadows the field and selects the column Frame(P+1), so P=0 writes
			// Frame1. A result is only stored after doBegin has run.
			if (!BEGIN)
			{
				MessageBox.Show("Please restart with the BEGIN BUTTON!");
				return;
			}

			errorType=errors.ok;


			if (SNAPZOOM)
				txtZoom.Text=SNAPVALUE.ToString();

			
		    string error;

			// The reader left open by earlier queries is closed before the row is fetched again.
			dtr.Close();

			db.Open();

			//***************************
			//check to make sure no data
			//***************************

			string q;

			if (!KEY_is_STR)
				q="SELECT * FROM DATA Where Key = "+KEY;
			else
				q="SELECT * FROM DATA Where Key = '"+KEY.ToString()+"'";

			dtr=db.GetRec(q);
			dtr.Read();


			// An existing value only triggers a prompt outside training mode and before AUTOFINISH
			// is set; answering Yes sets AUTOFINISH for the remaining frames.
			if ( isData(P, out error, true) )
			{

				if ( ! rbTrain.Checked )
				{

					if ( ! AUTOFINISH )
					{
						if ( MessageBox.Show("This Frame already " 
							+ "contains data, did you mean to overwite it?",
							"Possible Error?",MessageBoxButtons.YesNo )
							== DialogResult.No )
						{
							return;
						}
						else 
						{
							AUTOFINISH=true;
						}
					}

				}
			}


			// Double quotes in the value are doubled because the value is written inside a
			// double-quoted SQL literal; a null str is stored as empty.
			string safeStr = (str == null) ? "" : str.Replace("\"", "\"\"");

			string q1;
			if (!KEY_is_STR)
				q1="UPDATE DATA SET Frame"+(P+1)+" = \""+safeStr+"\" WHERE KEY = "+KEY;
			else
				q1="UPDATE DATA SET Frame"+(P+1)+" = \""+safeStr+"\" WHERE KEY = '"+KEY.ToString()+"'";

			db.UpDate(q1);

			db.Close();
		}




		private void mnuStatistics_Click(object sender, System.EventArgs e)
		{

			// Statistics need an open database that is not in GSD reference mode.
			if ( STATE == state.REF_IMAGE_LOADED )
			{
				MessageBox.Show("You are Calulating GSD, no STATISTICS are available!","ERROR");
				return;
			}

			if ( STATE == state.IDLE || STATE == state.NO_IMAGE ) 
			{
				MessageBox.Show("No database is open.","ERROR");
				return;
			}

			doStats();

		}

		private void doStats() 
		{


			string summaryFile, msPerCell, strBuild, groupName, gsdText, tmpstr;
			System.IO.StreamWriter fw;
			int cells=0;
			int i;
			int Ccolcnt=0;

			// LG[frame, label, key] holds 1 when that label was recorded for that frame of that
			// key. The label dimension is sized for 61 slots and keys are 1-based. B holds per key
			// the image name, comment, key and GSD, and C holds the short-summary rows.
			int[, ,] LG = new int[NOFRAMES, 61, key_count+1];
			bool[] err = new bool[key_count+1];
			string[, ] B = new string[key_count+1, 4];
			string[] C = new string[NoLabels+2];

			int t1, t2, hits;
			double x=0;
			int progCount=0;

			Errorcount=0;

			gsdText=" ";

			if ( STATE == state.IDLE )
			{
				MessageBox.Show("You must first select an Excel SampleFreq Database.");
				return;
			}


			t1 = Environment.TickCount;

			// The summary path drops the last four characters of ExcelName, for example ".xls",
			// and appends "_Summary.csv".
			summaryFile = ExcelName.Substring(0,ExcelName.Length-4)+ "_Summary.csv";

			try
			{
				fw = new System.IO.StreamWriter(summaryFile);
			}
			catch (Exception e1)
			{
				tmpstr=e1.ToString();
				MessageBox.Show("FAILED to open Summary OUTPUT file.\n\n"+tmpstr );
				return;
			}
              



			strBuild=",,,,SampleFreq Summary Report";
			fw.WriteLine(strBuild);
			strBuild="Database =,"+ExcelName;
			fw.WriteLine(strBuild);
			strBuild="Number of images =,"+key_count.ToString();
			fw.WriteLine(strBuild);
			strBuild="Date of report =,"+DateTime.Now.ToShortDateString();
			fw.WriteLine(strBuild);
			strBuild="SampleFreq Ver = ,"+CurrentVersion;
			fw.WriteLine(strBuild);
			fw.WriteLine(" ");
			fw.WriteLine(" ");

			strBuild="Button Label, Key, Image, GSD(mm), Frame Area (M^2)";
			for (i=0; i<NOFRAMES; i++) strBuild += ", ";
			strBuild += "Comment";

			fw.WriteLine(strBuild);



			// C[0] is the short-summary header, C[1] the frame-area row and C[label+2] each
			// label's percentages.
			C[Ccolcnt]="Button Label,,,Frame Area(M^2)";

			pbOut.Visible=true;
			lblPrg.Visible=true;
			lblPrg.Refresh();


			//***********
			//do spreads
			//***********

			i=1; 

			db.Close();
			db.Open();


			for (int I1=0; I1<=key_count; I1++)
			{
				err[I1]=false;
			}


			while ( i <= key_count )
			{
				// getCell(i,0) returns "image, gsd ,comment". A null, empty or "NA" result leaves
				// that key without B entries or LG hits.
				strBuild=getCell(i,0);


				if (strBuild==null || strBuild=="" || strBuild=="NA")
				{


					tmpstr=i.ToString()+", ZERO GSD";

				}
				else
				{


					// The row is split on commas. "img7.jpg, 12.5 ,cloudy" gives groupName
					// "img7.jpg", gsdText " 12.5 " and the text after the last comma, "cloudy", as
					// the comment.
					groupName=strBuild.Substring(0,strBuild.IndexOf(","));
					strBuild=strBuild.Substring(strBuild.IndexOf(",")+1);
					gsdText=strBuild.Substring(0,strBuild.IndexOf(","));
					strBuild=strBuild.Substring(strBuild.LastIndexOf(",")+1);
					tmpstr=strBuild;

					B[i,0]=groupName;
					B[i,1]=tmpstr;
					B[i,2]=i.ToString();
					B[i,3]=gsdText;


					//***********
					//from file
					//***********

					for (int j=0;j<NOFRAMES; j++)
					{											//now b is cells 

						strBuild=getCell(i,1+j);
					
						cells++;


						// A frame cell containing "NA" marks the key as an error; getRGB returns
						// "NA" when the row or column cannot be read.
						if ( strBuild.IndexOf("NA") < 0 )
						{

							for (int k=0; k<NoLabels; k++)
							{
								// Labels are matched by a two-digit code and a comma, such as
								// "03," for label 3 or "12," for label 12, and only labels with
								// more than one character of button text are checked.
								if ( btn[k+1].Length > 1 )
								{
									string ss;
									if ( k<9 )  ss = "0"+(k+1).ToString()+",";
									else        ss = (k+1).ToString()+",";

									if (strBuild.IndexOf(ss) > 0 )  
									{
										
										LG[j,k,i]=1;
									}
									else LG[j,k,i]=0;
								}
							}

						}
						else
						{
							err[i]=true;
							Errorcount++;
						}

					}
				}

				i++;
				// Progress is scaled to the bar maximum MaxZ and clamped. Every tenth key the bar
				// is repainted and a garbage collection is requested.
				x=(i*MaxZ)/(double)key_count;
				progCount=(int)x;

				if ( progCount > MaxZ ) progCount=MaxZ;
				
				pbOut.Value=progCount; 

				if ( i % 10 == 0 )
				{
					pbOut.Refresh();
					System.GC.Collect();
				}

			}

			//******************
			// do general stats
			//******************

			int spi, sp2i;
			string delim="";

			// For each active label, one block is written: a header with the frame areas, one 1/0
			// row per key, then hit counts and percentages.
			groupName=",,,,";
			for (i=0; i<NOFRAMES; i++)
				groupName=groupName+FRAMES[i].ToString()+",";
			C[1]=groupName;

			for (spi=0; spi<NoLabels; spi++)
			if ( btn[spi+1].Length > 1 )
			{

				strBuild=btn[spi+1]+ ", , , ,";

				for (i=0; i<NOFRAMES; i++)
				{
					strBuild+=FRAMES[i].ToString()+",";
				}

				fw.WriteLine(strBuild);


				for (sp2i=1; sp2i <= key_count; sp2i++)
				{

					strBuild=",";

					strBuild+=sp2i.ToString()+",";

				    strBuild+=B[sp2i,0]+",";
			     	strBuild+=B[sp2i,3]+",";

					for (i=0; i<NOFRAMES; i++)  //# of cells
					{
						if ( LG[i,spi,sp2i]==1 ) delim="1, ";
						else delim="0, ";


						strBuild+=delim;

					}

					strBuild+=B[sp2i,1];

					fw.WriteLine(strBuild);

				}

				strBuild="\n, , ,Number of Hits,";
				groupName=btn[spi+1]+",,,,";

				tmpstr=", , ,% Frequency,";

				for (int j=0; j<NOFRAMES; j++)
				{
					hits=0;
					for (i=1; i<=key_count; i++)
					{
						if (LG[j,spi,i]==1) hits++;
					}

					strBuild=strBuild+hits.ToString()+", ";
					// The frequency is over all keys, including those with errors. For example, 10
					// hits among 40 keys gives 25.00%.
					x=(100.0 * hits)/key_count;

					tmpstr=tmpstr+string.Format("{0:f2}",x)+"%, ";

					groupName=groupName+string.Format("{0:f2}",x)+"%, ";

				}

				C[spi+2]=groupName;

				fw.WriteLine(strBuild);
				fw.WriteLine(tmpstr+"\n\n");
			}

			
			//***************
			// do error check
			//***************

			for (spi=0; spi<NoLabels; spi++)
				if ( btn[spi+1].Length >= 2 ) 
					for (i=0; i<NOFRAMES; i++)
					{
						// A key is flagged when a label appears in one frame but not in the next,
						// that is, when LG drops from 1 to 0 between frames i-1 and i.
						hits=0;

						for (sp2i=1; sp2i <= key_count; sp2i++)
						{
							if ( LG[i,spi,sp2i]==1) hits++;

							if ( i > 0 && LG[i,spi,sp2i] < LG[i-1,spi,sp2i] ) 
							{
								Errorcount++;
								err[sp2i]=true;
							}
						}
					}


			fw.WriteLine();
			bool bErr=false;

			string sTmp="ERRORS at keys ";

			// Flagged keys are listed on one line, each followed by " - ".
			for (int k=1; k<=key_count; k++)
			{
				if ( err[k] ) 
				{
					bErr=true;
					sTmp=sTmp+k.ToString()+" - ";
				}
			}

			if ( bErr ) 
			{
				fw.WriteLine(sTmp);
				fw.WriteLine("THESE IMAGES NEED TO BE REDONE!!!");
			}
	    
			fw.WriteLine("\n\n,,,SHORT SUMMARY");

			// C holds the label rows at index label+2, so it runs to NoLabels+1.
			for (int h=0; h<NoLabels+2; h++)
				if ( C[h] != null ) fw.WriteLine(C[h]);
	    



			//************
			// done
			//************

			fw.Close();
			db.Close();


			// Elapsed time comes from Environment.TickCount in milliseconds and is shown in
			// seconds, along with the average milliseconds per cell read.
			t2 = Environment.TickCount;

			x = (double) t2 - (double) t1;
			x=x/1000;

			
			strBuild = "Statistics files were sucessfully created,\n"+
				"in "+x.ToString()+" Seconds";

			strBuild+="\nA total of "+cells+" cells were processed.\n";

			msPerCell=(x*1000/cells).ToString("0.00");

			strBuild+="This is "+msPerCell+" msec per cell.\n\n";

			if ( Errorcount > 0 ) 
			{
				strBuild+="NOTE: There are errors in the results.  See the\n";
				strBuild+="notes in the summary data!";
			}

			pbOut.Visible=false;
			lblPrg.Visible=false;
			lblPrg.Refresh();

			MessageBox.Show(strBuild);

		}

		private string Nform(int Count, int Total)
		{
			string retStr;
			// Formats Count as a percentage of Total with one decimal, so 3 of 8 gives "37.5". A
			// zero Total returns "ERROR" and increments Errorcount.
			if( Total == 0)
			{
				retStr = "ERROR";
				Errorcount++;
				return retStr;
			}

		
			double pCt = (double) Count * (double) 100;
			double pTotal = (double)Total;
			double pRet;

			pRet = pCt / pTotal;

			retStr = string.Format("{0:f1}", pRet);

			return retStr;
		}
		



		//**********************
		//from data collection in ORACLE/ACCESS
		//**********************

		//The database provides a nice set of rows, so you can
		//get the desired bmp file by 
		//*****
		//KEY
		//*****

		private string getCell(int key, int point)
		{
			// Point 0 selects the image, GSD and comment text; any other point selects that
			// frame's stored result.
			if ( point == 0 )
				return getNameGrid(key);
			else
				return getRGB(key, point);
		}


		//***
		//get RGB for an specific point
		//***
		private string getRGB(int key, int point)
		{

			string q;
			try
			{
				// Returns the text of column Frame<point> for the key's row, or "NA" if the query
				// or the column read throws. The reader is closed on every path that returns.
				if (!KEY_is_STR)
					q="SELECT * FROM DATA WHERE KEY ="+key;
				else
					q="SELECT * FROM DATA WHERE KEY ='"+key.ToString()+"'";

				dtr=db.GetRec(q);
			}
			catch(Exception e)
			{
				e.ToString();
				dtr.Close();
				return "NA";
			}
			dtr.Read();


			string st;

			try
			{

				st=dtr.GetString(dtr.GetOrdinal("Frame"+point.ToString()));
			}
			catch(Exception e)
			{
				e.ToString();
				dtr.Close();
				return "NA";
			}

			dtr.Close();



			return st;


		}

		//***
		//get the name and grid and comments
		//***

		private string getNameGrid(int key)
		{

			// gsdText stays "UK" when GSD can be read neither as text nor as a number.
			string q, st, com;
			string gsdText="UK";




			try
			{

				if (!KEY_is_STR)
					q="SELECT * FROM DATA WHERE KEY ="+key;
				else
					q="SELECT * FROM DATA WHERE KEY ='"+key.ToString()+"'";

				dtr=db.GetRec(q);
			}
			catch(Exception e)
			{
				e.ToString();
				dtr.Close();
				return "NA";
			}

			dtr.Read();

		

			try
			{
				// IMAGE is required and its failure returns "NA"; a missing COMMENT becomes a
				// single space.
				st=dtr.GetString(dtr.GetOrdinal("IMAGE"));
			}
			catch(Exception e)
			{
				e.ToString();
				dtr.Close();
				return "NA";
			}

			try
			{
			  com=dtr.GetString(dtr.GetOrdinal("COMMENT"));
			}
			catch
			{
				com=" ";
			}	

			try
			{
				// GSD may be a text or a numeric column.
				gsdText = dtr.GetString(dtr.GetOrdinal("GSD"));
			}
			catch(Exception e)
			{
				e.ToString();
				try
				{
					double gsd=dtr.GetDouble(dtr.GetOrdinal("GSD"));
					gsdText=gsd.ToString();
				}
				catch(Exception e2)
				{
					e2.ToString();
				}

			}



			dtr.Close();

			// The output uses ", " and " ," as separators, which the parser in doStats relies on
			// through the first and last comma.
			return st + ", " + gsdText +" ,"+com;


		}

		private void txtPT_GotFocus(object sender, System.EventArgs e)
		{

			// BEGIN is suspended while txtPT has focus, so the frame shortcuts are ignored while
			// typing. BEGIN2 remembers to restore it when focus leaves.
			if ( BEGIN )
			{
				BEGIN = false;
				BEGIN2 = true;
			}			
			else
				BEGIN2 = false;

		}


		private void txtPT_LostFocus(object sender, System.EventArgs e)
		{
			if ( BEGIN2 )
			{
				BEGIN=true;
				BEGIN2=false;
			}


		}

		private void txtZoom_GotFocus(object sender, System.EventArgs e)
		{

			// Same suspension of BEGIN as for txtPT, applied to the zoom box.
			if ( BEGIN )
			{

				BEGIN = false;
				BEGIN2 = true;
			}			
			else
				BEGIN2 = false;

		}

		private void txtZoom_LostFocus(object sender, System.EventArgs e)
		{
			if ( BEGIN2 )
			{
				BEGIN=true;
				BEGIN2=false;
			}

		}

		private void btnRestart_Click(object sender, System.EventArgs e)
		{

			if ( STATE == state.IDLE ) return;

			int value;
			try
			{
				// The restart frame is 1-based, so entering 3 sets P to 2. There is no upper limit
				// here; showFrame does nothing when P is not below NOFRAMES.
				value=int.Parse(txtPT.Text);
			}
			catch
			{
				MessageBox.Show("Bad input for the ReStart Frame.");
				return;
			}

			if ( value < 1 )
			{
				MessageBox.Show("Need a number higher than 0, for the ReStart Frame.");
				return;
			}

			drawFrame(P, Color.Yellow );
			P=value-1;
			drawFrame(P, ACTIVECOLOR);
			showFrame();//order needed
			txtPoint.Text=(P+1).ToString();
			BEGIN=true;
		}



		//*************************
		//SAMPLEFREQ: LOAD BUTTONS
		//*************************

		private void loadbuttons()
		{

			string q="";
			// Reads the Custom flag from the row with key 1. "T" loads custom label buttons,
			// anything else loads the defaults, and frame sizes are loaded afterwards.
			dtr.Close();

			string temp;

			try
			{

				// Any failure below shows a message and returns before loadFrames is reached.
				if (!KEY_is_STR)
					q="SELECT Custom FROM DATA WHERE KEY = 1";
				else
					q="SELECT Custom FROM DATA WHERE KEY ='"+1.ToString()+"'";
				dtr=db.GetRec(q);

			}
			catch (Exception e)
			{
				temp=e.ToString();
				MessageBox.Show("Failed to Load Custom Buttons!!!\n\n"+temp);
				dtr.Close();

				return;
			}

		    try
			{
				dtr.Read();

			}
			catch
			{
				MessageBox.Show("Database MAY be empty, please check it.","ERROR");
				return;
			}

			try
			{
				temp=dtr.GetString(dtr.GetOrdinal("Custom"));

			}
			catch (Exception e)
			{
				temp=e.ToString();
				MessageBox.Show("Failed to Load Custom Buttons!!!\n\n"+temp);
				dtr.Close();
				return;
			}



			if ( temp.Equals("T") )
				loadCustom();
			else
				loadDef();

			loadFrames();

		}

	}

}
