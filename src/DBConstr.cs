/*
 * Builds a SQL Server style connection string from the first row of a CSV settings file. As a side
 * effect, it stores that row's first column as the device number on the login form instance. Any
 * failure while reading the columns gives an empty string.
 */
using System;
using System.Collections.Generic;

namespace LanveLin
{
    public class DBConstr
    {
        /// <summary>
        /// รับค่าในการ connect 
        /// </summary>
        public static String settingDB()
        {

            string path = "\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\Settings.csv";

            List<List<string>> csvRead = new List<List<string>>();

            // Every row is read into the list, but only row 0 is used and later rows are ignored.
            using (CsvReadWrite.CsvReader reader = new CsvReadWrite.CsvReader(path))
            {
                List<string> csvRow = null;
                while ((csvRow = reader.ReadRow()) != null)
                {
                    csvRead.Add(csvRow);
                }

                // A missing row, fewer than six columns, or no login form instance throws inside
                // this block and turns into the empty-string result.
                try
                {
                    string ip = csvRead[0][1].Replace("\r", "");//ip
                    string db_ = csvRead[0][2].Replace("\r", "");//db
                    string user = csvRead[0][3].Replace("\r", "");//user
                    string pass = csvRead[0][4].Replace("\r", "");//pass
                    string outimeConnect = csvRead[0][5].Replace("\r", "");//OutimeConnect

                    FrmLogin._Form_LoginInstance.DevNO = csvRead[0][0].Replace("\r", ""); //Device No.

                    string connetionStr = "Server=" + ip + ";UID=" + user + ";PASSWORD=" + pass + ";database=" + db_ + ";Connect Timeout=" + outimeConnect + ";";

                    return connetionStr;

                }
                catch (Exception)
                {
                    return "";
                }
            }
            
        }
    }
}
