/*
 * Runs a handheld store-inbound screen: the first scan fills the location, and each later scan is
 * a pipe-separated kanban label that is checked against the database and added to an in-memory
 * list as an OK or NG row. lstTable holds every scanned row, and SetTable copies one ten-row page
 * of it into lstTableShow, which is bound to the grid, while ten status labels beside the grid
 * mirror each visible row's status. Scan handling pauses the shared scanner around every modal
 * dialog and resubscribes afterwards. Confirm refuses to write while any NG row is listed, then
 * inserts each OK row and marks its kanban before returning to the inbound menu. The database
 * helpers report outcomes as small integer codes instead of exceptions, with 3 meaning the call
 * threw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using resolution;

namespace LanveLin
{
    public partial class FrmStoreInbound : Form
    {
        /// <summary>
        /// Set to the running instance in the Load handler so other forms can reach this one
        /// statically.
        /// </summary>
        public static FrmStoreInbound _Form_StoreInboundInstance;
        /// <summary>
        /// Replaced by a new empty list at the start of most of the database helpers; nothing shown
        /// here reads it.
        /// </summary>
        public List<List<string>> tableList;
        /// <summary>
        /// Directory of the first loaded module, filled in by the Load handler.
        /// </summary>
        public string AppPath = "";
        /// <summary>
        /// Every scanned row in scan order; paging, deleting, totals and confirm all work from this
        /// list, while the grid only ever shows copies of it.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// Copies of the rows on the current page, rebuilt by SetTable and wrapped in a BindingList
        /// for the grid; its DRow holds the 1-based position of the row in lstTable.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Scratch list used by btnDelete_Click to renumber the remaining rows.
        /// </summary>
        private List<DisplayTable> lstTableTemp = new List<DisplayTable>();
        /// <summary>
        /// Kanban code of the first scanned row; later scans carrying another code become NG rows.
        /// </summary>
        private string sysKanbanCode = "";
        /// <summary>
        /// Part number of the first scanned row; later scans must match it, and every location
        /// check uses it.
        /// </summary>
        private string sysKanbanPart = "";
        private string sysKanbanSerial = "";
        /// <summary>
        /// Number given to the most recently added row, kept as a string and raised by one before
        /// each row after the first.
        /// </summary>
        private string sysRow = "";
        /// <summary>
        /// RowStart and RowEnd are the zero-based inclusive bounds of the page shown, ten rows
        /// apart, so 0..9 is the first page and 10..19 the second.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 9;
        private string sysClassKanban = "";
        /// <summary>
        /// Shared scanner obtained through BtScanLib.getInstance; scans arrive in btScanLib_OnScan
        /// only while the handler is subscribed and the scanner enabled.
        /// </summary>
        private BtScanLib btScanLib;

        /// <summary>
        /// Builds the controls, binds the empty list, applies the grid's column style, then
        /// subscribes to and enables the scanner so scans can arrive as soon as the form exists.
        /// </summary>
        public FrmStoreInbound()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTableShow) { AllowNew = false };
            // Applies the five-column style whose mapping name matches the BindingList type just
            // bound.
            InitialDataGrid();
            btScanLib = BtScanLib.getInstance();
            // Debug is switched off and Enable called only after the handler is attached, the same
            // order used everywhere the scanner is resumed in this form.
            btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
            btScanLib.Debug = false;
            btScanLib.Enable();

            // Wire up KeyDown handlers
            this.KeyDown += FrmStoreInbound_KeyDown;
            // A form does not receive KeyDown for keys sent to a focused child control unless
            // KeyPreview is set, so each focusable control forwards its keys to the same handler
            // to keep F1 to F4 working wherever the focus is.
            btnBack.KeyDown += FrmStoreInbound_KeyDown;
            btnDelete.KeyDown += FrmStoreInbound_KeyDown;
            btnAllDelete.KeyDown += FrmStoreInbound_KeyDown;
            btnConfirm.KeyDown += FrmStoreInbound_KeyDown;
            txtLocation.KeyDown += FrmStoreInbound_KeyDown;
            dataGrid1.KeyDown += FrmStoreInbound_KeyDown;
            btnBackPage.KeyDown += FrmStoreInbound_KeyDown;
            btnNextPage.KeyDown += FrmStoreInbound_KeyDown;
        }

        /// <summary>
        /// Prepares the screen when it is first shown: scales for a small display, publishes the
        /// instance, shows the logged-in user and starts on an empty first page.
        /// </summary>
        private void FrmStoreInbound_Load(object sender, EventArgs e)
        {
            // A primary screen 240 pixels wide gets its layout converted by ScreenSize.VGAtoQVGA;
            // any other width keeps the designer sizes.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                ScreenSize.VGAtoQVGA(this);
            }
            // Flips whatever the current settings of the maximize and minimize boxes are.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_StoreInboundInstance = this;

            // compute AppPath
            string fullpathname = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            // Cuts the file name off the module path at the last backslash; a path with no
            // backslash gives -1 here and Substring then throws.
            int pos = fullpathname.LastIndexOf("\\");
            AppPath = fullpathname.Substring(0, pos);

            // Reads the user name from the login form's static instance, which must already be set
            // when this form loads.
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
            RowStart = 0;
            RowEnd = 9;
            // No rows exist yet, so every status label is hidden and paging stays off until
            // SetTable finds more than ten rows.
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
        /// Looks up a scanned location through sp_get_location and returns 1 when the procedure
        /// returns at least one row, 2 when it returns none, and 3 when anything throws, including
        /// a failure to open the connection.
        /// </summary>
        private int CheckLocationScan(string location)
        {
            var cnn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                var cmd = new SqlCommand();
                var adap = new SqlDataAdapter();
                var ds = new DataSet();

                string strGetLoct = "EXEC sp_get_location @location = @location";
                cnn.ConnectionString = FrmLogin.strConnString;
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandText = strGetLoct;
                cmd.CommandType = CommandType.Text;
                // The scanned text is sent as a parameter rather than joined into the command
                // text; null becomes an empty string.
                cmd.Parameters.Add(new SqlParameter("@location", location ?? ""));
                adap.SelectCommand = cmd;
                adap.Fill(ds);
                cnn.Close();
                // Only the first result set returned by the procedure decides the outcome.
                var dt = ds.Tables[0];
                if (dt.Rows.Count > 0) return 1;
                return 2;
            }
            catch (Exception)
            {
                // Closing on the error path releases the connection even when the failure came
                // after Open.
                cnn.Close();
                return 3;
            }
        }

        /// <summary>
        /// Builds one table style with five text columns bound by property name to DisplayTable,
        /// and replaces any existing styles with it.
        /// </summary>
        private void InitialDataGrid()
        {
            // Widths are fractions of 445 pixels, so with sizeColumn at 445 each column gets its
            // numerator exactly: 29, 67, 44, 40 and 37 pixels; changing sizeColumn scales them all
            // with integer division.
            int sizeColumn = 445;
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;
            var ts = new DataGridTableStyle();
            // The style only applies to a data source whose list type name equals this mapping
            // name, so it is taken from the same BindingList<DisplayTable> type that the
            // constructor and SetTable bind.
            ts.MappingName = (new BindingList<DisplayTable>()).GetType().Name;
            var dtbCol = new DataGridTextBoxColumn();
            dtbCol.Width = sizeColumn * 29 / 445;
            // DRow carries the row's 1-based position in lstTable, which btnDelete_Click reads
            // back from column 0.
            dtbCol.MappingName = "DRow";
            dtbCol.HeaderText = "#";
            ts.GridColumnStyles.Add(dtbCol);

            dtbCol = new DataGridTextBoxColumn();
            dtbCol.Width = sizeColumn * 67 / 445;
            dtbCol.MappingName = "Partno";
            dtbCol.HeaderText = "Part no";
            ts.GridColumnStyles.Add(dtbCol);

            dtbCol = new DataGridTextBoxColumn();
            dtbCol.Width = sizeColumn * 44 / 445;
            dtbCol.MappingName = "serialNo";
            dtbCol.HeaderText = "Serial";
            ts.GridColumnStyles.Add(dtbCol);

            dtbCol = new DataGridTextBoxColumn();
            dtbCol.Width = sizeColumn * 40 / 445;
            dtbCol.MappingName = "qtySerial";
            dtbCol.HeaderText = "Qty";
            ts.GridColumnStyles.Add(dtbCol);

            dtbCol = new DataGridTextBoxColumn();
            dtbCol.Width = sizeColumn * 37 / 445;
            dtbCol.MappingName = "statusSerial";
            dtbCol.HeaderText = "Status";
            ts.GridColumnStyles.Add(dtbCol);
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(ts);
        }

        /// <summary>
        /// Rebuilds the visible page from lstTable. processStart 0 resets to the first page, 3
        /// jumps to the last page, and other values such as 1 keep the current RowStart and RowEnd;
        /// a start that has run past the last row is pulled back by ten rows first.
        /// </summary>
        private void SetTable(int processStart)
        {
            // Every status label starts hidden so that slots with no row on a short last page stay
            // blank.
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

            // Both paging buttons are enabled together only when there is more than one page; the
            // bounds themselves are clamped by the page handlers and below.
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
                RowStart = 0;
                RowEnd = 9;
            }

            // Steps back one page when the start lies past the last row, e.g. with 10 rows and
            // RowStart 10 after pressing next, RowStart becomes 0 and RowEnd 9; an empty list is
            // left alone.
            if (RowStart > lstTable.Count - 1 && lstTable.Count > 0)
            {
                RowStart -= 10;
                RowEnd -= 10;
            }

            int pageStart;
            if (processStart == 3)
            {
                // The division is integer, so Ceiling receives a whole number and pageStart is the
                // count of full pages; the remainder test adds the partial page. With 23 rows this
                // gives 2, then 3, so RowStart 20 and RowEnd 29; with 20 rows it stays 2, giving
                // 10 to 19; with no rows it gives RowStart -10 and an empty page.
                pageStart = Convert.ToInt32(Math.Ceiling((double)(lstTable.Count / 10)));
                if (lstTable.Count % 10 > 0)
                {
                    pageStart++;
                }
                RowStart = pageStart * 10 - 10;
                RowEnd = RowStart + 9;
            }

            // i counts rows from 1, so a row is shown when its number lies between RowStart+1 and
            // RowEnd+1, e.g. rows 11 to 20 for RowStart 10.
            int i = 0;
            foreach (var itemx in lstTable)
            {
                i = i + 1;
                if (i >= RowStart + 1 && i <= RowEnd + 1)
                {
                    // Only the display fields are copied; kanban code, class and remainder class
                    // stay in lstTable alone.
                    lstTableShow.Add(new DisplayTable
                    {
                        Partno = itemx.Partno,
                        DRow = i.ToString(),
                        serialNo = itemx.serialNo,
                        qtySerial = itemx.qtySerial,
                        statusSerial = itemx.statusSerial
                    });

                    // Maps the row number to the status label beside its grid line: row 13 gives
                    // 3, and a multiple of ten gives 0, which is switched to label 10.
                    var idxIndex = i % 10;
                    var sts = itemx.statusSerial;
                    switch (idxIndex == 0 ? 10 : idxIndex)
                    {
                        case 1:
                            lblStaus1.Text = sts;
                            // OK shows green and NG red, both with white text; any other status is
                            // shown as a dash on white, and the same rule repeats for each of the
                            // ten labels.
                            if (lblStaus1.Text == "OK") { lblStaus1.BackColor = Color.Green; lblStaus1.ForeColor = Color.White; }
                            else if (lblStaus1.Text == "NG") { lblStaus1.BackColor = Color.Red; lblStaus1.ForeColor = Color.White; }
                            else { lblStaus1.Text = "-"; lblStaus1.BackColor = Color.White; lblStaus1.ForeColor = Color.Black; }
                            lblStaus1.Visible = true;
                            break;
                        case 2:
                            lblStaus2.Text = sts;
                            if (lblStaus2.Text == "OK") { lblStaus2.BackColor = Color.Green; lblStaus2.ForeColor = Color.White; }
                            else if (lblStaus2.Text == "NG") { lblStaus2.BackColor = Color.Red; lblStaus2.ForeColor = Color.White; }
                            else { lblStaus2.Text = "-"; lblStaus2.BackColor = Color.White; lblStaus2.ForeColor = Color.Black; }
                            lblStaus2.Visible = true;
                            break;
                        case 3:
                            lblStaus3.Text = sts;
                            if (lblStaus3.Text == "OK") { lblStaus3.BackColor = Color.Green; lblStaus3.ForeColor = Color.White; }
                            else if (lblStaus3.Text == "NG") { lblStaus3.BackColor = Color.Red; lblStaus3.ForeColor = Color.White; }
                            else { lblStaus3.Text = "-"; lblStaus3.BackColor = Color.White; lblStaus3.ForeColor = Color.Black; }
                            lblStaus3.Visible = true;
                            break;
                        case 4:
                            lblStaus4.Text = sts;
                            if (lblStaus4.Text == "OK") { lblStaus4.BackColor = Color.Green; lblStaus4.ForeColor = Color.White; }
                            else if (lblStaus4.Text == "NG") { lblStaus4.BackColor = Color.Red; lblStaus4.ForeColor = Color.White; }
                            else { lblStaus4.Text = "-"; lblStaus4.BackColor = Color.White; lblStaus4.ForeColor = Color.Black; }
                            lblStaus4.Visible = true;
                            break;
                        case 5:
                            lblStaus5.Text = sts;
                            if (lblStaus5.Text == "OK") { lblStaus5.BackColor = Color.Green; lblStaus5.ForeColor = Color.White; }
                            else if (lblStaus5.Text == "NG") { lblStaus5.BackColor = Color.Red; lblStaus5.ForeColor = Color.White; }
                            else { lblStaus5.Text = "-"; lblStaus5.BackColor = Color.White; lblStaus5.ForeColor = Color.Black; }
                            lblStaus5.Visible = true;
                            break;
                        case 6:
                            lblStaus6.Text = sts;
                            if (lblStaus6.Text == "OK") { lblStaus6.BackColor = Color.Green; lblStaus6.ForeColor = Color.White; }
                            else if (lblStaus6.Text == "NG") { lblStaus6.BackColor = Color.Red; lblStaus6.ForeColor = Color.White; }
                            else { lblStaus6.Text = "-"; lblStaus6.BackColor = Color.White; lblStaus6.ForeColor = Color.Black; }
                            lblStaus6.Visible = true;
                            break;
                        case 7:
                            lblStaus7.Text = sts;
                            if (lblStaus7.Text == "OK") { lblStaus7.BackColor = Color.Green; lblStaus7.ForeColor = Color.White; }
                            else if (lblStaus7.Text == "NG") { lblStaus7.BackColor = Color.Red; lblStaus7.ForeColor = Color.White; }
                            else { lblStaus7.Text = "-"; lblStaus7.BackColor = Color.White; lblStaus7.ForeColor = Color.Black; }
                            lblStaus7.Visible = true;
                            break;
                        case 8:
                            lblStaus8.Text = sts;
                            if (lblStaus8.Text == "OK") { lblStaus8.BackColor = Color.Green; lblStaus8.ForeColor = Color.White; }
                            else if (lblStaus8.Text == "NG") { lblStaus8.BackColor = Color.Red; lblStaus8.ForeColor = Color.White; }
                            else { lblStaus8.Text = "-"; lblStaus8.BackColor = Color.White; lblStaus8.ForeColor = Color.Black; }
                            lblStaus8.Visible = true;
                            break;
                        case 9:
                            lblStaus9.Text = sts;
                            if (lblStaus9.Text == "OK") { lblStaus9.BackColor = Color.Green; lblStaus9.ForeColor = Color.White; }
                            else if (lblStaus9.Text == "NG") { lblStaus9.BackColor = Color.Red; lblStaus9.ForeColor = Color.White; }
                            else { lblStaus9.Text = "-"; lblStaus9.BackColor = Color.White; lblStaus9.ForeColor = Color.Black; }
                            lblStaus9.Visible = true;
                            break;
                        case 10:
                            lblStaus10.Text = sts;
                            if (lblStaus10.Text == "OK") { lblStaus10.BackColor = Color.Green; lblStaus10.ForeColor = Color.White; }
                            else if (lblStaus10.Text == "NG") { lblStaus10.BackColor = Color.Red; lblStaus10.ForeColor = Color.White; }
                            else { lblStaus10.Text = "-"; lblStaus10.BackColor = Color.White; lblStaus10.ForeColor = Color.Black; }
                            lblStaus10.Visible = true;
                            break;
                    }
                }
            }

            // A new BindingList over the rebuilt list is bound each time and the style reapplied,
            // so the grid picks up rows that were added to or removed from lstTableShow.
            var tempList = new BindingList<DisplayTable>(lstTableShow);
            dataGrid1.DataSource = tempList;
            InitialDataGrid();
            if (lstTableShow.Count > 0)
            {
                // Selects the last row of the page, which after SetTable(3) is the newest scan.
                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
            }
            // Focus goes to the grid rather than to the disabled location box.
            dataGrid1.Focus();
        }

        /// <summary>
        /// Asks sp_get_kanban_status about one kanban and returns 1 when the first returned row has
        /// status "1", 4 when it has any other status, 2 when no row comes back and 3 on any
        /// exception. The scan handler treats 1 and 2 as NG and lets 4 through as OK.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            var cnn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                var cmd = new SqlCommand();
                var adap = new SqlDataAdapter();
                var ds = new DataSet();
                string strCheckStatus = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass" +
                    " , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";
                cnn.ConnectionString = FrmLogin.strConnString;
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandText = strCheckStatus;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode ?? ""));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass ?? ""));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass ?? ""));
                adap.SelectCommand = cmd;
                adap.Fill(ds);
                var dt = ds.Tables[0];
                adap = null;
                cnn.Close();
                cnn = null;
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    if (dt.Rows[0]["status"].ToString() == "1") return 1;
                    return 4;
                }
                return 2;
            }
            catch (Exception)
            {
                // cnn is set to null only after a successful close, so the test skips a second
                // close when the exception came after that point.
                if (cnn != null)
                {
                    cnn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Checks through sp_get_item_location whether the part is registered at the location;
        /// returns 1 when a row comes back, 2 when none does and 3 on any exception.
        /// </summary>
        private int CheckItemLocation(string Location, string partNo)
        {
            var cnn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                var cmd = new SqlCommand();
                var adap = new SqlDataAdapter();
                var ds = new DataSet();
                string strCheckStatus = "EXEC sp_get_item_location @partNo = @partNo , @location = @location";
                cnn.ConnectionString = FrmLogin.strConnString;
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandText = strCheckStatus;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@location", Location ?? ""));
                adap.SelectCommand = cmd;
                adap.Fill(ds);
                var dt = ds.Tables[0];
                adap = null;
                cnn.Close();
                cnn = null;
                if (dt.Rows.Count > 0) return 1;
                return 2;
            }
            catch (Exception)
            {
                if (cnn != null)
                {
                    cnn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Handles every scan. While the location box is empty the scan is taken as a location;
        /// afterwards it is parsed as a kanban label, its quantity is confirmed in a dialog, and it
        /// is checked and appended to lstTable as an OK or NG row, with a warning dialog for each
        /// NG reason and the last row selected.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            // handle scanning events
            if (txtLocation.Text == "")
            {
                string strLocationScan = result;
                // The location is accepted only when the database knows it; on code 2 or 3 the box
                // stays empty, so the next scan is again read as a location.
                int intResultCheck = CheckLocationScan(strLocationScan);
                if (intResultCheck == 1) // valid location
                {
                    // The box is disabled and read-only for the user, so once it is filled every
                    // later scan on this form goes down the kanban branch.
                    txtLocation.Text = result;
                }
                else if (intResultCheck == 2) // invalid
                {
                    var warningErr = new WarningErr1("Scan Location Incorrect");
                    warningErr.ShowDialog();
                    txtLocation.Focus();
                }
                else if (intResultCheck == 3) // database connection error
                {
                    var warningErr = new WarningErr1("Error Database Connection");
                    warningErr.ShowDialog();
                    txtLocation.Focus();
                }
            }
            else
            {
                string strKanban = result;
                // A label is six pipe-separated fields: kanban code, kanban class, remainder
                // class, part number, quantity and serial number; any other field count is
                // rejected at the end.
                var spKanban = strKanban.Split('|');
                string KanbanCode = "";
                string KanbanClass = "";
                string remainderClass = "";
                string partNo = "";
                string KanbanSerialNo = "";
                string Qty = "0";
                string strStatus = "";
                bool blnRepeat = false;
                string sumQtyAll = "0";

                if (spKanban.Length == 6)
                {
                    KanbanCode = spKanban[0];
                    KanbanClass = spKanban[1];
                    remainderClass = spKanban[2];
                    partNo = spKanban[3];
                    Qty = spKanban[4];
                    KanbanSerialNo = spKanban[5];
                    // A remainder class of 2 clears the scanned quantity so the dialog starts
                    // empty and the operator must key it.
                    if (remainderClass == "2")
                    {
                        Qty = "";
                    }
                    // FrmLogin.strQty is the hand-off with FrmInputQty: the proposed quantity goes
                    // in before the dialog and the confirmed one is read back after it.
                    FrmLogin.strQty = Qty;
                    // pause scanner while inputting qty
                    btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                    btScanLib.Disable();
                    var frmQty = new FrmInputQty(Qty);
                    frmQty.ShowDialog();
                    btScanLib = BtScanLib.getInstance();
                    btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                    btScanLib.Debug = false;
                    btScanLib.Enable();
                    Qty = FrmLogin.strQty;
                    // An empty answer counts as zero.
                    if (Qty == "")
                    {
                        Qty = "0";
                    }

                    try
                    {
                        // The first row sets the reference kanban code and part number that later
                        // scans are compared with, and is numbered 1.
                        if (lstTable.Count == 0)
                        {
                            strStatus = "OK";
                            sysKanbanCode = KanbanCode;
                            sysKanbanPart = partNo;
                            sysKanbanSerial = KanbanSerialNo;
                            sysRow = "1";

                            // The first row is added even when a check fails, just marked NG; only
                            // a database error, code 3, stops before adding it.
                            int resultCheckItem = CheckItemLocation(txtLocation.Text, sysKanbanPart);
                            if (resultCheckItem == 2)
                            {
                                strStatus = "NG";
                            }
                            else if (resultCheckItem == 3)
                            {
                                var warningErr = new WarningErr1("Error Database Connection ");
                                warningErr.ShowDialog();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            int resultCheckStatus = CheckStatusScan(KanbanCode, KanbanClass, partNo, KanbanSerialNo, remainderClass);
                            // Codes 1 and 2 mark the row NG; code 4 leaves it OK.
                            if (resultCheckStatus == 1 || resultCheckStatus == 2)
                            {
                                strStatus = "NG";
                            }
                            else if (resultCheckStatus == 3)
                            {
                                var warningErr = new WarningErr1("Error Database Connection ");
                                warningErr.ShowDialog();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            lstTable.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = KanbanSerialNo,
                                qtySerial = Qty,
                                statusSerial = strStatus,
                                kanbanCode = KanbanCode,
                                kanbanClass = KanbanClass,
                                remainderClass = remainderClass
                            });

                            // The list is redrawn on the last page before any warning so the new
                            // row is visible behind the dialog.
                            SetTable(3);

                            // When both checks failed, only the location warning is shown.
                            if (resultCheckItem == 2)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Loacation", "doesn't match", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }
                            else if (resultCheckStatus == 1)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }
                            else if (resultCheckStatus == 2)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Kanban Master", "not found", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            // For the first row the total is simply its quantity, and it is set
                            // only when both checks passed.
                            lblQtyAll.Text = Qty;
                        }
                        else
                        {
                            // sum existing ok qty
                            foreach (var item in lstTable)
                            {
                                // The duplicate test looks at every listed row, NG rows included,
                                // while the running total adds only OK quantities; a non-numeric
                                // quantity on an OK row throws FormatException here.
                                if (item.serialNo == KanbanSerialNo) blnRepeat = true;
                                if (item.statusSerial == "OK") sumQtyAll = (Convert.ToDecimal(sumQtyAll) + Convert.ToDecimal(item.qtySerial)).ToString();
                            }

                            // Checks run in a fixed order, duplicate serial, different part,
                            // different kanban code, location, then status, and the first failure
                            // adds the scan as an NG row with the next row number, redraws, warns
                            // and returns.
                            if (blnRepeat)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            // Compared with the first row's part number, not with the previous
                            // scan.
                            if (partNo != sysKanbanPart)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("", "", "Different part no.");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            if (KanbanCode != sysKanbanCode)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Different types of", "Kanban", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            // The location check uses the first row's part number, which equals
                            // this scan's part because the part test above has passed.
                            int resultCheckItem = CheckItemLocation(txtLocation.Text, sysKanbanPart);
                            if (resultCheckItem == 2)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Loacation", "doesn't match", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            // Code 4 falls through to the OK path below.
                            int resultCheckStatus = CheckStatusScan(KanbanCode, KanbanClass, partNo, KanbanSerialNo, remainderClass);
                            if (resultCheckStatus == 1)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }
                            else if (resultCheckStatus == 2)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                strStatus = "NG";
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = KanbanSerialNo,
                                    qtySerial = Qty,
                                    statusSerial = strStatus,
                                    kanbanCode = KanbanCode,
                                    kanbanClass = KanbanClass,
                                    remainderClass = remainderClass
                                });
                                SetTable(3);
                                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Disable();
                                var warn = new FrmWarningLeader("Kanban Master", "not found", "");
                                warn.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }
                            else if (resultCheckStatus == 3)
                            {
                                // A database error adds no row and leaves sysRow unchanged.
                                var warningErr = new WarningErr1("Error Database Connection ");
                                warningErr.ShowDialog();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }

                            // success: OK
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            strStatus = "OK";
                            // The new total is the OK quantities already listed plus this one,
                            // e.g. listed 10 and 5 with a new 3 gives 18; a non-numeric quantity
                            // throws here before the row is added.
                            sumQtyAll = (Convert.ToDecimal(sumQtyAll) + Convert.ToDecimal(Qty)).ToString();
                            lblQtyAll.Text = sumQtyAll;
                            lstTable.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = KanbanSerialNo,
                                qtySerial = Qty,
                                statusSerial = strStatus,
                                kanbanCode = KanbanCode,
                                kanbanClass = KanbanClass,
                                remainderClass = remainderClass
                            });
                            SetTable(3);
                        }
                    }
                    catch (FormatException)
                    {
                        // Raised when a quantity cannot be converted to a decimal in the totals
                        // above.
                        var warningErr = new WarningErr1("Key Qty Incorrect");
                        warningErr.ShowDialog();
                    }
                    catch (Exception) { }
                }
                else
                {
                    // Labels without exactly six fields add nothing.
                    var warningErr = new WarningErr1("Kanban Format Incorrect");
                    warningErr.ShowDialog();
                    if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                    dataGrid1.Focus();
                }
            }
        }

        /// <summary>
        /// Leaves the screen without writing anything: detaches and disables the scanner, shows the
        /// inbound menu through its static instance and closes this form, discarding the scanned
        /// rows with it.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
            btScanLib.Disable();
            FrmInboundMenu._Form_InboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Runs sp_update_status_kanban_HT for one kanban with the logged-in user and the given
        /// status; it returns 1 once the procedure executes and 3 if anything throws, without
        /// reading any result.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status, string remainderClass)
        {
            var cnn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                var cmd = new SqlCommand();
                var adap = new SqlDataAdapter();
                var ds = new DataSet();
                string strUpdateStatus = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode" +
                    " , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo" +
                    " , @userId = @userId , @status = @status , @remainderClass = @remainderClass";
                cnn.ConnectionString = FrmLogin.strConnString;
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandText = strUpdateStatus;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode ?? ""));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass ?? ""));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
                // Casting to object picks the name-and-value constructor explicitly; a literal 0
                // in its place would convert to SqlDbType and choose the other overload.
                cmd.Parameters.Add(new SqlParameter("@status", (object)status));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass ?? ""));
                cmd.ExecuteNonQuery();
                cnn.Close();
                cnn = null;
                return 1;
            }
            catch (Exception)
            {
                if (cnn != null)
                {
                    cnn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Writes the scanned rows. An empty list or any NG row blocks the whole confirm; otherwise
        /// each OK row is inserted and its kanban marked with status 1, one at a time, stopping at
        /// the first database error. Once every row is written it reports success, stops the
        /// scanner and returns to the inbound menu.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0)
            {
                // Nothing to write; the form stays open for scanning.
                WarningErr1 warningErr1 = new WarningErr1("Empty Data ");
                warningErr1.ShowDialog();
                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                dataGrid1.Focus();
            }
            else
            {
                // Every row is checked before any write, so a single NG row means nothing is
                // written until the operator deletes it.
                foreach (var c1 in lstTable)
                {
                    if (c1.statusSerial == "NG")
                    {
                        var err = new WarningErr1("NG Data ");
                        err.ShowDialog();
                        if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                        dataGrid1.Focus();
                        return;
                    }
                }

                // Iterates over an array copy because rows are removed from lstTable inside the
                // loop.
                foreach (var c1 in lstTable.ToArray())
                {
                    if (c1.statusSerial == "OK")
                    {
                        // All rows share the location in the box; a quantity that is not a number
                        // also comes back as 3, because InsertInbound converts it inside its try.
                        int result = InsertInbound(c1.Partno, txtLocation.Text, c1.serialNo, c1.qtySerial, c1.kanbanCode, c1.kanbanClass, c1.remainderClass);
                        if (result == 3)
                        {
                            var warningErr = new WarningErr1("Error Database Connection ");
                            warningErr.ShowDialog();
                            if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                            dataGrid1.Focus();
                            return;
                        }
                        else
                        {
                            // The status update follows the insert, so when it fails the row has
                            // already been inserted but stays listed.
                            var res = UpdateStatusKanban(c1.kanbanCode, c1.kanbanClass, c1.Partno, c1.serialNo, 1, c1.remainderClass);
                            if (res == 3)
                            {
                                var warningErr = new WarningErr1("Error Database Connection ");
                                warningErr.ShowDialog();
                                if (lstTableShow.Count > 0) { dataGrid1.CurrentRowIndex = lstTableShow.Count - 1; }
                                dataGrid1.Focus();
                                return;
                            }
                        }

                        // A written row leaves the list, so a confirm after a failed call writes
                        // only the rows still listed.
                        lstTable.Remove(c1);
                        // Redraws after each row so the grid shrinks as the writes succeed.
                        SetTable(3);
                    }
                }

                // Reached only when no write failed; since listed rows are only ever OK or NG and
                // NG rows were refused above, every row has been removed by now.
                var warningErr2 = new WarningErr2("Data registration", "completed", "Green");
                warningErr2.ShowDialog();
                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                btScanLib.Disable();
                FrmInboundMenu._Form_InboundMenuInstance.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Records one inbound row through sp_insert_Inbound with the part, location, serial,
        /// quantity as a decimal, the logged-in user and the kanban fields; returns 1 on success
        /// and 3 if anything throws.
        /// </summary>
        private int InsertInbound(string partNo, string locationId, string serial, string quantity, string kanbanCode, string kanbanClass, string remainderClass)
        {
            var cnn = new SqlConnection();
            try
            {
                var cmd = new SqlCommand();
                var adap = new SqlDataAdapter();
                var ds = new DataSet();
                // Converted before the connection is opened, so a bad quantity returns 3 without
                // contacting the database.
                decimal qtyDecimal = Convert.ToDecimal(quantity);
                string strInbound = "EXEC sp_insert_Inbound @partNo = @partNo , @locationId = @locationId" +
                    " , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId" +
                    " , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";
                cnn.ConnectionString = FrmLogin.strConnString;
                cnn.Open();
                cmd.Connection = cnn;
                cmd.CommandText = strInbound;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo ?? ""));
                cmd.Parameters.Add(new SqlParameter("@locationId", locationId ?? ""));
                cmd.Parameters.Add(new SqlParameter("@serial", serial ?? ""));
                cmd.Parameters.Add(new SqlParameter("@qtySerial", qtyDecimal));
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode ?? ""));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass ?? ""));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass ?? ""));
                cmd.ExecuteNonQuery();
                cnn.Close();
                cnn = null;
                return 1;
            }
            catch (Exception)
            {
                if (cnn != null)
                {
                    cnn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Maps the function keys shown as [F1] to [F4] under the buttons to Back, Delete, All
        /// Delete and Confirm, comparing the key's name as text; other keys are ignored.
        /// </summary>
        private void FrmStoreInbound_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode.ToString())
            {
                case "F1":
                    // The key event is passed on as the click arguments; none of the four handlers
                    // reads sender or e.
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
        /// Removes the selected grid row from lstTable, renumbers the rest from 1, recomputes the
        /// OK total and redraws on the last page.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0) return;
            int rn = dataGrid1.CurrentCell.RowNumber;
            // With no current row the last row on the page is used.
            if (rn == -1) { rn = lstTableShow.Count - 1; }
            // Column 0 is DRow, the 1-based position in lstTable, so its text minus one is the
            // index to remove; e.g. the third line on page two shows 13 and removes index 12.
            lstTable.RemoveAt(Convert.ToInt32(dataGrid1[rn, 0].ToString()) - 1);
            // The survivors are copied to lstTableTemp with DRow 1, 2, 3 and so on, then copied
            // back as fresh objects, so DRow again matches position.
            int iTemp = 1;
            lstTableTemp.Clear();
            foreach (DisplayTable c1 in lstTable)
            {
                lstTableTemp.Add(new DisplayTable
                {
                    Partno = c1.Partno,
                    DRow = iTemp.ToString(),
                    serialNo = c1.serialNo,
                    qtySerial = c1.qtySerial,
                    statusSerial = c1.statusSerial,
                    kanbanCode = c1.kanbanCode,
                    kanbanClass = c1.kanbanClass,
                    remainderClass = c1.remainderClass
                });
                iTemp++;
            }
            lstTable.Clear();
            foreach (DisplayTable c1 in lstTableTemp)
            {
                lstTable.Add(new DisplayTable
                {
                    Partno = c1.Partno,
                    DRow = c1.DRow,
                    serialNo = c1.serialNo,
                    qtySerial = c1.qtySerial,
                    statusSerial = c1.statusSerial,
                    kanbanCode = c1.kanbanCode,
                    kanbanClass = c1.kanbanClass,
                    remainderClass = c1.remainderClass
                });
            }

            // The total is recomputed from the remaining OK rows, e.g. removing an OK row of 5
            // from 10, 5 and 3 leaves 13.
            string totalQty = "0";
            foreach (DisplayTable c1 in lstTable)
            {
                if (c1.statusSerial == "OK") totalQty = (Convert.ToDecimal(totalQty) + Convert.ToDecimal(c1.qtySerial)).ToString();
            }
            lblQtyAll.Text = totalQty;
            SetTable(3);
        }

        /// <summary>
        /// Empties the list, returns to the first page and blanks the total; the scanned location
        /// is kept, so the next scan is still read as a kanban.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            lstTable.Clear();
            SetTable(0);
            lblQtyAll.Text = string.Empty;
        }

        /// <summary>
        /// Moves ten rows forward; SetTable(1) pulls the page back when it passes the last row, so
        /// with 23 rows pressing next on rows 20 to 22 redraws that same page.
        /// </summary>
        private void btnNextPage_Click_1(object sender, EventArgs e)
        {
            RowStart += 10;
            RowEnd += 10;
            SetTable(1);
        }

        // btnBackPage_Click
        private void btnBackPage_Click(object sender, EventArgs e)
        {
            RowStart -= 10;
            RowEnd -= 10;
            // Going back from the first page clamps at rows 0 to 9.
            if (RowStart < 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }
            SetTable(1);
        }
    }
}
