/*
 * Runs a scanner-driven outbound screen. The first scan fills the line box, and later scans are
 * parsed as kanbans and appended as OK or NG rows, compared against the kanban that started the
 * list. Every row lives in lstTable; SetTable copies the current ten-row page into lstTableShow,
 * rebinds the grid and paints the ten status labels beside the grid rows. Delete, All Delete and
 * the page buttons change lstTable or the RowStart/RowEnd window, then call SetTable again.
 * Confirm refuses an empty list or any NG row, writes each OK row through three stored-procedure
 * calls, and returns to the outbound menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmProductionOutbound : Form
    {
        /// <summary>
        /// Set to the form in Load, so code that holds only the type can reach the open instance.
        /// </summary>
        public static FrmProductionOutbound _Form_ProductionOutboundInstance;

        /// <summary>
        /// Filled in Load with the folder of the running module, without a trailing backslash.
        /// </summary>
        public string AppPath = string.Empty;
        /// <summary>
        /// Every accepted scan in scan order, both OK and NG rows. It is the single source for
        /// paging, the OK total, delete and confirm.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// Holds only the rows of the current page, at most ten. SetTable rebuilds it, and the
        /// grid's BindingList wraps it.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Scratch list that btnDelete_Click uses to renumber the rows after a removal. It is
        /// cleared before each use.
        /// </summary>
        private List<DisplayTable> lstTableTemp = new List<DisplayTable>();
        /// <summary>
        /// Reference kanban code, taken from the scan that went into an empty list. Later scans
        /// with a different code become NG rows.
        /// </summary>
        private string sysKanbanCode = string.Empty;
        /// <summary>
        /// Reference part number, taken from the first scan into an empty list. A later scan with
        /// another part number is added as an NG row.
        /// </summary>
        private string sysKanbanPart = string.Empty;
        /// <summary>
        /// Serial of the first scan into an empty list. It is stored here, and the duplicate check
        /// compares against every row's serial instead.
        /// </summary>
        private string sysKanbanSerial = string.Empty;
        /// <summary>
        /// Last row number given out, kept as a string. It is "1" after the first scan and goes up
        /// by one for each later accepted or NG row. Deletes do not lower it.
        /// </summary>
        private string sysRow = "";
        /// <summary>
        /// Each database helper replaces this with a new empty list before it runs its query.
        /// </summary>
        public List<List<string>> tableList;

        //========================================================================
        //--	Config Scan	------------------------------------------------------
        private BtScanLib btScanLib;

        //========================================================================
        //--	Config Paging	----------------------------------------------------
        public int RowStart = 0;

        /// <summary>
        /// First and last zero-based lstTable indexes of the page shown. Every assignment keeps
        /// RowEnd equal to RowStart + 9.
        /// </summary>
        public int RowEnd = 9;

        public FrmProductionOutbound()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new System.ComponentModel.BindingList<DisplayTable>(lstTableShow) { AllowNew = false };
            // Applies the five-column layout. SetTable applies it again after each rebind.
            InitialDataGrid();

            //========================================================================
            //--	Config Scan 1	----------------------------------------------------
            btScanLib = BtScanLib.getInstance();
            // The scanner object comes from getInstance and is shared, so this handler stays
            // attached until the form detaches it on Back, Confirm or before a warning dialog.
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            // Scanning is live from construction, before Load runs, so a scan can arrive while the
            // line box is still empty.
            btScanLib.Enable();

            // Routes function keys on the form itself to the F1–F4 dispatcher.
            KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            // A key press goes to the focused control, so each button, the line box and the grid
            // get the same handler. F1–F4 then work wherever the focus is.
            btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            btnDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            btnAllDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            btnConfirm.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            txtLine.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            dataGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            btnBackPage.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
            btnNextPage.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmProductionOutbound_KeyDown);
        }

        private void FrmProductionOutbound_Load(object sender, EventArgs e)
        {
            // The form is passed to the scaling routine only when the primary screen is exactly
            // 240 pixels wide. Other widths keep the designer layout.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Both flags are flipped, not set. They start at their Form default of true and the
            // designer does not change them, so both end up false.
            MaximizeBox = !MaximizeBox;
            MinimizeBox = !MinimizeBox;

            // Exposes this instance through the static field once the form has loaded.
            _Form_ProductionOutboundInstance = this;

            // The path is cut at its last backslash, so a module at \App\Outbound.exe gives
            // AppPath \App.
            var exePath = GetType().Assembly.GetModules()[0].FullyQualifiedName;
            var pos = exePath.LastIndexOf(@"\");
            AppPath = exePath.Substring(0, pos);
            // Reads the user name from the login form's static instance, so the login form must
            // have set that instance first.
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;

            // The page window, the status labels and the paging buttons start from the empty-list
            // state. SetTable sets them again once rows exist.
            RowStart = 0;
            RowEnd = 9;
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
            btnNextPage.Enabled = false;
            btnBackPage.Enabled = false;
        }

        /// <summary>
        /// Looks up a location for the given line text. It returns 1 when the procedure returns at
        /// least one row, 2 when it returns none, and 3 when anything throws, including a failed
        /// open.
        /// </summary>
        private int CheckLineScan(string line)
        {
            var sqlConn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();

                DataTable dtb;

                // The line text goes in as a bound parameter of the EXEC text, not by joining
                // strings.
                var sqlQry = "EXEC sp_get_location @location = @location";

                var sysReturn = 0;

                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                // A null line is sent as an empty string.
                sqlCmd.Parameters.AddWithValue("@location", line ?? string.Empty);
                sqlAdap.SelectCommand = sqlCmd;
                sqlAdap.Fill(dtsDataSet);
                // The connection closes as soon as the adapter has filled the DataSet. The row
                // count is read from the filled copy afterwards.
                sqlConn.Close();

                // Only the first result set is read. If the procedure returns no result set,
                // indexing Tables throws and the catch returns 3.
                dtb = dtsDataSet.Tables[0];

                if (dtb.Rows.Count > 0)
                {
                    sysReturn = 1;
                }
                else
                {
                    // seccess not found location
                    sysReturn = 2;
                }

                return sysReturn;
            }
            catch (Exception ex)
            {
                // Closes the connection on failure too, whether or not Open succeeded.
                sqlConn.Close();
                return 3;
            }
        }

        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;

            var tableStyle = new DataGridTableStyle();
            // A DataGrid bound to a list picks the table style whose MappingName equals the list's
            // type name. That name is "BindingList`1" here, so the style fits every new
            // BindingList<DisplayTable> that SetTable binds.
            tableStyle.MappingName = new System.ComponentModel.BindingList<DisplayTable>().GetType().Name;

            var colDr = new DataGridTextBoxColumn();
            colDr.Width = 29;
            // Each MappingName must match a DisplayTable property name exactly, including case.
            // Otherwise that column does not show.
            colDr.MappingName = "DRow";
            colDr.HeaderText = "#";
            tableStyle.GridColumnStyles.Add(colDr);

            var colPr = new DataGridTextBoxColumn();
            colPr.Width = 67;
            colPr.MappingName = "Partno";
            colPr.HeaderText = "Part no";
            tableStyle.GridColumnStyles.Add(colPr);

            var colSe = new DataGridTextBoxColumn();
            colSe.Width = 44;
            colSe.MappingName = "serialNo";
            colSe.HeaderText = "Serial";
            tableStyle.GridColumnStyles.Add(colSe);

            var colQu = new DataGridTextBoxColumn();
            colQu.Width = 40;
            colQu.MappingName = "qtySerial";
            colQu.HeaderText = "Qty";
            tableStyle.GridColumnStyles.Add(colQu);

            var colSa = new DataGridTextBoxColumn();
            colSa.Width = 37;
            colSa.MappingName = "statusSerial";
            colSa.HeaderText = "Status";
            tableStyle.GridColumnStyles.Add(colSa);

            // Clears the old style before adding, because SetTable calls this method on every
            // refresh and a second style with the same MappingName would clash.
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Rebuilds the page shown from lstTable. processStart 0 goes to the first page, 3 to the
        /// last page, and any other value (the page buttons pass 1) keeps the window the caller
        /// set. The window is pulled back a page when it has run past the end of the list.
        /// </summary>
        private void SetTable(int processStart)
        {
            // All ten labels are hidden first. Only the slots that get a row on this page are
            // shown again, so a short last page leaves the lower slots hidden.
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

            lstTableShow.Clear();

            // Both page buttons are enabled together once there are more than ten rows, even on
            // the first or last page. The limits are enforced by the step-back below and by the
            // clamp in the back-page handler.
            if (lstTable.Count > 10)
            {
                btnNextPage.Enabled = true;
                btnBackPage.Enabled = true;
            }
            else
            {
                btnNextPage.Enabled = false;
                btnBackPage.Enabled = false;
            }

            if (processStart == 0)
            {
                // from start
                RowStart = 0;
                RowEnd = 9;
            }

            // Pulls an overshot window back one page. With 15 rows on page 2 (RowStart 10),
            // pressing next gives RowStart 20, which is past index 14, so it returns to 10. After
            // a delete leaves 10 rows, RowStart 10 also drops to 0.
            if (RowStart > lstTable.Count - 1 && lstTable.Count > 0)
            {
                RowStart -= 10;
                RowEnd -= 10;
            }

            // Used after scans and deletes, so the newest row is always on the page shown.
            if (processStart == 3)
            {
                // from row scan
                var num = Convert.ToInt32(Math.Ceiling((double)(lstTable.Count / 10)));

                if (lstTable.Count % 10 > 0)
                {
                    num = num + 1;
                }

                RowStart = (num * 10) - 10;
                RowEnd = RowStart + 9;
            }

            var recordNum = 0;
            foreach (var tLtm in lstTable)
            {
                recordNum++;
                // recordNum is 1-based, so the test adds 1 to the zero-based window. RowStart 10
                // and RowEnd 19 show records 11 to 20.
                if (recordNum >= RowStart + 1 && recordNum <= RowEnd + 1)
                {
                    // The copy gets its "#" value from its list position, not from the stored
                    // DRow. btnDelete_Click relies on this to turn a grid row back into an
                    // lstTable index.
                    lstTableShow.Add(new DisplayTable()
                        {
                            Partno = tLtm.Partno,
                            DRow = recordNum.ToString(),
                            serialNo = tLtm.serialNo,
                            qtySerial = tLtm.qtySerial,
                            statusSerial = tLtm.statusSerial
                        });

                    // Picks the label slot from the record number. Record 13 goes to slot 3, and
                    // record 20 gives remainder 0, which becomes slot 10. Slot k therefore always
                    // lines up with the k-th grid row of the page.
                    var rowCount = recordNum%10;
                    var val = tLtm.statusSerial;
                    if (rowCount == 0)
                    {
                        rowCount = 10;
                    }

                    // Every case applies the same rule to its own label. "OK" is white on green,
                    // "NG" is white on red, and any other status shows "-" in black on white. The
                    // label is then made visible.
                    switch (rowCount)
                    {
                        case 1:
                            lblStaus1.Text = val;
                            if (lblStaus1.Text == "OK")
                            {
                                lblStaus1.BackColor = Color.Green;
                                lblStaus1.ForeColor = Color.White;
                            }
                            else if (lblStaus1.Text == "NG")
                            {
                                lblStaus1.BackColor = Color.Red;
                                lblStaus1.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus1.Text = "-";
                                lblStaus1.BackColor = Color.White;
                                lblStaus1.ForeColor = Color.Black;
                            }
                            lblStaus1.Visible = true;
                            break;
                        case 2:
                            lblStaus2.Text = val;
                            if (lblStaus2.Text == "OK")
                            {
                                lblStaus2.BackColor = Color.Green;
                                lblStaus2.ForeColor = Color.White;
                            }
                            else if (lblStaus2.Text == "NG")
                            {
                                lblStaus2.BackColor = Color.Red;
                                lblStaus2.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus2.Text = "-";
                                lblStaus2.BackColor = Color.White;
                                lblStaus2.ForeColor = Color.Black;
                            }
                            lblStaus2.Visible = true;
                            break;
                        case 3:
                            lblStaus3.Text = val;
                            if (lblStaus3.Text == "OK")
                            {
                                lblStaus3.BackColor = Color.Green;
                                lblStaus3.ForeColor = Color.White;
                            }
                            else if (lblStaus3.Text == "NG")
                            {
                                lblStaus3.BackColor = Color.Red;
                                lblStaus3.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus3.Text = "-";
                                lblStaus3.BackColor = Color.White;
                                lblStaus3.ForeColor = Color.Black;
                            }
                            lblStaus3.Visible = true;
                            break;
                        case 4:
                            lblStaus4.Text = val;
                            if (lblStaus4.Text == "OK")
                            {
                                lblStaus4.BackColor = Color.Green;
                                lblStaus4.ForeColor = Color.White;
                            }
                            else if (lblStaus4.Text == "NG")
                            {
                                lblStaus4.BackColor = Color.Red;
                                lblStaus4.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus4.Text = "-";
                                lblStaus4.BackColor = Color.White;
                                lblStaus4.ForeColor = Color.Black;
                            }
                            lblStaus4.Visible = true;
                            break;
                        case 5:
                            lblStaus5.Text = val;
                            if (lblStaus5.Text == "OK")
                            {
                                lblStaus5.BackColor = Color.Green;
                                lblStaus5.ForeColor = Color.White;
                            }
                            else if (lblStaus5.Text == "NG")
                            {
                                lblStaus5.BackColor = Color.Red;
                                lblStaus5.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus5.Text = "-";
                                lblStaus5.BackColor = Color.White;
                                lblStaus5.ForeColor = Color.Black;
                            }
                            lblStaus5.Visible = true;
                            break;
                        case 6:
                            lblStaus6.Text = val;
                            if (lblStaus6.Text == "OK")
                            {
                                lblStaus6.BackColor = Color.Green;
                                lblStaus6.ForeColor = Color.White;
                            }
                            else if (lblStaus6.Text == "NG")
                            {
                                lblStaus6.BackColor = Color.Red;
                                lblStaus6.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus6.Text = "-";
                                lblStaus6.BackColor = Color.White;
                                lblStaus6.ForeColor = Color.Black;
                            }
                            lblStaus6.Visible = true;
                            break;
                        case 7:
                            lblStaus7.Text = val;
                            if (lblStaus7.Text == "OK")
                            {
                                lblStaus7.BackColor = Color.Green;
                                lblStaus7.ForeColor = Color.White;
                            }
                            else if (lblStaus7.Text == "NG")
                            {
                                lblStaus7.BackColor = Color.Red;
                                lblStaus7.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus7.Text = "-";
                                lblStaus7.BackColor = Color.White;
                                lblStaus7.ForeColor = Color.Black;
                            }
                            lblStaus7.Visible = true;
                            break;
                        case 8:
                            lblStaus8.Text = val;
                            if (lblStaus8.Text == "OK")
                            {
                                lblStaus8.BackColor = Color.Green;
                                lblStaus8.ForeColor = Color.White;
                            }
                            else if (lblStaus8.Text == "NG")
                            {
                                lblStaus8.BackColor = Color.Red;
                                lblStaus8.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus8.Text = "-";
                                lblStaus8.BackColor = Color.White;
                                lblStaus8.ForeColor = Color.Black;
                            }
                            lblStaus8.Visible = true;
                            break;
                        case 9:
                            lblStaus9.Text = val;
                            if (lblStaus9.Text == "OK")
                            {
                                lblStaus9.BackColor = Color.Green;
                                lblStaus9.ForeColor = Color.White;
                            }
                            else if (lblStaus9.Text == "NG")
                            {
                                lblStaus9.BackColor = Color.Red;
                                lblStaus9.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus9.Text = "-";
                                lblStaus9.BackColor = Color.White;
                                lblStaus9.ForeColor = Color.Black;
                            }
                            lblStaus9.Visible = true;
                            break;
                        case 10:
                            lblStaus10.Text = val;
                            if (lblStaus10.Text == "OK")
                            {
                                lblStaus10.BackColor = Color.Green;
                                lblStaus10.ForeColor = Color.White;
                            }
                            else if (lblStaus10.Text == "NG")
                            {
                                lblStaus10.BackColor = Color.Red;
                                lblStaus10.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus10.Text = "-";
                                lblStaus10.BackColor = Color.White;
                                lblStaus10.ForeColor = Color.Black;
                            }
                            lblStaus10.Visible = true;
                            break;
                    }
                }
            }

            // A new BindingList wrapping lstTableShow is bound each time, so the grid picks up the
            // rebuilt contents. The table style is then applied again.
            var displayList = new System.ComponentModel.BindingList<DisplayTable>(lstTableShow);
            dataGrid1.DataSource = displayList;
            InitialDataGrid();

            if (lstTableShow.Count > 0)
            {
                // Makes the last row of the page current. A Delete with no click therefore removes
                // the newest row shown.
                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
            }
            dataGrid1.Focus();
        }

        /// <summary>
        /// Asks the kanban status procedure about one kanban. It returns 1 when the first row's
        /// status column reads "1", 4 for any other value, 2 when no row comes back, and 3 on any
        /// exception.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo)
        {
            var sqlConn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();

                DataTable dtb;

                var sqlQry = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass" +
                             " , @partNo = @partNo , @serialNo = @serialNo";

                var sysReturn = 0;

                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                // All four keys go in as bound parameters. Nulls are sent as empty strings.
                sqlCmd.Parameters.AddWithValue("@kanbanCode", kanbanCode ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@kanbanClass", kanbanClass ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@partNo", partNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo ?? string.Empty);
                sqlAdap.SelectCommand = sqlCmd;
                sqlAdap.Fill(dtsDataSet);

                dtb = dtsDataSet.Tables[0];

                // sqlConn is set to null after closing, so the catch does not close it a second
                // time. An exception before this point still reaches the close in the catch.
                sqlAdap = null;
                sqlConn.Close();
                sqlConn = null;

                if (dtb.Rows.Count > 0)
                {
                    // Compares the column's text form, so a numeric 1 and a string "1" both count
                    // as scannable.
                    if (dtb.Rows[0]["status"].ToString() == "1")
                    {
                        sysReturn = 1; // success status 1 (can scan)
                    }
                    else
                    {
                        sysReturn = 4; // success status 0 (can't scan)
                    }
                }
                else
                {
                    sysReturn = 2; // success not found status
                }
                return sysReturn;
            }
            catch (Exception ex)
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Scanner callback. While the line box is empty, the scan becomes the line. After that,
        /// each scan is a kanban that is rejected, or added as an NG row with a warning, or added
        /// as an OK row that raises the OK total.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            // The line box is read-only and disabled, so this is the only place it gets a value.
            // Once it is set, All Delete keeps it and every later scan is treated as a kanban.
            if (txtLine.Text == "")
            {
                txtLine.Text = result;
                dataGrid1.Focus();
            }
            else
            {
                // grobal serial kanban
                var tempData = result;
                // Only 6 fields (a full kanban) or 1 field (a bare part number) are accepted. A
                // bare part number leaves the code and serial empty and Qty "0". For example,
                // "A|B|C|P1|5|S9" gives part P1, quantity 5 and serial S9.
                var arr = tempData.Split('|');
                //arr[0] = kanbanCode
                //arr[1] = kanbanClass
                //arr[2] = remainderClass
                //arr[3] = partNo
                //arr[4] = Qty
                //arr[5] = kanbanSerialNo
                var kanbanCode = "";
                var kanbanClass = "";
                var remainderClass = "";
                var partNo = "";
                var Qty = "0";
                var kanbanSerialNo = "";
                var row = 0;
                var statusScan = "";
                var isDuplicate = false;
                var qtyOK = "0";
                var fgKanban = result;

                // Any other field count, such as 2 or 7, falls to the "Kanban Format Incorrect"
                // branch and adds no row.
                if (arr.Length == 6 || arr.Length == 1)
                {
                    if (arr.Length == 6)
                    {
                        kanbanCode = arr[0];
                        kanbanClass = arr[1];
                        remainderClass = arr[2];
                        partNo = arr[3];
                        Qty = arr[4];
                        kanbanSerialNo = arr[5];
                    }
                    else
                    {
                        partNo = result;
                    }
                    // The stored FG kanban value is always the part number. It is the first field
                    // for a one-field scan and the fourth field for a six-field scan. It is not
                    // the whole scanned text.
                    fgKanban = partNo;

                    // A kanban code of exactly "1" is refused with a message and no row is added.
                    // A one-field scan has an empty code, so it never hits this branch.
                    if (kanbanCode == "1")
                    {
                        var frmWarningErr1 = new WarningErr1("Kanban Incorrect ");
                        frmWarningErr1.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        dataGrid1.Focus();
                    }
                    else
                    {
                        try
                        {
                            // The first scan into an empty list is never checked. It is always OK
                            // and becomes the reference for code and part. It stays the reference
                            // until the list is empty again, through All Delete or deleting every
                            // row.
                            if (lstTable.Count == 0)
                            {
                                statusScan = "OK";
                                this.sysKanbanCode = kanbanCode;
                                this.sysKanbanPart = partNo;
                                this.sysKanbanSerial = kanbanSerialNo;
                                sysRow = "1";
                                lstTable.Add(new DisplayTable()
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerialNo,
                                        qtySerial = Qty,
                                        statusSerial = statusScan,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = remainderClass,
                                        FGKanban = fgKanban
                                    });
                                // SetTable(3) jumps to the last page, which here is page 1.
                                SetTable(3);
                                // The total shows the raw quantity text of the first row, without
                                // numeric conversion.
                                lblQtyAll.Text = Qty;
                            }
                            else
                            {
                                // A single pass both looks for the new serial among all existing
                                // rows, NG rows included, and totals the quantities of the OK
                                // rows.
                                qtyOK = "0";
                                foreach (var lstData in lstTable)
                                {
                                    // One-field scans all carry an empty serial. A second one
                                    // therefore matches the first and is marked as a duplicate.
                                    if (lstData.serialNo == kanbanSerialNo)
                                    {
                                        isDuplicate = true;
                                    }

                                    if (lstData.statusSerial == "OK")
                                    {
                                        // Convert.ToDecimal throws on a non-numeric quantity. The
                                        // catch below then shows "Kanban Format Incorrect" without
                                        // adding a row.
                                        qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(lstData.qtySerial))
                                            .ToString();
                                    }
                                }

                                // The checks run in a fixed order: duplicate serial, then part
                                // number, then kanban code. A scan that fails several of them gets
                                // only the first warning. Each failure still adds the row as NG,
                                // so Confirm stays blocked until that row is deleted.
                                if (isDuplicate)
                                {
                                    row = Convert.ToInt32(sysRow) + 1;
                                    sysRow = row.ToString();
                                    statusScan = "NG";
                                    lstTable.Add(new DisplayTable()
                                                     {
                                                         Partno = partNo,
                                                         DRow = sysRow,
                                                         serialNo = kanbanSerialNo,
                                                         qtySerial = Qty,
                                                         statusSerial = statusScan,
                                                         kanbanCode = kanbanCode,
                                                         kanbanClass = kanbanClass,
                                                         remainderClass = remainderClass,
                                                         FGKanban = fgKanban
                                                     });
                                    // Refreshes the grid before the dialog, so the new NG row is
                                    // already visible behind it.
                                    SetTable(3);

                                    // The handler is detached and the scanner disabled while the
                                    // modal warning is open, so scans are not processed
                                    // mid-dialog. Detaching before the re-add keeps the handler
                                    // attached once rather than twice.
                                    btScanLib.OnScan -= btScanLib_OnScan;
                                    btScanLib.Disable();
                                    var frmWarningLeader = new FrmWarningLeader("Duplicate scans of the",
                                                                                "same serial", "");
                                    frmWarningLeader.ShowDialog();
                                    // Gets the shared scanner again, attaches the handler and
                                    // enables scanning, which restores the state set up in the
                                    // constructor.
                                    btScanLib = BtScanLib.getInstance();
                                    btScanLib.OnScan += btScanLib_OnScan;
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();
                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    dataGrid1.Focus();
                                    // Returns so the later checks and the OK path are skipped for
                                    // this scan.
                                    return;
                                }
                                // Compared with the part of the first scan into the list. A
                                // different part becomes an NG row.
                                if (partNo != sysKanbanPart)
                                {
                                    row = Convert.ToInt32(sysRow) + 1;
                                    sysRow = row.ToString();
                                    statusScan = "NG";
                                    lstTable.Add(new DisplayTable()
                                                     {
                                                         Partno = partNo,
                                                         DRow = sysRow,
                                                         serialNo = kanbanSerialNo,
                                                         qtySerial = Qty,
                                                         statusSerial = statusScan,
                                                         kanbanCode = kanbanCode,
                                                         kanbanClass = kanbanClass,
                                                         remainderClass = remainderClass,
                                                         FGKanban = fgKanban
                                                     });
                                    SetTable(3);
                                    btScanLib.OnScan -= btScanLib_OnScan;
                                    btScanLib.Disable();
                                    var frmWarningLeader = new FrmWarningLeader("", "",
                                                                                "Different part no.");
                                    frmWarningLeader.ShowDialog();
                                    btScanLib = BtScanLib.getInstance();
                                    btScanLib.OnScan += btScanLib_OnScan;
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();
                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    dataGrid1.Focus();
                                    return;
                                }
                                // Compared with the reference code. One-field scans carry an empty
                                // code, so they pass only when the reference code is also empty.
                                if (kanbanCode != sysKanbanCode)
                                {
                                    row = Convert.ToInt32(sysRow) + 1;
                                    sysRow = row.ToString();
                                    statusScan = "NG";
                                    lstTable.Add(new DisplayTable()
                                                     {
                                                         Partno = partNo,
                                                         DRow = sysRow,
                                                         serialNo = kanbanSerialNo,
                                                         qtySerial = Qty,
                                                         statusSerial = statusScan,
                                                         kanbanCode = kanbanCode,
                                                         kanbanClass = kanbanClass,
                                                         remainderClass = remainderClass,
                                                         FGKanban = fgKanban
                                                     });
                                    SetTable(3);
                                    btScanLib.OnScan -= btScanLib_OnScan;
                                    btScanLib.Disable();
                                    var frmWarningLeader = new FrmWarningLeader("Different types of", "Kanban", "");
                                    frmWarningLeader.ShowDialog();
                                    btScanLib = BtScanLib.getInstance();
                                    btScanLib.OnScan += btScanLib_OnScan;
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();
                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    dataGrid1.Focus();
                                    return;
                                }
                                // Reached only when the serial is new and both part and code match
                                // the reference.
                                row = Convert.ToInt32(sysRow) + 1;
                                sysRow = row.ToString();
                                statusScan = "OK";
                                // A non-numeric Qty throws FormatException here, before the row is
                                // added. The scan then only shows "Kanban Format Incorrect". For
                                // example, OK rows of 5 and 3 plus a new 4 show 12.
                                qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(Qty)).ToString();
                                lblQtyAll.Text = qtyOK;
                                lstTable.Add(new DisplayTable()
                                                 {
                                                     Partno = partNo,
                                                     DRow = sysRow,
                                                     serialNo = kanbanSerialNo,
                                                     qtySerial = Qty,
                                                     statusSerial = statusScan,
                                                     kanbanCode = kanbanCode,
                                                     kanbanClass = kanbanClass,
                                                     remainderClass = remainderClass,
                                                     FGKanban = fgKanban
                                                 });
                                // SetTable(3) moves to the last page, so the added row is on
                                // screen even when the user had paged back.
                                SetTable(3);
                                if (lstTableShow.Count > 0)
                                {
                                    dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                }
                                dataGrid1.Focus();
                            }
                        }
                        catch (FormatException)
                        {
                            // Reached when any Convert.ToDecimal in the try fails, whether on the
                            // new quantity or on one already listed.
                            var frmWarningErr1 = new WarningErr1("Kanban Format Incorrect");
                            frmWarningErr1.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else
                {
                    // Shown for scans that split into a field count other than 1 or 6.
                    var frmWarningErr1 = new WarningErr1("Kanban Format Incorrect");
                    frmWarningErr1.ShowDialog();
                    if (lstTableShow.Count > 0)
                    {
                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                    }
                    dataGrid1.Focus();
                }
            }
        }

        /// <summary>
        /// Detaches the scan handler and disables the shared scanner before closing, so later scans
        /// do not call into a closed form. The menu form's static instance must already be set.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            Close();
        }

        /// <summary>
        /// Removes one row, renumbers the rest, recomputes the OK total and shows the last page. An
        /// empty list makes this a no-op.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0)
                return;

            var row = dataGrid1.CurrentCell.RowNumber;
            // RowNumber is -1 when no grid row is current, and the fallback then points at the
            // last shown row. It is a grid index, not a list index, so the lookup below reads
            // the "#" column to find the lstTable position.
            if (row == -1)
            {
                //if none row selected delete row last
                row = lstTableShow.Count - 1;
            }

            // For example, the third grid row on page 2 shows "13" in "#", so index 12 is removed.
            lstTable.RemoveAt(Convert.ToInt32(dataGrid1[row, 0].ToString()) - 1);

            var rowNum = 1;
            // The list is rebuilt through a copy so each remaining row gets DRow 1..n in order.
            // For example, deleting row 2 of 4 leaves rows numbered 1, 2 and 3.
            lstTableTemp.Clear();
            foreach (var lstData in lstTable)
            {
                lstTableTemp.Add(new DisplayTable()
                {
                    Partno = lstData.Partno,
                    DRow = (rowNum).ToString(),
                    serialNo = lstData.serialNo,
                    qtySerial = lstData.qtySerial,
                    statusSerial = lstData.statusSerial,
                    kanbanCode = lstData.kanbanCode,
                    kanbanClass = lstData.kanbanClass,
                    remainderClass = lstData.remainderClass,
                    FGKanban = lstData.FGKanban
                });
                rowNum++;
            }

            // lstTable is refilled with new DisplayTable objects copied from the renumbered list.
            lstTable.Clear();
            foreach (var lstData in lstTableTemp)
            {
                lstTable.Add(new DisplayTable()
                {
                    Partno = lstData.Partno,
                    DRow = lstData.DRow,
                    serialNo = lstData.serialNo,
                    qtySerial = lstData.qtySerial,
                    statusSerial = lstData.statusSerial,
                    kanbanCode = lstData.kanbanCode,
                    kanbanClass = lstData.kanbanClass,
                    remainderClass = lstData.remainderClass,
                    FGKanban = lstData.FGKanban
                });
            }

            // The total counts only OK rows, so deleting an NG row leaves it unchanged. With no OK
            // rows left, the label reads "0".
            var sumQty = "0";
            foreach (var lstData in lstTable)
            {
                if (lstData.statusSerial == "OK")
                {
                    sumQty = (Convert.ToDecimal(sumQty) + Convert.ToDecimal(lstData.qtySerial)).ToString();
                }
            }
            lblQtyAll.Text = sumQty;
            // SetTable(3) returns to the last page even when the delete was made on an earlier
            // page.
            SetTable(3);
        }

        /// <summary>
        /// Clears every row and returns to page 1. The reference kanban is replaced by the next
        /// scan, because the list is empty. The line box keeps its value.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            lstTable.Clear();
            SetTable(0);
            // The total is blanked instead of showing "0" as it does after a single delete.
            lblQtyAll.Text = string.Empty;
        }

        /// <summary>
        /// Writes the scanned rows. It stops on an empty list or on any NG row and writes nothing.
        /// Otherwise each OK row is written, and a database failure stops the loop with rows
        /// already written removed from the list.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0)
            {
                var frmWarningErr1 = new WarningErr1("Empty Data ");
                frmWarningErr1.ShowDialog();
                if (lstTableShow.Count > 0)
                {
                    dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                }
                dataGrid1.Focus();
                return;
            }
            else
            {
                if (lstTable.Count > 0)
                {
                    foreach (var lstData in lstTable)
                    {
                        // One NG row anywhere blocks the whole confirm. The user must delete NG
                        // rows first.
                        if (lstData.statusSerial == "NG")
                        {
                            var frmWarningErr1 = new WarningErr1("NG Data ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dataGrid1.Focus();
                            return;
                        }
                    }
                }

                // Each row makes three separate database calls with no shared transaction. A
                // written row leaves the list, so a confirm after a failed call writes only the
                // rows still listed; earlier calls for the failed row stay written.
                foreach (var lstData in lstTable.ToArray())
                {
                    if (lstData.statusSerial == "OK")
                    {
                        // The row's part number is passed as FGparts and an empty string as
                        // partNo. The line comes from the line box.
                        var checkResult = InsertProductionOutbound(txtLine.Text, lstData.Partno, "", lstData.qtySerial,
                                                                   lstData.serialNo, lstData.statusSerial,
                                                                   lstData.kanbanCode, lstData.kanbanClass,
                                                                   lstData.remainderClass, lstData.FGKanban);
                        // A return of 3 stops the loop and keeps the form open. The current row
                        // stays listed, so the next confirm tries that row again.
                        if (checkResult == 3)
                        {
                            var frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dataGrid1.Focus();
                            return;
                        }
                        // Sends status 0 for the kanban after the insert succeeds.
                        checkResult = UpdateStatusKanban(lstData.kanbanCode, lstData.kanbanClass, lstData.Partno,
                                                         lstData.serialNo, 0, lstData.remainderClass);
                        if (checkResult == 3)
                        {
                            var frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dataGrid1.Focus();
                            return;
                        }
                        // Sends status 0 for the FG kanban value, which is the row's part number.
                        checkResult = UpdateStatusKanbanProduction(lstData.FGKanban, 0);
                        if (checkResult == 3)
                        {
                            var frmWarningErr1 = new WarningErr1("Error Database Connection ");
                            frmWarningErr1.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            dataGrid1.Focus();
                            return;
                        }
                        // Removing from lstTable is allowed here because the loop walks a ToArray
                        // snapshot. Removing while enumerating the list itself would throw.
                        lstTable.Remove(lstData);
                        SetTable(3);
                    }
                }
                // The success dialog appears only after every row has been written and removed.
                var frmWarningErr2 = new WarningErr2("Data registration", "completed",
                                                     "Green");
                frmWarningErr2.ShowDialog();

                // Confirm leaves the same way Back does: it detaches the scanner, shows the menu
                // and closes.
                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                btScanLib.Disable();
                FrmOutboundMenu._Form_OutboundMenuInstance.Show();
                Close();
            }
        }

        /// <summary>
        /// Runs the production outbound insert procedure for one row. It returns 1 after the
        /// command runs and 3 on any exception.
        /// </summary>
        private int InsertProductionOutbound(string line, string FGparts, string partNo, string quantity,
                                             string kanbanSerialNo, string status, string kanbanCode, string kanbanClass,
                                             string remainderClass, string FGpartsKanban)
        {
            var sqlConn = new SqlConnection();
            try
            {
                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();
                // The quantity is converted inside the try. A value that does not parse as decimal
                // returns 3, which the caller shows as a database connection error.
                var qtySerial = Convert.ToDecimal(quantity);
                var sqlQry = "EXEC sp_insert_Production_Outbound @parts_no = @parts_no , @line = @line" +
                             " , @FGparts = @FGparts , @serialNo = @serialNo , @qtySerial = @qtySerial" +
                             " , @statusSerial = @statusSerial , @userId = @userId , @kanbanCode = @kanbanCode" +
                             " , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass" +
                             " , @FGpartsKanban = @FGpartsKanban";


                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.AddWithValue("@parts_no", partNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@line", line ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@FGparts", FGparts ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@qtySerial", qtySerial);
                sqlCmd.Parameters.AddWithValue("@statusSerial", status ?? string.Empty);
                // The user ID is the login form's user name, sent on every write.
                sqlCmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@kanbanCode", kanbanCode ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@kanbanClass", kanbanClass ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@remainderClass", remainderClass ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@FGpartsKanban", FGpartsKanban ?? string.Empty);
                sqlCmd.ExecuteNonQuery();
                sqlConn.Close();
                // Nulling sqlConn after the close keeps the catch from closing it again when a
                // later line fails.
                sqlConn = null;

                return 1; // case seccess                    
            }
            catch (Exception ex)
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                return 3; //case error access database
            }
        }

        /// <summary>
        /// Runs the kanban status update procedure. It returns 1 after the command runs and 3 on
        /// any exception. Confirm passes status 0.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo,
                                       int status, string remainderClass)
        {
            var sqlConn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();

                var sqlQry = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass" +
                             " , @partNo = @partNo , @serialNo = @serialNo , @userId = @userId , @status = @status" +
                             " , @remainderClass = @remainderClass";

                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.AddWithValue("@kanbanCode", kanbanCode ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@kanbanClass", kanbanClass ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@partNo", partNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName ?? string.Empty);
                // status is sent as an int parameter.
                sqlCmd.Parameters.AddWithValue("@status", status);
                sqlCmd.Parameters.AddWithValue("@remainderClass", remainderClass ?? string.Empty);
                sqlCmd.ExecuteNonQuery();
                sqlConn.Close();
                sqlConn = null;
                return 1; //case seccess
            }
            catch (Exception ex)
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                return 3; //case error access database
            }
        }

        /// <summary>
        /// Runs the production kanban status update for one FG kanban value. It returns 1 on
        /// success and 3 on any exception.
        /// </summary>
        private int UpdateStatusKanbanProduction(string FGkanban, int status)
        {
            var sqlConn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();

                var sqlQry = "EXEC sp_update_status_kanban_HT_production @FGKanban = @FGKanban" +
                             " , @userId = @userId , @status = @status";

                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.AddWithValue("@FGKanban", FGkanban ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@status", status);
                sqlCmd.ExecuteNonQuery();
                sqlConn.Close();
                sqlConn = null;
                return 1; //case seccess
            }
            catch (Exception ex)
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                return 3; //case error access database
            }
        }

        /// <summary>
        /// Runs the outbound insert procedure with an integer quantity. It returns 1 on success and
        /// 3 on any exception.
        /// </summary>
        private int InsertOutbound(string partNo, string serial, string quantity)
        {
            var sqlConn = new SqlConnection();
            try
            {
                var sqlCmd = new SqlCommand();
                var sqlAdap = new SqlDataAdapter();
                var dtsDataSet = new DataSet();
                var sqlQry = "EXEC sp_insert_Outbound @partNo = @partNo , @serial = @serial" +
                             " , @qtySerial = @qtySerial , @userId = @userId";

                // The quantity must parse as an int. A decimal text such as "2.5" throws and
                // returns 3, before any connection is opened.
                var convertQty = Convert.ToInt32(quantity);
                sqlConn.ConnectionString = FrmLogin.strConnString;
                sqlConn.Open();
                sqlCmd.Connection = sqlConn;
                sqlCmd.CommandText = sqlQry;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.AddWithValue("@partNo", partNo ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@serial", serial ?? string.Empty);
                sqlCmd.Parameters.AddWithValue("@qtySerial", convertQty);
                sqlCmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName ?? string.Empty);
                sqlCmd.ExecuteNonQuery();
                sqlConn.Close();
                sqlConn = null;

                return 1; // case seccess
            }
            catch (Exception ex)
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                return 3; //case error access database
            }
        }

        /// <summary>
        /// Maps F1 to Back, F2 to Delete, F3 to All Delete and F4 to Confirm. Other keys do
        /// nothing.
        /// </summary>
        private void FrmProductionOutbound_KeyDown(object sender, KeyEventArgs e)
        {
            // Matches on the enum name text, so "F1" is Keys.F1. The KeyEventArgs is passed on as
            // the handlers' EventArgs.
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
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves the window forward with no upper check. SetTable(1) keeps the window as set and
        /// pulls it back a page if it passes the last row.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            RowStart += 10;
            RowEnd += 10;
            SetTable(1);
        }

        /// <summary>
        /// Moves the window back a page and clamps at the first page, keeping RowEnd at RowStart +
        /// 9.
        /// </summary>
        private void btnBackPage_Click_1(object sender, EventArgs e)
        {
            RowStart -= 10;
            RowEnd -= 10;
            if (RowStart < 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }
            SetTable(1);
        }
    }
}
