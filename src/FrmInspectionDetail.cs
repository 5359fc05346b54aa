/*
 * A scanning screen for one production-schedule entry, chosen from a list passed to the
 * constructor. The scanner delivers pipe-separated kanban labels to btScanLib_OnScan, which checks
 * each scan in turn against the entry's part number, the allowed kanban codes, earlier serials and
 * the kanban status, then stores it as an OK or NG detail row through a stored procedure. SetTable
 * is the main refresh path: it reloads every detail row for Pid, totals the OK quantities, fills
 * the 10-row page in the grid and the status labels beside it, and writes the schedule's overall
 * status back. Every database call opens its own connection from FrmLogin.strConnString and
 * handles its own exceptions, either by returning code 3 or by showing a message. Confirm
 * completes the schedule only when no row is NG and the OK total is accepted against the planned
 * quantity.
 */
namespace LanveLin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The form serves one schedule entry at a time, identified by Pid. The static members
    /// _Form_InspectionDetailInstance and blYes are shared with other forms: the first is set in
    /// Load, and the second is read after the yes/no dialog closes.
    /// </summary>
    public class FrmInspectionDetail : Form
    {
        /// <summary>
        /// Filled in Load with the folder part of the first loaded module's full path. Before Load
        /// runs it holds the empty string.
        /// </summary>
        public string AppPath = "";
        private BtScanLib btScanLib;
        /// <summary>
        /// Set to the running form in Load. Because it is static, code outside this form can reach
        /// the open instance.
        /// </summary>
        public static FrmInspectionDetail _Form_InspectionDetailInstance;
        /// <summary>
        /// The caller's list of schedule entries. Only the entry at _index is read, in
        /// BindDataList.
        /// </summary>
        private List<DisplayTable> _lstInspectionData = new List<DisplayTable>();
        private int _index = 0;
        /// <summary>
        /// Read by btnConfirm_Click right after WarningErr2YesNo closes. In this form it is only
        /// ever given its initial false value.
        /// </summary>
        public static bool blYes = false;
        private Button btnAllDelete;
        private Button btnBack;
        private Button btnBackPage;
        private Button btnConfirm;
        private Button btnDelete;
        private Button btnNextPage;
        private IContainer components = null;
        private DataGrid dataGrid1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label lblQty;
        private Label lblQtyAll;
        private Label lblSName;
        private Label lblStaus1;
        private Label lblStaus10;
        private Label lblStaus2;
        private Label lblStaus3;
        private Label lblStaus4;
        private Label lblStaus5;
        private Label lblStaus6;
        private Label lblStaus7;
        private Label lblStaus8;
        private Label lblStaus9;
        private Label lblUser;
        /// <summary>
        /// Part number of the selected entry. Each scanned part number is compared with it, and it
        /// is copied into every grid row's Partno, because the detail query does not return a part
        /// number.
        /// </summary>
        private string partNo = "";
        private string sysClassKanban = "";
        private string planDate = "";
        /// <summary>
        /// Schedule id that is passed to every stored procedure this form calls. It stays 0 if the
        /// entry list was empty when BindDataList ran.
        /// </summary>
        private int Pid = 0;
        private int currentRow = 0;
        /// <summary>
        /// RowStart and RowEnd form an inclusive, zero-based window of overall row indexes for the
        /// visible page. They are kept 9 apart and RowStart moves in steps of 10. For example, page
        /// two covers rows 10 to 19.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 9;
        /// <summary>
        /// lstTable holds every detail row for the schedule, and lstTableShow holds only the
        /// visible page. SetTable rebuilds both. The grid is bound to lstTableShow, while Confirm,
        /// the delete fallback and the kanban status update all read lstTable.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        public List<List<string>> tableList;

        public FrmInspectionDetail(List<DisplayTable> lstInspectionData, int row)
        {
            // The controls must exist before any KeyDown handler is attached or any data is bound
            // below.
            this.InitializeComponent();
            // The scanner is a shared singleton. This form subscribes to it here and enables it.
            // Every path that opens a dialog or leaves the form first removes this same delegate,
            // so scans stop reaching this handler while the dialog is open.
            this.btScanLib = BtScanLib.getInstance();
            this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Debug = false;
            this.btScanLib.Enable();
            // KeyDown is attached to every focusable control so the F1–F4 shortcuts work wherever
            // the focus is. The form-level handler is attached in InitializeComponent.
            this.btnBack.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.btnConfirm.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.btnDelete.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.btnAllDelete.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.dataGrid1.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.btnBackPage.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            this.btnNextPage.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            // The entry list and index are stored before BindDataList reads them. This all happens
            // in the constructor, before Load, so Pid and partNo are already set when Load's first
            // SetTable queries the database.
            this._lstInspectionData = lstInspectionData;
            this._index = row;
            this.BindDataList();
        }

        /// <summary>
        /// Copies the selected entry's display values into the header labels, and its part number,
        /// plan date and id into fields. An empty list leaves all of them at their defaults;
        /// lblQtyAll then stays blank, which Confirm reports as a missing package type.
        /// </summary>
        private void BindDataList()
        {
            if (this._lstInspectionData.Count > 0)
            {
                // _index must be a valid position in a non-empty list, and every field read here
                // must be non-null, because ToString is called on each one.
                this.lblSName.Text = this._lstInspectionData[this._index].SName.ToString();
                this.lblQtyAll.Text = this._lstInspectionData[this._index].Qty.ToString();
                this.partNo = this._lstInspectionData[this._index].Partno.ToString();
                this.planDate = this._lstInspectionData[this._index].PDate.ToString();
                // IdPS must hold integer text. Convert.ToInt32 throws on anything else, and here
                // that exception escapes from the constructor.
                this.Pid = Convert.ToInt32(this._lstInspectionData[this._index].IdPS.ToString());
            }
        }

        /// <summary>
        /// Handles one scanned label. The order of the checks matters: the first check that fails
        /// records an NG row, shows a warning and returns, so later checks never run for that scan.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            // Example: a label read as "1|A|1|P100|50|S01" splits into kanban code, kanban class,
            // remainder class, part number, quantity and serial, in that order. Any other field
            // count falls through to the format warning at the end of this method.
            string[] fields = result.Split(new char[] { '|' });
            string kanbanCode = "";
            string kanbanClass = "";
            string remainderClass = "";
            string scanPartNo = "";
            string quantity = "0";
            string serialNo = "";
            int duplicateResult = 0;
            if (fields.Length == 6)
            {
                kanbanCode = fields[0];
                kanbanClass = fields[1];
                remainderClass = fields[2];
                scanPartNo = fields[3];
                quantity = fields[4];
                serialNo = fields[5];
                // Remainder class "2" blanks the quantity, so the quantity dialog opens empty and
                // the worker has to type the amount.
                if (remainderClass == "2")
                {
                    quantity = "";
                }
                // FrmLogin.strQty is the channel to FrmInputQty. It is written before the dialog
                // opens and read back after the dialog closes.
                FrmLogin.strQty = quantity;
                // The handler is detached and the scanner disabled while the quantity dialog is
                // open, so a scan made then does not re-enter this method. The lines after the
                // dialog fetch the singleton again and re-subscribe; the same pattern wraps each
                // warning dialog below.
                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Disable();
                new FrmInputQty(quantity).ShowDialog();
                this.btScanLib = BtScanLib.getInstance();
                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Debug = false;
                this.btScanLib.Enable();
                quantity = FrmLogin.strQty;
                // An empty answer becomes "0" so that Convert.ToDecimal in InsertInspectionDetail
                // has a number to parse. Text that is not a number fails inside that method's try
                // block, so the database error dialog is shown and no row is saved.
                if (quantity == "")
                {
                    quantity = "0";
                }
                try
                {
                    // First check: the scanned part number must equal the schedule's part number.
                    // For example, scanning P200 against a schedule for P100 stores an NG row.
                    if (scanPartNo != this.partNo)
                    {
                        // A failing scan is still stored, as NG. It therefore appears in the grid
                        // and blocks Confirm until the worker deletes it.
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "NG", kanbanCode, kanbanClass, remainderClass);
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        new FrmWarningLeader("", "", "Different part no.").ShowDialog();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        this.dataGrid1.Focus();
                        return;
                    }
                    // Second check: only kanban codes "1" and "6" are accepted. Any other code,
                    // including an empty one, is stored as NG.
                    if ((kanbanCode != "1") && (kanbanCode != "6"))
                    {
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "NG", kanbanCode, kanbanClass, remainderClass);
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        new FrmWarningLeader("Different types of", "Kanban", "").ShowDialog();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        this.dataGrid1.Focus();
                        return;
                    }
                    // Third check: CheckDuplicateScan returns 1 when this serial is already
                    // recorded for Pid, 2 when it is new, and 3 on a database error.
                    duplicateResult = this.CheckDuplicateScan(serialNo);
                    if (duplicateResult == 1)
                    {
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "NG", kanbanCode, kanbanClass, remainderClass);
                        new FrmWarningLeader("Duplicate scans of the", "same serial", "").ShowDialog();
                        this.dataGrid1.Focus();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        return;
                    }
                    else if (duplicateResult == 3)
                    {
                        // On a database error nothing is stored. The worker sees the message and
                        // can scan again.
                        new WarningErr1("Error Database Connection ").ShowDialog();
                        this.dataGrid1.Focus();
                        return;
                    }
                    // Fourth check: CheckStatusScan returns 1 when the kanban status does not
                    // match, 2 when no kanban master row exists, 3 on a database error, and 4 when
                    // the scan passes.
                    int statusResult = this.CheckStatusScan(kanbanCode, kanbanClass, scanPartNo, serialNo, remainderClass);
                    if (statusResult == 1)
                    {
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "NG", kanbanCode, kanbanClass, remainderClass);
                        new FrmWarningLeader("Kanban status", "doesn't match", "").ShowDialog();
                        this.dataGrid1.Focus();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        return;
                    }
                    if (statusResult == 2)
                    {
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "NG", kanbanCode, kanbanClass, remainderClass);
                        new FrmWarningLeader("Kanban Master", "not found", "").ShowDialog();
                        this.dataGrid1.Focus();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        return;
                    }
                    if (statusResult == 3)
                    {
                        new WarningErr1("Error Database Connection ").ShowDialog();
                        this.dataGrid1.Focus();
                        return;
                    }
                    // Only code 4 stores an OK row. InsertInspectionDetail then refreshes the grid
                    // onto its last page, so the new row is visible.
                    if (statusResult == 4)
                    {
                        this.InsertInspectionDetail(scanPartNo, quantity, serialNo, "OK", kanbanCode, kanbanClass, remainderClass);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Reached for any field count other than six, such as a truncated label that
                // splits into five parts. Nothing is stored.
                new WarningErr1("Kanban Format Incorrect").ShowDialog();
                this.dataGrid1.Focus();
            }
        }

        /// <summary>
        /// Removes every detail row for Pid. The refresh inside DeleteAllInspectionDetail returns
        /// the grid to the first page.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            this.DeleteAllInspectionDetail();
            this.sysClassKanban = "";
        }

        /// <summary>
        /// The scanner is detached first so the next screen can use it. FrmInboundInspection is
        /// opened modally, so this form closes only after that screen returns.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Disable();
            Form form = new FrmInboundInspection();
            form.ShowDialog();
            base.Close();
        }

        /// <summary>
        /// Moves the window back one page. For example, rows 10–19 become 0–9. From the first page
        /// the window would go to -10..-1, so it is clamped back to 0..9.
        /// </summary>
        private void btnBackPage_Click_1(object sender, EventArgs e)
        {
            this.RowStart -= 10;
            this.RowEnd -= 10;
            if (this.RowStart < 0)
            {
                this.RowStart = 0;
                this.RowEnd = 9;
            }
            this.SetTable(1);
        }

        /// <summary>
        /// Nothing here checks for a page past the end. SetTable(1) pulls RowStart back by 10 when
        /// it passes the last row. For example, with 15 rows, a window of 20–29 becomes 10–19.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            this.RowStart += 10;
            this.RowEnd += 10;
            this.SetTable(1);
        }

        /// <summary>
        /// Completes the schedule after three gates: there must be at least one row, a planned
        /// quantity must be present, and no row may be NG. It then compares the OK total with the
        /// planned quantity.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // lstTable holds every row, not just the visible page, so "Empty Data" means the
            // schedule has no detail rows at all.
            if (this.lstTable.Count == 0)
            {
                new WarningErr1("Empty Data ").ShowDialog();
                this.dataGrid1.Focus();
            }
            else if (this.lblQtyAll.Text == "")
            {
                // A blank planned quantity means BindDataList found no entry or the entry's Qty
                // was empty.
                new WarningErr1("Package Type Master Not Found ").ShowDialog();
                this.dataGrid1.Focus();
            }
            else
            {
                WarningErr1 err;
                if (this.lstTable.Count > 0)
                {
                    // A single NG row anywhere in the list stops Confirm, even one on a page that
                    // is not shown. The grid cursor then moves to the last visible row.
                    foreach (DisplayTable table in this.lstTable)
                    {
                        if (table.statusSerial == "NG")
                        {
                            err = new WarningErr1("NG Data ");
                            err.ShowDialog();
                            if (this.lstTableShow.Count > 0)
                            {
                                this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                            }
                            this.dataGrid1.Focus();
                            return;
                        }
                    }
                }
                try
                {
                    // lblQty holds SetTable's total of OK quantities, and lblQtyAll holds the
                    // planned quantity. Example: 40 against 50 asks for confirmation, 60 against
                    // 50 shows the over-quantity warning, and 50 against 50 completes directly.
                    // Label text that is not a number throws here and lands in the catch below.
                    decimal plant_alc_qty = Convert.ToDecimal(this.lblQty.Text);
                    decimal qty_alc_dock = Convert.ToDecimal(this.lblQtyAll.Text);
                    if (plant_alc_qty < qty_alc_dock)
                    {
                        WarningErr2YesNo yeno = new WarningErr2YesNo("Qty is not enough.", "Do you want to confirm?");
                        yeno.ShowDialog();
                        // The answer is taken from the static blYes after the modal yes/no dialog
                        // has returned.
                        if (blYes)
                        {
                            // This short-quantity path writes Completed only. Kanban statuses are
                            // updated through UpdateStatusKanbanTable only in the equal-quantity
                            // branch below.
                            if (this.UpdateInspectionDetail("Completed") == 3)
                            {
                                err = new WarningErr1("Error Database Connection ");
                                err.ShowDialog();
                                return;
                            }
                            new WarningErr2("Data registration", "completed", "Green").ShowDialog();
                            this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                            this.btScanLib.Disable();
                            Form form = new FrmInboundInspection();
                            form.ShowDialog();
                            base.Close();
                        }
                        else
                        {
                            this.dataGrid1.Focus();
                        }
                    }
                    else if (plant_alc_qty > qty_alc_dock)
                    {
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        new FrmWarningLeader("", "", "The quantity is over").ShowDialog();
                        this.btScanLib = BtScanLib.getInstance();
                        this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Debug = false;
                        this.btScanLib.Enable();
                        this.dataGrid1.Focus();
                    }
                    else
                    {
                        // The schedule is marked Completed before the kanban statuses are updated.
                        // If a kanban update fails partway, the schedule stays Completed and the
                        // kanbans updated before the failure keep their new status.
                        if (this.UpdateInspectionDetail("Completed") == 3)
                        {
                            err = new WarningErr1("Error Database Connection ");
                            err.ShowDialog();
                            return;
                        }
                        int resultUpdate = this.UpdateStatusKanbanTable();
                        if (resultUpdate == 3)
                        {
                            new WarningErr1("Error Database Connection ").ShowDialog();
                            return;
                        }
                        new WarningErr2("Data registration", "completed", "Green").ShowDialog();
                        this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                        this.btScanLib.Disable();
                        Form form = new FrmInboundInspection();
                        form.ShowDialog();
                        // This form closes only after the FrmInboundInspection screen it opened
                        // has returned.
                        base.Close();
                    }
                }
                catch (Exception)
                {
                    err = new WarningErr1("Package Type Master Not Found ");
                    err.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Deletes one detail row, identified by serial, quantity and status. The refresh
        /// afterwards jumps to the last page.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string quantity = "0";
            string serialNo = "";
            string status = "";
            // A negative row number, or a shown page with no rows, means no grid row is selected.
            // In that case the last row of the full list is deleted instead, and nothing happens
            // when the list is empty.
            int row = this.dataGrid1.CurrentCell.RowNumber;
            if (row >= 0 && row < this.lstTableShow.Count)
            {
                // Grid row numbers count from the top of the visible page, so they index
                // lstTableShow and not lstTable. For example, the third row on page two is grid
                // row 2 but overall row 12.
                serialNo = this.lstTableShow[row].serialNo.ToString();
                quantity = this.lstTableShow[row].qtySerial.ToString();
                status = this.lstTableShow[row].statusSerial.ToString();
            }
            else
            {
                row = this.lstTable.Count - 1;
                if (row < 0)
                {
                    return;
                }
                serialNo = this.lstTable[row].serialNo.ToString();
                quantity = this.lstTable[row].qtySerial.ToString();
                status = this.lstTable[row].statusSerial.ToString();
            }
            // DeleteInspectionDetail refreshes with SetTable(3), so both lists are already rebuilt
            // by the time the count is checked below.
            this.DeleteInspectionDetail(quantity, serialNo, status);
            if (this.lstTableShow.Count == 0)
            {
                this.sysClassKanban = "";
            }
        }

        /// <summary>
        /// Returns 1 if the duplicate-check procedure returns any row for Pid and this serial, 2 if
        /// it returns none, and 3 if anything throws.
        /// </summary>
        private int CheckDuplicateScan(string kanbanSerialNo)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                // Pid is joined into the text as an integer, while the serial is passed as a
                // parameter.
                string sqlStmt = "EXEC sp_get_Inspection_Detail_duplicate @prod_schd_id = " + this.Pid + " , @serialNo = @serialNo";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
                DataTable tableData = ds.Tables[0];
                adapter = null;
                conn.Close();
                conn = null;
                if (tableData.Rows.Count > 0)
                {
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                // conn is set to null after a normal close, so this close runs only when the
                // failure happened before that point.
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Asks the kanban status procedure about one label and maps the result to the codes that
        /// btScanLib_OnScan branches on: 1, 2, 3 or 4.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                string sqlStmt = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                cmd.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                cmd.Parameters.AddWithValue("@partNo", partNo);
                cmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                cmd.Parameters.AddWithValue("@remainderClass", remainderClass);
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
                DataTable tableData = ds.Tables[0];
                adapter = null;
                conn.Close();
                conn = null;
                if (tableData.Rows.Count > 0)
                {
                    // Only the "status" column of the first returned row is read. The value "1"
                    // means mismatch, and any other value counts as a pass.
                    if (tableData.Rows[0]["status"].ToString() == "1")
                    {
                        return 1;
                    }
                    return 4;
                }
                return 2;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// If the delete fails, the exception is caught and no message is shown. SetTable(0) runs
        /// either way and reloads whatever rows remain, starting from the first page.
        /// </summary>
        private void DeleteAllInspectionDetail()
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                string sqlStmt = "EXEC sp_deleteAll_Inspection_Detail @prod_schd_id = " + this.Pid;
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                conn.Close();
                conn = null;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            this.SetTable(0);
        }

        /// <summary>
        /// The row's quantity and status are passed along with the serial so the procedure can
        /// match the row. The quantity comes from grid text and must parse as a decimal; otherwise
        /// the catch skips the delete.
        /// </summary>
        private void DeleteInspectionDetail(string quantity, string kanbanSerialNo, string status)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                decimal Qty = Convert.ToDecimal(quantity);
                string sqlStmt = "EXEC sp_delete_Inspection_Detail @prod_schd_id = " + this.Pid + " , @serialNo = @serialNo , @qtySerial = " + Qty + " , @status = @status";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.ExecuteNonQuery();
                conn.Close();
                conn = null;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            this.SetTable(3);
        }

        /// <summary>
        /// Releases the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps function keys to buttons: F1 is Back, F2 is Delete, F3 is All Delete and F4 is
        /// Confirm. Other keys are ignored. The constructor attaches this handler to each button
        /// and the grid as well as to the form.
        /// </summary>
        private void FrmInspectionDetail_KeyDown(object sender, KeyEventArgs e)
        {
            string keyvalue = e.KeyCode.ToString();
            if (keyvalue != null)
            {
                if (keyvalue != "F1")
                {
                    if (keyvalue == "F2")
                    {
                        this.btnDelete_Click(sender, e);
                    }
                    else if (keyvalue == "F3")
                    {
                        this.btnAllDelete_Click(sender, e);
                    }
                    else if (keyvalue == "F4")
                    {
                        this.btnConfirm_Click(sender, e);
                    }
                }
                else
                {
                    this.btnBack_Click(sender, e);
                }
            }
        }

        private void FrmInspectionDetail_Load(object sender, EventArgs e)
        {
            // A primary screen 240 pixels wide triggers VGAtoQVGA, which is called with the whole
            // form before anything else is set up.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            base.MaximizeBox = !base.MaximizeBox;
            base.MinimizeBox = !base.MinimizeBox;
            _Form_InspectionDetailInstance = this;
            // AppPath keeps everything before the last backslash of the module path; for example
            // "dir\App.exe" gives "dir". A path without a backslash makes LastIndexOf return -1,
            // and Substring then throws.
            string fullPath = base.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int pos = fullPath.LastIndexOf(@"\");
            this.AppPath = fullPath.Substring(0, pos);
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
            this.RowStart = 0;
            this.RowEnd = 9;
            this.sysClassKanban = "";
            // The first refresh happens here, after the constructor has set Pid, so the query
            // targets the selected schedule.
            this.SetTable(0);
        }

        /// <summary>
        /// Applies the five visible columns to the grid. SetTable and SetStartTable call it after
        /// every rebinding.
        /// </summary>
        private void InitialDataGrid()
        {
            this.dataGrid1.ColumnHeadersVisible = true;
            this.dataGrid1.RowHeadersVisible = false;
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The style's MappingName must equal the type name of the bound list,
            // BindingList<DisplayTable>; otherwise the grid ignores these columns. Fields of
            // DisplayTable that are not listed here are not shown.
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;
            DataGridTextBoxColumn TextCol = new DataGridTextBoxColumn();
            TextCol.Width = 29;
            TextCol.MappingName = "DRow";
            TextCol.HeaderText = "#";
            ts1.GridColumnStyles.Add(TextCol);
            DataGridTextBoxColumn TextCol2 = new DataGridTextBoxColumn();
            TextCol2.Width = 54;
            TextCol2.MappingName = "Partno";
            TextCol2.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(TextCol2);
            DataGridTextBoxColumn TextCol3 = new DataGridTextBoxColumn();
            TextCol3.Width = 54;
            TextCol3.MappingName = "serialNo";
            TextCol3.HeaderText = "Serial";
            ts1.GridColumnStyles.Add(TextCol3);
            DataGridTextBoxColumn TextCol4 = new DataGridTextBoxColumn();
            TextCol4.Width = 43;
            TextCol4.MappingName = "qtySerial";
            TextCol4.HeaderText = "Qty";
            ts1.GridColumnStyles.Add(TextCol4);
            DataGridTextBoxColumn TextCol5 = new DataGridTextBoxColumn();
            TextCol5.Width = 37;
            TextCol5.MappingName = "statusSerial";
            TextCol5.HeaderText = "Status";
            ts1.GridColumnStyles.Add(TextCol5);
            this.dataGrid1.TableStyles.Clear();
            this.dataGrid1.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Builds the borderless 478×615 layout: a title, a user line, the header labels for name
        /// and quantity, the grid, four buttons with their F-key captions, and the page arrows. Ten
        /// status labels sit at x 383, starting at y 178 and 32 pixels apart, over the grid's right
        /// edge. SetTable recolours them and shows one for each visible row. The form-level KeyDown
        /// and Load handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblUser = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.dataGrid1 = new DataGrid();
            this.label6 = new Label();
            this.label7 = new Label();
            this.btnConfirm = new Button();
            this.btnBack = new Button();
            this.label5 = new Label();
            this.btnDelete = new Button();
            this.label8 = new Label();
            this.btnAllDelete = new Button();
            this.lblSName = new Label();
            this.lblQty = new Label();
            this.lblQtyAll = new Label();
            this.lblStaus8 = new Label();
            this.lblStaus7 = new Label();
            this.lblStaus6 = new Label();
            this.lblStaus5 = new Label();
            this.lblStaus4 = new Label();
            this.lblStaus3 = new Label();
            this.lblStaus2 = new Label();
            this.lblStaus1 = new Label();
            this.btnNextPage = new Button();
            this.btnBackPage = new Button();
            this.lblStaus9 = new Label();
            this.lblStaus10 = new Label();
            base.SuspendLayout();
            this.label1.BackColor = Color.MidnightBlue;
            this.label1.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.ControlLightLight;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(478, 51);
            this.label1.Text = "Inspection Detail";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.lblUser.Font = new Font("Microsoft Sans Serif", 20f, FontStyle.Regular);
            this.lblUser.Location = new Point(22, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(318, 32);
            this.lblUser.Text = "User :";
            this.label4.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label4.Location = new Point(12, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(79, 26);
            this.label4.Text = "S/Name";
            this.label2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label2.Location = new Point(271, 100);
            this.label2.Name = "label2";
            this.label2.Size = new Size(37, 26);
            this.label2.Text = "Qty";
            this.label3.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular);
            this.label3.Location = new Point(376, 100);
            this.label3.Name = "label3";
            this.label3.Size = new Size(22, 26);
            this.label3.Text = "/";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            this.dataGrid1.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dataGrid1.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.dataGrid1.Location = new Point(11, 144);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new Size(451, 363);
            this.dataGrid1.TabIndex = 20;
            this.label6.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label6.Location = new Point(384, 555);
            this.label6.Name = "label6";
            this.label6.Size = new Size(55, 31);
            this.label6.Text = "[F4]";
            this.label6.TextAlign = ContentAlignment.TopCenter;
            this.label7.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label7.Location = new Point(33, 555);
            this.label7.Name = "label7";
            this.label7.Size = new Size(55, 31);
            this.label7.Text = "[F1]";
            this.label7.TextAlign = ContentAlignment.TopCenter;
            this.btnConfirm.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnConfirm.Location = new Point(366, 513);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(96, 41);
            this.btnConfirm.TabIndex = 39;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            this.btnBack.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnBack.Location = new Point(12, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(99, 41);
            this.btnBack.TabIndex = 38;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.label5.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label5.Location = new Point(150, 555);
            this.label5.Name = "label5";
            this.label5.Size = new Size(55, 31);
            this.label5.Text = "[F2]";
            this.label5.TextAlign = ContentAlignment.TopCenter;
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnDelete.Location = new Point(130, 513);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(99, 41);
            this.btnDelete.TabIndex = 41;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.label8.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label8.Location = new Point(267, 555);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 31);
            this.label8.Text = "[F3]";
            this.label8.TextAlign = ContentAlignment.TopCenter;
            this.btnAllDelete.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnAllDelete.Location = new Point(248, 513);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new Size(99, 41);
            this.btnAllDelete.TabIndex = 44;
            this.btnAllDelete.Text = "All Delete";
            this.btnAllDelete.Click += new EventHandler(this.btnAllDelete_Click);
            this.lblSName.BackColor = Color.LightSteelBlue;
            this.lblSName.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular);
            this.lblSName.Location = new Point(97, 93);
            this.lblSName.Name = "lblSName";
            this.lblSName.Size = new Size(168, 40);
            this.lblQty.BackColor = Color.LightSteelBlue;
            this.lblQty.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblQty.Location = new Point(310, 98);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new Size(65, 26);
            this.lblQty.TextAlign = ContentAlignment.TopCenter;
            this.lblQtyAll.BackColor = Color.LightSteelBlue;
            this.lblQtyAll.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblQtyAll.Location = new Point(397, 98);
            this.lblQtyAll.Name = "lblQtyAll";
            this.lblQtyAll.Size = new Size(65, 26);
            this.lblQtyAll.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus8.BackColor = Color.White;
            this.lblStaus8.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus8.ForeColor = Color.Black;
            this.lblStaus8.Location = new Point(383, 402);
            this.lblStaus8.Name = "lblStaus8";
            this.lblStaus8.Size = new Size(71, 27);
            this.lblStaus8.Text = "-";
            this.lblStaus8.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus7.BackColor = Color.White;
            this.lblStaus7.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus7.ForeColor = Color.Black;
            this.lblStaus7.Location = new Point(383, 370);
            this.lblStaus7.Name = "lblStaus7";
            this.lblStaus7.Size = new Size(71, 27);
            this.lblStaus7.Text = "-";
            this.lblStaus7.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus6.BackColor = Color.White;
            this.lblStaus6.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus6.ForeColor = Color.Black;
            this.lblStaus6.Location = new Point(383, 338);
            this.lblStaus6.Name = "lblStaus6";
            this.lblStaus6.Size = new Size(71, 27);
            this.lblStaus6.Text = "-";
            this.lblStaus6.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus5.BackColor = Color.White;
            this.lblStaus5.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus5.ForeColor = Color.Black;
            this.lblStaus5.Location = new Point(383, 306);
            this.lblStaus5.Name = "lblStaus5";
            this.lblStaus5.Size = new Size(71, 27);
            this.lblStaus5.Text = "-";
            this.lblStaus5.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus4.BackColor = Color.White;
            this.lblStaus4.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus4.ForeColor = Color.Black;
            this.lblStaus4.Location = new Point(383, 274);
            this.lblStaus4.Name = "lblStaus4";
            this.lblStaus4.Size = new Size(71, 27);
            this.lblStaus4.Text = "-";
            this.lblStaus4.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus3.BackColor = Color.White;
            this.lblStaus3.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus3.ForeColor = Color.Black;
            this.lblStaus3.Location = new Point(383, 242);
            this.lblStaus3.Name = "lblStaus3";
            this.lblStaus3.Size = new Size(71, 27);
            this.lblStaus3.Text = "-";
            this.lblStaus3.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus2.BackColor = Color.White;
            this.lblStaus2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus2.ForeColor = Color.Black;
            this.lblStaus2.Location = new Point(383, 210);
            this.lblStaus2.Name = "lblStaus2";
            this.lblStaus2.Size = new Size(71, 27);
            this.lblStaus2.Text = "-";
            this.lblStaus2.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus1.BackColor = Color.White;
            this.lblStaus1.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus1.ForeColor = Color.Black;
            this.lblStaus1.Location = new Point(383, 178);
            this.lblStaus1.Name = "lblStaus1";
            this.lblStaus1.Size = new Size(71, 27);
            this.lblStaus1.Text = "-";
            this.lblStaus1.TextAlign = ContentAlignment.TopCenter;
            this.btnNextPage.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnNextPage.Location = new Point(414, 54);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new Size(48, 29);
            this.btnNextPage.TabIndex = 70;
            this.btnNextPage.Text = ">";
            this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
            this.btnBackPage.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnBackPage.Location = new Point(346, 54);
            this.btnBackPage.Name = "btnBackPage";
            this.btnBackPage.Size = new Size(49, 29);
            this.btnBackPage.TabIndex = 69;
            this.btnBackPage.Text = "<";
            this.btnBackPage.Click += new EventHandler(this.btnBackPage_Click_1);
            this.lblStaus9.BackColor = Color.White;
            this.lblStaus9.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus9.ForeColor = Color.Black;
            this.lblStaus9.Location = new Point(383, 434);
            this.lblStaus9.Name = "lblStaus9";
            this.lblStaus9.Size = new Size(71, 27);
            this.lblStaus9.Text = "-";
            this.lblStaus9.TextAlign = ContentAlignment.TopCenter;
            this.lblStaus10.BackColor = Color.White;
            this.lblStaus10.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.lblStaus10.ForeColor = Color.Black;
            this.lblStaus10.Location = new Point(383, 466);
            this.lblStaus10.Name = "lblStaus10";
            this.lblStaus10.Size = new Size(71, 27);
            this.lblStaus10.Text = "-";
            this.lblStaus10.TextAlign = ContentAlignment.TopCenter;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.Lavender;
            base.ClientSize = new Size(478, 615);
            base.ControlBox = false;
            base.Controls.Add(this.lblStaus10);
            base.Controls.Add(this.lblStaus9);
            base.Controls.Add(this.btnNextPage);
            base.Controls.Add(this.btnBackPage);
            base.Controls.Add(this.lblStaus8);
            base.Controls.Add(this.lblStaus7);
            base.Controls.Add(this.lblStaus6);
            base.Controls.Add(this.lblStaus5);
            base.Controls.Add(this.lblStaus4);
            base.Controls.Add(this.lblStaus3);
            base.Controls.Add(this.lblStaus2);
            base.Controls.Add(this.lblStaus1);
            base.Controls.Add(this.lblQtyAll);
            base.Controls.Add(this.lblQty);
            base.Controls.Add(this.lblSName);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.btnAllDelete);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.btnConfirm);
            base.Controls.Add(this.btnBack);
            base.Controls.Add(this.dataGrid1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lblUser);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmInspectionDetail";
            base.Load += new EventHandler(this.FrmInspectionDetail_Load);
            base.KeyDown += new KeyEventHandler(this.FrmInspectionDetail_KeyDown);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stores one scan as a detail row with status OK or NG. On failure it shows the database
        /// message, and in every case it refreshes to the last page.
        /// </summary>
        private void InsertInspectionDetail(string partNo, string quantity, string kanbanSerialNo, string status, string kanbanCode, string kanbanClass, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                decimal Qty = Convert.ToDecimal(quantity);
                // Pid and the parsed quantity are joined into the text, while the part number,
                // serial, status, user and kanban fields are passed as parameters. The user name
                // comes from the login form's instance.
                string sqlStmt = "EXEC sp_insert_Inspection_Detail @prod_schd_id = " + this.Pid + " , @parts_no = @parts_no , @serialNo = @serialNo , @qtySerial = " + Qty + " , @statusSerial = @statusSerial , @userId = @userId , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@parts_no", partNo);
                cmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                cmd.Parameters.AddWithValue("@statusSerial", status);
                cmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                cmd.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                cmd.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                cmd.Parameters.AddWithValue("@remainderClass", remainderClass);
                cmd.ExecuteNonQuery();
                conn.Close();
                conn = null;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                // The scan is not saved, so the worker is told.
                new WarningErr1("Error Database Connection ").ShowDialog();
            }
            // This runs whether or not the insert succeeded, so the grid always reflects what the
            // database now holds.
            this.SetTable(3);
        }

        /// <summary>
        /// Fallback used when SetTable fails: it shows an OK total of 0, empties the full list and
        /// binds it to the grid. Nothing is written back to the database.
        /// </summary>
        private void SetStartTable()
        {
            this.lblQty.Text = "0";
            this.lstTable.Clear();
            BindingList<DisplayTable> PersonDataList = new BindingList<DisplayTable>(this.lstTable);
            this.dataGrid1.DataSource = PersonDataList;
            this.InitialDataGrid();
        }

        /// <summary>
        /// processStart selects the page: 0 resets to the first page, 1 keeps the current window,
        /// and 3 jumps to the last page. Once the rows are loaded, it writes the schedule's status
        /// as NG, Working or Not Started.
        /// </summary>
        private void SetTable(int processStart)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                string statusDetail = "";
                this.tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                string sqlStmt = "EXEC sp_get_Inspection_Detail_table @prod_schd_id = " + this.Pid;
                decimal tmpTotalQty = 0M;
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);
                DataTable tableData = ds.Tables[0];
                // Every status label is hidden first and only those with a row on this page are
                // shown again, so a short last page shows fewer labels.
                this.lblStaus1.Visible = false;
                this.lblStaus2.Visible = false;
                this.lblStaus3.Visible = false;
                this.lblStaus4.Visible = false;
                this.lblStaus5.Visible = false;
                this.lblStaus6.Visible = false;
                this.lblStaus7.Visible = false;
                this.lblStaus8.Visible = false;
                this.lblStaus9.Visible = false;
                this.lblStaus10.Visible = false;
                this.lstTable.Clear();
                this.lstTableShow.Clear();
                // The arrow buttons are enabled only when there are more than 10 rows. With 10 or
                // fewer rows, everything fits on the first page.
                if (tableData.Rows.Count > 10)
                {
                    this.btnNextPage.Enabled = true;
                    this.btnBackPage.Enabled = true;
                }
                else
                {
                    this.btnNextPage.Enabled = false;
                    this.btnBackPage.Enabled = false;
                }
                if (processStart == 0)
                {
                    this.RowStart = 0;
                    this.RowEnd = 9;
                }
                // Pulls the window back one page when RowStart is past the last row. This bounds
                // btnNextPage and also handles a page emptied by deletes. For example, with 20
                // rows and RowStart 20, RowStart becomes 10.
                if ((this.RowStart > (tableData.Rows.Count - 1)) && (tableData.Rows.Count > 0))
                {
                    this.RowStart -= 10;
                    this.RowEnd -= 10;
                }
                // Example: with 23 rows, 23 / 10 = 2 and the remainder raises it to 3, so the
                // window is 20–29 and shows rows 20–22. With 0 rows the window becomes -10..-1 and
                // no row is shown.
                if (processStart == 3)
                {
                    int pagenumber = tableData.Rows.Count / 10;
                    if ((tableData.Rows.Count % 10) > 0)
                    {
                        pagenumber++;
                    }
                    this.RowStart = (pagenumber * 10) - 10;
                    this.RowEnd = this.RowStart + 9;
                }
                for (int m = 0; m <= (tableData.Rows.Count - 1); m++)
                {
                    string DRow = tableData.Rows[m]["DRow"].ToString();
                    string serialNo = tableData.Rows[m]["serialNo"].ToString();
                    string qtySerial = tableData.Rows[m]["qtySerial"].ToString();
                    string statusSerial = tableData.Rows[m]["statusSerial"].ToString();
                    string kanbanCode = tableData.Rows[m]["kanban_code"].ToString();
                    string kanbanClass = tableData.Rows[m]["kanban_class"].ToString();
                    string remainderClass = tableData.Rows[m]["remainder_class"].ToString();
                    // Only OK rows add to the total. Any row whose status is not OK sets
                    // statusDetail to NG for the status write-back below.
                    if (statusSerial == "OK")
                    {
                        tmpTotalQty += Convert.ToDecimal(qtySerial);
                    }
                    else
                    {
                        statusDetail = "NG";
                    }
                    List<DisplayTable> lstTable = this.lstTable;
                    DisplayTable item = new DisplayTable();
                    item.Partno = this.partNo;
                    item.DRow = DRow;
                    item.serialNo = serialNo;
                    item.qtySerial = qtySerial;
                    item.statusSerial = statusSerial;
                    item.kanbanCode = kanbanCode;
                    item.kanbanClass = kanbanClass;
                    item.remainderClass = remainderClass;
                    lstTable.Add(item);
                    // Rows inside the window are copied into a second, shorter DisplayTable for
                    // the grid. That copy has no kanban fields, because only lstTable is used for
                    // kanban updates.
                    if ((m >= this.RowStart) && (m <= this.RowEnd))
                    {
                        List<DisplayTable> lstTableShow = this.lstTableShow;
                        item = new DisplayTable();
                        item.Partno = this.partNo;
                        item.DRow = DRow;
                        item.serialNo = serialNo;
                        item.qtySerial = qtySerial;
                        item.statusSerial = statusSerial;
                        lstTableShow.Add(item);
                        // RowStart always moves in steps of 10, so m % 10 is the row's position on
                        // its page. For example, row 23 uses slot 4, lblStaus4.
                        int ix = m % 10;
                        switch ((ix + 1))
                        {
                            // Each case paints its label green for OK and red for NG. Any other
                            // status shows "-" on white. The ten cases differ only in which label
                            // they use.
                            case 1:
                                this.lblStaus1.Text = statusSerial;
                                if (this.lblStaus1.Text == "OK")
                                {
                                    this.lblStaus1.BackColor = Color.Green;
                                    this.lblStaus1.ForeColor = Color.White;
                                }
                                else if (this.lblStaus1.Text == "NG")
                                {
                                    this.lblStaus1.BackColor = Color.Red;
                                    this.lblStaus1.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus1.Text = "-";
                                    this.lblStaus1.BackColor = Color.White;
                                    this.lblStaus1.ForeColor = Color.Black;
                                }
                                this.lblStaus1.Visible = true;
                                break;

                            case 2:
                                this.lblStaus2.Text = statusSerial;
                                if (this.lblStaus2.Text == "OK")
                                {
                                    this.lblStaus2.BackColor = Color.Green;
                                    this.lblStaus2.ForeColor = Color.White;
                                }
                                else if (this.lblStaus2.Text == "NG")
                                {
                                    this.lblStaus2.BackColor = Color.Red;
                                    this.lblStaus2.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus2.Text = "-";
                                    this.lblStaus2.BackColor = Color.White;
                                    this.lblStaus2.ForeColor = Color.Black;
                                }
                                this.lblStaus2.Visible = true;
                                break;

                            case 3:
                                this.lblStaus3.Text = statusSerial;
                                if (this.lblStaus3.Text == "OK")
                                {
                                    this.lblStaus3.BackColor = Color.Green;
                                    this.lblStaus3.ForeColor = Color.White;
                                }
                                else if (this.lblStaus3.Text == "NG")
                                {
                                    this.lblStaus3.BackColor = Color.Red;
                                    this.lblStaus3.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus3.Text = "-";
                                    this.lblStaus3.BackColor = Color.White;
                                    this.lblStaus3.ForeColor = Color.Black;
                                }
                                this.lblStaus3.Visible = true;
                                break;

                            case 4:
                                this.lblStaus4.Text = statusSerial;
                                if (this.lblStaus4.Text == "OK")
                                {
                                    this.lblStaus4.BackColor = Color.Green;
                                    this.lblStaus4.ForeColor = Color.White;
                                }
                                else if (this.lblStaus4.Text == "NG")
                                {
                                    this.lblStaus4.BackColor = Color.Red;
                                    this.lblStaus4.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus4.Text = "-";
                                    this.lblStaus4.BackColor = Color.White;
                                    this.lblStaus4.ForeColor = Color.Black;
                                }
                                this.lblStaus4.Visible = true;
                                break;

                            case 5:
                                this.lblStaus5.Text = statusSerial;
                                if (this.lblStaus5.Text == "OK")
                                {
                                    this.lblStaus5.BackColor = Color.Green;
                                    this.lblStaus5.ForeColor = Color.White;
                                }
                                else if (this.lblStaus5.Text == "NG")
                                {
                                    this.lblStaus5.BackColor = Color.Red;
                                    this.lblStaus5.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus5.Text = "-";
                                    this.lblStaus5.BackColor = Color.White;
                                    this.lblStaus5.ForeColor = Color.Black;
                                }
                                this.lblStaus5.Visible = true;
                                break;

                            case 6:
                                this.lblStaus6.Text = statusSerial;
                                if (this.lblStaus6.Text == "OK")
                                {
                                    this.lblStaus6.BackColor = Color.Green;
                                    this.lblStaus6.ForeColor = Color.White;
                                }
                                else if (this.lblStaus6.Text == "NG")
                                {
                                    this.lblStaus6.BackColor = Color.Red;
                                    this.lblStaus6.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus6.Text = "-";
                                    this.lblStaus6.BackColor = Color.White;
                                    this.lblStaus6.ForeColor = Color.Black;
                                }
                                this.lblStaus6.Visible = true;
                                break;

                            case 7:
                                this.lblStaus7.Text = statusSerial;
                                if (this.lblStaus7.Text == "OK")
                                {
                                    this.lblStaus7.BackColor = Color.Green;
                                    this.lblStaus7.ForeColor = Color.White;
                                }
                                else if (this.lblStaus7.Text == "NG")
                                {
                                    this.lblStaus7.BackColor = Color.Red;
                                    this.lblStaus7.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus7.Text = "-";
                                    this.lblStaus7.BackColor = Color.White;
                                    this.lblStaus7.ForeColor = Color.Black;
                                }
                                this.lblStaus7.Visible = true;
                                break;

                            case 8:
                                this.lblStaus8.Text = statusSerial;
                                if (this.lblStaus8.Text == "OK")
                                {
                                    this.lblStaus8.BackColor = Color.Green;
                                    this.lblStaus8.ForeColor = Color.White;
                                }
                                else if (this.lblStaus8.Text == "NG")
                                {
                                    this.lblStaus8.BackColor = Color.Red;
                                    this.lblStaus8.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus8.Text = "-";
                                    this.lblStaus8.BackColor = Color.White;
                                    this.lblStaus8.ForeColor = Color.Black;
                                }
                                this.lblStaus8.Visible = true;
                                break;

                            case 9:
                                this.lblStaus9.Text = statusSerial;
                                if (this.lblStaus9.Text == "OK")
                                {
                                    this.lblStaus9.BackColor = Color.Green;
                                    this.lblStaus9.ForeColor = Color.White;
                                }
                                else if (this.lblStaus9.Text == "NG")
                                {
                                    this.lblStaus9.BackColor = Color.Red;
                                    this.lblStaus9.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus9.Text = "-";
                                    this.lblStaus9.BackColor = Color.White;
                                    this.lblStaus9.ForeColor = Color.Black;
                                }
                                this.lblStaus9.Visible = true;
                                break;

                            case 10:
                                this.lblStaus10.Text = statusSerial;
                                if (this.lblStaus10.Text == "OK")
                                {
                                    this.lblStaus10.BackColor = Color.Green;
                                    this.lblStaus10.ForeColor = Color.White;
                                }
                                else if (this.lblStaus10.Text == "NG")
                                {
                                    this.lblStaus10.BackColor = Color.Red;
                                    this.lblStaus10.ForeColor = Color.White;
                                }
                                else
                                {
                                    this.lblStaus10.Text = "-";
                                    this.lblStaus10.BackColor = Color.White;
                                    this.lblStaus10.ForeColor = Color.Black;
                                }
                                this.lblStaus10.Visible = true;
                                break;
                        }
                    }
                }
                // The total of OK quantities becomes the left side of the "Qty x / y" header, and
                // Confirm compares it with lblQtyAll.
                this.lblQty.Text = tmpTotalQty.ToString();
                BindingList<DisplayTable> PersonDataList = new BindingList<DisplayTable>(this.lstTableShow);
                this.dataGrid1.DataSource = PersonDataList;
                this.InitialDataGrid();
                // The cursor moves to the last visible row, so after an insert it rests on the
                // newest scan.
                if (this.lstTableShow.Count > 0)
                {
                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                }
                this.dataGrid1.Focus();
                adapter = null;
                conn.Close();
                conn = null;
                // Writes the overall status for each refresh: NG if any row is NG, Working if all
                // rows are OK, and Not Started if there are no rows. The return code is not
                // checked here.
                if (this.lstTable.Count > 0)
                {
                    if (statusDetail == "NG")
                    {
                        this.UpdateInspectionDetail("NG");
                    }
                    else
                    {
                        this.UpdateInspectionDetail("Working");
                    }
                }
                else if (this.lstTable.Count == 0)
                {
                    this.UpdateInspectionDetail("Not Started");
                }
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                // Any failure, including a missing column in the result, leaves an empty grid with
                // a total of 0.
                this.SetStartTable();
            }
        }

        /// <summary>
        /// Sets the schedule-level status for Pid and the current user. Returns 1 on success and 3
        /// on any exception.
        /// </summary>
        private int UpdateInspectionDetail(string status)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                string sqlStmt = "EXEC sp_update_status_Inbound_Inspection @prod_schd_id = " + this.Pid + " , @userId = @userId , @status = @status";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.ExecuteNonQuery();
                conn.Close();
                conn = null;
                return 1;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Sets one kanban's status through the procedure. The integer status is joined into the
        /// text, and the other values are passed as parameters. Returns 1 on success and 3 on any
        /// exception.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                string sqlStmt = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @userId = @userId , @status = " + status;
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sqlStmt;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                cmd.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                cmd.Parameters.AddWithValue("@partNo", partNo);
                cmd.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                cmd.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                cmd.ExecuteNonQuery();
                adapter = null;
                conn.Close();
                conn = null;
                return 1;
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Sends status 1 for each OK row in the full list and skips NG rows. It stops at the first
        /// failure and returns 3; kanbans updated before that point keep the new status.
        /// </summary>
        private int UpdateStatusKanbanTable()
        {
            foreach (DisplayTable table in this.lstTable)
            {
                if (table.statusSerial == "OK")
                {
                    int resultUpdate = this.UpdateStatusKanban(table.kanbanCode, table.kanbanClass, table.Partno, table.serialNo, 1);
                    if (resultUpdate == 3)
                    {
                        return 3;
                    }
                }
            }
            return 1;
        }
    }
}
