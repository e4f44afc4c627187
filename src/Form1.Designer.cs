namespace SampleFreq
{
	partial class Form1
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnuDatabase = new System.Windows.Forms.MenuItem();
			this.mnuLoadDB = new System.Windows.Forms.MenuItem();
			this.mnuCreateDB = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuGoToKey = new System.Windows.Forms.MenuItem();
			this.mnuStatistics = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuRefImage = new System.Windows.Forms.MenuItem();
			this.mnuLabels = new System.Windows.Forms.MenuItem();
			this.mnuCreateLabels = new System.Windows.Forms.MenuItem();
			this.mnuLoadLabels = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.mnuLoadDefault = new System.Windows.Forms.MenuItem();
			this.mnuFrames = new System.Windows.Forms.MenuItem();
			this.mnuDefineFrames = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuFrameZoomOn = new System.Windows.Forms.MenuItem();
			this.mnuFrameZoomOff = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuPreload = new System.Windows.Forms.MenuItem();
			this.PreloadON = new System.Windows.Forms.MenuItem();
			this.preLoadOFF = new System.Windows.Forms.MenuItem();
			this.mnuSnapZoom = new System.Windows.Forms.MenuItem();
			this.mnuSNAP_ON = new System.Windows.Forms.MenuItem();
			this.mnuSNAP_OFF = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mnuDualView = new System.Windows.Forms.MenuItem();
			this.mnuDualOn = new System.Windows.Forms.MenuItem();
			this.mnuDualOff = new System.Windows.Forms.MenuItem();
			this.muZoomAdder = new System.Windows.Forms.MenuItem();
			this.mnu0 = new System.Windows.Forms.MenuItem();
			this.mnu2 = new System.Windows.Forms.MenuItem();
			this.mnu4 = new System.Windows.Forms.MenuItem();
			this.mnu6 = new System.Windows.Forms.MenuItem();
			this.mnu8 = new System.Windows.Forms.MenuItem();
			this.mnun2 = new System.Windows.Forms.MenuItem();
			this.mnun4 = new System.Windows.Forms.MenuItem();
			this.mnun6 = new System.Windows.Forms.MenuItem();
			this.mnun8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuTracker = new System.Windows.Forms.MenuItem();
			this.mnuColours = new System.Windows.Forms.MenuItem();
			this.mnuRed = new System.Windows.Forms.MenuItem();
			this.mnuBlue = new System.Windows.Forms.MenuItem();
			this.mnuBrightGreen = new System.Windows.Forms.MenuItem();
			this.mnuTeal = new System.Windows.Forms.MenuItem();
			this.mnuHelpMenu = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuPdfReader = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.muCkUpdate = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.KEYlbl = new System.Windows.Forms.Label();
			this.lblKEY = new System.Windows.Forms.TextBox();
			this.lblImage = new System.Windows.Forms.Label();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnBegin = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnNextPoint = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnFit = new System.Windows.Forms.Button();
			this.lblPoint = new System.Windows.Forms.Label();
			this.txtPoint = new System.Windows.Forms.TextBox();
			this.btnRestart = new System.Windows.Forms.Button();
			this.txtPT = new System.Windows.Forms.TextBox();
			this.btnLines = new System.Windows.Forms.Button();
			this.btnRotate = new System.Windows.Forms.Button();
			this.Restore = new System.Windows.Forms.Button();
			this.Lighten = new System.Windows.Forms.Button();
			this.Darken = new System.Windows.Forms.Button();
			this.btnMoreContrast = new System.Windows.Forms.Button();
			this.btnLessContrast = new System.Windows.Forms.Button();
			this.chkBlock = new System.Windows.Forms.CheckBox();
			this.ckMulti = new System.Windows.Forms.CheckBox();
			this.lblZoom = new System.Windows.Forms.Label();
			this.txtZoom = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbClassify = new System.Windows.Forms.RadioButton();
			this.rbTrain = new System.Windows.Forms.RadioButton();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.rbCurImage = new System.Windows.Forms.RadioButton();
			this.rbDBase = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rb0 = new System.Windows.Forms.RadioButton();
			this.rb10 = new System.Windows.Forms.RadioButton();
			this.rb20 = new System.Windows.Forms.RadioButton();
			this.rb30 = new System.Windows.Forms.RadioButton();
			this.rb40 = new System.Windows.Forms.RadioButton();
			this.rb50 = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.btnY1 = new System.Windows.Forms.Button();
			this.btnN1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.btnY2 = new System.Windows.Forms.Button();
			this.btnN2 = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.btnY3 = new System.Windows.Forms.Button();
			this.btnN3 = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.btnY4 = new System.Windows.Forms.Button();
			this.btnN4 = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.btnY5 = new System.Windows.Forms.Button();
			this.btnN5 = new System.Windows.Forms.Button();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.btnY6 = new System.Windows.Forms.Button();
			this.btnN6 = new System.Windows.Forms.Button();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.btnY7 = new System.Windows.Forms.Button();
			this.btnN7 = new System.Windows.Forms.Button();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.btnY8 = new System.Windows.Forms.Button();
			this.btnN8 = new System.Windows.Forms.Button();
			this.panel9 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.btnY9 = new System.Windows.Forms.Button();
			this.btnN9 = new System.Windows.Forms.Button();
			this.panel10 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.btnY10 = new System.Windows.Forms.Button();
			this.btnN10 = new System.Windows.Forms.Button();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.btnComment = new System.Windows.Forms.Button();
			this.txtOut = new System.Windows.Forms.TextBox();
			this.txtOut2 = new System.Windows.Forms.TextBox();
			this.lblPrg = new System.Windows.Forms.Label();
			this.pbOut = new System.Windows.Forms.ProgressBar();
			this.btnSaveResults = new System.Windows.Forms.Button();
			this.txtError = new System.Windows.Forms.RichTextBox();
			this.pbox = new System.Windows.Forms.PictureBox();
			this.pbox2 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			this.gb2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox2)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuDatabase,
			this.mnuLabels,
			this.mnuFrames,
			this.mnuView,
			this.mnuColours,
			this.mnuHelpMenu});
			// 
			// mnuDatabase
			// 
			this.mnuDatabase.Index = 0;
			this.mnuDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuLoadDB,
			this.mnuCreateDB,
			this.menuItem4,
			this.mnuGoToKey,
			this.mnuStatistics,
			this.menuItem6,
			this.mnuRefImage});
			this.mnuDatabase.Text = "&Database";
			// 
			// mnuLoadDB
			// 
			this.mnuLoadDB.Index = 0;
			this.mnuLoadDB.Text = "&Load Database...";
			this.mnuLoadDB.Click += new System.EventHandler(this.mnuLoadDB_Click);
			// 
			// mnuCreateDB
			// 
			this.mnuCreateDB.Index = 1;
			this.mnuCreateDB.Text = "&Create Database...";
			this.mnuCreateDB.Click += new System.EventHandler(this.mnuCreateDB_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// mnuGoToKey
			// 
			this.mnuGoToKey.Index = 3;
			this.mnuGoToKey.Text = "Go to &Key...";
			this.mnuGoToKey.Click += new System.EventHandler(this.mnuGoToKey_Click);
			// 
			// mnuStatistics
			// 
			this.mnuStatistics.Index = 4;
			this.mnuStatistics.Text = "&Statistics";
			this.mnuStatistics.Click += new System.EventHandler(this.mnuStatistics_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			// mnuRefImage
			// 
			this.mnuRefImage.Index = 6;
			this.mnuRefImage.Text = "&Reference Image (GSD)...";
			this.mnuRefImage.Click += new System.EventHandler(this.mnuRefImage_Click);
			// 
			// mnuLabels
			// 
			this.mnuLabels.Index = 1;
			this.mnuLabels.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuCreateLabels,
			this.mnuLoadLabels,
			this.menuItem22,
			this.mnuLoadDefault});
			this.mnuLabels.Text = "&Labels";
			// 
			// mnuCreateLabels
			// 
			this.mnuCreateLabels.Index = 0;
			this.mnuCreateLabels.Text = "&Create Labels...";
			this.mnuCreateLabels.Click += new System.EventHandler(this.mnuCreateLabels_Click);
			// 
			// mnuLoadLabels
			// 
			this.mnuLoadLabels.Index = 1;
			this.mnuLoadLabels.Text = "&Load Labels...";
			this.mnuLoadLabels.Click += new System.EventHandler(this.mnuLoadLabels_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 2;
			this.menuItem22.Text = "-";
			// 
			// mnuLoadDefault
			// 
			this.mnuLoadDefault.Index = 3;
			this.mnuLoadDefault.Text = "Load &Default Labels";
			this.mnuLoadDefault.Click += new System.EventHandler(this.mnuLoadDefault_Click);
			// 
			// mnuFrames
			// 
			this.mnuFrames.Index = 2;
			this.mnuFrames.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuDefineFrames,
			this.menuItem17,
			this.mnuFrameZoomOn,
			this.mnuFrameZoomOff});
			this.mnuFrames.Text = "&Frames";
			// 
			// mnuDefineFrames
			// 
			this.mnuDefineFrames.Index = 0;
			this.mnuDefineFrames.Text = "&Define Frames...";
			this.mnuDefineFrames.Click += new System.EventHandler(this.mnuDefineFrames_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 1;
			this.menuItem17.Text = "-";
			// 
			// mnuFrameZoomOn
			// 
			this.mnuFrameZoomOn.Index = 2;
			this.mnuFrameZoomOn.RadioCheck = true;
			this.mnuFrameZoomOn.Text = "Frame &Zoom On";
			this.mnuFrameZoomOn.Click += new System.EventHandler(this.mnuFrameZoomOn_Click);
			// 
			// mnuFrameZoomOff
			// 
			this.mnuFrameZoomOff.Index = 3;
			this.mnuFrameZoomOff.Checked = true;
			this.mnuFrameZoomOff.RadioCheck = true;
			this.mnuFrameZoomOff.Text = "Frame Zoom &Off";
			this.mnuFrameZoomOff.Click += new System.EventHandler(this.mnuFrameZoomOff_Click);
			// 
			// mnuView
			// 
			this.mnuView.Index = 3;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuPreload,
			this.mnuSnapZoom,
			this.menuItem18,
			this.mnuDualView,
			this.muZoomAdder,
			this.menuItem9,
			this.mnuTracker});
			this.mnuView.Text = "&View";
			// 
			// mnuPreload
			// 
			this.mnuPreload.Index = 0;
			this.mnuPreload.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.PreloadON,
			this.preLoadOFF});
			this.mnuPreload.Text = "&Preload";
			// 
			// PreloadON
			// 
			this.PreloadON.Index = 0;
			this.PreloadON.Checked = true;
			this.PreloadON.RadioCheck = true;
			this.PreloadON.Text = "On";
			this.PreloadON.Click += new System.EventHandler(this.PreloadON_Click);
			// 
			// preLoadOFF
			// 
			this.preLoadOFF.Index = 1;
			this.preLoadOFF.RadioCheck = true;
			this.preLoadOFF.Text = "Off";
			this.preLoadOFF.Click += new System.EventHandler(this.preLoadOFF_Click);
			// 
			// mnuSnapZoom
			// 
			this.mnuSnapZoom.Index = 1;
			this.mnuSnapZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuSNAP_ON,
			this.mnuSNAP_OFF});
			this.mnuSnapZoom.Text = "&Snap Zoom";
			// 
			// mnuSNAP_ON
			// 
			this.mnuSNAP_ON.Index = 0;
			this.mnuSNAP_ON.RadioCheck = true;
			this.mnuSNAP_ON.Text = "On...";
			this.mnuSNAP_ON.Click += new System.EventHandler(this.mnuSNAP_ON_Click);
			// 
			// mnuSNAP_OFF
			// 
			this.mnuSNAP_OFF.Index = 1;
			this.mnuSNAP_OFF.Checked = true;
			this.mnuSNAP_OFF.RadioCheck = true;
			this.mnuSNAP_OFF.Text = "Off";
			this.mnuSNAP_OFF.Click += new System.EventHandler(this.mnuSNAP_OFF_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = "-";
			// 
			// mnuDualView
			// 
			this.mnuDualView.Index = 3;
			this.mnuDualView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuDualOn,
			this.mnuDualOff});
			this.mnuDualView.Text = "&Dual View";
			// 
			// mnuDualOn
			// 
			this.mnuDualOn.Index = 0;
			this.mnuDualOn.RadioCheck = true;
			this.mnuDualOn.Text = "On";
			this.mnuDualOn.Click += new System.EventHandler(this.mnuDualOn_Click);
			// 
			// mnuDualOff
			// 
			this.mnuDualOff.Index = 1;
			this.mnuDualOff.Checked = true;
			this.mnuDualOff.RadioCheck = true;
			this.mnuDualOff.Text = "Off";
			this.mnuDualOff.Click += new System.EventHandler(this.mnuDualOff_Click);
			// 
			// muZoomAdder
			// 
			this.muZoomAdder.Index = 4;
			this.muZoomAdder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnu0,
			this.mnu2,
			this.mnu4,
			this.mnu6,
			this.mnu8,
			this.mnun2,
			this.mnun4,
			this.mnun6,
			this.mnun8});
			this.muZoomAdder.Text = "Zoom &Adder";
			this.muZoomAdder.Visible = false;
			// 
			// mnu0
			// 
			this.mnu0.Index = 0;
			this.mnu0.Checked = true;
			this.mnu0.RadioCheck = true;
			this.mnu0.Text = "+0";
			this.mnu0.Click += new System.EventHandler(this.mnu0_Click);
			// 
			// mnu2
			// 
			this.mnu2.Index = 1;
			this.mnu2.RadioCheck = true;
			this.mnu2.Text = "+2";
			this.mnu2.Click += new System.EventHandler(this.mnu2_Click);
			// 
			// mnu4
			// 
			this.mnu4.Index = 2;
			this.mnu4.RadioCheck = true;
			this.mnu4.Text = "+4";
			this.mnu4.Click += new System.EventHandler(this.mnu4_Click);
			// 
			// mnu6
			// 
			this.mnu6.Index = 3;
			this.mnu6.RadioCheck = true;
			this.mnu6.Text = "+6";
			this.mnu6.Click += new System.EventHandler(this.mnu6_Click);
			// 
			// mnu8
			// 
			this.mnu8.Index = 4;
			this.mnu8.RadioCheck = true;
			this.mnu8.Text = "+8";
			this.mnu8.Click += new System.EventHandler(this.mnu8_Click);
			// 
			// mnun2
			// 
			this.mnun2.Index = 5;
			this.mnun2.RadioCheck = true;
			this.mnun2.Text = "-2";
			this.mnun2.Click += new System.EventHandler(this.mnun2_Click);
			// 
			// mnun4
			// 
			this.mnun4.Index = 6;
			this.mnun4.RadioCheck = true;
			this.mnun4.Text = "-4";
			this.mnun4.Click += new System.EventHandler(this.mnun4_Click);
			// 
			// mnun6
			// 
			this.mnun6.Index = 7;
			this.mnun6.RadioCheck = true;
			this.mnun6.Text = "-6";
			this.mnun6.Click += new System.EventHandler(this.mnun6_Click);
			// 
			// mnun8
			// 
			this.mnun8.Index = 8;
			this.mnun8.RadioCheck = true;
			this.mnun8.Text = "-8";
			this.mnun8.Click += new System.EventHandler(this.mnun8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 5;
			this.menuItem9.Text = "-";
			// 
			// mnuTracker
			// 
			this.mnuTracker.Index = 6;
			this.mnuTracker.Text = "&Tracker";
			this.mnuTracker.Click += new System.EventHandler(this.mnuTracker_Click);
			// 
			// mnuColours
			// 
			this.mnuColours.Index = 4;
			this.mnuColours.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuRed,
			this.mnuBlue,
			this.mnuBrightGreen,
			this.mnuTeal});
			this.mnuColours.Text = "&Colours";
			// 
			// mnuRed
			// 
			this.mnuRed.Index = 0;
			this.mnuRed.Checked = true;
			this.mnuRed.RadioCheck = true;
			this.mnuRed.Text = "&Red";
			this.mnuRed.Click += new System.EventHandler(this.mnuColor_Click);
			// 
			// mnuBlue
			// 
			this.mnuBlue.Index = 1;
			this.mnuBlue.RadioCheck = true;
			this.mnuBlue.Text = "&Blue";
			this.mnuBlue.Click += new System.EventHandler(this.mnuColor_Click);
			// 
			// mnuBrightGreen
			// 
			this.mnuBrightGreen.Index = 2;
			this.mnuBrightGreen.RadioCheck = true;
			this.mnuBrightGreen.Text = "Bright &Green";
			this.mnuBrightGreen.Click += new System.EventHandler(this.mnuColor_Click);
			// 
			// mnuTeal
			// 
			this.mnuTeal.Index = 3;
			this.mnuTeal.RadioCheck = true;
			this.mnuTeal.Text = "&Teal";
			this.mnuTeal.Click += new System.EventHandler(this.mnuColor_Click);
			// 
			// mnuHelpMenu
			// 
			this.mnuHelpMenu.Index = 5;
			this.mnuHelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuHelp,
			this.mnuPdfReader,
			this.menuItem13,
			this.muCkUpdate,
			this.menuItem16,
			this.mnuAbout});
			this.mnuHelpMenu.Text = "&Help";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 0;
			this.mnuHelp.Text = "&Help";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuPdfReader
			// 
			this.mnuPdfReader.Index = 1;
			this.mnuPdfReader.Text = "Get a PDF &Reader";
			this.mnuPdfReader.Click += new System.EventHandler(this.mnuPdfReader_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "-";
			// 
			// muCkUpdate
			// 
			this.muCkUpdate.Index = 3;
			this.muCkUpdate.Text = "Check for &Update";
			this.muCkUpdate.Click += new System.EventHandler(this.muCkUpdate_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 4;
			this.menuItem16.Text = "-";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 5;
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Excel Spreadsheets (*.xls,*XLS)|*.xls;";
			// 
			// KEYlbl
			// 
			this.KEYlbl.Location = new System.Drawing.Point(4, 8);
			this.KEYlbl.Name = "KEYlbl";
			this.KEYlbl.Size = new System.Drawing.Size(40, 18);
			this.KEYlbl.Text = "KEY:";
			// 
			// lblKEY
			// 
			this.lblKEY.Location = new System.Drawing.Point(46, 4);
			this.lblKEY.Name = "lblKEY";
			this.lblKEY.Size = new System.Drawing.Size(70, 20);
			this.lblKEY.ReadOnly = true;
			this.lblKEY.TabIndex = 0;
			// 
			// lblImage
			// 
			this.lblImage.Location = new System.Drawing.Point(300, 8);
			this.lblImage.Name = "lblImage";
			this.lblImage.Size = new System.Drawing.Size(924, 18);
			this.lblImage.Text = "No database loaded";
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(4, 32);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(90, 26);
			this.btnNext.Text = "Next Image";
			this.btnNext.TabIndex = 1;
			this.btnNext.BackColor = System.Drawing.Color.PapayaWhip;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnBegin
			// 
			this.btnBegin.Location = new System.Drawing.Point(98, 32);
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.Size = new System.Drawing.Size(90, 26);
			this.btnBegin.Text = "Begin";
			this.btnBegin.TabIndex = 2;
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(192, 32);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(90, 26);
			this.btnExit.Text = "Exit";
			this.btnExit.TabIndex = 3;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnNextPoint
			// 
			this.btnNextPoint.Location = new System.Drawing.Point(4, 62);
			this.btnNextPoint.Name = "btnNextPoint";
			this.btnNextPoint.Size = new System.Drawing.Size(90, 26);
			this.btnNextPoint.Text = "Next Frame";
			this.btnNextPoint.TabIndex = 4;
			this.btnNextPoint.Click += new System.EventHandler(this.btnNextPoint_Click);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(98, 62);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(90, 26);
			this.btnBack.Text = "Back";
			this.btnBack.TabIndex = 5;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnFit
			// 
			this.btnFit.Location = new System.Drawing.Point(192, 62);
			this.btnFit.Name = "btnFit";
			this.btnFit.Size = new System.Drawing.Size(90, 26);
			this.btnFit.Text = "Fit";
			this.btnFit.TabIndex = 6;
			this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
			// 
			// lblPoint
			// 
			this.lblPoint.Location = new System.Drawing.Point(4, 96);
			this.lblPoint.Name = "lblPoint";
			this.lblPoint.Size = new System.Drawing.Size(44, 18);
			this.lblPoint.Text = "Frame:";
			// 
			// txtPoint
			// 
			this.txtPoint.Location = new System.Drawing.Point(50, 92);
			this.txtPoint.Name = "txtPoint";
			this.txtPoint.Size = new System.Drawing.Size(44, 20);
			this.txtPoint.ReadOnly = true;
			this.txtPoint.TabIndex = 7;
			// 
			// btnRestart
			// 
			this.btnRestart.Location = new System.Drawing.Point(98, 90);
			this.btnRestart.Name = "btnRestart";
			this.btnRestart.Size = new System.Drawing.Size(90, 26);
			this.btnRestart.Text = "Restart at";
			this.btnRestart.TabIndex = 8;
			this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
			// 
			// txtPT
			// 
			this.txtPT.Location = new System.Drawing.Point(192, 92);
			this.txtPT.Name = "txtPT";
			this.txtPT.Size = new System.Drawing.Size(44, 20);
			this.txtPT.TabIndex = 9;
			this.txtPT.GotFocus += new System.EventHandler(this.txtPT_GotFocus);
			this.txtPT.LostFocus += new System.EventHandler(this.txtPT_LostFocus);
			// 
			// btnLines
			// 
			this.btnLines.Location = new System.Drawing.Point(4, 120);
			this.btnLines.Name = "btnLines";
			this.btnLines.Size = new System.Drawing.Size(90, 26);
			this.btnLines.Text = "Grid";
			this.btnLines.TabIndex = 10;
			this.btnLines.Click += new System.EventHandler(this.btnLines_Click);
			// 
			// btnRotate
			// 
			this.btnRotate.Location = new System.Drawing.Point(98, 120);
			this.btnRotate.Name = "btnRotate";
			this.btnRotate.Size = new System.Drawing.Size(90, 26);
			this.btnRotate.Text = "Rotate";
			this.btnRotate.TabIndex = 11;
			this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
			// 
			// Restore
			// 
			this.Restore.Location = new System.Drawing.Point(192, 120);
			this.Restore.Name = "Restore";
			this.Restore.Size = new System.Drawing.Size(90, 26);
			this.Restore.Text = "Restore";
			this.Restore.TabIndex = 12;
			this.Restore.Click += new System.EventHandler(this.Restore_Click);
			// 
			// Lighten
			// 
			this.Lighten.Location = new System.Drawing.Point(4, 150);
			this.Lighten.Name = "Lighten";
			this.Lighten.Size = new System.Drawing.Size(90, 26);
			this.Lighten.Text = "Lighten";
			this.Lighten.TabIndex = 13;
			this.Lighten.Click += new System.EventHandler(this.Lighten_Click);
			// 
			// Darken
			// 
			this.Darken.Location = new System.Drawing.Point(98, 150);
			this.Darken.Name = "Darken";
			this.Darken.Size = new System.Drawing.Size(90, 26);
			this.Darken.Text = "Darken";
			this.Darken.TabIndex = 14;
			this.Darken.Click += new System.EventHandler(this.Darken_Click);
			// 
			// btnMoreContrast
			// 
			this.btnMoreContrast.Location = new System.Drawing.Point(4, 180);
			this.btnMoreContrast.Name = "btnMoreContrast";
			this.btnMoreContrast.Size = new System.Drawing.Size(90, 26);
			this.btnMoreContrast.Text = "More Contrast";
			this.btnMoreContrast.TabIndex = 15;
			this.btnMoreContrast.Click += new System.EventHandler(this.btnMoreContrast_Click);
			// 
			// btnLessContrast
			// 
			this.btnLessContrast.Location = new System.Drawing.Point(98, 180);
			this.btnLessContrast.Name = "btnLessContrast";
			this.btnLessContrast.Size = new System.Drawing.Size(90, 26);
			this.btnLessContrast.Text = "Less Contrast";
			this.btnLessContrast.TabIndex = 16;
			this.btnLessContrast.Click += new System.EventHandler(this.btnLessContrast_Click);
			// 
			// chkBlock
			// 
			this.chkBlock.Location = new System.Drawing.Point(192, 152);
			this.chkBlock.Name = "chkBlock";
			this.chkBlock.Size = new System.Drawing.Size(96, 24);
			this.chkBlock.Text = "Block zoom";
			this.chkBlock.TabIndex = 17;
			this.chkBlock.UseVisualStyleBackColor = true;
			// 
			// ckMulti
			// 
			this.ckMulti.Location = new System.Drawing.Point(192, 182);
			this.ckMulti.Name = "ckMulti";
			this.ckMulti.Size = new System.Drawing.Size(96, 24);
			this.ckMulti.Text = "Multi";
			this.ckMulti.TabIndex = 18;
			this.ckMulti.UseVisualStyleBackColor = true;
			// 
			// lblZoom
			// 
			this.lblZoom.Location = new System.Drawing.Point(4, 216);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new System.Drawing.Size(44, 18);
			this.lblZoom.Text = "Zoom:";
			// 
			// txtZoom
			// 
			this.txtZoom.Location = new System.Drawing.Point(50, 212);
			this.txtZoom.Name = "txtZoom";
			this.txtZoom.Size = new System.Drawing.Size(44, 20);
			this.txtZoom.Text = "1";
			this.txtZoom.TabIndex = 19;
			this.txtZoom.GotFocus += new System.EventHandler(this.txtZoom_GotFocus);
			this.txtZoom.LostFocus += new System.EventHandler(this.txtZoom_LostFocus);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbClassify);
			this.groupBox1.Controls.Add(this.rbTrain);
			this.groupBox1.Location = new System.Drawing.Point(4, 240);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(140, 62);
			this.groupBox1.Text = "Mode";
			// 
			// rbClassify
			// 
			this.rbClassify.Location = new System.Drawing.Point(8, 16);
			this.rbClassify.Name = "rbClassify";
			this.rbClassify.Size = new System.Drawing.Size(120, 20);
			this.rbClassify.Text = "Classify";
			this.rbClassify.Checked = true;
			this.rbClassify.TabIndex = 20;
			// 
			// rbTrain
			// 
			this.rbTrain.Location = new System.Drawing.Point(8, 38);
			this.rbTrain.Name = "rbTrain";
			this.rbTrain.Size = new System.Drawing.Size(120, 20);
			this.rbTrain.Text = "Train";
			this.rbTrain.TabIndex = 21;
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.rbCurImage);
			this.gb2.Controls.Add(this.rbDBase);
			this.gb2.Location = new System.Drawing.Point(150, 240);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(140, 62);
			this.gb2.Text = "Show name of";
			// 
			// rbCurImage
			// 
			this.rbCurImage.Location = new System.Drawing.Point(8, 16);
			this.rbCurImage.Name = "rbCurImage";
			this.rbCurImage.Size = new System.Drawing.Size(120, 20);
			this.rbCurImage.Text = "Image";
			this.rbCurImage.Checked = true;
			this.rbCurImage.TabIndex = 22;
			// 
			// rbDBase
			// 
			this.rbDBase.Location = new System.Drawing.Point(8, 38);
			this.rbDBase.Name = "rbDBase";
			this.rbDBase.Size = new System.Drawing.Size(120, 20);
			this.rbDBase.Text = "Database";
			this.rbDBase.TabIndex = 23;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rb0);
			this.groupBox3.Controls.Add(this.rb10);
			this.groupBox3.Controls.Add(this.rb20);
			this.groupBox3.Controls.Add(this.rb30);
			this.groupBox3.Controls.Add(this.rb40);
			this.groupBox3.Controls.Add(this.rb50);
			this.groupBox3.Location = new System.Drawing.Point(4, 306);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(286, 44);
			this.groupBox3.Text = "Labels";
			// 
			// rb0
			// 
			this.rb0.Location = new System.Drawing.Point(4, 16);
			this.rb0.Name = "rb0";
			this.rb0.Size = new System.Drawing.Size(47, 22);
			this.rb0.Text = "1-10";
			this.rb0.Checked = true;
			this.rb0.TabIndex = 24;
			this.rb0.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// rb10
			// 
			this.rb10.Location = new System.Drawing.Point(51, 16);
			this.rb10.Name = "rb10";
			this.rb10.Size = new System.Drawing.Size(47, 22);
			this.rb10.Text = "11-20";
			this.rb10.TabIndex = 25;
			this.rb10.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// rb20
			// 
			this.rb20.Location = new System.Drawing.Point(98, 16);
			this.rb20.Name = "rb20";
			this.rb20.Size = new System.Drawing.Size(47, 22);
			this.rb20.Text = "21-30";
			this.rb20.TabIndex = 26;
			this.rb20.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// rb30
			// 
			this.rb30.Location = new System.Drawing.Point(145, 16);
			this.rb30.Name = "rb30";
			this.rb30.Size = new System.Drawing.Size(47, 22);
			this.rb30.Text = "31-40";
			this.rb30.TabIndex = 27;
			this.rb30.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// rb40
			// 
			this.rb40.Location = new System.Drawing.Point(192, 16);
			this.rb40.Name = "rb40";
			this.rb40.Size = new System.Drawing.Size(47, 22);
			this.rb40.Text = "41-50";
			this.rb40.TabIndex = 28;
			this.rb40.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// rb50
			// 
			this.rb50.Location = new System.Drawing.Point(239, 16);
			this.rb50.Name = "rb50";
			this.rb50.Size = new System.Drawing.Size(47, 22);
			this.rb50.Text = "51-60";
			this.rb50.TabIndex = 29;
			this.rb50.CheckedChanged += new System.EventHandler(this.rbLabels_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnY1);
			this.panel1.Controls.Add(this.btnN1);
			this.panel1.Location = new System.Drawing.Point(4, 354);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(286, 28);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(2, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(180, 18);
			this.label1.Text = "";
			// 
			// btnY1
			// 
			this.btnY1.Location = new System.Drawing.Point(184, 1);
			this.btnY1.Name = "btnY1";
			this.btnY1.Size = new System.Drawing.Size(46, 24);
			this.btnY1.Text = "Yes";
			this.btnY1.TabIndex = 30;
			this.btnY1.BackColor = System.Drawing.Color.Silver;
			this.btnY1.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN1
			// 
			this.btnN1.Location = new System.Drawing.Point(234, 1);
			this.btnN1.Name = "btnN1";
			this.btnN1.Size = new System.Drawing.Size(46, 24);
			this.btnN1.Text = "No";
			this.btnN1.TabIndex = 31;
			this.btnN1.BackColor = System.Drawing.Color.Silver;
			this.btnN1.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.btnY2);
			this.panel2.Controls.Add(this.btnN2);
			this.panel2.Location = new System.Drawing.Point(4, 384);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(286, 28);
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(180, 18);
			this.label2.Text = "";
			// 
			// btnY2
			// 
			this.btnY2.Location = new System.Drawing.Point(184, 1);
			this.btnY2.Name = "btnY2";
			this.btnY2.Size = new System.Drawing.Size(46, 24);
			this.btnY2.Text = "Yes";
			this.btnY2.TabIndex = 32;
			this.btnY2.BackColor = System.Drawing.Color.Silver;
			this.btnY2.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN2
			// 
			this.btnN2.Location = new System.Drawing.Point(234, 1);
			this.btnN2.Name = "btnN2";
			this.btnN2.Size = new System.Drawing.Size(46, 24);
			this.btnN2.Text = "No";
			this.btnN2.TabIndex = 33;
			this.btnN2.BackColor = System.Drawing.Color.Silver;
			this.btnN2.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.btnY3);
			this.panel3.Controls.Add(this.btnN3);
			this.panel3.Location = new System.Drawing.Point(4, 414);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(286, 28);
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(180, 18);
			this.label3.Text = "";
			// 
			// btnY3
			// 
			this.btnY3.Location = new System.Drawing.Point(184, 1);
			this.btnY3.Name = "btnY3";
			this.btnY3.Size = new System.Drawing.Size(46, 24);
			this.btnY3.Text = "Yes";
			this.btnY3.TabIndex = 34;
			this.btnY3.BackColor = System.Drawing.Color.Silver;
			this.btnY3.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN3
			// 
			this.btnN3.Location = new System.Drawing.Point(234, 1);
			this.btnN3.Name = "btnN3";
			this.btnN3.Size = new System.Drawing.Size(46, 24);
			this.btnN3.Text = "No";
			this.btnN3.TabIndex = 35;
			this.btnN3.BackColor = System.Drawing.Color.Silver;
			this.btnN3.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label4);
			this.panel4.Controls.Add(this.btnY4);
			this.panel4.Controls.Add(this.btnN4);
			this.panel4.Location = new System.Drawing.Point(4, 444);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(286, 28);
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(2, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(180, 18);
			this.label4.Text = "";
			// 
			// btnY4
			// 
			this.btnY4.Location = new System.Drawing.Point(184, 1);
			this.btnY4.Name = "btnY4";
			this.btnY4.Size = new System.Drawing.Size(46, 24);
			this.btnY4.Text = "Yes";
			this.btnY4.TabIndex = 36;
			this.btnY4.BackColor = System.Drawing.Color.Silver;
			this.btnY4.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN4
			// 
			this.btnN4.Location = new System.Drawing.Point(234, 1);
			this.btnN4.Name = "btnN4";
			this.btnN4.Size = new System.Drawing.Size(46, 24);
			this.btnN4.Text = "No";
			this.btnN4.TabIndex = 37;
			this.btnN4.BackColor = System.Drawing.Color.Silver;
			this.btnN4.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.label5);
			this.panel5.Controls.Add(this.btnY5);
			this.panel5.Controls.Add(this.btnN5);
			this.panel5.Location = new System.Drawing.Point(4, 474);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(286, 28);
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(2, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(180, 18);
			this.label5.Text = "";
			// 
			// btnY5
			// 
			this.btnY5.Location = new System.Drawing.Point(184, 1);
			this.btnY5.Name = "btnY5";
			this.btnY5.Size = new System.Drawing.Size(46, 24);
			this.btnY5.Text = "Yes";
			this.btnY5.TabIndex = 38;
			this.btnY5.BackColor = System.Drawing.Color.Silver;
			this.btnY5.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN5
			// 
			this.btnN5.Location = new System.Drawing.Point(234, 1);
			this.btnN5.Name = "btnN5";
			this.btnN5.Size = new System.Drawing.Size(46, 24);
			this.btnN5.Text = "No";
			this.btnN5.TabIndex = 39;
			this.btnN5.BackColor = System.Drawing.Color.Silver;
			this.btnN5.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label6);
			this.panel6.Controls.Add(this.btnY6);
			this.panel6.Controls.Add(this.btnN6);
			this.panel6.Location = new System.Drawing.Point(4, 504);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(286, 28);
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(2, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(180, 18);
			this.label6.Text = "";
			// 
			// btnY6
			// 
			this.btnY6.Location = new System.Drawing.Point(184, 1);
			this.btnY6.Name = "btnY6";
			this.btnY6.Size = new System.Drawing.Size(46, 24);
			this.btnY6.Text = "Yes";
			this.btnY6.TabIndex = 40;
			this.btnY6.BackColor = System.Drawing.Color.Silver;
			this.btnY6.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN6
			// 
			this.btnN6.Location = new System.Drawing.Point(234, 1);
			this.btnN6.Name = "btnN6";
			this.btnN6.Size = new System.Drawing.Size(46, 24);
			this.btnN6.Text = "No";
			this.btnN6.TabIndex = 41;
			this.btnN6.BackColor = System.Drawing.Color.Silver;
			this.btnN6.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.label7);
			this.panel7.Controls.Add(this.btnY7);
			this.panel7.Controls.Add(this.btnN7);
			this.panel7.Location = new System.Drawing.Point(4, 534);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(286, 28);
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(2, 5);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(180, 18);
			this.label7.Text = "";
			// 
			// btnY7
			// 
			this.btnY7.Location = new System.Drawing.Point(184, 1);
			this.btnY7.Name = "btnY7";
			this.btnY7.Size = new System.Drawing.Size(46, 24);
			this.btnY7.Text = "Yes";
			this.btnY7.TabIndex = 42;
			this.btnY7.BackColor = System.Drawing.Color.Silver;
			this.btnY7.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN7
			// 
			this.btnN7.Location = new System.Drawing.Point(234, 1);
			this.btnN7.Name = "btnN7";
			this.btnN7.Size = new System.Drawing.Size(46, 24);
			this.btnN7.Text = "No";
			this.btnN7.TabIndex = 43;
			this.btnN7.BackColor = System.Drawing.Color.Silver;
			this.btnN7.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.label8);
			this.panel8.Controls.Add(this.btnY8);
			this.panel8.Controls.Add(this.btnN8);
			this.panel8.Location = new System.Drawing.Point(4, 564);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(286, 28);
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(2, 5);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(180, 18);
			this.label8.Text = "";
			// 
			// btnY8
			// 
			this.btnY8.Location = new System.Drawing.Point(184, 1);
			this.btnY8.Name = "btnY8";
			this.btnY8.Size = new System.Drawing.Size(46, 24);
			this.btnY8.Text = "Yes";
			this.btnY8.TabIndex = 44;
			this.btnY8.BackColor = System.Drawing.Color.Silver;
			this.btnY8.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN8
			// 
			this.btnN8.Location = new System.Drawing.Point(234, 1);
			this.btnN8.Name = "btnN8";
			this.btnN8.Size = new System.Drawing.Size(46, 24);
			this.btnN8.Text = "No";
			this.btnN8.TabIndex = 45;
			this.btnN8.BackColor = System.Drawing.Color.Silver;
			this.btnN8.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.label9);
			this.panel9.Controls.Add(this.btnY9);
			this.panel9.Controls.Add(this.btnN9);
			this.panel9.Location = new System.Drawing.Point(4, 594);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(286, 28);
			this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(2, 5);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(180, 18);
			this.label9.Text = "";
			// 
			// btnY9
			// 
			this.btnY9.Location = new System.Drawing.Point(184, 1);
			this.btnY9.Name = "btnY9";
			this.btnY9.Size = new System.Drawing.Size(46, 24);
			this.btnY9.Text = "Yes";
			this.btnY9.TabIndex = 46;
			this.btnY9.BackColor = System.Drawing.Color.Silver;
			this.btnY9.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN9
			// 
			this.btnN9.Location = new System.Drawing.Point(234, 1);
			this.btnN9.Name = "btnN9";
			this.btnN9.Size = new System.Drawing.Size(46, 24);
			this.btnN9.Text = "No";
			this.btnN9.TabIndex = 47;
			this.btnN9.BackColor = System.Drawing.Color.Silver;
			this.btnN9.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.label10);
			this.panel10.Controls.Add(this.btnY10);
			this.panel10.Controls.Add(this.btnN10);
			this.panel10.Location = new System.Drawing.Point(4, 624);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(286, 28);
			this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(2, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(180, 18);
			this.label10.Text = "";
			// 
			// btnY10
			// 
			this.btnY10.Location = new System.Drawing.Point(184, 1);
			this.btnY10.Name = "btnY10";
			this.btnY10.Size = new System.Drawing.Size(46, 24);
			this.btnY10.Text = "Yes";
			this.btnY10.TabIndex = 48;
			this.btnY10.BackColor = System.Drawing.Color.Silver;
			this.btnY10.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnN10
			// 
			this.btnN10.Location = new System.Drawing.Point(234, 1);
			this.btnN10.Name = "btnN10";
			this.btnN10.Size = new System.Drawing.Size(46, 24);
			this.btnN10.Text = "No";
			this.btnN10.TabIndex = 49;
			this.btnN10.BackColor = System.Drawing.Color.Silver;
			this.btnN10.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// txtComment
			// 
			this.txtComment.Location = new System.Drawing.Point(4, 658);
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(196, 20);
			this.txtComment.TabIndex = 50;
			this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
			// 
			// btnComment
			// 
			this.btnComment.Location = new System.Drawing.Point(204, 656);
			this.btnComment.Name = "btnComment";
			this.btnComment.Size = new System.Drawing.Size(86, 24);
			this.btnComment.Text = "Comment";
			this.btnComment.TabIndex = 51;
			this.btnComment.Click += new System.EventHandler(this.btnComment_Click);
			// 
			// txtOut
			// 
			this.txtOut.Location = new System.Drawing.Point(4, 686);
			this.txtOut.Name = "txtOut";
			this.txtOut.Size = new System.Drawing.Size(140, 20);
			this.txtOut.ReadOnly = true;
			this.txtOut.TabIndex = 52;
			// 
			// txtOut2
			// 
			this.txtOut2.Location = new System.Drawing.Point(150, 686);
			this.txtOut2.Name = "txtOut2";
			this.txtOut2.Size = new System.Drawing.Size(140, 20);
			this.txtOut2.ReadOnly = true;
			this.txtOut2.TabIndex = 53;
			// 
			// lblPrg
			// 
			this.lblPrg.Location = new System.Drawing.Point(4, 712);
			this.lblPrg.Name = "lblPrg";
			this.lblPrg.Size = new System.Drawing.Size(286, 18);
			this.lblPrg.Text = "Creating statistics...";
			this.lblPrg.Visible = false;
			// 
			// pbOut
			// 
			this.pbOut.Location = new System.Drawing.Point(4, 730);
			this.pbOut.Name = "pbOut";
			this.pbOut.Size = new System.Drawing.Size(286, 16);
			this.pbOut.Visible = false;
			// 
			// btnSaveResults
			// 
			this.btnSaveResults.Location = new System.Drawing.Point(4, 752);
			this.btnSaveResults.Name = "btnSaveResults";
			this.btnSaveResults.Size = new System.Drawing.Size(120, 26);
			this.btnSaveResults.Text = "Save Results";
			this.btnSaveResults.Visible = false;
			this.btnSaveResults.TabIndex = 54;
			this.btnSaveResults.Click += new System.EventHandler(this.btnSaveResults_Click);
			// 
			// txtError
			// 
			this.txtError.Location = new System.Drawing.Point(4, 782);
			this.txtError.Name = "txtError";
			this.txtError.Size = new System.Drawing.Size(286, 150);
			this.txtError.Text = "";
			this.txtError.Visible = false;
			this.txtError.TabIndex = 55;
			// 
			// pbox
			// 
			this.pbox.Location = new System.Drawing.Point(300, 30);
			this.pbox.Name = "pbox";
			this.pbox.Size = new System.Drawing.Size(924, 614);
			this.pbox.BackColor = System.Drawing.Color.Black;
			this.pbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.pbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.pbox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
			// 
			// pbox2
			// 
			this.pbox2.Location = new System.Drawing.Point(1230, 30);
			this.pbox2.Name = "pbox2";
			this.pbox2.Size = new System.Drawing.Size(924, 614);
			this.pbox2.BackColor = System.Drawing.Color.Black;
			this.pbox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbox2.Visible = false;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1232, 940);
			this.Controls.Add(this.pbox2);
			this.Controls.Add(this.pbox);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.btnSaveResults);
			this.Controls.Add(this.pbOut);
			this.Controls.Add(this.lblPrg);
			this.Controls.Add(this.txtOut2);
			this.Controls.Add(this.txtOut);
			this.Controls.Add(this.btnComment);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.panel10);
			this.Controls.Add(this.panel9);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.gb2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtZoom);
			this.Controls.Add(this.lblZoom);
			this.Controls.Add(this.ckMulti);
			this.Controls.Add(this.chkBlock);
			this.Controls.Add(this.btnLessContrast);
			this.Controls.Add(this.btnMoreContrast);
			this.Controls.Add(this.Darken);
			this.Controls.Add(this.Lighten);
			this.Controls.Add(this.Restore);
			this.Controls.Add(this.btnRotate);
			this.Controls.Add(this.btnLines);
			this.Controls.Add(this.txtPT);
			this.Controls.Add(this.btnRestart);
			this.Controls.Add(this.txtPoint);
			this.Controls.Add(this.lblPoint);
			this.Controls.Add(this.btnFit);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNextPoint);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnBegin);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.lblImage);
			this.Controls.Add(this.lblKEY);
			this.Controls.Add(this.KEYlbl);
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "SampleFreq";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeypress);
			this.groupBox1.ResumeLayout(false);
			this.gb2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
