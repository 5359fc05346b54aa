/*
 * Wraps the Bt.CommLib USB and KProtocol calls and a serial port behind static methods, treating
 * any nonzero library return as an error. openUsb and COMSend are interactive and report through
 * message boxes. checkUsbStatus, listen, connect, disconnect, downloadFile and uploadFile return a
 * code or flag instead, and connect, disconnect, downloadFile and uploadFile also write failures
 * to the shared logger. openUsb runs a read settings, close, open, read, close, reopen sequence.
 * The two file transfer methods pass a 10-second timeout to the library.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;

namespace LanveLin
{
    class BtCommLib
    {
        /// <summary>
        /// One log sink shared by the class, obtained once; connect, disconnect, downloadFile and
        /// uploadFile write error codes and exception text here.
        /// </summary>
        private static LogWriter logger = LogWriter.getInstance();

        /// <summary>
		/// Secure folder is opened.
		/// </summary>
		public static void openUsb()
        {
            int ret = 0;
            string sRetVal = "";
            string sRetValSub = "";
            int iEnable = 0;
            // These receive the first btUSBGetSetting read and are left untouched afterwards, so
            // the final btUSBOpen can put the device back to them.
            uint uiUSBFunction = 0;
            uint uiUSBAllocSpace = 0;
            uint iUSBFunction = 0;
            uint iUSBAllocSpace = 0;
            // The Tmp variables take the second read, so the original values above survive it.
            int iEnableTmp = 0;
            uint uiUSBFunctionTmp = 0;
            uint uiUSBAllocSpaceTmp = 0;

            try
            {
                //Setting information of USB connect (secure folder function) is acquired.
                ret = Bt.CommLib.Usb.btUSBGetSetting(ref iEnable, ref uiUSBFunction, ref uiUSBAllocSpace);

                //Error judgement
                if (ret != 0)
                {
                    sRetVal = "btUSBGetSetting error ret[" + ret + "]";
                    MessageBox.Show(sRetVal, "Error");
                    // Returning here leaves the USB connection as it was, since nothing has been
                    // closed yet.
                    return;
                }

                //Enable/Disable
                if (iEnable == 1)
                {
                    sRetValSub = "Enable";
                }
                else if (iEnable == 0)
                {
                    sRetValSub = "Disable";
                }
                // Any iEnable other than 1 or 0 leaves sRetValSub empty, so the line reads just
                // Enable/Disable:.
                sRetVal = "Enable/Disable:" + sRetValSub + "\r\n";
                sRetVal = sRetVal + "Function:" + uiUSBFunction + "\r\n";
                sRetVal = sRetVal + "Public storage:" + uiUSBAllocSpace + "\r\n";

                //The connection of USB is disconnected.
                ret = Bt.CommLib.Usb.btUSBClose();

                //Error judgement
                if (ret != 0)
                {
                    // If the first close fails, the 3/3 open and the second read are skipped, but
                    // the close and restore below still run.
                    sRetVal = "btUSBClose error ret[" + ret + "]";
                    MessageBox.Show(sRetVal, "Error");
                }
                else
                {
                    //Change the setting value and connect the secure folder function
                    iUSBFunction = 3;
                    // Both arguments are set to 3 for this open; the second btUSBGetSetting then
                    // reads back what the device reports after it.
                    iUSBAllocSpace = 3;
                    //The connection as USB is tried.
                    ret = Bt.CommLib.Usb.btUSBOpen(iUSBFunction, iUSBAllocSpace);

                    //Error judgement
                    if (ret != 0)
                    {
                        sRetVal = "btUSBOpen error ret[" + ret + "]";
                        MessageBox.Show(sRetVal, "Error");
                    }
                    else
                    {
                        //Setting information of USB connect (secure folder function) is acquired.
                        ret = Bt.CommLib.Usb.btUSBGetSetting(ref iEnableTmp, ref uiUSBFunctionTmp, ref uiUSBAllocSpaceTmp);

                        //Error judgement
                        if (ret != 0)
                        {
                            sRetVal = "btUSBGetSetting error ret[" + ret + "]";
                            MessageBox.Show(sRetVal, "Error");
                        }
                        else
                        {
                            //Enable/Disable
                            if (iEnableTmp == 1)
                            {
                                sRetValSub = "Enable";
                            }
                            else if (iEnableTmp == 0)
                            {
                                sRetValSub = "Disable";
                            }
                            sRetVal = "Enable/Disable:" + sRetValSub + "\r\n";
                            sRetVal = sRetVal + "Function:" + uiUSBFunctionTmp + "\r\n";
                            sRetVal = sRetVal + "Public storage:" + uiUSBAllocSpaceTmp + "\r\n";
                        }
                    }
                }

                //The connection of USB is disconnected.
                ret = Bt.CommLib.Usb.btUSBClose();

                //Error judgement
                if (ret != 0)
                {
                    // This close runs on every path past the first read, whether or not the 3/3
                    // open succeeded, so the restore below always follows a close attempt.
                    sRetVal = "btUSBClose error ret[" + ret + "]";
                    MessageBox.Show(sRetVal, "Error");
                }

                //The connection as USB is tried again.
                iUSBFunction = uiUSBFunction;
                iUSBAllocSpace = uiUSBAllocSpace;
                ret = Bt.CommLib.Usb.btUSBOpen(iUSBFunction, iUSBAllocSpace);

                //Error judgement
                if (ret != 0)
                {
                    sRetVal = "btUSBOpen error ret[" + ret + "]";
                    MessageBox.Show(sRetVal, "Error");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// USB status is confirmed.
        /// </summary>
        /// <returns></returns>
        public static int checkUsbStatus()
        {
            int ret = 0;
            string sRetVal = "";
            string sRetValSub = "";
            int iStatus = 0;

            try
            {
                //USB connection status of host device is acquired.
                ret = Bt.CommLib.Usb.btUSBGetConnectStatus(ref iStatus);

                //Error judgement
                if (ret != 0)
                {
                    sRetVal = "btUSBGetConnectStatus error ret[" + ret + "]";
                    // A failed query returns 0, the same value a reported status of 0 yields.
                    return 0;
                }

                if (iStatus == 1)
                {
                    sRetValSub = "Communication is possible.";
                }
                else if (iStatus == 0)
                {
                    sRetValSub = "Communication is not possible.";
                }

                sRetVal = sRetValSub + "\r\n";
            }
            catch (Exception ex)
            {
            }
            // The caller gets the raw status from the library; an exception before it is set
            // leaves 0.
            return iStatus;
        }

        /// <summary>
		/// Waiting for data from the host device.
		/// </summary>
		public static int listen(string logFile)
        {
            int ret = 0;

            try
            {
                // The log file name goes in as a StringBuilder, followed by the arguments 10 and
                // 8. The library's return code is handed back unchanged, and an exception leaves
                // 0.
                ret = Bt.CommLib.KProtocol.btCommListen(10, 8, new StringBuilder(logFile));
            }
            catch (Exception ex)
            {
            }
            return ret;
        }


        /// <summary>
		/// Wait for the connection from the host.
		/// </summary>
		/// <returns></returns>
		public static int connect(uint timeout)
        {
            int ret = 0;

            try
            {
                // The caller's timeout goes straight to the library. A nonzero code is logged and
                // returned; if the call throws, the exception is logged and ret stays 0.
                ret = Bt.CommLib.KProtocol.btCommConnect(timeout, 8);

                //Error judgement
                if (ret != 0)
                {
                    logger.Log("btCommConnect error ret[" + ret + "]");
                    return ret;
                }
            }
            catch (Exception e)
            {
                logger.Log(e.ToString());
            }

            return ret;
        }

        public static int disconnect(uint timeout)
        {
            int ret = 0;

            try
            {
                // Same pattern as connect: nonzero codes are logged and returned as they are.
                ret = Bt.CommLib.KProtocol.btCommDisconnect(timeout, 8);

                //Error judgement
                if (ret != 0)
                {
                    logger.Log("btCommDisconnect error ret[" + ret + "]");
                    return ret;
                }
            }
            catch (Exception e)
            {
                logger.Log(e.ToString());
            }

            return ret;
        }

        /// <summary>
        ///  File transmission - receive
        /// </summary>
        /// <returns></returns>
        public static bool downloadFile(string local, string remote )
        {
            bool downloadedFlag = false;

            // The library takes paths as StringBuilder. Here local is the destination and remote
            // the source on the host.
            StringBuilder BtLocalFile = new StringBuilder(local); //Reception destination file
            StringBuilder BtHostFile = new StringBuilder(remote); //Transfer source file

            try
            {
                logger.Log(string.Format("download file: local=>{0},remote=>{1}", local, remote));
                
                // The host path is passed before the local path, the opposite of this method's
                // parameter order.
                Int32 ret = Bt.CommLib.KProtocol.btCommGetFile(BtHostFile, BtLocalFile, 10/*Seconds*/, 8);

                if (ret != 0)
                {
                    logger.Log("btCommGetFile error ret[" + ret + "]");
                    return false;
                }
                // MessageBox.Show is modal, so the method does not return true until the user
                // dismisses the notice.
                MessageBox.Show("file downloaded");
                downloadedFlag = true;
            }
            catch (Exception e)
            {
                logger.Log(e.ToString());
            }

            // False on a nonzero return or any exception; true only after the message box.
            return downloadedFlag;
        }


        /// <summary>
        /// File transmission - send
        /// </summary>
        /// <returns></returns>
        public static bool uploadFile(string local, string remote, bool overWrite, bool createFolder)
        {
            bool uploaded = false;

            // Here local is the source sent to the host and remote the destination, the reverse of
            // the roles these parameter names have in downloadFile.
            StringBuilder HtTransmitFile = new StringBuilder(local); //Transfer source file
            StringBuilder HtLocalFile = new StringBuilder(remote); //Reception destination file

            try
            {
                logger.Log(string.Format( "upload file: local=>{0},remote=>{1},overWrite=>{2},createFolder=>{3}",local, remote, overWrite,createFolder));
                
                // overWrite and createFolder go to the library unchanged, followed by the same
                // 10-second timeout used for downloads.
                Int32 ret = Bt.CommLib.KProtocol.btCommPutFile(HtTransmitFile, HtLocalFile,
                   overWrite, createFolder, 10/*Seconds*/, 8);
                //Error judgement
                if (ret != 0)
                {
                    logger.Log("btCommPutFile error ret[" + ret + "]");
                    // uploaded is still false at this point.
                    return uploaded;
                }
                logger.Log("file uploaded");               
                uploaded = true;
            }
            catch (Exception e)
            {
                logger.Log(e.ToString());
            }

            return uploaded;
        }

        //COM send/receive
        public static void COMSend()
        {
            string StrRet = "";

            System.IO.Ports.SerialPort comm = new System.IO.Ports.SerialPort();
            try
            {
                //Communication condition setting(data can be set from WBT)
                comm.PortName = "COM1";     //Port name
                // Fixed settings of COM1 at 9600 baud, 8 data bits, no parity and one stop bit;
                // the other end must match them.
                comm.BaudRate = 9600;       //Baudrate
                comm.Parity = System.IO.Ports.Parity.None;   //Parity
                comm.DataBits = 8;          //Data bit
                comm.StopBits = System.IO.Ports.StopBits.One;

                //COM open
                comm.Open();

                //Data to be send is assigned by byte.
                string sData = "Hello!!";
                // Code page 932 both encodes the sent text and decodes the reply, so the terminal
                // should use the same encoding.
                byte[] writeBuffer = Encoding.GetEncoding(932).GetBytes(sData);

                //Data send(data length)
                comm.Write(writeBuffer, 0, writeBuffer.GetLength(0));

                StrRet = "Data to transmit:" + sData + "\r\n";
                StrRet = StrRet + "Input data with serial port communication terminal and then press OK.";
                // The modal message box is the only wait, so only data typed before OK is pressed
                // gets read.
                MessageBox.Show(StrRet, "Virtual COM communication");

                //Received data is assigned by byte.
                byte[] readBuffer = new byte[comm.BytesToRead];

                //Data reception (length of data to be received is specified)
                comm.Read(readBuffer, 0, readBuffer.GetLength(0));

                //Received bytes are converted to a string
                StrRet = "Received data:" + Encoding.GetEncoding(932).GetString(readBuffer, 0, readBuffer.Length);
                // readBuffer was sized from BytesToRead at that moment, so bytes arriving later
                // are not read. With nothing buffered, the array is empty and the message shows
                // only the label.
                MessageBox.Show(StrRet, "Virtual COM communication");

                //COM close
                comm.Close();
            }
            catch (Exception e)
            {
            }
        }

    }
}
