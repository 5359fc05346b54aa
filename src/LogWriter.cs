/*
 * Appends each message as one line, prefixed with local time in yyyy/MM/dd HH:mm:ss form, through
 * a single lazily created instance. Log catches every exception, so a failed write never reaches
 * the caller.
 */
using System;
using System.IO;

namespace LanveLin
{
    /// <summary>
    /// Appends timestamped lines to Log.txt in the terminal folder. One instance is shared.
    /// </summary>
    public class LogWriter
    {
        private static LogWriter instance;
        private string path = "\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\Log.txt";

        private LogWriter()
        {
        }

        public static LogWriter getInstance()
        {
            if (instance == null)
            {
                instance = new LogWriter();
            }
            return instance;
        }

        public void Log(string message)
        {
            try
            {
                // Append mode creates the file when it is missing, and the writer is disposed
                // after each line.
                using (StreamWriter writer = new StreamWriter(path, true))
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
