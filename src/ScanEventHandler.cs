/*
 * Wraps the scanner library in a single hidden message window that turns scanner notifications
 * into OnScan events carrying the read text. getInstance creates the one instance on first use,
 * and its constructor sets the library's service option before anything else runs. Enable and
 * Disable start and stop scanning. When WndProc sees the notification message with WParam 0, it
 * calls ScanData_once, which fetches every stored read, logs a report when Debug is true, raises
 * OnScan for each read, and then disables and re-enables scanning. ScanData_bulk reads one string
 * through a separate call sequence and only disables scanning.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Bt.LibDef;
using Bt.ScanLib;

using Microsoft.WindowsCE.Forms;

namespace LanveLin
{
    /// <summary>
    /// Receives the text of one read as decoded by BtScanLib.
    /// </summary>
    public delegate void ScanEventHandler(string result);

    class BtScanLib : MessageWindow
    {
        //Scan
        static LogWriter logger = LogWriter.getInstance();

        /// <summary>
        /// Holds the instance returned by getInstance; null until the first call.
        /// </summary>
        private static BtScanLib btScanLib = null;
        /// <summary>
        /// Off by default, so no per-read report is logged until a caller sets Debug.
        /// </summary>
        private bool _Debug = false;
        public bool Debug
        {
            get
            {
                return (_Debug);
            }
            set
            {
                _Debug = value;
            }
        }

        /// <summary>
        /// Raised for each read; a read that arrives with no handler attached, or whose handler
        /// throws, is dropped and the next reads and the restart still run.
        /// </summary>
        public event ScanEventHandler OnScan;

        /// <summary>
        /// Initiate the instance
        /// </summary>
        /// <returns>Instance of BtScanLib</returns>
        public static BtScanLib getInstance()
        {
            // The first call constructs the window and every later call returns that same object,
            // so the Debug flag and OnScan subscribers are shared by all callers.
            if (btScanLib == null)
            {
                btScanLib = new BtScanLib();
            }
            return btScanLib;
        }

        /////////////////////////////////////////////////////////////////////////
        //<summary>
        // Interruption count, service enable setup
        //</summary>
        //<Param name="None"> 
        //</Param>
        //<Return>None</Return>
        //<Calling path>None</Calling path>
        //<Member>
        //     private BtScanLib()
        /////////////////////////////////////////////
        private BtScanLib()
        {
            // Runs when getInstance first creates the instance, so the service setting is applied
            // before any Enable call.
            Utility.btScanSetServiceEnable(0);
        }

        /////////////////////////////////////////////////////////////////////////
        //<summary>
        // Scan start
        //</summary>
        //<Param name="None">
        //</Param>
        //<Return>None</Return>
        //<Calling path>None</Calling path>
        //<Member>
        //     public void Enable()
        /////////////////////////////////////////////
        public void Enable()
        {
            // The library's return code is discarded, so a failed start is not reported to the
            // caller.
            Control.btScanEnable();
        }

        /////////////////////////////////////////////////////////////////////////
        //<summary>
        // Scan End
        //</summary>
        //<Param name="None"> 
        //</Param>
        //<Return>None</Return>
        //<Calling path>None</Calling path>
        //<Member>
        //     public void Disable()
        /////////////////////////////////////////////
        public void Disable()
        {
            Control.btScanDisable();
        }

        /// <summary>
        /// Process the window message.
        /// </summary>
        /// <param name="msg">Message sent to the window procedure</param>
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
        {
            // Only this message number is handled; every other message goes straight to the base
            // handler.
            const int BT_CM_NOTIFY = 848;

            switch (msg.Msg)
            {
                case BT_CM_NOTIFY:
                    // Only a WParam of 0 triggers reading; other WParam values of the same message
                    // are ignored here.
                    if ((int)msg.WParam == 0)
                    {
                        ScanData_once();
                    }
                    break;
                default:
                    break;
            }

            // Runs for every message, including handled notifications, so default processing is
            // never skipped.
            base.WndProc(ref msg);
        }

        /////////////////////////////////////////////////////////////////////////
        /// Scan start time
        /// <param name="None">
        /// </param>
        /// <returns>None</Return>
        /// <callpath>Callback</callpath>
        /// <member>void ScanData_once()</member>
        private void ScanData_once()
        {
            int ret = 0;
            string tf_output = string.Empty;
            int count = 0;
            byte[] sDataDsp;
            int sDataSize = 0;
            // These first instances are replaced before each btScanGetData call, so every read is
            // filled into fresh structures.
            BT_SCAN_REPORT data;
            data = new BT_SCAN_REPORT();
            BT_SCAN_QR_REPORT dataqr;
            dataqr = new BT_SCAN_QR_REPORT();
            try
            {
                // Check  whether data was stored at Control.btScanGetData.
                //  (processed when BT_CM NOTIFY is of a certainty)
                count = Control.btScanGetResultCount();
                // With no stored reads, the error text is kept in tf_output and the loop is
                // skipped, but the disable/enable restart below still runs.
                if (count <= 0)
                {
                    tf_output = "btScanGetResultCount error ret[" + count + "]";
                }
                else if (count > 0)
                {
                    // Obtain the data size used with  Control.btScanGetData.
                    for (uint dataCount = 0; dataCount < count; dataCount++)
                    {
                        // A size of 0 or less ends the loop, so the remaining reads of this
                        // notification are dropped; for example, with count 3 and a bad size at
                        // index 1, only read 0 reaches OnScan, and then the restart runs.
                        sDataSize = Control.btScanGetDataSize(dataCount);
                        if (sDataSize <= 0)
                        {
                            tf_output = "btScanGetDataSize error ret[" + sDataSize + "]";
                            break;
                        }
                        // The buffer is sized exactly to the reported length, and the whole buffer
                        // is decoded later.
                        sDataDsp = new byte[sDataSize];
                        data = new BT_SCAN_REPORT();
                        dataqr = new BT_SCAN_QR_REPORT();

                        // A non-zero return stops the loop the same way as a bad size does.
                        ret = Control.btScanGetData(dataCount, sDataDsp, ref data, ref dataqr);
                        if (ret != 0)
                        {
                            tf_output = "btScanGetData error ret[" + ret + "]";
                            break;
                        }
                        // Determination
                        if (data.codetype == 0x63)
                        {
                            // OCR type text information
                            BT_SCAN_OCR_REPORT text;
                            text = new BT_SCAN_OCR_REPORT();
                            // OCR type image info
                            BT_SCAN_OCR_REPORT_IMAGE img;
                            img = new BT_SCAN_OCR_REPORT_IMAGE();
                            // Get OCR text information and treat it with binary.
                            // It releases it after using an end.
                            ret = Control.btScanGetOCRData(ref text, ref img);
                            if (ret != 0)
                            {
                                tf_output = "btScanGetOCRData error";
                                // The bitmap handle is released before leaving the loop, matching
                                // the release on the success path below.
                                DeleteObject(img.bitmap);
                                break;
                            }

                            String Credit = "";
                            // Builds the credit text by appending one CharAttention entry per
                            // recognised character, SourceDataLen entries in all.
                            for (uint i = 0; i < text.SourceDataLen; i++)
                            {
                                Credit += text.CharAttention[i];
                            }
                            string tf;
                            // Subscribers get the raw read buffer, not the OCR SourceData text,
                            // which appears only in the debug report.
                            tf = System.Text.Encoding.ASCII.GetString(sDataDsp, 0, sDataDsp.Length);

                            tf_output = "OCR recognition pattern:" + text.DataFormat + "\r\n" +
                            "Misidentification alert information:" + text.AlertType + "\r\n" +
                            "Format registration number:" + text.FormatNumber + "\r\n" +
                            "Recognized string length:" + text.SourceDataLen + "\r\n" +
                            "Recognized string:" + System.Text.Encoding.ASCII.GetString(text.SourceData, 0, (int)text.SourceDataLen) + "\r\n" +
                            "Character credit information:" + Credit + "\r\n";
                            if (Debug)
                            {
                                logger.Log(tf_output);
                            }
                            // Released before the event is raised, so the handle is freed even if
                            // a subscriber throws.
                            DeleteObject(img.bitmap);

                            RaiseOnScan(tf);
                        }
                        else
                        {
                            string tf;
                            // ASCII decoding turns any byte above 0x7F into '?', so non-ASCII
                            // content does not reach subscribers intact.
                            tf = System.Text.Encoding.ASCII.GetString(sDataDsp, 0, sDataDsp.Length);
                            tf_output = "Data size:" + sDataSize + "\r\n" +
                            "[Report] \r\n" +
                            "Number of digits:" + data.keta + "\r\n" +
                            "result:" + tf + "\r\n" +
                            "Code type:" + data.codetype + "\r\n" +
                            "Is it a composite:" + data.composite + "\r\n" +
                            "Quality:" + data.quality + "\r\n" +
                            "Details:" + data.extraType + "\r\n" +
                            "Code synthesis:" + data.codelink + "\r\n" +
                            "[QR] \r\n" +
                            "Read result position:" + dataqr.pos + "\r\n" +
                            "Parity:" + dataqr.parity + "\r\n" +
                            "Total number of concatenations:" + dataqr.count + "\r\n";
                            if (Debug)
                            {
                                logger.Log(tf_output);
                            }
                            RaiseOnScan(tf);
                        }

                    }
                }
                // Service end
                ret = Control.btScanDisable();
                if (ret != 0)
                {
                    tf_output = "btScanDisable error ret[" + ret + "]";
                }
                // Restart
                ret = Control.btScanEnable();
                // As with the other error paths, the return code only changes tf_output; no
                // exception is raised.
                if (ret != 0)
                {
                    tf_output = "btScanEnable error ret[" + ret + "]";
                }
            }
            catch (MissingMethodException)
            {
            }
            catch (Exception)
            {
            }
        }

        private void RaiseOnScan(string result)
        {
            try
            {
                // Invoking the event with no subscribers throws NullReferenceException, which the
                // catch absorbs; if one subscriber throws, those after it in the invocation list
                // are not called for this read.
                OnScan(result);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Releases a GDI object handle; used here for the OCR bitmap returned by btScanGetOCRData.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /////////////////////////////////////////////////////////////////////////
        /// Scan start time
        /// <param name="None">
        /// </param>
        /// <returns>None</Return>
        /// <callpath>Callback</callpath>
        /// <member>void ScanData_bulk()</member>
        private void ScanData_bulk()
        {
            int ret = 0;
            string target_output = string.Empty;
            byte[] Str;
            string retStr = "";
            int size = 0;
            UInt16 symbol = 0;

            try
            {
                // Get Size for using at Control.btScanGetString
                size = Control.btScanGetStringSize();
                // With no string available, the error text is stored and the code moves on to
                // disable scanning.
                if (size <= 0)
                {
                    target_output = "btScanGetStringSize error ret[" + size + "]";
                }
                else
                {
                    // Make byte Array 
                    Str = new byte[size];
                    // Call btScanGetString
                    ret = Control.btScanGetString(Str, ref symbol);
                    if (ret != 0)
                    {
                        target_output = "btScanGetString error ret[" + ret + "]";
                    }
                    else
                    {
                        //Set retStr using Encoding
                        retStr = Encoding.GetEncoding(932).GetString(Str, 0, size);
                        target_output = "Code length    :" + size + "\r\n" +
                                        "Symbol     :" + symbol + "\r\n" +
                                        "Code data :" + retStr + "\r\n";
                    }
                }
                // Disable Scan
                ret = Control.btScanDisable();
                if (ret != 0)
                {
                    target_output = "btScanDisable error ret[" + ret + "]";
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
