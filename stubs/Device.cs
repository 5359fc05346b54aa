// Stand-in for the barcode terminal's SDK (Bt.*) and the Windows CE MessageWindow, so that the
// program runs on a desktop. Only the members the program calls. The scanner reads barcodes as
// lines of standard input; SQLite works on the real file through Mono.Data.Sqlite; buzzer,
// vibrator, USB, host file transfer and OCR configuration report success and do nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Bt.LibDef
{
    public struct BT_SCAN_REPORT
    {
        public int keta;
        public int codetype;
        public int composite;
        public int quality;
        public int extraType;
        public int codelink;
    }

    public struct BT_SCAN_QR_REPORT
    {
        public int pos;
        public int parity;
        public int count;
    }

    public struct BT_SCAN_OCR_REPORT
    {
        public int DataFormat;
        public int AlertType;
        public int FormatNumber;
        public uint SourceDataLen;
        public byte[] SourceData;
        public byte[] CharAttention;
    }

    public struct BT_SCAN_OCR_REPORT_IMAGE
    {
        public IntPtr bitmap;
    }

    public struct BT_BUZZER_PARAM
    {
        public uint dwOn;
        public uint dwOff;
        public uint dwCount;
        public byte bTone;
        public byte bVolume;
    }

    public struct BT_VIBRATOR_PARAM
    {
        public uint dwOn;
        public uint dwOff;
        public uint dwCount;
    }
}

namespace Bt.ScanLib
{
    using Bt.LibDef;

    /// <summary>
    /// The scanner. Each line of standard input is one read; it is handed over while reading is
    /// switched on (waiting until it is), one read per notification.
    /// </summary>
    public static class Control
    {
        private static readonly Queue<string> reads = new Queue<string>();
        private static bool enabled;
        private static Thread reader;

        /// <summary>
        /// Takes one read, as the standard-input reader does for each line, and notifies the
        /// program when reading is on.
        /// </summary>
        public static void Read(string barcode)
        {
            lock (reads)
            {
                reads.Enqueue(barcode);
            }
            Notify();
        }

        internal static void StartReader()
        {
            if (reader != null)
            {
                return;
            }
            reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    Read(line.TrimEnd('\r'));
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        private static void Notify()
        {
            lock (reads)
            {
                if (!enabled || reads.Count == 0)
                {
                    return;
                }
            }
            Microsoft.WindowsCE.Forms.MessageWindow.PostToAll(848, IntPtr.Zero);
        }

        public static int btScanEnable()
        {
            lock (reads)
            {
                enabled = true;
            }
            Notify();
            return 0;
        }

        public static int btScanDisable()
        {
            lock (reads)
            {
                enabled = false;
            }
            return 0;
        }

        public static int btScanGetResultCount()
        {
            lock (reads)
            {
                return reads.Count > 0 ? 1 : 0;
            }
        }

        public static int btScanGetDataSize(uint index)
        {
            lock (reads)
            {
                return reads.Count > 0 ? Encoding.ASCII.GetByteCount(reads.Peek()) : -1;
            }
        }

        /// <summary>
        /// The index argument is ignored: each call removes and returns the oldest queued line.
        /// Only keta and codetype are filled, and codetype is one fixed value whatever was scanned,
        /// whereas the terminal's SDK reports the symbology it actually read.
        /// </summary>
        public static int btScanGetData(uint index, byte[] data, ref BT_SCAN_REPORT report, ref BT_SCAN_QR_REPORT qrReport)
        {
            lock (reads)
            {
                if (reads.Count == 0)
                {
                    return -1;
                }
                string barcode = reads.Dequeue();
                Encoding.ASCII.GetBytes(barcode, 0, barcode.Length, data, 0);
                report.keta = barcode.Length;
                report.codetype = 0x51;
                return 0;
            }
        }

        /// <summary>
        /// Always returns -1 and writes nothing, so an OCR read never yields text in this stub,
        /// unlike the terminal, which fills both reports after an OCR read.
        /// </summary>
        public static int btScanGetOCRData(ref BT_SCAN_OCR_REPORT text, ref BT_SCAN_OCR_REPORT_IMAGE image)
        {
            return -1;
        }

        public static int btScanGetStringSize()
        {
            return btScanGetDataSize(0);
        }

        public static int btScanGetString(byte[] data, ref UInt16 symbol)
        {
            BT_SCAN_REPORT report = new BT_SCAN_REPORT();
            BT_SCAN_QR_REPORT qrReport = new BT_SCAN_QR_REPORT();
            return btScanGetData(0, data, ref report, ref qrReport);
        }
    }

    public static class Utility
    {
        public static int btScanSetServiceEnable(int enable)
        {
            return 0;
        }
    }

    public static class Setting
    {
        public static int btScanLoadOCRConfig(StringBuilder fileName)
        {
            return 0;
        }
    }
}

namespace Bt.SysLib
{
    using Bt.LibDef;

    public static class Device
    {
        public static int btBuzzer(int on, BT_BUZZER_PARAM param)
        {
            return 0;
        }

        public static int btVibrator(int on, BT_VIBRATOR_PARAM param)
        {
            return 0;
        }
    }
}

namespace Bt.CommLib
{
    public static class Usb
    {
        public static int btUSBGetSetting(ref int enable, ref uint function, ref uint allocSpace)
        {
            return 0;
        }

        public static int btUSBOpen(uint function, uint allocSpace)
        {
            return 0;
        }

        public static int btUSBClose()
        {
            return 0;
        }

        public static int btUSBGetConnectStatus(ref int status)
        {
            // Always reports status 1 with success, whatever is plugged in, whereas the terminal
            // reports the real USB connection state.
            status = 1;
            return 0;
        }
    }

    public static class KProtocol
    {
        public static int btCommListen(uint timeout, int port, StringBuilder logFile)
        {
            return 0;
        }

        public static int btCommConnect(uint timeout, int port)
        {
            return 0;
        }

        public static int btCommDisconnect(uint timeout, int port)
        {
            return 0;
        }

        public static int btCommGetFile(StringBuilder hostFile, StringBuilder localFile, uint timeout, int port)
        {
            return 0;
        }

        public static int btCommPutFile(StringBuilder localFile, StringBuilder hostFile, bool overWrite, bool createFolder, uint timeout, int port)
        {
            return 0;
        }
    }
}

namespace Bt.FileLib
{
    using Mono.Data.Sqlite;

    /// <summary>
    /// The terminal's SQLite library: integer handles (greater than 0) over Mono.Data.Sqlite.
    /// Calls return 0 on success and -1 on failure; btSQLiteCmdRead returns 1 for a row, 0 at the end.
    /// </summary>
    public static class SQLite
    {
        private static readonly Dictionary<int, object> handles = new Dictionary<int, object>();
        private static int lastHandle;

        private static int Keep(object item)
        {
            handles[++lastHandle] = item;
            return lastHandle;
        }

        private static T Get<T>(int handle) where T : class
        {
            object item;
            return handles.TryGetValue(handle, out item) ? item as T : null;
        }

        private class Command
        {
            public SqliteCommand Sql;
            public SqliteDataReader Reader;
        }

        public static int btSQLiteOpen(StringBuilder path)
        {
            try
            {
                SqliteConnection connection = new SqliteConnection("Data Source=" + path.ToString().Replace('\\', '/') + ";FailIfMissing=True");
                connection.Open();
                return Keep(connection);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int btSQLiteClose(int db)
        {
            SqliteConnection connection = Get<SqliteConnection>(db);
            if (connection == null)
            {
                return -1;
            }
            connection.Close();
            handles.Remove(db);
            return 0;
        }

        public static int btSQLiteExecute(int db, StringBuilder sql)
        {
            try
            {
                using (SqliteCommand command = new SqliteCommand(sql.ToString(), Get<SqliteConnection>(db)))
                {
                    command.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int btSQLiteCmdCreate(int db)
        {
            SqliteConnection connection = Get<SqliteConnection>(db);
            return connection == null ? -1 : Keep(new Command { Sql = connection.CreateCommand() });
        }

        public static int btSQLiteCmdSetCommandText(int cmd, StringBuilder sql)
        {
            Command command = Get<Command>(cmd);
            if (command == null)
            {
                return -1;
            }
            command.Sql.CommandText = sql.ToString();
            return 0;
        }

        public static int btSQLiteCmdExecuteReader(int cmd)
        {
            try
            {
                Command command = Get<Command>(cmd);
                command.Reader = command.Sql.ExecuteReader();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int btSQLiteCmdRead(int cmd)
        {
            try
            {
                return Get<Command>(cmd).Reader.Read() ? 1 : 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int btSQLiteCmdGetValueCount(int cmd)
        {
            Command command = Get<Command>(cmd);
            return command == null || command.Reader == null ? -1 : command.Reader.FieldCount;
        }

        /// <summary>Writes the value as UTF-16 text, ending with a 0, into a buffer of size characters.</summary>
        public static int btSQLiteCmdGetValue(int cmd, int column, IntPtr buffer, int size)
        {
            try
            {
                string text = Convert.ToString(Get<Command>(cmd).Reader.GetValue(column));
                char[] chars = (text.Length < size ? text : text.Substring(0, size - 1) + "\0").ToCharArray();
                Marshal.Copy(chars, 0, buffer, chars.Length);
                Marshal.WriteInt16(buffer, Math.Min(text.Length, size - 1) * 2, 0);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int btSQLiteCmdDelete(int cmd)
        {
            Command command = Get<Command>(cmd);
            if (command == null)
            {
                return -1;
            }
            if (command.Reader != null)
            {
                command.Reader.Close();
            }
            command.Sql.Dispose();
            handles.Remove(cmd);
            return 0;
        }
    }
}

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
    }

    /// <summary>
    /// A hidden window made on the creating (UI) thread; a message posted to it reaches the
    /// subclass's WndProc on that thread.
    /// </summary>
    public class MessageWindow
    {
        private static readonly List<MessageWindow> windows = new List<MessageWindow>();
        private readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();

        public MessageWindow()
        {
            window.CreateControl();
            lock (windows)
            {
                windows.Add(this);
            }
            // Constructing any MessageWindow also starts the standard-input reader, which the real
            // class has nothing to do with; the reader starts only once for the whole program,
            // since StartReader returns early when a thread already exists.
            Bt.ScanLib.Control.StartReader();
        }

        internal static void PostToAll(int msg, IntPtr wParam)
        {
            lock (windows)
            {
                foreach (MessageWindow target in windows)
                {
                    target.window.BeginInvoke((MethodInvoker)delegate
                    {
                        Message message = new Message { HWnd = target.window.Handle, Msg = msg, WParam = wParam };
                        target.WndProc(ref message);
                    });
                }
            }
        }

        protected virtual void WndProc(ref Message msg)
        {
        }
    }
}
