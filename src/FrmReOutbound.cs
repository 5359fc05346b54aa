/*
 * Builds a handheld scanning screen that collects kanban labels into a list, checks each one
 * against the database and writes the accepted ones as outbound records. Each scan splits the
 * label and asks sp_get_Inbound_part_ReOutbound for the available quantity. The operator then
 * enters a quantity in a modal dialog, and the label is checked for kanban status, duplicate
 * serial, and part and kanban code against the first row before an OK or NG row is appended to
 * lstTableStore. SetTable copies one ten-row page of that list into lstTableShow, which the grid
 * shows, and sets the ten colored status labels beside the grid rows. Confirm refuses a list
 * holding any NG row; otherwise it writes each OK row through sp_update_Outbound and
 * sp_update_status_kanban_HT and removes it from the list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LanveLin
{
    public partial class FrmReOutbound : Form
    {
        /// <summary>
        /// Set in the Load handler to the folder part of the running module's path.
        /// </summary>
        public string AppPath = "";

        // Variable 
        private BtScanLib btScanLib;
        /// <summary>
        /// Set to this form in the Load handler, so other code has a static handle to the open
        /// screen.
        /// </summary>
        public static FrmReOutbound _Form_ReOutboundInstance;
        public List<List<string>> tableList;
        /// <summary>
        /// Every scanned row in scan order, OK and NG alike; the source for paging, totals, delete
        /// and confirm.
        /// </summary>
        private List<DisplayTable> lstTableStore = new List<DisplayTable>();
        /// <summary>
        /// Only the rows of the current page, rebuilt by SetTable and wrapped in a BindingList for
        /// the grid. Its copies carry only the display columns, not the kanban code, class or
        /// remainder.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Scratch list used while renumbering the rows after a single-row delete.
        /// </summary>
        private List<DisplayTable> lstTableTemp = new List<DisplayTable>();

        /// <summary>
        /// Kanban code, part and serial of the first row of a batch, captured while lstTableStore
        /// is empty; a later scan with another part or code becomes an NG row.
        /// </summary>
        private string sysKanbanCodeStore = "";
        private string sysKanbanPart = "";
        private string sysKanbanSerial = "";
        /// <summary>
        /// Row number, kept as text, given to the latest scanned row. It is set to "1" when a batch
        /// starts, and for each row a later scan adds it is parsed, incremented and stored back.
        /// </summary>
        private string sysRow = "";
        bool scanSotre = true;

        /// <summary>
        /// Zero-based inclusive indexes into lstTableStore of the page on screen, kept ten apart; 0
        /// to 9 is the first page.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 9;



        /// <summary>
        /// Available quantity returned by the inbound lookup for the last scanned label; the
        /// entered quantity may not exceed it. CheckInboundScan sets it to 0 before each query.
        /// </summary>
        public decimal qtyReOutboung = 0;

        /// <summary>
        /// Creates the controls, binds an empty list, applies the grid column styles, takes the
        /// shared scanner instance and starts listening for scans.
        /// </summary>
        public FrmReOutbound()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dgStoreKanban.DataSource = new BindingList<DisplayTable>(lstTableShow) { AllowNew = false };
            // The table style gives the grid its five mapped columns with headers and widths
            // instead of a default layout.
            InitialDataGridStoreKanban();
            // Open Scanner
            btScanLib = BtScanLib.getInstance();
            // From here on each scanned label arrives in btScanLib_OnScan.
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            btScanLib.Enable();

            // KeyDown Capture
            this.KeyDown += FrmReOutbound_KeyDown;
            // F1 to F4 act as the four buttons. The same key handler is attached to each control
            // that can hold the focus, so the keys work wherever the focus is.
            btnBack.KeyDown += FrmReOutbound_KeyDown;
            btnDelete.KeyDown += FrmReOutbound_KeyDown;
            btnAllDelete.KeyDown += FrmReOutbound_KeyDown;
            btnConfirm.KeyDown += FrmReOutbound_KeyDown;
            dgStoreKanban.KeyDown += FrmReOutbound_KeyDown;
            btnBackPage.KeyDown += FrmReOutbound_KeyDown;
            btnNextPage.KeyDown += FrmReOutbound_KeyDown;

        }

        /// <summary>
        /// Adjusts the layout for small screens, shows the logged-in user, and resets paging, the
        /// status labels and the quantity before any scan.
        /// </summary>
        private void FrmReOutbound_Load(object sender, EventArgs e)
        {
            // A primary screen 240 pixels wide gets the layout rescaled through
            // resolution.ScreenSize.VGAtoQVGA.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Each flag is flipped from its current value rather than set to a fixed one.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_ReOutboundInstance = this;
            // For a module path such as \Apps\Scan\app.exe, LastIndexOf finds the final backslash
            // and Substring keeps \Apps\Scan.
            string strExeFilePath = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int pos = strExeFilePath.LastIndexOf("\\");
            AppPath = strExeFilePath.Substring(0, pos);
            // Reads the user name from the login form's static instance, so that form must already
            // exist.
            lblUser.Text = "User : " + LanveLin.FrmLogin._Form_LoginInstance.userName;
            RowStart = 0;
            RowEnd = 9;
            // All ten labels stay hidden until SetTable shows one for each listed row on the page.
            lblStaus1.Visible = false;
            lblStaus2.Visible = false;
            lblStaus3.Visible = false;
            lblStaus4.Visible = false;
            lblStaus5.Visible = false;
            lblStaus6.Visible = false;
            lblStaus7.Visible = false;
            lblStaus8.Visible = false;
            lblStaus9.Visible = false;
            lblStaus10.Visible = false;
            // Paging starts disabled; SetTable turns it on once more than ten rows exist.
            btnNextPage.Enabled = false;
            btnBackPage.Enabled = false;
            qtyReOutboung = 0;

        }

        /// <summary>
        /// Runs sp_get_Inbound_part_ReOutbound for one scanned label. It returns 4, with
        /// qtyReOutboung set from the first row's qty column, when any row comes back; 2 when no
        /// row comes back; and 3 when anything throws, including a failed connection or a qty value
        /// that cannot be converted.
        /// </summary>
        private int CheckInboundScan(string partNo, string kanbanSerialNo, decimal qtyScan, string kanbanCode, string kanbanClass, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                // Cleared first, so a failed or empty lookup never leaves an earlier label's
                // quantity in place.
                qtyReOutboung = 0;
                tableList = new List<List<string>>();
                //==============================================================
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                //==============================================================

                // to open database

                string strSP = "EXEC sp_get_Inbound_part_ReOutbound @partNo = @partNo , @serialNo = @serialNo"
                    + " , @qtyScan = @qtyScan , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass"
                    + " , @remainderClass = @remainderClass";

                // The connection string comes from the login form's static field.
                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSP;
                cmd.CommandType = System.Data.CommandType.Text;
                // The values go in as SQL parameters; the command text only names them.
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(new SqlParameter("@qtyScan", qtyScan));
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));
                adapter.SelectCommand = cmd;
                // Fill runs the EXEC and loads the returned result sets; only the first table is
                // read.
                adapter.Fill(ds);
                ///////////////////////you can get your all datas here////////////////////

                DataTable dt1 = ds.Tables[0];
                // The row count is taken before the connection closes. The DataTable stays usable
                // afterwards because Fill has already copied the rows.
                int n = dt1.Rows.Count;

                adapter = null;
                conn.Close();
                conn = null;

                if (n > 0)
                {
                    // The qty column is read as text and converted. A null value becomes an empty
                    // string, whose conversion throws and is returned as 3.
                    qtyReOutboung = Convert.ToDecimal(dt1.Rows[0]["qty"].ToString());
                    return 4;//data found
                }
                else
                {
                    return 2;//data not found
                }

            }
            catch (Exception ex)
            {
                // conn is set to null after a normal close, so this only closes a connection left
                // open by a failure after Open.
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;//Connect database error
            }
        }

        /// <summary>
        /// Handles one scanned label. The text is split on '|' and must give exactly six fields. An
        /// accepted label adds one OK or NG row to lstTableStore. A database error, an inbound not
        /// found or an over-quantity entry adds nothing.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            string[] arrResult = result.Split('|');
            //EX : A|1|2|099-001-04106|222368|A18D247001
            string kanbanCodeStore = "";
            string kanbanClass = "";
            string kanbanRemainder = "";
            string partNo = "";
            string serialNo = "";
            string qty = "0";
            string statusScan = "";
            string qtyAll = "0";
            int statusGetInbound ;
            // A label with five or seven fields, or an empty scan, goes to the format warning at
            // the end.
            if (arrResult.Length == 6)
            {
                kanbanCodeStore = arrResult[0];
                kanbanClass = arrResult[1];
                kanbanRemainder = arrResult[2];
                partNo = arrResult[3];
                // By the code's indexes, field 0 is the kanban code, 1 the class, 2 the remainder,
                // 3 the part, 4 the quantity and 5 the serial.
                serialNo = arrResult[5];
                qty = arrResult[4];

                try
                {
                    // Convert.ToDecimal on a non-numeric quantity field throws FormatException,
                    // which is caught below as a format error.
                    statusGetInbound = CheckInboundScan(partNo, serialNo, Convert.ToDecimal(qty), kanbanCodeStore, kanbanClass, kanbanRemainder);

                    if (statusGetInbound == 4)
                    {
                        // The scanned quantity is replaced by the lookup's available quantity,
                        // which becomes the dialog's default.
                        qty = qtyReOutboung.ToString();
                        // For remainder class "2" the dialog opens blank, so the operator must
                        // type the quantity.
                        if (kanbanRemainder == "2")
                        {
                            qty = "";
                        }
                        // FrmLogin.strQty is the shared slot between this form and the dialog: it
                        // is filled here and read back once ShowDialog returns.
                        LanveLin.FrmLogin.strQty = qty;
                        // While a modal dialog is open the handler is detached and the scanner
                        // disabled, so a scan cannot re-enter this method. After the dialog closes
                        // the instance is fetched again and the handler reattached. The
                        // FrmWarningLeader dialogs below use the same pattern.
                        btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Disable();
                        // The dialog receives the default quantity text; the entered value comes
                        // back through FrmLogin.strQty.
                        FrmInputQty frmInputQty = new FrmInputQty(qty);
                        frmInputQty.ShowDialog();
                        btScanLib = BtScanLib.getInstance();
                        btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Debug = false;
                        btScanLib.Enable();
                        qty = LanveLin.FrmLogin.strQty;
                        // A blank entry counts as zero, so a remainder-class "2" label left empty
                        // becomes "0".
                        if (qty == "")
                        {
                            qty = "0";
                        }
                        // Example: with 50 available, an entry of 60 raises the Over Inbound
                        // warning and the label is dropped; an entry of 50 or less continues.
                        if (Convert.ToDecimal(qty) > qtyReOutboung)
                        {
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Over Inbound ");
                            frmWarningErr1.ShowDialog();
                            // After each warning the grid's cursor goes back to the last visible
                            // row and the grid takes the focus; the same block closes each early
                            // return in this method.
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }
                    }
                    else if (statusGetInbound == 2)
                    {
                        btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Disable();
                        LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Inbound not found", "data","");
                        frmWarning.ShowDialog();
                        btScanLib = BtScanLib.getInstance();
                        btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Debug = false;
                        btScanLib.Enable();
                        if (lstTableShow.Count > 0)
                        {
                            dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        dgStoreKanban.Focus();
                        return;
                        //------------------------------------------------
                    }
                    else if (statusGetInbound == 3)
                    {
                        LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                        frmWarningErr1.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        dgStoreKanban.Focus();
                        return;
                    }


                    // The first row of a batch sets the reference code, part and serial that later
                    // scans are compared with, and it also fills the type label.
                    if (lstTableStore.Count == 0)
                    {
                        // Check Kanban Status
                        statusScan = "OK";
                        sysKanbanCodeStore = kanbanCodeStore;
                        sysKanbanPart = partNo;
                        sysKanbanSerial = serialNo;
                        // Numbering restarts at 1 for a new batch.
                        sysRow = "1";

                        // A first row that fails the status check is still added, as NG, before
                        // its warning is shown; only a database error (3) leaves it out.
                        int resultCheckStatusScan = CheckStatusScan(kanbanCodeStore, kanbanClass, partNo, serialNo, kanbanRemainder);
                        if (resultCheckStatusScan == 4 || resultCheckStatusScan == 2)
                        {
                            // Both a status other than "1" (4) and a missing kanban row (2) mark
                            // the row NG.
                            statusScan = "NG";
                        }
                        else if (resultCheckStatusScan == 3)
                        {
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }

                        lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore,kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                        // Mode 3 moves to the page holding the last row, so the new row is
                        // visible.
                        SetTable(3);
                        // The warning appears after the row is drawn, so the NG row is already on
                        // screen behind it.
                        if (resultCheckStatusScan == 4)
                        {
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Kanban status", "doesn't match","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        else if (resultCheckStatusScan == 2)
                        {
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Kanban Master","not found","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        //-----------------------------------  
                        lblQtyAll.Text = qty;
                        // Check Kanban name

                        string resultCheckTypeKanban = CheckTypeKanbanScan(sysKanbanCodeStore);
                        // CheckTypeKanbanScan returns the kanban name, "2" when no row matched, or
                        // "3" on a database error. On "2" the local checkTypeKanban table names
                        // the code instead: code "8" shows FG, and an unlisted code shows an empty
                        // label.
                        if (resultCheckTypeKanban == "2")
                        {
                            lblTypeStore.Text = checkTypeKanban(sysKanbanCodeStore);
                        }
                        else if (resultCheckTypeKanban == "3")
                        {
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }
                        else
                        {
                            // Any other return is taken as the name from the database.
                            lblTypeStore.Text = resultCheckTypeKanban;
                        }

                    }
                    else
                    {
                        // for loop to check duplicate serial number
                        bool duplicateSerial = false;
                        // The total is rebuilt from the listed rows on each scan. Only OK rows
                        // count, so NG rows never add to the total shown.
                        qtyAll = "0";
                        foreach (var item in lstTableStore)
                        {
                            // The loop continues after a match, so the OK total still covers every
                            // row.
                            if (item.serialNo == serialNo)
                            {
                                duplicateSerial = true;
                            }

                            // Calculate quantity
                            if (item.statusSerial == "OK")
                            {
                                qtyAll = (Convert.ToDecimal(qtyAll) + Convert.ToDecimal(item.qtySerial)).ToString();
                            }

                        }

                        // The checks run in this order and the first failure wins: duplicate
                        // serial, part different from the first row, kanban code different from
                        // the first row, then kanban status from the database. Each failure
                        // appends an NG row with the next number and shows its warning.
                        if (duplicateSerial)
                        {
                            // The NG row still gets the next number, so it shows in the list and
                            // can be deleted before confirming.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            statusScan = "NG";
                            // List 
                            lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                            SetTable(3);
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Duplicate scans of the", "same serial","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        else if (partNo != sysKanbanPart)
                        {
                            // Compared with the first row's part, not the previous row's.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            statusScan = "NG";
                            // List 
                            lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                            SetTable(3);
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("","","Different part no.");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        else if (kanbanCodeStore != sysKanbanCodeStore)
                        {
                            // Compared with the first row's kanban code, not the previous row's.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            statusScan = "NG";
                            // List 
                            lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                            SetTable(3);
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Different types of", "Kanban","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }

                        // The database status check runs only after the local checks pass, so a
                        // duplicate or mismatched label never reaches it here.
                        int resultCheckStatus = CheckStatusScan(kanbanCodeStore, kanbanClass, partNo, serialNo, kanbanRemainder);
                        if (resultCheckStatus == 4)
                        {
                            // Status 4 means a kanban row exists but its status is something other
                            // than "1".
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            statusScan = "NG";
                            // List 
                            lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                            SetTable(3);
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Kanban status", "doesn't match","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        else if (resultCheckStatus == 2)
                        {
                            // Status 2 means no kanban row was found for this label.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            statusScan = "NG";
                            // List 
                            lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                            SetTable(3);
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            LanveLin.FrmWarningLeader frmWarning = new FrmWarningLeader("Kanban Master", "not found","");
                            frmWarning.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                            //------------------------------------------------
                        }
                        else if (resultCheckStatus == 3)
                        {
                            // A database error here adds no row.
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }

                        // Example: existing OK rows of 10 and 15 give qtyAll 25 from the loop
                        // above; this label's 20 then makes it 45.
                        sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                        statusScan = "OK";
                          qtyAll = (Convert.ToDecimal(qtyAll) + Convert.ToDecimal(qty)).ToString();

                        lblQtyAll.Text = qtyAll;
                        lstTableStore.Add(new DisplayTable { Partno = partNo, DRow = sysRow, serialNo = serialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCodeStore, kanbanClass = kanbanClass, remainderClass = kanbanRemainder });
                        SetTable(3);

                    }
                }
                catch (FormatException)
                {
                    // Raised when the quantity field or the entered quantity is not a number,
                    // since Convert.ToDecimal throws FormatException for such text.
                    LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Kanban Format Incorrect");
                    frmWarningErr1.ShowDialog();
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                // Wrong field count: nothing is added.
                LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Kanban Format Incorrect");
                frmWarningErr1.ShowDialog();
                if (lstTableShow.Count > 0)
                {
                    dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                }
                dgStoreKanban.Focus();
                return;
            }
        }

        /// <summary>
        /// Runs sp_get_kanban_status. It returns 1 when the first row's status column is "1", 4
        /// when a row has any other status, 2 when no row comes back, and 3 on any exception.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo,string kanbanSerialNo, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                //==============================================================
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                //==============================================================

                // to open database




                string strSP = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass"
                    + " , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";

                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSP;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
                ///////////////////////you can get your all datas here////////////////////

                DataTable dt1 = ds.Tables[0];

                adapter = null;
                conn.Close();
                conn = null;

                // Only the first row's status text is compared, and it must equal "1" exactly.
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows[0]["status"].ToString() == "1")
                    {
                        return 1;//data found
                    }
                    else
                    {
                        return 4;//status not found
                    }
                }
                else
                {
                    return 2;//data not found
                }

            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;//connect db error
            }
        }

        /// <summary>
        /// Runs sp_get_kanban_code. It returns the first row's kanban_name, the string "2" when no
        /// row comes back, or "3" on any exception; callers tell these apart from a name by
        /// comparing the text.
        /// </summary>
        private string CheckTypeKanbanScan(string kanbanCode)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                //==============================================================
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                //==============================================================

                // to open database




                string strSP = "EXEC sp_get_kanban_code @kanbanCode = @kanbanCode";

                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSP;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
                ///////////////////////you can get your all datas here////////////////////

                DataTable dt1 = ds.Tables[0];

                adapter = null;
                conn.Close();
                conn = null;

                if (dt1.Rows.Count > 0)
                {
                    // Only the first row's kanban_name is used.
                    return dt1.Rows[0]["kanban_name"].ToString();//data found
                }
                else
                {
                    return "2";//data not found
                }

            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return "3";//connect db error
            }
        }


        /// <summary>
        /// Local names for the kanban codes "1" to "12", used when the database has no row for the
        /// code; any other code gives an empty string.
        /// </summary>
        private string checkTypeKanban(string kanbanCode)
        {
            switch (kanbanCode)
            {
                case "1":
                    return "Material";
                case "2":
                    return "Molding Shopping";
                case "3":
                    return "Molding FG Kanban";
                case "4":
                    return "Insert";
                case "5":
                    return "Process";
                case "6":
                    return "Supplier";
                case "7":
                    return "Shopping";
                case "8":
                    return "FG";
                case "9":
                    return "Lot card";
                case "10":
                    return "Customer";
                case "11":
                    return "Remainder";
                case "12":
                    return "Setup card";
                default:
                    return "";
            }
        }

        // Method Button
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Detaches the handler before closing, so scans stop reaching this form, and then
            // shows the menu form again.
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            // Relies on the outbound menu form's static instance having been set.
            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// The key name is compared as text, so only F1 to F4 do anything here.
        /// </summary>
        private void FrmReOutbound_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode.ToString())
            {
                case "F1":
                    btnBack_Click(sender, e);
                    break;
                case "F2":
                    btnDelete_Click(sender, e);
                    break;
                case "F3":
                    btnAllDelete_Click(sender, e);
                    break;
                case "F4":
                    btnConfirm_Click(sender, e);
                    break;
            }
        }
        /// <summary>
        /// Removes the row selected in the grid from lstTableStore, renumbers the rest from 1,
        /// recomputes the OK total and redraws on the last page.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted from an empty list, and the grid's current cell is not read.
            if (lstTableStore.Count == 0)
            {
                return;
            }
            int currentRow;
            // This index is within the shown page, not within the whole list.
            currentRow = dgStoreKanban.CurrentCell.RowNumber;
            if (currentRow == -1)
            {
                // When the grid reports no current row, the last shown row is used.
                currentRow = lstTableShow.Count - 1;
            }
            // Column 0 of the grid holds the row's overall position, so subtracting 1 gives its
            // index in lstTableStore. On the second page, for example, grid row 2 shows 13 and
            // removes index 12.
            lstTableStore.RemoveAt(Convert.ToInt32(dgStoreKanban[currentRow, 0].ToString()) - 1);


            // for change order number

            int n = 1;
            // Copies each remaining row into the scratch list with DRow set to its new position,
            // then copies them back, so the numbers run 1, 2, 3 with no gaps.
            lstTableTemp.Clear();
            foreach (var item in lstTableStore)
            {
                lstTableTemp.Add(new DisplayTable { Partno = item.Partno, DRow = n.ToString(), serialNo = item.serialNo, qtySerial = item.qtySerial, statusSerial = item.statusSerial, kanbanCode = item.kanbanCode, kanbanClass = item.kanbanClass, remainderClass = item.remainderClass });
                n++;
            }
            lstTableStore.Clear();
            foreach (var item in lstTableTemp)
            {
                lstTableStore.Add(new DisplayTable { Partno = item.Partno, DRow = item.DRow, serialNo = item.serialNo, qtySerial = item.qtySerial, statusSerial = item.statusSerial, kanbanCode = item.kanbanCode, kanbanClass = item.kanbanClass, remainderClass = item.remainderClass });
            }

            // Example: OK rows of 10 and 5 plus an NG row of 7 give a total of 15.
            string qtyAll = "0";
            foreach (var item in lstTableStore)
            {
                if (item.statusSerial == "OK")
                {
                    qtyAll = (Convert.ToDecimal(qtyAll) + Convert.ToDecimal(item.qtySerial)).ToString();
                }
            }
            // With the list empty, both header labels are cleared rather than showing 0.
            if (lstTableStore.Count == 0)
            {
                lblTypeStore.Text = string.Empty;
                lblQtyAll.Text = string.Empty;
            }
            else
            {
                lblQtyAll.Text = qtyAll;
            }
            // for fix problem scroll dataGrid error
            SetTable(3);

        }
        /// <summary>
        /// Clears every row and returns to page one. The reference part and code are replaced by
        /// the next scan, since that scan finds the list empty.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            // for clear all list
            lstTableStore.Clear();
            // Mode 0 resets the page to rows 0 to 9 before drawing.
            SetTable(0);

            lblQtyAll.Text = string.Empty;
            lblTypeStore.Text = string.Empty;
        }
        /// <summary>
        /// Saves the batch. It refuses an empty list or one holding any NG row, then writes each OK
        /// row and returns to the menu once every row is saved.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // for check empty data
            if (lstTableStore.Count == 0)
            {
                LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Empty Data ");
                frmWarningErr1.ShowDialog();
                if (lstTableShow.Count > 0)
                {
                    dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                }
                dgStoreKanban.Focus();
                return;
            }
            // One NG row blocks the whole batch; the operator has to delete it first.
            if (lstTableStore.Count > 0)
            {
                foreach (var item in lstTableStore)
                {
                    if (item.statusSerial == "NG")
                    {
                        // have some NG data can't for confirm
                        LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("NG Data ");
                        frmWarningErr1.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        dgStoreKanban.Focus();
                        return;
                    }
                }
            }

            int resultInsert;
            if (lstTableStore.Count > 0)
            {
                // ToArray takes a snapshot, so rows can be removed from lstTableStore inside the
                // loop without breaking the enumeration.
                foreach (var item in lstTableStore.ToArray())
                {
                    if (item.statusSerial == "OK")
                    {
                        // Each row gets its outbound insert and then its status update, one row at
                        // a time, with no shared transaction. A written row leaves the list, so a
                        // confirm after a failed call writes only the rows still listed.
                        resultInsert = InsertOutbound(item.Partno, item.serialNo, item.qtySerial, item.kanbanCode,item.kanbanClass,item.remainderClass);
                        // A failed insert returns before the status update for that row runs.
                        if (resultInsert == 3)
                        {
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }

                        // Each confirmed row has its status set with the value 0.
                        int result = UpdateStatusKanban(item.kanbanCode, item.kanbanClass, item.Partno, item.serialNo, 0, item.remainderClass);
                        // A failed status update returns after this row's insert has already run,
                        // with the row still in the list.
                        if (result == 3)
                        {
                            LanveLin.WarningErr1 frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }

                        // The saved row leaves the list and the grid is redrawn, so the grid
                        // shrinks as rows are written.
                        lstTableStore.Remove(item);
                        SetTable(3);
                    }
                }
            }
            // Reached only when no call returned 3; the scanner is then released and the form
            // closes.
            LanveLin.WarningErr2 frmWarningErr2 = new WarningErr2("Data registration", "completed", "Green");
            frmWarningErr2.ShowDialog();
            // Detaching the handler means the shared scanner instance no longer calls into this
            // form once it is closed.
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            this.Close();
        }



        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo,int status, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                // to open database
                //==============================================================
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                //==============================================================

                string strSP = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass"
                    + " , @partNo = @partNo , @serialNo = @serialNo , @userId = @userId"
                    + " , @status = @status , @remainderClass = @remainderClass";

                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSP;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                // The user name is read from the login form's static instance.
                cmd.Parameters.Add(new SqlParameter("@userId", LanveLin.FrmLogin._Form_LoginInstance.userName));
                cmd.Parameters.Add(new SqlParameter("@status", status));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));
                // No result set is read; the procedure runs only for its effect.
                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;
                return 1;
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;//connect db error
            }
        }

        /// <summary>
        /// Runs sp_update_Outbound for one row. It returns 1 when the command completes and 3 on
        /// any exception.
        /// </summary>
        private int InsertOutbound(string partNo, string serial, string quantity, string kanbanCode, string kanbanClass, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                //==============================================================
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                //==============================================================
                decimal quantityPackage = Convert.ToDecimal(quantity);

                // The quantity text was converted to decimal just above, inside the try, so a
                // non-numeric quantity also returns 3.
                string strSP = "EXEC sp_update_Outbound @partNo = @partNo , @serial = @serial , @qtySerial = @qtySerial"
                    + " , @userId = @userId , @kanbanCode = @kanbanCode"
                    + " , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";

                conn.ConnectionString = LanveLin.FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSP;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serial", serial));
                // Sent as a decimal, so the procedure receives a number rather than text.
                cmd.Parameters.Add(new SqlParameter("@qtySerial", quantityPackage));
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName));
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));
                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;
                return 1;
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;//Connect database error
            }
        }
        /// <summary>
        /// Builds the grid's single table style: five text columns bound by property name to
        /// DisplayTable, each sized as a fraction of a 445-pixel width.
        /// </summary>
        private void InitialDataGridStoreKanban()
        {
            int w = 445;

            dgStoreKanban.ColumnHeadersVisible = true;
            dgStoreKanban.RowHeadersVisible = false;
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // The mapping name must equal the bound list's type name, which for any BindingList<T>
            // is "BindingList`1". Without a match the grid falls back to its default columns.
            tableStyle.MappingName = new BindingList<DisplayTable>().GetType().Name;

            DataGridTextBoxColumn DRow = new DataGridTextBoxColumn();
            // Widths are truncated to whole pixels: 445 × 0.07 gives 31, × 0.12 gives 53, × 0.1
            // gives 44 and × 0.08 gives 35.
            DRow.Width = (int)(w * 0.07);
            DRow.MappingName = "DRow";
            DRow.HeaderText = "#";
            tableStyle.GridColumnStyles.Add(DRow);

            DataGridTextBoxColumn partno = new DataGridTextBoxColumn();
            partno.Width = (int)(w * 0.12);
            partno.MappingName = "Partno";
            partno.HeaderText = "Part no";
            tableStyle.GridColumnStyles.Add(partno);

            DataGridTextBoxColumn serial = new DataGridTextBoxColumn();
            serial.Width = (int)(w * 0.12);
            serial.MappingName = "serialNo";
            serial.HeaderText = "Serial";
            tableStyle.GridColumnStyles.Add(serial);


            DataGridTextBoxColumn quantity = new DataGridTextBoxColumn();
            quantity.Width = (int)(w * 0.1);
            quantity.MappingName = "qtySerial";
            quantity.HeaderText = "Qty";
            tableStyle.GridColumnStyles.Add(quantity);


            DataGridTextBoxColumn status = new DataGridTextBoxColumn();
            status.Width = (int)(w * 0.08);
            status.MappingName = "statusSerial";
            status.HeaderText = "Status";
            tableStyle.GridColumnStyles.Add(status);
            

            // Clearing first keeps a single style when this runs again after each rebind.
            dgStoreKanban.TableStyles.Clear();
            dgStoreKanban.TableStyles.Add(tableStyle);
        }


        /// <summary>
        /// Redraws the grid and status labels from lstTableStore for one page. A processStart of 0
        /// goes to the first page and 3 to the last page; any other value keeps RowStart and RowEnd
        /// as the caller set them.
        /// </summary>
        private void SetTable(int processStart)
        {
            // Hidden first, so labels for rows no longer on the page do not stay visible.
            lblStaus1.Visible = false;
            lblStaus2.Visible = false;
            lblStaus3.Visible = false;
            lblStaus4.Visible = false;
            lblStaus5.Visible = false;
            lblStaus6.Visible = false;
            lblStaus7.Visible = false;
            lblStaus8.Visible = false;
            lblStaus9.Visible = false;
            lblStaus10.Visible = false;
            //------------------------------------------

            lstTableShow.Clear();
            // Both paging buttons turn on together once there are more than ten rows, even on the
            // first or last page.
            if (lstTableStore.Count > 10)
            {
                btnNextPage.Enabled = true;
                btnBackPage.Enabled = true;
            }
            else
            {
                btnNextPage.Enabled = false;
                btnBackPage.Enabled = false;
            }

            // if Start form zero
            //  ==  Press all delete
            if (processStart == 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }
            // Start over index table
            // when delete last row oF PageDisplay
            if (RowStart > lstTableStore.Count - 1 && lstTableStore.Count > 0)
            {
                // Moves back a page when RowStart points past the end. With 11 rows on page 10 to
                // 19, deleting row 11 leaves 10 rows, so the page becomes 0 to 9.
                RowStart -= 10;
                RowEnd -= 10;
            }

            int maxPage = 0;
            // Mode 3 always recomputes the last page, so it overrides the step back above.
            if (processStart == 3)
            {
                // Example: 23 rows give 23 / 10 = 2 in integer division, the remainder of 3 adds a
                // page, so maxPage is 3 and the page is rows 20 to 29. 20 rows give 2 and rows 10
                // to 19.
                maxPage = Convert.ToInt32(Math.Ceiling((double)(lstTableStore.Count / 10)));
                if (lstTableStore.Count % 10 > 0)
                {
                    maxPage = maxPage + 1;
                }
                // With no rows maxPage is 0, giving RowStart -10 and RowEnd -1, so no row is
                // shown.
                RowStart = maxPage * 10 - 10;
                RowEnd = RowStart + 9;
            }

            // Rows are counted from 1; a row is on the page when its count lies between RowStart+1
            // and RowEnd+1.
            int startRow = 0;

            foreach (var item in lstTableStore)
            {
                startRow = startRow + 1;
                if (startRow >= RowStart + 1 && startRow <= RowEnd + 1)
                {
                    // The shown copy's DRow is its position in lstTableStore; btnDelete_Click
                    // relies on this to find the row.
                    lstTableShow.Add(new DisplayTable { Partno = item.Partno, DRow = startRow.ToString(), serialNo = item.serialNo, qtySerial = item.qtySerial, statusSerial = item.statusSerial });
                    // Maps the row to one of the ten labels beside the grid: row 13 uses label 3,
                    // and a multiple of 10 gives 0, which is taken as label 10.
                    int indexRow = startRow % 10;
                    string statuScan = item.statusSerial;
                    if (indexRow == 0)
                    {
                        indexRow = 10;
                    }

                    switch (indexRow)
                    {
                        case 1:
                            lblStaus1.Text = statuScan;
                            // OK shows green, NG shows red, and any other text resets the label to
                            // a white "-".
                            if (lblStaus1.Text == "OK")
                            {
                                lblStaus1.BackColor = System.Drawing.Color.Green;
                                lblStaus1.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus1.Text == "NG")
                            {
                                lblStaus1.BackColor = System.Drawing.Color.Red;
                                lblStaus1.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus1.Text = "-";
                                lblStaus1.BackColor = System.Drawing.Color.White;
                                lblStaus1.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus1.Visible = true;
                            break;
                        case 2:
                            lblStaus2.Text = statuScan;
                            if (lblStaus2.Text == "OK")
                            {
                                lblStaus2.BackColor = System.Drawing.Color.Green;
                                lblStaus2.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus2.Text == "NG")
                            {
                                lblStaus2.BackColor = System.Drawing.Color.Red;
                                lblStaus2.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus2.Text = "-";
                                lblStaus2.BackColor = System.Drawing.Color.White;
                                lblStaus2.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus2.Visible = true;
                            break;
                        case 3:
                            lblStaus3.Text = statuScan;
                            if (lblStaus3.Text == "OK")
                            {
                                lblStaus3.BackColor = System.Drawing.Color.Green;
                                lblStaus3.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus3.Text == "NG")
                            {
                                lblStaus3.BackColor = System.Drawing.Color.Red;
                                lblStaus3.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus3.Text = "-";
                                lblStaus3.BackColor = System.Drawing.Color.White;
                                lblStaus3.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus3.Visible = true;
                            break;
                        case 4:
                            lblStaus4.Text = statuScan;
                            if (lblStaus4.Text == "OK")
                            {
                                lblStaus4.BackColor = System.Drawing.Color.Green;
                                lblStaus4.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus4.Text == "NG")
                            {
                                lblStaus4.BackColor = System.Drawing.Color.Red;
                                lblStaus4.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus4.Text = "-";
                                lblStaus4.BackColor = System.Drawing.Color.White;
                                lblStaus4.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus4.Visible = true;
                            break;
                        case 5:
                            lblStaus5.Text = statuScan;
                            if (lblStaus5.Text == "OK")
                            {
                                lblStaus5.BackColor = System.Drawing.Color.Green;
                                lblStaus5.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus5.Text == "NG")
                            {
                                lblStaus5.BackColor = System.Drawing.Color.Red;
                                lblStaus5.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus5.Text = "-";
                                lblStaus5.BackColor = System.Drawing.Color.White;
                                lblStaus5.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus5.Visible = true;
                            break;
                        case 6:
                            lblStaus6.Text = statuScan;
                            if (lblStaus6.Text == "OK")
                            {
                                lblStaus6.BackColor = System.Drawing.Color.Green;
                                lblStaus6.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus6.Text == "NG")
                            {
                                lblStaus6.BackColor = System.Drawing.Color.Red;
                                lblStaus6.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus6.Text = "-";
                                lblStaus6.BackColor = System.Drawing.Color.White;
                                lblStaus6.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus6.Visible = true;
                            break;

                        case 7:
                            lblStaus7.Text = statuScan;
                            if (lblStaus7.Text == "OK")
                            {
                                lblStaus7.BackColor = System.Drawing.Color.Green;
                                lblStaus7.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus7.Text == "NG")
                            {
                                lblStaus7.BackColor = System.Drawing.Color.Red;
                                lblStaus7.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus7.Text = "-";
                                lblStaus7.BackColor = System.Drawing.Color.White;
                                lblStaus7.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus7.Visible = true;
                            break;
                        case 8:
                            lblStaus8.Text = statuScan;
                            if (lblStaus8.Text == "OK")
                            {
                                lblStaus8.BackColor = System.Drawing.Color.Green;
                                lblStaus8.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus8.Text == "NG")
                            {
                                lblStaus8.BackColor = System.Drawing.Color.Red;
                                lblStaus8.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus8.Text = "-";
                                lblStaus8.BackColor = System.Drawing.Color.White;
                                lblStaus8.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus8.Visible = true;
                            break;
                        case 9:
                            lblStaus9.Text = statuScan;
                            if (lblStaus9.Text == "OK")
                            {
                                lblStaus9.BackColor = System.Drawing.Color.Green;
                                lblStaus9.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus9.Text == "NG")
                            {
                                lblStaus9.BackColor = System.Drawing.Color.Red;
                                lblStaus9.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus9.Text = "-";
                                lblStaus9.BackColor = System.Drawing.Color.White;
                                lblStaus9.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus9.Visible = true;
                            break;
                        case 10:
                            lblStaus10.Text = statuScan;
                            if (lblStaus10.Text == "OK")
                            {
                                lblStaus10.BackColor = System.Drawing.Color.Green;
                                lblStaus10.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus10.Text == "NG")
                            {
                                lblStaus10.BackColor = System.Drawing.Color.Red;
                                lblStaus10.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus10.Text = "-";
                                lblStaus10.BackColor = System.Drawing.Color.White;
                                lblStaus10.ForeColor = System.Drawing.Color.Black;
                            }
                            lblStaus10.Visible = true;
                            break;

                    }
                    
                }

            }
            // A new BindingList over lstTableShow is bound each time, and the table style is
            // applied again afterwards.
            BindingList<DisplayTable> bindingList = new BindingList<DisplayTable>(lstTableShow);
            dgStoreKanban.DataSource = bindingList;
            InitialDataGridStoreKanban();

            // The cursor goes to the last shown row, so the newest scan is selected.
            if (lstTableShow.Count > 0)
            {
                dgStoreKanban.CurrentRowIndex = lstTableShow.Count - 1;
            }
            // The grid takes the focus, and its key handler then receives F1 to F4.
            dgStoreKanban.Focus();

        }



        /// <summary>
        /// Moves forward ten rows with no bound checked here; SetTable moves RowStart back a page
        /// when it passes the last row. With 15 rows on page 10 to 19, for example, the page stays
        /// 10 to 19.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            RowStart = RowStart + 10;
            RowEnd = RowEnd + 10;
            SetTable(1);
        }

        /// <summary>
        /// Moves back ten rows, stopping at the first page.
        /// </summary>
        private void btnBackPage_Click_1(object sender, EventArgs e)
        {
            RowStart = RowStart - 10;
            RowEnd = RowEnd - 10;
            // Going back from the first page would give RowStart -10, so the page is reset to 0 to
            // 9.
            if (RowStart < 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }
            SetTable(1);
        }
    }
}
