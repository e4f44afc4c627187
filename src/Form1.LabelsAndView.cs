/*
 * Manages the form's label buttons, the frame list, brightness and contrast changes, zoom and
 * saved settings. Label text is kept in btn (1-based), and each label's answer state is kept in
 * patchStat (0-based). updateBtn shows a page of ten labels, starting at offset, on the patch,
 * patchYes, patchNo and patchP controls. loadCustom and loadLabels fill btn from the database or
 * from a text file, then call updateBtn(3, 0). Image edits turn BIG_CUR_IMAGE into BMP bytes and
 * back, then scale the result into CUR_IMAGE for pbox. When NoProc is 2 or more the command string
 * is sent before the local work; when it is exactly 1 it is sent after.
 */
namespace SampleFreq
{ 
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO.Ports;

  public partial class Form1 : System.Windows.Forms.Form
  {
    /// <summary>
    /// Sets every label slot to blank text and state NO. The control arrays can be shorter than
    /// NoLabels, so the controls are only hidden for indices below patch.Length.
    /// </summary>
    private void loadDef()
    {
       for (int I = 0; I < NoLabels; I++){
            patchStat[I] = pstat.NO;
            btn[I+1] = "";
            if (I >= patch.Length) continue;
            patchNo[I].Visible = false;
            patchYes[I].Visible = false;
            patch[I].Text = "";
            patchP[I].Visible = false;
       }
    }
    /// <summary>
    /// Reads the frame count from the NoFrames column of row BtnKey 1, then reads one Frame value
    /// from each row 1..NOFRAMES. It stores the values in reverse order in FRAMES. For example,
    /// rows holding 10, 20 and 30 give FRAMES = {30, 20, 10}.
    /// </summary>
    private void loadFrames()
    {
      // dtr is one reader shared by all database reads, so it is closed before each new query
      // replaces it.
      dtr.Close();
      int k;
      string Err, sqlCommand;
      double num;
      int i;
      double[] frame;

      try{
        sqlCommand = "SELECT NoFrames FROM DATA WHERE BtnKey = "
          + 1;
        dtr = db.GetRec(sqlCommand);
      }catch(Exception x){
        Err = x.ToString();
        MessageBox.Show("Failed to Load Defined Frames!!!\n\n" + Err);
        dtr.Close();
        return;
      }
    
      dtr.Read();
      // If NoFrames is missing or is not an integer, NOFRAMES becomes 0 and the method returns
      // without touching FRAMES.
      try{
        Err = dtr.GetString(dtr.GetOrdinal("NoFrames"));
        i = int.Parse(Err);
      }catch{
        NOFRAMES = 0;
        return;
      }
      NOFRAMES = i;
      // FRAMES is replaced as soon as the count is known. If a Frame value later fails to parse,
      // FRAMES is left as all zeros, because the reversing loop never runs.
      FRAMES = new double[NOFRAMES];
      frame = new double[NOFRAMES];

      // k is the BtnKey of the row being read, so frame k goes into index k-1.
      for (k=1; k <= NOFRAMES; k++){
        dtr.Close();
        try{
           sqlCommand = "SELECT Frame FROM DATA WHERE BtnKey = " + k;
           dtr = db.GetRec(sqlCommand);
        }catch(Exception x){
        Err = x.ToString();
        MessageBox.Show("Failed to Load Defined Frames!!!\n\n" + Err);
        dtr.Close();
        return;
        }
        dtr.Read();
        try{
           Err = dtr.GetString(dtr.GetOrdinal("Frame"));
           num = double.Parse(Err);
        }catch{
           MessageBox.Show("Failed to Load Defined Frames!!!\n" + "\n");
           return;
        }
        frame[k-1] = num;
      }
      // Reverses the list. With NOFRAMES = 3, k = 0 takes u = 2, and k = 2 takes u = 0.
      for (k=0; k < NOFRAMES; k++){
        int u = (NOFRAMES-k) - 1;
        FRAMES[k] = frame[u];
      }
      MessageBox.Show("Frames were sucessfully loaded from the Database!", "NOTICE");
    }

    /// <summary>
    /// Loads BtnDef for keys 1..NoLabels into btn[1..NoLabels]. A value that is missing or cannot
    /// be read becomes "", so that slot counts as undefined. If a query fails, the method returns
    /// at once: the remaining btn entries keep their old text and updateBtn is not called.
    /// </summary>
    private void loadCustom()
    {
       for (int I = 1; I <= NoLabels; I++){
         dtr.Close();
         string tmp, Err, sqlCommand;

         try{
             sqlCommand = "SELECT BtnDef FROM DATA WHERE BtnKey = "
               + I;
             dtr = db.GetRec(sqlCommand);
             }
         catch(Exception x)
             {
             Err = x.ToString();
             MessageBox.Show("Failed to Load Custom Buttons!!!\n\n" + 
                 Err);
             dtr.Close();
             return;
             }
          
         dtr.Read();
         try{
           tmp = dtr.GetString(dtr.GetOrdinal("BtnDef"));
           }
         catch{
             tmp = "";
             }
         btn[I] = tmp;
       }
       // Type 3 rebuilds every status from the new text and shows the first page of ten.
       updateBtn(3, 0);

    }
  
    private void updateBtn(int type, int offset)
    {
       int I;

       // Type 3 first pass covers every label, not just the visible page. Defined labels become
       // UNDEF and all others become NO.
       if (type == 3)
       {
        for (I = 0; I < NoLabels; I++){
            if (btn[I+1] == null)
                btn[I+1] = "";
            // Empty or one-character text is treated as "no label", so the slot is set to NO.
            if (btn[I+1].Length > 1)
               patchStat[I] = pstat.UNDEF;
            else
               patchStat[I] = pstat.NO;
        }
       }
       if (type == 1){
            // The page size of ten is fixed, so offset + 10 must stay within the sizes of btn and
            // patchStat.
            for (I = 0; I < 10; I++){
                if (btn[I+1+offset] == null) 
                     btn[I+1+offset] = "";
                
                if (btn[I+1+offset].Length <= 1){
                   patch[I].Visible = false;
                   patchYes[I].Visible = false;
                   patchNo[I].Visible = false;
                   patchStat[I+offset] = pstat.NO;
                   patch[I].Text = "";
                   patchP[I].Visible = false;
                   }
                else {
                   patch[I].Visible = true;
                   patchYes[I].Visible = true;
                   patchNo[I].Visible = true;
                   patch[I].Text = btn[I+1+offset];
                   patchP[I].Visible = true;
                   // The colours show the stored answer: YES or fYES highlights the yes button, NO
                   // highlights the no button, and any other state leaves both grey.
                   if (patchStat[I+offset] == pstat.YES ||
                       patchStat[I+offset] == pstat.fYES){
                      patchYes[I].BackColor = YESColorSelected;
                      patchNo[I].BackColor = Color.Silver;
                   }
                   else if (patchStat[I+offset] == pstat.NO){
                      patchYes[I].BackColor = Color.Silver;
                      patchNo[I].BackColor = NOColorSelected;
                   }
                   else {
                      patchYes[I].BackColor = Color.Silver;
                      patchNo[I].BackColor = Color.Silver;
                   }
                 }
             }
       }
       if (type == 2){
          for (I = 0; I < NoLabels; I++){
             // Marks defined labels that are still NO as UNDEF across all labels, so answers on
             // pages not shown are cleared as well.
             if (patchStat[I] == pstat.NO && btn[I+1].Length > 1)
                patchStat[I] = pstat.UNDEF;
          }
       }
       
       if (type == 2){
             for (I = 0; I < 10; I++){
                if (btn[I+1+offset] == null)
                               btn[I+1+offset] = "";
            
                if (btn[I+1+offset].Length <= 1){
                  patch[I].Visible = false;
                  patchYes[I].Visible = false;
                  patchNo[I].Visible = false;
                  patchStat[I+offset] = pstat.NO;
                  patch[I].Text = "";
                  patchP[I].Visible = false;
                  }
                   else {
                      patch[I].Visible = true;
                      patchYes[I].Visible = true;
                      patchNo[I].Visible = true;
                      patch[I].Text = btn[I+1+offset];
                      patchP[I].Visible = true;
                 
                      // After the pass above, only YES and fYES answers survive on the visible
                      // page. Every other state shows as UNDEF with both buttons grey.
                      if (patchStat[I+offset] == pstat.YES ||
                      patchStat[I+offset] == pstat.fYES) {
                        patchYes[I].BackColor = YESColorSelected;
                        patchNo[I].BackColor = Color.Silver;
                      }
                      else {
                        patchStat[I+offset] = pstat.UNDEF;
                        patchYes[I].BackColor = Color.Silver;
                        patchNo[I].BackColor = Color.Silver;
                       }
                    }
                    }
       }
       
       // All statuses were just reset, so defined labels are drawn with both answer buttons grey.
       if (type == 3)
           {
             for (I = 0; I < 10; I++){
                if (btn[I+1+offset] == null)
                               btn[I+1+offset] = "";
            
                if (btn[I+1+offset].Length <= 1){
                  patch[I].Visible = false;
                  patchYes[I].Visible = false;
                  patchNo[I].Visible = false;
                  patchStat[I+offset] = pstat.NO;
                  patch[I].Text = "";
                  patchP[I].Visible = false;
                  }
              else {
                patch[I].Text = btn[I+1+offset];
                patchP[I].Visible = true;
                patch[I].Visible = true;
                patchYes[I].Visible = true;
                patchNo[I].Visible = true;
                patchYes[I].BackColor = Color.Silver;
                patchNo[I].BackColor = Color.Silver;
              }
            }
           }
    }
      
    /// <summary>
    /// Clears the custom labels and writes Custom = "F" in the row whose KEY is 1.
    /// </summary>
    private void mnuLoadDefault_Click(
      System.Object sender, System.EventArgs e)
    {
       if (STATE == state.NO_DB){
         MessageBox.Show("You must first select an Excel SampleFreq DataBase!", "ERROR");
         return;
       }
       loadDef();
       db.Open();

       string sqlCommand;

       // When KEY_is_STR is true the key column holds text, so the value 1 is written as a quoted
       // string.
       if (KEY_is_STR == false){
         sqlCommand = 
         "UPDATE DATA SET Custom = \"F\" WHERE KEY = 1";
       }else{
         sqlCommand = 
         "UPDATE DATA SET Custom = \"F\" WHERE KEY = '"
         + 1.ToString() + "'";
       }
       db.UpDate(sqlCommand);
       db.Close();
    }
    /// <summary>
    /// Opens the LabelBtn dialog. If an image is loaded and LOADTHISFILE is not empty afterwards,
    /// that file is loaded without showing a file dialog.
    /// </summary>
    private void mnuCreateLabels_Click(
       System.Object sender, System.EventArgs e)
    {
     if (STATE == state.REF_IMAGE_LOADED){
         MessageBox.Show("You are Calulating GSD, no LABELS are available!", "ERROR");
         return;
     }

     Form Form = new LabelBtn();
     Form.ShowDialog();
     if (STATE == state.IMAGE_LOADED && LOADTHISFILE != "")
          loadLabels(LOADTHISFILE, false);
    }
    private void mnuLoadLabels_Click(
       System.Object sender, System.EventArgs e)
    {
     if (STATE == state.REF_IMAGE_LOADED){
         MessageBox.Show("You are Calulating GSD, no LABELS are available!", "ERROR");
         return;
     }
     loadLabels("", true);
    }
    /// <summary>
    /// Reads one label per line for keys 1..NoLabels and keeps the text before the first comma, so
    /// "Tree,12" becomes "Tree". Each label is written to BtnDef and to btn[I]. The method then
    /// sets Custom = "T" and redraws with updateBtn(3, 0).
    /// </summary>
    private void loadLabels(string inFile, bool dialog)
    {
       error = false;
       if (STATE == state.NO_DB){
         MessageBox.Show("You must first select an Excel SampleFreq DataBase!", "ERROR");
         return;
       }
       if (dialog)
           inFile = " ";

       // When dialog is true, the chosen path replaces inFile. Cancelling returns before the
       // database or btn is changed.
       if (dialog){
          System.Windows.Forms.OpenFileDialog OpenFileDialog1 = 
              new System.Windows.Forms.OpenFileDialog();

         OpenFileDialog1.Filter = 
              "Custom Label Files  (*.Btn,*BTN)|*.Btn|(*.Lbl,*LBL)|*.Lbl;";
         OpenFileDialog1.FilterIndex = 1;


         if (OpenFileDialog1.ShowDialog() == 
                                System.Windows.Forms.DialogResult.OK)
            {
            inFile = OpenFileDialog1.FileName;
            }else
          {
            return;
          }
         
       }
       string Err, inData;
       System.IO.StreamReader fin;
       try
          {
             fin = new 
                   System.IO.StreamReader(inFile);
          }
            catch(Exception x)
              {
                Err = x.ToString();
                MessageBox.Show("FAILED to open Custom Button file.\n\n"
                   + Err);
                return;
              }
       Cursor.Current = Cursors.WaitCursor; 
       dtr.Close();
       db.Open();
       // Selects rb0 and sets labelSet to 0 before the new labels are stored.
       rb0.Checked = true;
       labelSet = 0;

       inData = fin.ReadLine();
       string sqlCommand;
       for (int I=1; I <= NoLabels; I++)
       {
              // A comma at position 0 is not cut, because the test is IndexOf > 0; such a line is
              // stored whole.
              if ((inData != null) && (inData.IndexOf(",")>0))
                 inData = inData.Substring(0, inData.IndexOf(","));

              // If the file has fewer lines than NoLabels, the remaining slots get btn[I] = null
              // and an empty BtnDef. updateBtn later turns the nulls into "".
              string btnTmp = inData;
              if (inData == null)
                        inData = "";
              // Doubles single quotes so the text stays inside the SQL string literal; for
              // example, Men's becomes Men''s.
              string btnSql = (btnTmp == null) ? "" : btnTmp.Replace("'", "''");
              sqlCommand = 
              "UPDATE DATA SET BtnDef = '" + btnSql + "' WHERE BtnKey = " + I;
              db.UpDate(sqlCommand);

              btn[I] = btnTmp; 
              inData = fin.ReadLine();
       }
       fin.Close();
       // The connection is closed and reopened between the label updates and the Custom flag
       // update.
       db.Close();
       db.Open();

       if (KEY_is_STR == false){
         sqlCommand = "UPDATE DATA SET Custom = \"T\" WHERE KEY = 1";
       }else{
         sqlCommand
          = "UPDATE DATA SET Custom = \"T\" WHERE KEY = '" +
           1.ToString() + "'";
       }
       db.UpDate(sqlCommand);
       db.Close();
       updateBtn(3, 0);
       Cursor.Current = Cursors.Default;
    }

  /// <summary>
  /// If a reference image is loaded, clears pbox and returns to IDLE before opening frmMkDB. If
  /// LOADTHISFILE is not empty after the dialog closes, it becomes ExcelName and is loaded.
  /// </summary>
  private void mnuCreateDB_Click(object sender, System.EventArgs e)
  {

     Form frm = new frmMkDB();
     if (STATE == state.REF_IMAGE_LOADED){
        pbox.Image = null;
        STATE = state.IDLE;
     }
     frm.ShowDialog();
     if (LOADTHISFILE != ""){
          ExcelName = LOADTHISFILE;
           doLoadDB(LOADTHISFILE);
     }
  }

  /// <summary>
  /// Picks N random points at least 30 px inside each edge of pbox. For a 400x300 box, x falls in
  /// [30, 370) and y in [30, 270), because Random.Next excludes its upper bound. Next throws if
  /// either side of the box is under 60 px.
  /// </summary>
  private void setXYRand()
  {
     int M, N3, XX, YY;
     int Y3 = 30;

     Size CUR_IMAGE_SIZE = pbox.Size;
     M = CUR_IMAGE_SIZE.Width - Y3;
     N3 = CUR_IMAGE_SIZE.Height - Y3;
    
     for (XX = 1; XX <= N; XX++){
         YY = r.Next(Y3, N3);
         // Point XX goes into index XX-1 of xPoint and yPoint.
         yPoint[XX-1] = YY;
         YY = r.Next(Y3, M);
         xPoint[XX-1] = YY;
     }
  }

  /// <summary>
  /// Shortens long text to its last 70 characters with "..." in front. A 100-character path gives k
  /// = 30, so the result is "..." plus characters 30 to 99, 73 characters in all.
  /// </summary>
  private string trunc(string str)
  {
    string tmp;
    int k;

    int MaxLen = 70;
    int Len = str.Length;
    if (Len <= MaxLen)
       return(str);

    k = Len - MaxLen;

    tmp = str.Substring(k, MaxLen);
    tmp = "..." + tmp;
 
   return(tmp);     
  }
  /// <summary>
  /// Gives pbox focus so that wheel messages, which go to the focused control, reach it.
  /// </summary>
  public void OnMouseDown(Object sender, 
    System.Windows.Forms.MouseEventArgs e)
  {
     pbox.Focus();
  }

  /// <summary>
  /// Uses the number typed in txtZoom. If it equals ZOOM, the wheel steps ZOOM by one; otherwise
  /// ZOOM jumps to the typed value. The result is kept between 1 and MaxZ. For example, with ZOOM
  /// 3, text "3" and the wheel turned down, ZOOM becomes 2; with text "7" it becomes 7.
  /// </summary>
  public void OnMouseWheel(Object sender, 
    System.Windows.Forms.MouseEventArgs e)
  {
    double Z;

    int Z3 = 0;
    if ((STATE == state.NO_DB) ||
     (STATE == state.NO_IMAGE)) return;
    
    // A negative Delta means the wheel turned toward the user, and that branch zooms out.
    if (e.Delta < 0)
    {
      try { 
             Z = double.Parse(txtZoom.Text);
             Z3 = (int) Z;
             // Negative input is made positive. Text that does not parse leaves Z3 at 0, which
             // becomes 1 after clamping unless ZOOM already equals 0.
             if (Z3 < 0) Z3 = -Z3;
         }
         catch {}
         if (ZOOM == Z3)
           ZOOM--;
         else
           ZOOM = Z3;
         if (ZOOM > MaxZ) ZOOM = MaxZ;
         if (ZOOM < 1) ZOOM = 1;
         Z = ZOOM;
         // The view is reloaded before it is zoomed around ZX, ZY, and txtZoom is then set to the
         // clamped value.
         reload();
         zoom(ZX, ZY, Z);
         txtZoom.Text = ZOOM.ToString();
         pbox.Refresh();
     }
     else
     {
      try { 
             Z = double.Parse(txtZoom.Text);
             Z3 = (int) Z;
             if (Z3 < 0) Z3 = -Z3;
         }
         catch {}
         if (ZOOM == Z3)
           ZOOM++;
         else
           ZOOM = Z3;
         if (ZOOM > MaxZ) ZOOM = MaxZ;
         if (ZOOM < 1) ZOOM = 1;
         Z = ZOOM;
         reload();
         zoom(ZX, ZY, Z);
         txtZoom.Text = ZOOM.ToString();
         pbox.Refresh();
      }     
  }

  /// <summary>
  /// Lightens the image by 8 percent and mirrors it to the second view. Garbage collection runs
  /// before and after to free the large bitmaps and byte arrays.
  /// </summary>
  private void Lighten_Click(System.Object sender, System.EventArgs e)
  {
      if (STATE == state.NO_DB ||
         STATE == state.REF_IMAGE_LOADED) return;

      Cursor.Current = Cursors.WaitCursor; 
      
      System.GC.Collect();
      // The command is sent before the local work when NoProc is 2 or more, and after it when
      // NoProc is exactly 1.
      if (NoProc >= 2)
         send("LIGHTEN:");

      alterImage(20);
      show2(true);

      if (NoProc == 1)
         send("LIGHTEN:");
      System.GC.Collect();
      Cursor.Current = Cursors.Default; 
  }

  // called by the Brightness Controls
  private void alterImage(int x)
  {
      // Only the sign of x matters: any positive value brightens each byte by 8 percent, and zero
      // or a negative value darkens it by 8 percent.
      int Size, k;
      Bitmap LargerBitmap;
      Graphics grfx;

      if (STATE == state.NO_DB || STATE == state.NO_IMAGE) return;
      
      Bitmap tmp = BIG_CUR_IMAGE;

      // The BMP bytes are changed in place, starting after the 54-byte file and info header. Four
      // bytes are assumed per pixel, so a 100x50 image covers bytes 54 to 20053.
      byte[] ColorTable = BitmapDataFromBitmap(tmp);
      Size = tmp.Width * tmp.Height;
      Size = Size * 4;

      for (k = 54; k < 54 + Size; k++)
         ColorTable[k] = ChangeData(ColorTable[k], x);
     
      tmp = BitmapFromBitmapData(ColorTable); 
      
      BIG_CUR_IMAGE = tmp;
      
      // The edited full-size image is scaled by scale into a new bitmap, which becomes CUR_IMAGE
      // and is shown in pbox.
      int W5 = (int) (BIG_CUR_IMAGE.Width  * scale);
      int H5 = (int) (BIG_CUR_IMAGE.Height * scale);

      try{
        LargerBitmap = new Bitmap(W5, H5);
        grfx  = Graphics.FromImage(LargerBitmap);
        grfx.DrawImage(BIG_CUR_IMAGE, 0,0,W5,H5);
        grfx.Dispose();
        CUR_IMAGE = LargerBitmap;
        pbox.Image = CUR_IMAGE;
      } 
      catch (Exception){
        return;
      }
      // If BEGIN is true, restore() runs after the new image is shown.
      if (BEGIN == true) restore();
  }

    public static Bitmap BitmapFromBitmapData(byte[] BitmapData)
    {
        // The stream is left open, because a Bitmap built from a stream needs that stream for its
        // whole lifetime.
        System.IO.MemoryStream ms = new System.IO.MemoryStream(BitmapData);
        return new Bitmap(ms);
    }

    public static byte[] BitmapDataFromBitmap(Bitmap objBitmap)
    {
        // GetBuffer returns the whole internal buffer, which can be longer than the saved BMP, so
        // callers index only within the header and pixel range.
        System.IO.MemoryStream objStream = new System.IO.MemoryStream();
        objBitmap.Save(objStream, ImageFormat.Bmp);
        return objStream.GetBuffer();//return byte array
    }

// called by  "alterImage"
    private byte ChangeData(byte DataValue, int AddValue)
    {
        double x;
        // Brightening multiplies by 1.08 and caps at 255: 200 becomes 216, and 250 becomes 255
        // instead of 270. Darkening multiplies by 0.92, which cannot exceed the input: 100 becomes
        // 92.
        if (AddValue > 0){
           x = DataValue * 1.08;
           if (x > 255) x = 255;
           return( (byte) x);
        }
        x = DataValue * 0.92;

        return((byte) x);
    }

  /// <summary>
  /// Reloads the current image for KEY, which drops any brightness or contrast changes. It then
  /// runs restore() if BEGIN is set and redraws the grid.
  /// </summary>
  private void Restore_Click(System.Object sender, System.EventArgs e)
  {
    if (STATE == state.NO_DB ||
            STATE == state.REF_IMAGE_LOADED) return;

    Cursor.Current = Cursors.WaitCursor; 
    gotoImage(KEY);
    if (BEGIN) restore();
    DrawGrid();
    Cursor.Current = Cursors.Default; 
  }

    /// <summary>
    /// Darkens the image by 8 percent, with the same send order and garbage collection as
    /// Lighten_Click.
    /// </summary>
    private void Darken_Click(System.Object sender, System.EventArgs e)
  {
    if (STATE == state.NO_DB ||
            STATE == state.REF_IMAGE_LOADED) return; 

    Cursor.Current = Cursors.WaitCursor; 
        
    System.GC.Collect();
     if (NoProc >= 2)
         send("DARKEN:");

    alterImage(-20);
    show2(true);
    if (NoProc == 1)
         send("DARKEN:");
    System.GC.Collect();
    Cursor.Current = Cursors.Default; 
   }  
   
    /// <summary>
    /// Opens the SnapZoom dialog. A negative SNAPVALUE afterwards counts as invalid: it is reset to
    /// 8, and snap zoom and the menus stay as they were.
    /// </summary>
    private void mnuSNAP_ON_Click(object sender, System.EventArgs e)
   {
       Form Form = new SnapZoom();
       Form.ShowDialog();
       if (SNAPVALUE < 0){
          SNAPVALUE = 8;
          MessageBox.Show("Bad Zoom Value, try again.", "Error");
          return;
       }
       SNAPZOOM = true;
       mnuSNAP_ON.Checked = true;
       mnuSNAP_OFF.Checked = false;
       Save_INI();
   }

    /// <summary>
    /// Turns snap zoom off, restores the default value 8 and saves the settings.
    /// </summary>
    private void mnuSNAP_OFF_Click(System.Object sender, System.EventArgs e)
    {
        SNAPZOOM = false;
        mnuSNAP_ON.Checked = false;
        mnuSNAP_OFF.Checked = true;
        SNAPVALUE = 8;
        Save_INI();
   }
 
    /// <summary>
    /// Reads the layout that Save_INI writes: "SNAPZOOM = ON" or "OFF", then "SNAPVALUE = n" only
    /// when ON, then "COLORVALUE = r, g, b". A missing file or bad contents turns snap zoom off
    /// with value 8. An unmatched colour leaves red.
    /// </summary>
    private void Load_INI()
    {
       bool ok = false;
       int R, G, B;
       int SNAPZtmp = 0;
       string iniFile = System.IO.Path.Combine(init_Path, "SampleFreq.ini");

       ACTIVECOLOR = Color.Red;
       string Color1, Color2, inData = "", cData = "";
       System.IO.StreamReader fin = null;
       try
         {
         fin = new System.IO.StreamReader(iniFile);

         inData = fin.ReadLine();
      
         if ((inData.IndexOf("SNAPZOOM") >= 0) &&
             (inData.IndexOf("ON") >= 0)){
            ok = true;
            inData = fin.ReadLine();
            if ((inData.IndexOf("SNAPVALUE") >= 0) &&
             (inData.IndexOf("=") > 0)){
               // Takes the text after "="; "SNAPVALUE = 8" gives " 8", which int.Parse accepts as
               // 8.
               inData = inData.Substring((inData.IndexOf("=") + 1));
               SNAPZtmp = int.Parse(inData);
            }
        }
        else
           ok = false;
        // This reads the second line when snap zoom is off and the third line when it is on,
        // matching the layout Save_INI writes.
        inData = fin.ReadLine();
        if ((inData.IndexOf("COLORVALUE") >= 0) &&
            (inData.IndexOf("=") > 0)){
           inData = inData.Substring((inData.IndexOf("=") + 1));
           cData = inData;
        }
      
        fin.Close();
        }
        catch{
            // A missing line makes IndexOf throw on null. The exception lands here and discards
            // the snap settings, even if SNAPVALUE was already read.
            if (fin != null) fin.Close();
            ok = false;
        }
        if (ok){
              SNAPZOOM = true;
              SNAPVALUE = SNAPZtmp;
              mnuSNAP_ON.Checked = true;
              mnuSNAP_OFF.Checked = false;
           }
           else{
              SNAPZOOM = false;
              SNAPVALUE = 8;
              mnuSNAP_ON.Checked = false;
              mnuSNAP_OFF.Checked = true;
           }
        R = Color.Red.R;
        G = Color.Red.G;
        B = Color.Red.B;
        Color1 = R.ToString() + ", " + G.ToString() + ", " + B.ToString();
      
        R = Color.DarkSlateBlue.R;
        G = Color.DarkSlateBlue.G;
        B = Color.DarkSlateBlue.B;
        Color2 = R.ToString() + ", " + G.ToString() + ", " + B.ToString();
      
        // Red is checked by default; the checks below replace it on the first match and return.
        resetmnus();
        mnuRed.Checked = true;

        // The text after "=" starts with a space, so a matching value is found at index 1. The
        // test IndexOf > 0 therefore works even though it rejects index 0.
        if (cData.IndexOf("0, 255, 255") > 0){
           ACTIVECOLOR = Color.FromArgb(0, 255, 255);
           resetmnus();
           mnuTeal.Checked = true;
           return;
        }
        if (cData.IndexOf("100, 255, 0") > 0){
           ACTIVECOLOR = Color.FromArgb(100, 255, 0);
           resetmnus();
           mnuBrightGreen.Checked = true;
           return;
        }
        if (cData.IndexOf(Color2) > 0){
           ACTIVECOLOR = Color.DarkSlateBlue;
           resetmnus();
           mnuBlue.Checked = true;
           return;
        }
    }

    /// <summary>
    /// Shared handler for the colour menus. Any sender other than blue, bright green or teal
    /// selects red, and the choice is saved at once.
    /// </summary>
    private void mnuColor_Click(object sender, System.EventArgs e)
    {
        resetmnus();
        ((MenuItem)sender).Checked = true;
        if (sender == mnuBlue)
            ACTIVECOLOR = Color.DarkSlateBlue;
        else if (sender == mnuBrightGreen)
            ACTIVECOLOR = Color.FromArgb(100, 255, 0);
        else if (sender == mnuTeal)
            ACTIVECOLOR = Color.FromArgb(0, 255, 255);
        else
            ACTIVECOLOR = Color.Red;
        Save_INI();
    }

    private void resetmnus()
    {
        mnuRed.Checked = false;
        mnuBlue.Checked = false;
        mnuBrightGreen.Checked = false;
        mnuTeal.Checked = false;
    }

    /// <summary>
    /// Rewrites the whole file. The SNAPVALUE line is written only when snap zoom is on, and
    /// Load_INI depends on that layout. A write failure only shows a message.
    /// </summary>
    private void Save_INI()
    {
        string iniFile = System.IO.Path.Combine(init_Path, "SampleFreq.ini");
      
        System.IO.StreamWriter fout;
       
         int R = ACTIVECOLOR.R;
         int G = ACTIVECOLOR.G;
         int B = ACTIVECOLOR.B;
         string Color1 
             = R.ToString() + ", " + G.ToString() + ", " + 
                                     B.ToString(); 
         try
          {
            fout = new System.IO.StreamWriter(iniFile, false);
            if (SNAPZOOM){
               fout.WriteLine("SNAPZOOM = ON");
               fout.WriteLine("SNAPVALUE = " + SNAPVALUE.ToString());
                  fout.WriteLine("COLORVALUE = " + Color1);
            }else{
               fout.WriteLine("SNAPZOOM = OFF");
               fout.WriteLine("COLORVALUE = " + Color1);
               }
                    
            fout.Close();
          }catch (Exception exp)
              { MessageBox.Show("Error in Writing SampleFreq.ini.\n\n"
                  + exp.ToString()); }
   }

  /// <summary>
  /// The exit command is sent before the application closes.
  /// </summary>
  private void btnExit_Click(object sender, System.EventArgs e)
  {
    send("EXIT:");
    Application.Exit();
  }
     

  /// <summary>
  /// Asks for confirmation when a classification is in progress. It then switches to classify mode,
  /// advances ROTATE, clears the current point and reloads the image rotated.
  /// </summary>
  private void btnRotate_Click(System.Object sender, System.EventArgs e)
  {
    string YesNO = 
     "Since you are in the middle of Classifying an image,\n " +
     "rotating it will neccessitate restarting "
     + "the Classification!";

    if (STATE == state.NO_DB || STATE == state.REF_IMAGE_LOADED) return;
    if (BEGIN){
      if (MessageBox.Show(YesNO, "NOTE!", MessageBoxButtons.OKCancel) == 
                                                    DialogResult.Cancel)
          return;
    }

    rbTrain.Checked = false;
    rbClassify.Checked = true;
    

    RotationInProgress = true;
    Cursor.Current = 
             Cursors.WaitCursor;

    // ROTATE cycles through 0, 1, 2 and 3, so a rotation from 3 gives 0.
    ROTATE = (((ROTATE)+1) % 4);

    // BEGIN = false and P = -1 end the classification in progress, matching the warning shown
    // above.
    BEGIN = false;
    P = -1;
    txtPoint.Text = "";
    if (NoProc >= 2)
         send("ROTATE:" + ROTATE);
 
    gotoImage(KEY);
    
    if (NoProc == 1)
         send("ROTATE:" + ROTATE);

    Cursor.Current = 
             Cursors.Default;
    RotationInProgress = false;
  }

  /// <summary>
  /// Increases contrast, with the same send order and garbage collection as the brightness buttons.
  /// </summary>
  private void btnMoreContrast_Click(System.Object sender, 
                                    System.EventArgs e)
  {
    if (STATE == state.NO_DB ||
         STATE == state.REF_IMAGE_LOADED) return; 

    Cursor.Current = Cursors.WaitCursor; 
   
    System.GC.Collect();
     if (NoProc >= 2)
         send("MCONTRAST:");
    Contrast(true);
  
    if (NoProc == 1)
         send("MCONTRAST:");
    System.GC.Collect();
    Cursor.Current = Cursors.Default; 
  }
   
    /// <summary>
    /// Moves each byte away from 128 when more is true and toward it when more is false. With more,
    /// 200 becomes 216 and 100 becomes 92; without it, 200 becomes 184 and 100 becomes 108.
    /// </summary>
    private void Contrast(bool more)
   {
      if (STATE == state.NO_DB || STATE == state.NO_IMAGE ||
         STATE == state.REF_IMAGE_LOADED) return; 

      int Size, k;
      Bitmap LargerBitmap;
      Graphics grfx;
      double ch;
      
      Bitmap tmp = BIG_CUR_IMAGE;

      byte[] ColorTable = BitmapDataFromBitmap(tmp);
      Size = tmp.Width * tmp.Height;
      Size = Size * 4;

      // k counts from 0, so it is offset by the 54-byte header on each access. The header bytes
      // are never changed.
      for (k=0; k < Size; k++)
      {
         ch = ColorTable[54+k];
       
         if (more == true){
           if (ch >= 128) {
             ch = ch * 1.08;
             if (ch > 255) ch = 255;
           }else{
             ch = ch * .92;
           }
           ColorTable[54+k] = (byte) ch;
         }else{
           if (ch >= 128) {
             ch = ch * .92;
           }else{
              // No cap is needed here: the largest input below 128 is 127, and 127 times 1.08
              // stays under 138.
              ch = ch * 1.08;
           }
           ColorTable[54+k] = (byte) ch;
         }
      }
      
      tmp = BitmapFromBitmapData(ColorTable); 
      
      BIG_CUR_IMAGE = tmp;
      
      int W5 = (int) (BIG_CUR_IMAGE.Width  * scale);
      int H5 = (int) (BIG_CUR_IMAGE.Height * scale);

      try{
        LargerBitmap = new Bitmap(W5, H5);
        grfx  = Graphics.FromImage(LargerBitmap);
        grfx.DrawImage(BIG_CUR_IMAGE, 0, 0, W5,H5);
        grfx.Dispose();
        CUR_IMAGE = LargerBitmap;
        pbox.Image = CUR_IMAGE;
      } 
      catch (Exception){
        return;
      }
      // Unlike alterImage, this method also refreshes the second view itself.
      show2(true);

      if (BEGIN == true) restore();
  } 

  /// <summary>
  /// The state checks are left to Contrast.
  /// </summary>
  private void btnLessContrast_Click(System.Object sender, System.EventArgs e)
  {
     Cursor.Current = Cursors.WaitCursor; 
    
     System.GC.Collect();
     if (NoProc >= 2)
         send("LCONTRAST:");

     Contrast(false);
     
     if (NoProc == 1)
         send("LCONTRAST:");
     
     System.GC.Collect();
     Cursor.Current = Cursors.Default; 
  }

    /// <summary>
    /// When dualONLY is false, also sends LOAD with the current image path. If dual view is off,
    /// pbox2 is hidden. Otherwise pbox2 takes pbox's size and the same image object.
    /// </summary>
    private void show2(bool dualONLY)
   {
       if (!dualONLY){
        send("LOAD:" + CUR_IMAGE_PATH);
       }
       if (mnuDualOff.Checked){
         pbox2.Visible = false;
         return;
       }
       pbox2.Width = pbox.Width;
       pbox2.Height = pbox.Height;
       pbox2.Image = pbox.Image;
   }   

   /// <summary>
   /// Sends the zoom arguments, then, if dual view is on, draws in pbox2 a crop of BIG_CUR_IMAGE at
   /// zoom level Z + ZDIFF (at least 1). The crop is centred on X, Y, which are converted back to
   /// full-size pixels by dividing by scale.
   /// </summary>
   private void zoom2(int X, int Y, double Z, double scale, int zX, int zY)
   {
       
     int Width, Height, adjX, cropWidth, cropX, cropY;
     double tmp;

     string cmdstr = X.ToString() + ","
     + Y.ToString() + ","
     + Z.ToString() + "," 
     + scale.ToString() + ","
     + zX.ToString() + ","
     + zY.ToString();

     send("ZOOM:" + cmdstr);
     if (mnuDualOff.Checked) return;

     pbox2.Visible = false; 
     Z = Z + ZDIFF;
     if (Z < 1) Z = 1;
     int Z2 = (int) Z;

     // When chkBlock is checked and the level is above 4, BigZoom draws the view instead, and the
     // command is sent a second time.
     if (chkBlock.Checked && Z2 > 4){
        BigZoom(zX, zY, false, scale);
        send("ZOOM:" + cmdstr);
        pbox2.Visible = true;
        return;
     }

     Size Size = BIG_CUR_IMAGE.Size;

     Width = Size.Width;
     Height = Size.Height;
     // For example, a width of 1000 at level 4 gives cropWidth = 250. X = 300 with scale 0.5 gives
     // 600 - 125 = 475 as the left edge, after rounding.
     tmp = (double) Width / Z2;

     tmp = tmp + 0.5;
     cropWidth = (int) tmp;

     tmp = X / scale;
     // Width / (2 * Z2) is integer division, so the half-width is rounded down before it is
     // subtracted.
     tmp = tmp - (Width / (2 * Z2));
     tmp = tmp + 0.5;
     adjX = (int) tmp;
     // The crop is moved left so it ends at the image edge, then clamped at 0.
     if ((adjX + cropWidth) > Width) adjX = Width - cropWidth;
     if (adjX < 0) adjX = 0;
     cropX = adjX;
     // The crop height is also divided with integer division, for example 750 / 4 = 187.
     Height = Height / Z2;
     tmp = Y / scale;
     tmp = tmp - (BIG_CUR_IMAGE.Height / (2 * Z2));
     tmp = tmp + 0.5;
     adjX = (int) tmp;
     if (adjX < 0) adjX = 0;

     // The vertical order is reversed: the low clamp runs first, and then the crop is pulled up so
     // it fits inside the image.
     if ((adjX + Height) > BIG_CUR_IMAGE.Height) adjX = BIG_CUR_IMAGE.Height - Height;
     cropY = adjX;

     Rectangle r1 = new Rectangle(
         cropX, cropY, cropWidth, Height);
     Bitmap small3 = new Bitmap(r1.Width, r1.Height, BIG_CUR_IMAGE.PixelFormat);
     Graphics g1 = Graphics.FromImage(small3);
     Rectangle r2 = new Rectangle(0, 0, cropWidth, Height);

     g1.DrawImage(BIG_CUR_IMAGE, r2, r1.X, r1.Y, r1.Width, r1.Height, GraphicsUnit.Pixel);
     g1.Dispose();

     // The crop is stretched to fill pbox2 exactly, so its aspect ratio follows pbox2 rather than
     // the crop.
     Bitmap Bigger2 = new Bitmap(pbox2.Width, pbox2.Height);
     Graphics grfx2 = Graphics.FromImage(Bigger2);
     grfx2.DrawImage(small3, 0, 0, Bigger2.Width, Bigger2.Height);
     grfx2.Dispose();
     small3.Dispose();
     pbox2.Image = Bigger2;
     pbox2.Visible = true;
   }
           
   /// <summary>
   /// Each mnu handler of this kind sets ZDIFF, the amount zoom2 adds to the zoom level for the
   /// second view.
   /// </summary>
   private void mnu2_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnu2.Checked = true;
       ZDIFF = 2;
   }
 
   /// <summary>
   /// Unchecks all nine offset menus so that only the one the caller checks stays checked.
   /// </summary>
   private void clearZoomDiff()
   {
       mnu0.Checked = false;
       mnu2.Checked = false;
       mnu4.Checked = false;
       mnu6.Checked = false;
       mnu8.Checked = false;
       mnun2.Checked = false;
       mnun4.Checked = false;
       mnun6.Checked = false;
       mnun8.Checked = false;
   }

   private void mnu0_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnu0.Checked = true;
       ZDIFF = 0;
   }

    private void mnu4_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnu4.Checked = true;
       ZDIFF = 4;
   }

   private void mnu6_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnu6.Checked = true;
       ZDIFF = 6;
   }

   private void mnu8_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnu8.Checked = true;
       ZDIFF = 8;
   }

    /// <summary>
    /// Any edit to the comment text sets CDone to false.
    /// </summary>
    private void txtComment_TextChanged(object sender, System.EventArgs e)
   {
      CDone = false;
   }

    /// <summary>
    /// Hides the second view and its zoom-offset menu. From then on, show2 and zoom2 return without
    /// drawing into pbox2.
    /// </summary>
    private void mnuDualOff_Click(object sender, System.EventArgs e)
   {
       mnuDualOn.Checked = false;
       mnuDualOff.Checked = true;
       pbox2.Visible = false;
       muZoomAdder.Visible = false;
   }

   /// <summary>
   /// Shows the second view at pbox's size, holding the same image object, and shows the
   /// zoom-offset menu.
   /// </summary>
   private void mnuDualOn_Click(object sender, System.EventArgs e)
   {
       mnuDualOn.Checked = true;
       mnuDualOff.Checked = false;
       pbox2.Visible = true;
       pbox2.Height = pbox.Height;
       pbox2.Width = pbox.Width;
       pbox2.Image = pbox.Image;
       muZoomAdder.Visible = true;
   }

    /// <summary>
    /// Negative offsets make the second view zoom out from the main view; zoom2 keeps the level at
    /// 1 or higher.
    /// </summary>
    private void mnun8_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnun8.Checked = true;
       ZDIFF = -8;
   }

    private void mnun6_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnun6.Checked = true;
       ZDIFF = -6;
   }

    private void mnun4_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnun4.Checked = true;
       ZDIFF = -4;
   }

    private void mnun2_Click(object sender, System.EventArgs e)
   {
       clearZoomDiff();
       mnun2.Checked = true;
       ZDIFF = -2;
   }
                                                     
 } //end of form
} //end of namespace
