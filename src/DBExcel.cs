/*
 * Wraps an OLE DB connection to an Excel workbook file so callers can read and write it with SQL.
 * Open builds the connection from the file name given at construction and opens it once. GetRec
 * and UpDate then run parameterized commands on that shared connection. Each retries failed
 * commands after a pause, and reports final failure either in a message box or, when Form1.IGNORE
 * is set, through Form1.error. Open, GetRec and UpDate lock on the instance, so they never run
 * commands at the same time.
 */
using System;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Threading;
namespace SampleFreq
{
	public class DBExcel
    {
        /// <summary>
        /// A retry loop gives up once trys exceeds this, so up to six attempts run, with five
        /// pauses of wait milliseconds (1.5 seconds in all) between them.
        /// </summary>
        private const int notries = 5;
        private const int wait = 300;

        /// <summary>
        /// Holds the reader from the last GetRec; the caller receives this same object.
        /// </summary>
        private OleDbDataReader dtr;
        private OleDbConnection con;
        private bool DBOpen;
        private string DBName;
        /// <summary>
        /// Attempt counter shared by GetRec and UpDate; each resets it inside the lock before its
        /// loop.
        /// </summary>
        private int trys;

        public DBExcel()
        {
        }
        /// <summary>
        /// name becomes the Data Source in the connection string that Open builds.
        /// </summary>
        public DBExcel(string name)
        {
            this.DBName = name;
        }

        /// <summary>
        /// Runs a query and retries on any exception. Open must have been called first, since the
        /// command uses con. Values, if any, fill the ? placeholders of sql in order. When every try
        /// fails it returns null.
        /// </summary>
        public OleDbDataReader GetRec(string sql, params object[] values)
        {
            String error;
            OleDbCommand cmd;
            lock (this)
            {
                trys = 0;
                for (; ; )
                {
                    try
                    {
                        trys += 1;
                        cmd = new OleDbCommand(sql, con);
                        foreach (object v in values)
                            cmd.Parameters.AddWithValue("?", v);

                        this.dtr = cmd.ExecuteReader();
                        break;
                    }
                    catch (Exception e)
                    {
                        // In ignore mode a failed query returns null at once with no retry,
                        // leaving Form1.error set for the caller to check.
                        if (Form1.IGNORE)
                        {
                            Form1.error = true;
                            return null;
                        }
                        if (trys > notries)
                        {
                            error = e.ToString();
                            MessageBox.Show(notries + " Trys: Data Error in GetRec = " + error, "ERROR");
                            this.dtr = null;
                            break;
                        }
                        Thread.Sleep(wait);
                    }
                }//infinite for
                return (dtr);
            }//lock on ME
        }
        public void Open()
        {
            lock (this)
            {
                string connStr = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + DBName +
                  ";Extended Properties=Excel 8.0;");

                // A repeat call returns here and keeps the existing connection, even if DBName has
                // changed.
                if (DBOpen)
                    return;
                con = new OleDbConnection(connStr);
                con.Open();
                DBOpen = true;
            } //lock on ME
        }

        public void Close()
        {
            if (DBOpen)
            {
                Thread.Sleep(50);
                con.Close();
            }
            // The flag is cleared even when nothing was open, so a later Open always builds a
            // fresh connection.
            DBOpen = false;
        }
        public void UpDate(string sql, params object[] values)
        {
            OleDbCommand cmd;
            string error, mess;
            lock (this)
            {
                trys = 0;
                for (; ; )
                {
                    try
                    {
                        trys += 1;
                        cmd = new OleDbCommand(sql, this.con);
                        foreach (object v in values)
                            cmd.Parameters.AddWithValue("?", v);

                        cmd.ExecuteNonQuery();
                        break;
                    }
                    catch (Exception e)
                    {
                        // Unlike GetRec, ignore mode still retries here: the third failed try (3 >
                        // 2) returns silently after two pauses.
                        if (Form1.IGNORE && trys > 2)
                        {
                            Form1.error = true;
                            return;
                        }

                        if (trys > notries)
                        {
                            error = e.ToString();
                            mess = "Try turning OFF the autoSave function in Excel, Make sure that the Database File is NOT open in Excel or ANY OTHER APPLICATION (e.g. Automatic backup devices).\n";
                            mess += "Check to insure that the cell in question has a 'general' format.\n\n";
                            MessageBox.Show(mess + notries + " Trys: EXIT, RESTART, THEN REDO THIS IMAGE!\n\nData Error in UpDate = " + sql + "\n\n" + error, "ERROR");
                            // After the message the method returns normally, so the caller gets no
                            // signal that the update failed.
                            break;
                        }
                        Thread.Sleep(wait);
                    }
                } //infinite for
            } //lock on ME
        }
	}//end DBexcel
}
