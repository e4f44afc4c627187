/*
 * Declares the shared state of the main form: fixed sizes and screen coordinates, the Windows
 * Forms controls, image and zoom geometry, database handles and the current key, and the per-label
 * answer arrays. Many fields are static, so one value is shared by every Form1 instance and by any
 * code that reads them through the class name. The constructor only calls InitializeComponent, so
 * the controls are not built until it runs. Dispose releases the components container before
 * handing off to the base form.
 */
namespace SampleFreq
{
	using System;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Drawing;
	using System.Threading;
	using System.Net;
	using System.Net.Sockets;
	using System.Collections;

	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// NoLabels sizes both btn (NoLabels + 1 entries) and patchStat (NoLabels entries) when the
		/// form is created, so changing it resizes both arrays together.
		/// </summary>
		public const int NoLabels = 60;
		/// <summary>
		/// maxMeas is const so that it can size the Meas field initializer; Meas therefore holds
		/// exactly 250 slots.
		/// </summary>
		const int maxMeas = 250;
		const int DBLimit = 50;
		/// <summary>
		/// These public constants are copied into each use at compile time, so any code that reads
		/// them must be rebuilt after a change.
		/// </summary>
		public const int Y00 = 332;
		public const int Y01 = 132;
		public const int X00 = 300;
		public const int X01 = 600;
		/// <summary>
		/// Errorcount belongs to each form instance and starts at zero.
		/// </summary>
		int Errorcount = 0;

		bool RANDOM;
		private string CurrentVersion;
		private string VersionDate;
		/// <summary>
		/// MAXAREA is static, so one value is shared by all Form1 instances.
		/// </summary>
		static public double MAXAREA;
		private int Iversion;
		/// <summary>
		/// DBInfo stays null until an array is assigned, so reads before that must allow for null.
		/// </summary>
		private DataBaseInfo[]DBInfo = null;

		private System.Windows.Forms.Button btnLines;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.PictureBox pbox;
		private System.Windows.Forms.Label lblImage;
		private System.Windows.Forms.Label KEYlbl;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuDatabase;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuGoToKey;
		private System.Windows.Forms.MenuItem mnuPdfReader;
		public System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		/// <summary>
		/// FRAMES is static and null until an array is assigned; NOFRAMES starts at zero.
		/// </summary>
		static public double[] FRAMES;
		public static int NOFRAMES;
		public int  NoInMeas;
		/// <summary>
		/// These coordinates and sizes are static, so a change made through one form is seen by all
		/// of them.
		/// </summary>
		public static int x1;
		public static int y1;
		public static int x2;
		public static int y2;
		public static int H;
		public static int W;
		public Bitmap CUR_IMAGE;
		public Bitmap NEXT_IMAGE;
		public Bitmap BIG_CUR_IMAGE;
		public Bitmap NEXT_BIG_CUR_IMAGE;
		public string NEXT_IMAGELB;
		public string CUR_IMAGE_PATH;
		public bool alive;
		public double CUR_SCALE;
		public int NEXT_W;
		public int NEXT_H;
		public double NEXT_GSD;

		/// <summary>
		/// next holds no thread until one is assigned.
		/// </summary>
		public System.Threading.Thread next;
		public int NoProc=1;
		private System.Windows.Forms.MenuItem mnuPreload;
		private System.Windows.Forms.MenuItem PreloadON;
		private System.Windows.Forms.MenuItem preLoadOFF;
		public bool PreLoad;
		private System.Windows.Forms.Label lblZoom;
		private System.Windows.Forms.TextBox txtZoom;
		private System.Windows.Forms.Label lblPoint;
		private System.Windows.Forms.TextBox txtPoint;
		private System.Windows.Forms.Button btnBegin;
		private System.Windows.Forms.Button btnFit;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.TextBox txtOut;
		private System.Windows.Forms.TextBox txtOut2;
		private System.Windows.Forms.CheckBox chkBlock;
		private System.Windows.Forms.ProgressBar pbOut;
		private System.Windows.Forms.Label lblPrg;
		private System.Windows.Forms.Button btnRestart;
		private System.Windows.Forms.TextBox txtPT;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuLoadDefault;
		
		/// <summary>
		/// Each array has 10 slots, one per grid row index 0 to 9; the slots stay null until
		/// controls are put into them.
		/// </summary>
		private System.Windows.Forms.Label[] patch = new System.Windows.Forms.Label[10];
		private System.Windows.Forms.Button[] patchYes = new System.Windows.Forms.Button[10];
		private System.Windows.Forms.Button[] patchNo = new System.Windows.Forms.Button[10];
		private System.Windows.Forms.Panel[] patchP = new System.Windows.Forms.Panel[10];

		private System.Windows.Forms.Button Lighten;
		private System.Windows.Forms.Button Darken;
		private System.Windows.Forms.Button Restore;

		private System.Windows.Forms.MenuItem mnuSnapZoom;
		private System.Windows.Forms.MenuItem mnuSNAP_ON;
		private System.Windows.Forms.MenuItem mnuSNAP_OFF;
		private System.Windows.Forms.Button btnRotate;
		private System.Windows.Forms.Button btnMoreContrast;
		private System.Windows.Forms.Button btnLessContrast;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.PictureBox pbox2;
		private System.Windows.Forms.MenuItem muZoomAdder;
		private System.Windows.Forms.MenuItem mnu0;
		private System.Windows.Forms.MenuItem mnu2;
		private System.Windows.Forms.MenuItem mnu4;
		private System.Windows.Forms.MenuItem mnu6;
		private System.Windows.Forms.MenuItem mnu8;
		private System.Windows.Forms.MenuItem mnuDualView;
		private System.Windows.Forms.MenuItem mnuDualOn;
		private System.Windows.Forms.MenuItem mnuDualOff;
		private System.Windows.Forms.MenuItem mnun8;
		private System.Windows.Forms.MenuItem mnun6;
		private System.Windows.Forms.MenuItem mnun4;
		private System.Windows.Forms.MenuItem mnun2;
		private System.Windows.Forms.MenuItem mnuTracker;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbTrain;
		private System.Windows.Forms.RadioButton rbClassify;
		private System.Windows.Forms.MenuItem mnuHelpMenu;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.Button btnSaveResults;
		private System.Windows.Forms.MenuItem mnuColours;
		private System.Windows.Forms.MenuItem mnuBlue;
		private System.Windows.Forms.MenuItem mnuRed;
		private System.Windows.Forms.MenuItem mnuBrightGreen;
		private System.Windows.Forms.MenuItem mnuTeal;
		private System.Windows.Forms.MenuItem muCkUpdate;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.RadioButton rbCurImage;
		private System.Windows.Forms.RadioButton rbDBase;
		private System.Windows.Forms.Button btnComment;
		private System.Windows.Forms.CheckBox ckMulti;
		private System.Windows.Forms.Button btnNextPoint;
		private const int MaxZ=100;
		private const bool OK=true;
		private const int delay=0;
		/// <summary>
		/// P starts at -1. xPoint and yPoint have 201 entries each, valid indices 0 to 200.
		/// </summary>
		private int P=-1;
		private int[] xPoint = new int[201];
		private int[] yPoint = new int[201];
		/// <summary>
		/// Color is a struct, so currentFrameColor holds its own copy of red; a later change to
		/// ACTIVECOLOR does not change it.
		/// </summary>
		public System.Drawing.Color INACTIVECOLOR = System.Drawing.Color.Yellow;
		public System.Drawing.Color ACTIVECOLOR = System.Drawing.Color.Red;
		public System.Drawing.Color currentFrameColor = System.Drawing.Color.Red;
		/// <summary>
		/// FromArgb with three arguments gives a fully opaque colour (alpha 255).
		/// </summary>
		private System.Drawing.Color YESColorSelected = System.Drawing.Color.FromArgb(124, 209, 43);
		private System.Drawing.Color NOColorSelected = System.Drawing.Color.FromArgb(192, 0, 0);
		/// <summary>
		/// Hmax and Wmax are per-instance limits of 614 by 924, unlike the static Xmax and Ymax
		/// below.
		/// </summary>
		public int Hmax = 614;
		public int Wmax = 924;
		static int Xmax;
		static int Ymax;
		/// <summary>
		/// All zoom corner and centre values start at zero and are shared by every instance.
		/// </summary>
		static int XZ1 = 0;
		static int YZ1 = 0;
		static int XZ2 = 0;
		static int YZ2 = 0;
		static int XC = 0;
		static int YC = 0;
		private int ZX = 0;
		private int ZY = 0;
		/// <summary>
		/// first starts true for each new form.
		/// </summary>
		private bool first = true;
  
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// BEGIN, BEGIN2 and key_count start false, false and 0 for each form.
		/// </summary>
		private bool BEGIN = false;
		private bool BEGIN2 = false;
		private int key_count = 0;
		/// <summary>
		/// k and dist are static, so every instance reads and writes the same values.
		/// </summary>
		public static double k = 0;
		public static double dist;
	  
		private static double npscale;
		/// <summary>
		/// Each form gets its own Random seeded by the default constructor, so two forms created
		/// together may produce the same sequence.
		/// </summary>
		private Random r = new Random();

		/// <summary>
		/// PIX and the bitmaps are static and null until assigned; one set is shared across all
		/// forms.
		/// </summary>
		public static Graphics PIX;
		public static Bitmap destmap,destmap2;
		public static Bitmap loadedImage;
		private System.Windows.Forms.Button btnY1;
		private System.Windows.Forms.Button btnN1;
		private System.Windows.Forms.Button btnN2;
		private System.Windows.Forms.Button btnY2;
  
		private string ImageName;
		private string ExcelName;

		/// <summary>
		/// db and dtr are static, so one workbook connection and one reader are shared; KEY,
		/// LASTKEY and NEXT_KEY start at 0.
		/// </summary>
		public static DBExcel db;
		public static OleDbDataReader dtr;
		public static double KEY,LASTKEY,NEXT_KEY;
		public static string init_Path;
		private System.Windows.Forms.RichTextBox txtError;
		private System.Windows.Forms.Button btnN3;
		private System.Windows.Forms.Button btnY3;
		private System.Windows.Forms.Button btnN6;
		private System.Windows.Forms.Button btnY6;
		private System.Windows.Forms.Button btnN5;
		private System.Windows.Forms.Button btnY5;
		private System.Windows.Forms.Button btnY8;
		private System.Windows.Forms.Button btnN7;
		private System.Windows.Forms.Button btnY7;
		private System.Windows.Forms.Button btnN8;
		private System.Windows.Forms.Button btnN10;
		private System.Windows.Forms.Button btnY10;
		private System.Windows.Forms.Button btnN9;
		private System.Windows.Forms.Button btnY9;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem mnuFrameZoomOn;
		private System.Windows.Forms.MenuItem mnuFrameZoomOff;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnY4;
		private System.Windows.Forms.Button btnN4;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox lblKEY;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rb10;
		private System.Windows.Forms.RadioButton rb0;
		private System.Windows.Forms.RadioButton rb50;
		private System.Windows.Forms.RadioButton rb40;
		private System.Windows.Forms.RadioButton rb30;
		private System.Windows.Forms.RadioButton rb20;
		private System.Windows.Forms.MenuItem mnuLabels;
		private System.Windows.Forms.MenuItem mnuFrames;
		private System.Windows.Forms.MenuItem mnuLoadDB;
		private System.Windows.Forms.MenuItem mnuCreateDB;
		private System.Windows.Forms.MenuItem mnuDefineFrames;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem mnuCreateLabels;
		private System.Windows.Forms.MenuItem mnuLoadLabels;
		private System.Windows.Forms.MenuItem mnuStatistics;
		private System.Windows.Forms.MenuItem mnuRefImage;
		private System.Windows.Forms.MenuItem menuItem6;
		/// <summary>
		/// STATE and lstate are static and start at the default value of their types.
		/// </summary>
		public static state STATE;
		public static load_state lstate;
		public bool SNAPZOOM = false;

		/// <summary>
		/// components is the container released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private IPEndPoint endpt;
		private Socket sock;
		private bool SPTRACK;
		private int[] TrainError;
		private int[] TrainCorrect;

		public static string tmpComment;

		public bool CDone;


		public static string errorMsg;
		public static int WIDTH;
		public static int HEIGHT;

		/// <summary>
		/// ErrorList stays null until a list is created.
		/// </summary>
		public ArrayList ErrorList;
		public errors errorType;
		private bool RotationInProgress=false;
		private bool AUTOFINISH=false;
		private bool FrameZoom;
		
		/// <summary>
		/// InitializeComponent must run before any control field is used, because it is the call
		/// that creates them.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call; on that path the managed
			// components container is released as well.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form is always disposed, whichever path was taken.
			base.Dispose(disposing);
		}


		/// <summary>
		/// Only the 250-slot array is allocated here; no MData constructor runs for its elements.
		/// </summary>
		public MData[] Meas =new MData[maxMeas];
		public int labelSet;

		/// <summary>
		/// ZOOM starts at 1 for each form.
		/// </summary>
		public int ZOOM = 1;
		public double scale;
		public double pscale;
		public double nextscale;
		public bool is_zoomed;
		public bool btnNextRunning;
		public bool KEY_is_STR;
		public int ROTATE;
		/// <summary>
		/// Cells on each side of the 10x10 grid drawn over the image.
		/// </summary>
		public int N = 10;
		/// <summary>
		/// SNAPVALUE is static, so a change applies to every form.
		/// </summary>
		public static int SNAPVALUE = 8;
		public int ZDIFF;
		public double GSD;
		/// <summary>
		/// Label texts, index 1 to NoLabels; patchStat holds the answer of label i+1 at index i.
		/// </summary>
		public string[] btn = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat("", NoLabels + 1));
		/// <summary>
		/// patchStat has NoLabels (60) entries, indices 0 to 59; its elements start at the default
		/// pstat value.
		/// </summary>
		public pstat[] patchStat = new pstat[NoLabels];
		public static double DIST;
		/// <summary>
		/// LOADTHISFILE starts as an empty string rather than null and is shared by all instances.
		/// </summary>
		public static string LOADTHISFILE = "";
		/// <summary>
		/// IGNORE and error are static and start false.
		/// </summary>
		public static bool IGNORE;
		public static bool error;
	}
}
