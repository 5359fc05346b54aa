/*
 * Moves scanned kanban items to a new stock location. The first scan must be a location that
 * sp_get_location returns rows for; it fills the read-only location box. Every later scan is read
 * as a pipe-separated kanban label, checked with sp_get_Stock_Change_table and, if new, added to
 * lstTable, which the grid shows through a fresh BindingList, with a running total in lblQtyAll.
 * Confirm writes each row with sp_update_change_stock and returns to the stock menu, while Back
 * returns without writing. The connection string and user name come from static members of
 * FrmLogin, so the login form must have run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;



namespace LanveLin
{
    using Bt.LibDef;   //import for pinvoke definition
    using Bt.SysLib;   //import for system functions
    
    public partial class FrmChangeLocation : Form
    {
        public FrmChangeLocation()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTable) { AllowNew = false };
            InitialDataGrid();
            btScanLib = BtScanLib.getInstance();//scanner lib
            // The scan handler is attached here and detached on every way out of the screen, and
            // also while the quantity dialog is open, so a scan never reaches this form after it
            // closes.
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);//event for read barcode
            btScanLib.Debug = false;//set alert message
            btScanLib.Enable();
            KeyDown += new KeyEventHandler(FrmChangeLocation_KeyDown);
            // A KeyDown goes to the control that has the focus, so each focusable control is wired
            // to the same handler to keep F1 and F4 working wherever the focus is.
            this.btnBack.KeyDown += new KeyEventHandler(FrmChangeLocation_KeyDown);
            this.btnConfirm.KeyDown += new KeyEventHandler(FrmChangeLocation_KeyDown);
            this.txtNewLocation.KeyDown += new KeyEventHandler(FrmChangeLocation_KeyDown);
            this.dataGrid1.KeyDown += new KeyEventHandler(FrmChangeLocation_KeyDown);
        }
        /// <summary>
        /// Set on load to the folder holding the first module of this assembly; nothing shown here
        /// reads it.
        /// </summary>
        public string AppPath = "";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The rows listed on screen; every BindingList given to the grid wraps this list, and
        /// confirm removes rows from it as they are written.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// Set on load so other forms can reach this screen through the static field.
        /// </summary>
        public static FrmChangeLocation _Form_ChangeLocationInstance;
        /// <summary>
        /// The code, part and serial of the first row added; they are set only when the list is
        /// empty.
        /// </summary>
        string sysKanbanCode = "";
        string sysKanbanPart = "";
        string sysKanbanSerial = "";
        /// <summary>
        /// Number of the last row added, kept as text; it starts at "1" on the first row and goes
        /// up by one for each later row.
        /// </summary>
        string sysRow = "";
        public List<List<string>> tableList;
        private BtScanLib btScanLib;//scanner
        private void FrmChangeLocation_Load(object sender, EventArgs e)
        {
            // A 240-pixel-wide screen is taken as QVGA, and the layout, drawn for VGA, is scaled
            // down to fit it.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            MaximizeBox = !MaximizeBox;
            MinimizeBox = !MinimizeBox;
            _Form_ChangeLocationInstance = this;
            // The folder is cut at the last backslash, so a module at "\A\B.exe" gives "\A".
            String PathSource = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            Int32 nTemp = PathSource.LastIndexOf("\\");
            AppPath = PathSource.Substring(0, nTemp);
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
        }
        /// <summary>
        /// Returns 1 when the procedure gives at least one row for the location, 2 when it gives
        /// none, and 3 on any exception, such as a failed connection.
        /// </summary>
        private int CheckLocationScan(string location)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                DataSet dataSet = new DataSet();

                DataTable dt;

                string query;
                query = "EXEC sp_get_location @location = @location";
                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                command.Connection = conn;
                command.CommandText = query;
                command.CommandType = System.Data.CommandType.Text;
                // A null location is sent as an empty string, because a null parameter value would
                // not be passed to SQL Server.
                command.Parameters.Add(new SqlParameter("@location", (object)location ?? ""));
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(dataSet);
                conn.Close();
                // Only the first result set is looked at; its row count alone decides the result.
                dt = dataSet.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception exc)
            {
                conn.Close();
                return 3;
            }
        }
        /// <summary>
        /// Sets the grid's column layout; it is called again after each rebind so the columns keep
        /// this layout.
        /// </summary>
        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The style maps only to a source whose type name matches, and this gives the name of
            // the BindingList type that the grid is bound to, so the style takes effect.
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;
            // Columns are 25, 70, 60 and 45 pixels wide, about 200 in all, and each MappingName
            // must match a property name of DisplayTable.
            DataGridTextBoxColumn TextCol0 = new DataGridTextBoxColumn();
            TextCol0.Width = 25;
            TextCol0.MappingName = "DRow";
            TextCol0.HeaderText = "#";
            ts1.GridColumnStyles.Add(TextCol0);
           
            DataGridTextBoxColumn TextCol1 = new DataGridTextBoxColumn();
            TextCol1.Width = 70;
            TextCol1.MappingName = "Partno";
            TextCol1.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(TextCol1);

            DataGridTextBoxColumn TextCol2 = new DataGridTextBoxColumn();
            TextCol2.Width = 60;
            TextCol2.MappingName = "serialNo";
            TextCol2.HeaderText = "Serial";
            ts1.GridColumnStyles.Add(TextCol2);
            DataGridTextBoxColumn TextCol3 = new DataGridTextBoxColumn();
            TextCol3.Width = 45;
            TextCol3.MappingName = "qtySerial";
            TextCol3.HeaderText = "Qty";
            ts1.GridColumnStyles.Add(TextCol3);
            
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(ts1);
        }
        /// <summary>
        /// Packs the status and the quantity into one string: "1" followed by the qty column of the
        /// first row, "2" when no row is found, or "3" on any exception; a qty of 7 gives "17".
        /// </summary>
        private string CheckStockScan(string PartNo, string serial)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                DataSet dataSet = new DataSet();

                DataTable dt;

                string query;
                string qty = "";
                query = "EXEC sp_get_Stock_Change_table @partNo = @partNo , @serial = @serial";
                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                command.Connection = conn;
                command.CommandText = query;
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.Add(new SqlParameter("@partNo", (object)PartNo ?? ""));
                command.Parameters.Add(new SqlParameter("@serial", (object)serial ?? ""));
                dataAdapter.SelectCommand = command;
                dataAdapter.Fill(dataSet);
                conn.Close();
                dt = dataSet.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Only the first row's qty is used when the procedure returns more than one
                    // row.
                    qty = dt.Rows[0]["qty"].ToString();
                    return "1" + qty;
                }
                else
                {
                    return "2";
                }
            }
            catch (Exception exc)
            {
                conn.Close();
                return "3";
            }
        }
        /// <summary>
        /// The location box decides the phase: while it is empty a scan is taken as a location, and
        /// once it is filled every scan is taken as a kanban label.
        /// </summary>
        void btScanLib_OnScan(string result)//read barcode
        {
            if (txtNewLocation.Text == "")
            {
                string readValue = result;
                int checkResult = CheckLocationScan(readValue);
                if (checkResult == 1)
                {
                    txtNewLocation.Text = result;
                }
                else if (checkResult == 2)
                {
                    WarningErr1 w = new WarningErr1("Scan Location Incorrect");
                    w.ShowDialog();
                }
                else if (checkResult == 3)
                {
                    WarningErr1 w = new WarningErr1("Error Database Connection");
                    w.ShowDialog();
                }
            }
            else
            {
                string value = result;
                // A label must split into exactly six fields: tag code, action, status, part no,
                // qty and source, the source being used as the serial.
                string[] words = value.Split('|');
                string sysTagCode = "";
                string sysAction = "";
                string sysStatus = "";
                string sysPartNo = "";
                string sysQtyKanban = "0";
                string sysSource = "";
                int sysRunRow = 0;
                Boolean flagDup = false;
                string currentQty = "0";
                string sumQty = "0";

                if (words.Length == 6) //0|1|0|S-EI0C02RM17756-003|7|010-175
                {
                    sysTagCode = words[0];
                    sysAction = words[1];
                    sysStatus = words[2];
                    sysPartNo = words[3];
                    sysQtyKanban = words[4];
                    sysSource = words[5];
                    // Status "2" blanks the quantity offered in the dialog.
                    if (sysStatus == "2")
                    {
                        sysQtyKanban = "";
                    }

                    // FrmLogin.strQty is the shared slot through which the quantity goes into
                    // FrmInputQty and comes back out.
                    FrmLogin.strQty = sysQtyKanban;
                    // Scanning is turned off while the modal dialog is open, so a scan then cannot
                    // start a second pass through this handler, and it is turned on again after
                    // the dialog closes.
                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                    btScanLib.Disable();
                    FrmInputQty frmInputForm = new FrmInputQty(sysQtyKanban);
                    frmInputForm.ShowDialog();
                    btScanLib = BtScanLib.getInstance();//scanner lib
                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);//event for read barcode
                    btScanLib.Debug = false;//set alert message
                    btScanLib.Enable();
                    sysQtyKanban = FrmLogin.strQty;
                    if (sysQtyKanban == "")
                    {
                        sysQtyKanban = "0";
                    }
                    try
                    {
                        string checkResult = CheckStockScan(sysPartNo, sysSource);
                        // The first character is the status code: "17" gives "1", and the rest,
                        // "7", becomes currentQty.
                        if (checkResult.Substring(0, 1) == "1")
                        {
                            currentQty = checkResult.Substring(1, checkResult.Length - 1);
                        }
                        else if (checkResult.Substring(0, 1) == "2")
                        {
                            WarningErr1 w = new WarningErr1("Scan Kanban Incorrect");
                            w.ShowDialog();
                            return;
                        }
                        else if (checkResult.Substring(0, 1) == "3")
                        {
                            WarningErr1 w = new WarningErr1("Error Database Connection");
                            w.ShowDialog(); 
                            return;
                        }
                        // The first row is added whatever its tag code, and the total shown is
                        // just its quantity.
                        if (lstTable.Count == 0)  //ข้อมูลตารางรับเข้า เป็นศูนย์
                        {
                            sysKanbanCode = sysTagCode;
                            sysKanbanPart = sysPartNo;
                            sysKanbanSerial = sysSource;
                            sysRow = "1";
                            lblQtyAll.Text = currentQty;
                            lstTable.Add(new DisplayTable
                            {
                                Partno = sysPartNo,
                                DRow = sysRow,
                                serialNo = sysSource,
                                qtySerial = currentQty,
                            }); //Add row in dataTable;  
                            BindingList<DisplayTable> bindingList = new BindingList<DisplayTable>(lstTable);
                            dataGrid1.DataSource = bindingList;
                            // The columns are styled again because a new list object was bound.
                            InitialDataGrid();
                            dataGrid1.Focus();
                        }
                        else
                        {
                            sumQty = "0";
                            // One pass sums the quantities of the rows already listed and checks
                            // whether the scanned serial is among them; Convert.ToDecimal throws
                            // on a non-numeric qty, and the empty catch below then drops the scan.
                            foreach (DisplayTable obj in lstTable)
                            {
                                if (obj.serialNo == sysSource)    //เช็คข้อมูลซ้ำ
                                {
                                    flagDup = true;
                                }
                                sumQty = (Convert.ToDecimal(sumQty) + Convert.ToDecimal(obj.qtySerial)).ToString();

                            }
                            // A repeated serial is ignored without any message, so the same label
                            // cannot be listed twice.
                            if (flagDup == true)
                            {
                                return;
                            }
                            // After the first row, only labels whose tag code is "1" are added;
                            // other codes are dropped without a message.
                            if (sysTagCode != "1")  // ไม่ใช่รหัสเริ่มต้น
                            {
                                return;
                            }
                            sysRunRow = Convert.ToInt32(sysRow) + 1;
                            sysRow = sysRunRow.ToString();
                            // With rows of 5 and 7 already listed and a scan of 3, the total shown
                            // goes from 12 to 15.
                            sumQty = (Convert.ToDecimal(sumQty) + Convert.ToDecimal(currentQty)).ToString();
                            lblQtyAll.Text = sumQty;
                            lstTable.Add(new DisplayTable
                            {
                                Partno = sysPartNo,
                                DRow = sysRow,
                                serialNo = sysSource,
                                qtySerial = currentQty,
                            }); //Add row in dataTable;  
                            BindingList<DisplayTable> bindingList = new BindingList<DisplayTable>(lstTable);
                            dataGrid1.DataSource = bindingList;
                            //datagrid
                            InitialDataGrid();
                            if (lstTable.Count > 0)
                            {
                                // The selection moves to the new last row so the latest scan is in
                                // view.
                                dataGrid1.CurrentRowIndex = lstTable.Count - 1;
                            }
                            dataGrid1.Focus();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Any scan that does not split into six fields lands here; the list is left as
                    // it was and the focus goes back to its last row.
                    WarningErr1 w = new WarningErr1("Kanban Format Incorrect");
                    w.ShowDialog();
                    if (lstTable.Count > 0)
                    {
                        dataGrid1.CurrentRowIndex = lstTable.Count - 1;
                    }
                    dataGrid1.Focus();
                }
            }
            
            
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The handler is detached and the scanner turned off before leaving, so no scan
            // reaches this form once it is closed.
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            // The menu form is shown through its static instance, which must already exist.
            FrmStockMenu._Form_StockMenuInstance.Show();
            this.Close();
        }
        void FrmChangeLocation_KeyDown(object sender, KeyEventArgs e)
        {
            // The key name is compared as text; F1 and F4 match the labels drawn under the Back
            // and Confirm buttons.
            string key = e.KeyCode.ToString();
            switch (key)
            {
                case "F1":
                    btnBack_Click(sender, e);
                    break;
                case "F4":
                    btnConfirm_Click(sender, e);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Moves every listed item to the scanned location, one stored-procedure call per row, then
        /// returns to the menu. A failed row stops the confirm with "Error Database Connection"
        /// and the screen stays open with the items not yet moved.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // With nothing listed the confirm does nothing but warn, and the screen stays open.
            if (lstTable.Count == 0)
            {
                WarningErr1 w = new WarningErr1("Empty Data ");
                w.ShowDialog();
                dataGrid1.Focus();
            }
            else
            {
                // The loop runs over a copy, because rows are removed from lstTable inside it and
                // changing a list while a foreach runs over it would throw.
                foreach (DisplayTable obj in lstTable.ToArray())
                {
                    if (UpdateStockTracking(obj.Partno, txtNewLocation.Text, obj.serialNo, obj.qtySerial) == 3)
                    {
                        // Items already moved have left the list, so a confirm again moves only
                        // the rest.
                        dataGrid1.DataSource = new BindingList<DisplayTable>(lstTable) { AllowNew = false };
                        InitialDataGrid();
                        WarningErr1 err = new WarningErr1("Error Database Connection ");
                        err.ShowDialog();
                        dataGrid1.Focus();
                        return;
                    }
                    // A row leaves the list only after its update has run without an exception.
                    lstTable.Remove(obj);
                }
                // This point is reached only when every row was written; scanning then stops
                // before the form closes, as on Back.
                WarningErr2 w = new WarningErr2("Data registration", "completed", "Green");
                w.ShowDialog();
                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                btScanLib.Disable();
                FrmStockMenu._Form_StockMenuInstance.Show();
                this.Close();
                
            }
                           
        }
        /// <summary>
        /// Runs sp_update_change_stock for one item, recording the logged-in user. Returns 1 when
        /// the call ran and 3 on any exception, including a qty string that is not a decimal.
        /// </summary>
        private int UpdateStockTracking(string partNo, string locationId, string serial, string quantity)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                DataSet dataSet = new DataSet();

                string query;
                // The quantity is turned into a decimal before any connection is opened, so "7"
                // becomes 7, and text that is not a number throws and gives 3 without touching the
                // database.
                decimal quantityInt = Convert.ToDecimal(quantity);
                query = "EXEC sp_update_change_stock @partNo = @partNo , @locationId = @locationId , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId";
                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                command.Connection = conn;
                command.CommandText = query;
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.Add(new SqlParameter("@partNo", (object)partNo ?? ""));
                command.Parameters.Add(new SqlParameter("@locationId", (object)locationId ?? ""));
                command.Parameters.Add(new SqlParameter("@serial", (object)serial ?? ""));
                command.Parameters.Add(new SqlParameter("@qtySerial", quantityInt));
                command.Parameters.Add(new SqlParameter("@userId", (object)FrmLogin._Form_LoginInstance.userName ?? ""));
                // The connection is opened only after all five parameters are set, and it is
                // closed again straight after the one command has run.
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
                conn = null;
                return 1;
            }
            catch (Exception exc)
            {
                conn.Close();
                return 3;
            }
        }

        
    }
}
