/*
 * Runs a handheld-scanner screen that collects kanban scans against one finished-goods part and
 * line, checks each scan against SQL Server stored procedures, and writes the accepted rows when
 * the user confirms. The constructor subscribes btScanLib_OnScan to the scanner. While either
 * header text box is empty, a scan is read as "FG parts|line" and fills the two boxes. After that,
 * each scan is a six-field kanban card that is checked and appended to lstTable as an OK or NG
 * row. SetTable then copies the current ten-row page into lstTableShow for the grid and colours
 * the ten status labels. Confirm refuses to write while any NG row remains, otherwise inserts each
 * row through InsertProductionInbound and returns to the inbound menu; F1 to F4 mirror Back,
 * Delete, All Delete and Confirm.
 */
using System.Windows.Forms;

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
    /// Keeps all scan state in instance fields. lstTable is the master list, and the sys* fields
    /// hold the reference card and the running row number. RowStart and RowEnd mark the visible
    /// page, and every method here reads or rewrites them through SetTable.
    /// </summary>
    public class FrmProductionInbound : Form
    {
        /// <summary>
        /// Assigned to the running form in the Load handler and exposed as a static field.
        /// </summary>
        public static FrmProductionInbound _Form_ProductionInboundInstance;
        /// <summary>
        /// Folder of the executing module, worked out in the Load handler by cutting the module
        /// path at its last backslash.
        /// </summary>
        public string AppPath = "";
        /// <summary>
        /// Replaced by a new, empty list at the start of each database check method; no rows are
        /// added to it in this form.
        /// </summary>
        public List<List<string>> tableList;
        /// <summary>
        /// Scanner object whose OnScan event drives all data entry here. The handler is detached
        /// and the scanner disabled around each modal leader warning, and both are restored
        /// afterwards.
        /// </summary>
        private BtScanLib btScanLib;
        private IContainer components = null;
        private DataGrid dataGrid1;
        /// <summary>
        /// Master list of every scanned card, OK and NG, in scan order. Delete renumbers its DRow
        /// values to 1..n, Confirm removes rows as they are written, and All Delete empties it.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// The visible page, at most ten copies of lstTable rows with DRow set to their position.
        /// SetTable clears and refills it and wraps it in a new BindingList for the grid.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Scratch list used only by btnDelete_Click to rebuild lstTable with fresh row numbers.
        /// </summary>
        private List<DisplayTable> lstTableTemp = new List<DisplayTable>();
        private Label label1;
        private Label lblUser;
        private TextBox txtLine;
        private Label label4;
        private Label label2;
        private TextBox txtFGParts;
        private Label label3;
        private Label label8;
        private Button btnAllDelete;
        private Label label5;
        private Button btnDelete;
        private Label label6;
        private Label label7;
        private Button btnConfirm;
        private Button btnBack;
        /// <summary>
        /// Running total of the quantities of OK rows, kept as a decimal string; All Delete blanks
        /// it.
        /// </summary>
        private Label lblQtyAll;
        private Button btnNextPage;
        private Button btnBackPage;
        /// <summary>
        /// Ten labels stacked down the right side of the grid, one per visible row. SetTable hides
        /// them all and then shows only the slots that hold a row on the current page.
        /// </summary>
        private Label lblStaus10;
        private Label lblStaus9;
        private Label lblStaus8;
        private Label lblStaus7;
        private Label lblStaus6;
        private Label lblStaus5;
        private Label lblStaus4;
        private Label lblStaus3;
        private Label lblStaus2;
        private Label lblStaus1;
        /// <summary>
        /// Reference values taken from the first card scanned into an empty list. Later cards are
        /// NG unless their part number and kanban code match sysKanbanPart and sysKanbanCode.
        /// </summary>
        private string sysKanbanCode = "";
        private string sysKanbanPart = "";
        private string sysKanbanSerial = "";
        /// <summary>
        /// Running row number as a string. It is set to "1" for the first card and increased by one
        /// before each later row is added, so Convert.ToInt32 on it must succeed.
        /// </summary>
        private string sysRow = "";
        /// <summary>
        /// Zero-based, inclusive indices of the visible page in lstTable. Every assignment here
        /// keeps RowEnd equal to RowStart + 9, for example 10 and 19 for the second page.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 9;
        private string FGPartKanban = "";
        private string FGPartKanbanCode = "";
        private string FGPartKanbanClass = "";
        private string FGPartKanbanPartno = "";
        private string FGPartKanbanserialNo = "";

        /// <summary>
        /// Builds the controls, binds an empty grid, applies the column styles and subscribes to
        /// the scanner. The KeyDown handler goes on the form and on every control that can hold
        /// focus, so the F1 to F4 shortcuts work whichever control is active.
        /// </summary>
        public FrmProductionInbound()
        {
            this.InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            this.dataGrid1.DataSource = new BindingList<DisplayTable>(this.lstTableShow) { AllowNew = false };
            // The style's MappingName is the type name of BindingList<DisplayTable>, the same list
            // type just given to DataSource, so the grid applies these columns to it.
            this.InitialDataGrid();
            // Scanning is live from construction on, before Load runs, because the handler is
            // attached and Enable is called here.
            this.btScanLib = BtScanLib.getInstance();
            this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Debug = false;
            this.btScanLib.Enable();
            // Shortcuts are wired on each control as well as on the form, because the form itself
            // does not see a key pressed while a child control has focus.
            base.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnBack.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnDelete.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnAllDelete.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnConfirm.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.txtLine.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.txtFGParts.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.dataGrid1.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnBackPage.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
            this.btnNextPage.KeyDown += new KeyEventHandler(this.FrmProductionInbound_KeyDown);
        }

        /// <summary>
        /// Adjusts the layout for small screens, registers the static instance, records the
        /// application folder, shows the user and resets the page state to an empty first page.
        /// </summary>
        private void FrmProductionInbound_Load(object sender, EventArgs e)
        {
            // A 240-pixel-wide screen is scaled down with resolution.ScreenSize.VGAtoQVGA; the
            // designer layout is 478 pixels wide.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            // Each flag is inverted rather than set, so from the default of true both the maximize
            // and minimize boxes are turned off.
            base.MaximizeBox = !base.MaximizeBox;
            base.MinimizeBox = !base.MinimizeBox;
            _Form_ProductionInboundInstance = this;
            // The path of the first module is cut at its last backslash, so a module at
            // "\Apps\Scan\Scan.exe" gives "\Apps\Scan". A path with no backslash gives -1 and
            // Substring throws.
            string fullyQualifiedName = base.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int length = fullyQualifiedName.LastIndexOf(@"\");
            this.AppPath = fullyQualifiedName.Substring(0, length);
            // Needs FrmLogin._Form_LoginInstance to have been set before this form loads.
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
            // Starts on the first page with no status labels showing. The pager buttons stay
            // disabled until SetTable sees more than ten rows.
            this.RowStart = 0;
            this.RowEnd = 9;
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
            this.btnNextPage.Enabled = false;
            this.btnBackPage.Enabled = false;
        }

        /// <summary>
        /// Looks up a line code with sp_get_location. It returns 1 if the procedure gives any row,
        /// 2 if it gives none, and 3 on any exception, including a failed connection or a missing
        /// result set.
        /// </summary>
        private int CheckLineScan(string line)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                // Each check builds its own connection, command, adapter and DataSet, so no
                // database object outlives the call.
                this.tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet set = new DataSet();
                string cmdText = "EXEC sp_get_location @location = @location";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                // The line is sent as a parameter and not pasted into the SQL text, so quotes in
                // scanned data reach the procedure unchanged.
                command.Parameters.AddWithValue("@location", line);
                adapter.SelectCommand = command;
                adapter.Fill(set);
                // The DataSet is filled before the connection closes and holds its rows after
                // closing, so the table is still readable below.
                connection.Close();
                // Tables[0] throws when the procedure returns no result set; the catch turns that
                // into 3.
                DataTable table = set.Tables[0];
                if (table.Rows.Count > 0)
                {
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                // Close is safe to call on a connection that never opened.
                connection.Close();
                return 3;
            }
        }

        /// <summary>
        /// Sets up the grid's five columns, mapped by name to the DisplayTable properties DRow,
        /// Partno, serialNo, qtySerial and statusSerial, with row headers hidden.
        /// </summary>
        private void InitialDataGrid()
        {
            // Runs on every SetTable redraw as well as in the constructor, so it must stay
            // repeatable.
            this.dataGrid1.ColumnHeadersVisible = true;
            this.dataGrid1.RowHeadersVisible = false;
            DataGridTableStyle style = new DataGridTableStyle();
            // The mapping name is the generic type name of BindingList<DisplayTable>. If
            // DataSource ever gets a different list type, this style stops matching and the grid
            // falls back to default columns.
            style.MappingName = new BindingList<DisplayTable>().GetType().Name;
            DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
            // Column widths are in pixels, sized for the 451-pixel-wide grid.
            column1.Width = 29;
            // Mapping names must match DisplayTable property names exactly, including case, or the
            // column shows nothing.
            column1.MappingName = "DRow";
            column1.HeaderText = "#";
            style.GridColumnStyles.Add(column1);
            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
            column2.Width = 67;
            column2.MappingName = "Partno";
            column2.HeaderText = "Part no";
            style.GridColumnStyles.Add(column2);
            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
            column3.Width = 44;
            column3.MappingName = "serialNo";
            column3.HeaderText = "Serial";
            style.GridColumnStyles.Add(column3);
            DataGridTextBoxColumn column4 = new DataGridTextBoxColumn();
            column4.Width = 40;
            column4.MappingName = "qtySerial";
            column4.HeaderText = "Qty";
            style.GridColumnStyles.Add(column4);
            DataGridTextBoxColumn column5 = new DataGridTextBoxColumn();
            column5.Width = 37;
            column5.MappingName = "statusSerial";
            column5.HeaderText = "Status";
            style.GridColumnStyles.Add(column5);
            // The styles are cleared first because the collection rejects a second style with the
            // same mapping name, and this method runs on every redraw.
            this.dataGrid1.TableStyles.Clear();
            this.dataGrid1.TableStyles.Add(style);
        }

        /// <summary>
        /// Redraws the current page. processStart 0 goes back to the first page, 3 jumps to the
        /// last page holding the newest row, and 1 (or any other value) keeps the current window.
        /// It also sets the pager buttons and status labels, rebinds the grid and selects its last
        /// visible row.
        /// </summary>
        private void SetTable(int processStart)
        {
            // All ten labels are hidden first, so a slot with no row on a short last page stays
            // hidden.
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
            // Cleared in place; the grid is rebound to a new BindingList over this same list
            // further down.
            this.lstTableShow.Clear();
            // Both buttons are enabled together whenever there is more than one page. Staying
            // within range is left to the clamp in btnBackPage_Click_1 and the step-back just
            // below.
            if (this.lstTable.Count > 10)
            {
                this.btnNextPage.Enabled = true;
                this.btnBackPage.Enabled = true;
            }
            else
            {
                this.btnNextPage.Enabled = false;
                this.btnBackPage.Enabled = false;
            }
            // Used by All Delete so that an emptied list starts again from the first page.
            if (processStart == 0)
            {
                this.RowStart = 0;
                this.RowEnd = 9;
            }
            // If the window now starts beyond the last row, the window moves back one page. With
            // 20 rows and Next pressed on the second page, RowStart becomes 20 > 19 and returns to
            // 10. An empty list skips this and keeps its window.
            if ((this.RowStart > (this.lstTable.Count - 1)) && (this.lstTable.Count > 0))
            {
                this.RowStart -= 10;
                this.RowEnd -= 10;
            }
            // Used after each scan, delete and confirm write so the newest rows stay visible.
            if (processStart == 3)
            {
                // The page count here comes from integer division, so Math.Ceiling has nothing to
                // round; the remainder test below adds the partial page. With 23 rows: 23 / 10 =
                // 2, 23 % 10 = 3 so pageCount = 3, RowStart = 20, RowEnd = 29. With 20 rows:
                // pageCount = 2, RowStart = 10, RowEnd = 19.
                int pageCount = Convert.ToInt32(Math.Ceiling((double)(this.lstTable.Count / 10)));
                if ((this.lstTable.Count % 10) > 0)
                {
                    pageCount++;
                }
                this.RowStart = (pageCount * 10) - 10;
                this.RowEnd = this.RowStart + 9;
            }
            int rowNumber = 0;
            foreach (DisplayTable table in this.lstTable)
            {
                rowNumber++;
                // rowNumber is 1-based and the window is 0-based, hence the +1. With RowStart 10
                // and RowEnd 19, rows 11 through 20 are copied.
                if ((rowNumber >= (this.RowStart + 1)) && (rowNumber <= (this.RowEnd + 1)))
                {
                    // The shown DRow is the row's position in lstTable, not its stored DRow. The
                    // kanban fields are left out because the grid shows only five columns.
                    this.lstTableShow.Add(new DisplayTable { Partno = table.Partno, DRow = rowNumber.ToString(), serialNo = table.serialNo, qtySerial = table.qtySerial, statusSerial = table.statusSerial });
                    // Maps a row to its label slot: row 11 gives 1 and row 20 gives 0, which
                    // becomes 10.
                    int slot = rowNumber % 10;
                    string statusSerial = table.statusSerial;
                    if (slot == 0)
                    {
                        slot = 10;
                    }
                    // Every case follows one pattern: "OK" is white on green, "NG" white on red,
                    // and any other text is replaced by "-" in black on white. The label is then
                    // made visible.
                    switch (slot)
                    {
                        // Slot 1 is the first row of each page: rows 1, 11, 21 and so on.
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
                            // continue moves straight to the next lstTable row; nothing follows
                            // the switch in the loop body.
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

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
                            continue;

                        // Reached by rows 10, 20, 30 and so on, through the 0-to-10 mapping above.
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
                            continue;
                    }
                }
            }
            // A new BindingList is bound on each redraw so the grid picks up the rebuilt page, and
            // the table style is then applied again.
            this.dataGrid1.DataSource = new BindingList<DisplayTable>(this.lstTableShow);
            this.InitialDataGrid();
            if (this.lstTableShow.Count > 0)
            {
                // Selects the bottom row of the page; after a mode 3 redraw that is the newest
                // scan.
                this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
            }
            // Focus goes back to the grid, which has no editable cells, so scans and function keys
            // are not typed into a text box.
            this.dataGrid1.Focus();
        }

        /// <summary>
        /// Handles every scan. The first valid scan fills the header boxes, and each later scan is
        /// read as a kanban card that is checked and added as an OK or NG row. Database failures
        /// and malformed cards show a message and add no row.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            string[] strArray;
            // Header phase: it lasts while either box is still empty, so a header scan with an
            // empty field leaves the form in this phase.
            if ((this.txtLine.Text == "") || (this.txtFGParts.Text == ""))
            {
                // Exactly two fields are needed. "FG1|L2" puts "FG1" in FG parts and "L2" in Line;
                // one or three fields only show "Line Format Incorrect" and leave the boxes
                // untouched.
                strArray = result.Split(new char[] { '|' });
                if (strArray.Length == 2)
                {
                    this.txtLine.Text = strArray[1].Trim();
                    this.txtFGParts.Text = strArray[0].Trim();
                    // The boxes are filled before the empty-field check, so an empty field still
                    // overwrites the previous text.
                    if (this.txtLine.Text == string.Empty)
                    {
                        new WarningErr1("Line Data Empty").ShowDialog();
                    }
                    else if (this.txtFGParts.Text == string.Empty)
                    {
                        new WarningErr1("FG parts Data Empty").ShowDialog();
                    }
                }
                else
                {
                    new WarningErr1("Line Format Incorrect").ShowDialog();
                }
                if (this.lstTableShow.Count > 0)
                {
                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                }
                this.dataGrid1.Focus();
            }
            else
            {
                // Kanban card phase. The six fields are, in order: kanban code, class, remainder
                // class, part no, quantity and serial. Any other count adds nothing.
                strArray = result.Split(new char[] {'|'});
                string kanbanCode = "";
                string kanbanClass = "";
                string remainderClass = "";
                string partNo = "";
                // Qty and the OK total stay as strings and are parsed with Convert only where they
                // are summed.
                string qty = "0";
                string kanbanSerialNo = "";
                int resultCheckBOM = 0;
                string statusScan = "";
                bool isDuplicate = false;
                string qtyOK = "0";
                // The FG part from the header is the parent used in the BOM check.
                string fgParts = this.txtFGParts.Text;
                if (strArray.Length == 6)
                {
                    kanbanCode = strArray[0];
                    kanbanClass = strArray[1];
                    remainderClass = strArray[2];
                    partNo = strArray[3];
                    qty = strArray[4];
                    kanbanSerialNo = strArray[5];
                    try
                    {
                        // Only cards whose code is exactly "1" are checked against the BOM; every
                        // other code goes straight to the list checks.
                        if (kanbanCode == "1")
                        {
                            // 1 means the part is on the FG part's BOM and falls through to the
                            // checks below, 2 means it is not on the BOM, and 3 means a database
                            // error.
                            resultCheckBOM = this.CheckBOMScan(fgParts, partNo);
                            if (resultCheckBOM == 2)
                            {
                                // A BOM mismatch is recorded as an NG row, so Confirm is blocked
                                // until it is deleted. On an empty list this card also sets the
                                // reference values that later cards are checked against.
                                if (this.lstTable.Count == 0)
                                {
                                    this.sysKanbanCode = kanbanCode;
                                    this.sysKanbanPart = partNo;
                                    this.sysKanbanSerial = kanbanSerialNo;
                                    this.sysRow = "1";
                                }
                                else
                                {
                                    // The row number is bumped before the add, so DRow continues
                                    // from the last row.
                                    this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                }
                                statusScan = "NG";
                                this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                this.SetTable(3);
                                // The handler is detached and the scanner disabled while the modal
                                // leader warning is open, so scans during the dialog are not
                                // handled. Both are restored afterwards.
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("", "", "BOM does not match").ShowDialog();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                return;
                            }
                            else if (resultCheckBOM == 3)
                            {
                                new WarningErr1("Error Database Connection ").ShowDialog();
                                this.dataGrid1.Focus();
                                return;
                            }
                        }
                        // An empty list takes the card as the new reference. The sys* fields are
                        // set before the status check, so they change even if that check fails and
                        // no row is added.
                        if (this.lstTable.Count == 0)
                        {
                            statusScan = "OK";
                            this.sysKanbanCode = kanbanCode;
                            this.sysKanbanPart = partNo;
                            this.sysKanbanSerial = kanbanSerialNo;
                            this.sysRow = "1";
                            // Result codes: 1 status mismatch, 2 not in the kanban master, 3
                            // database error, and 4 found with an acceptable status.
                            int resultCheckStatus = this.CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerialNo, remainderClass);
                            // Codes 1 and 2 still add the row, marked NG, so it must be deleted
                            // before Confirm will write.
                            if ((resultCheckStatus == 1) || (resultCheckStatus == 2))
                            {
                                statusScan = "NG";
                            }
                            else if (resultCheckStatus == 3)
                            {
                                new WarningErr1("Error Database Connection ").ShowDialog();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                                return;
                            }
                            this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                            this.SetTable(3);
                            if (resultCheckStatus == 1)
                            {
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("Kanban status", "doesn't match", "").ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                                return;
                            }
                            if (resultCheckStatus == 2)
                            {
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("Kanban Master", "not found", "").ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                                return;
                            }
                            // The first OK card sets the total straight from its own quantity. An
                            // NG first row returns earlier and leaves the total as it was.
                            this.lblQtyAll.Text = qty;
                        }
                        else
                        {
                            // Later cards: one pass flags a repeated serial and adds up the
                            // quantities of the OK rows already in the list.
                            qtyOK = "0";
                            foreach (DisplayTable table in this.lstTable)
                            {
                                // Duplicates are matched on serial alone, against every row
                                // including NG ones, so a serial already recorded as NG is flagged
                                // again.
                                if (table.serialNo == kanbanSerialNo)
                                {
                                    isDuplicate = true;
                                }
                                if (table.statusSerial == "OK")
                                {
                                    // Quantities are summed as decimal, so fractional values such
                                    // as "2.5" are accepted. A value that does not parse throws,
                                    // and the catch below shows "Kanban Format Incorrect".
                                    qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(table.qtySerial)).ToString();
                                }
                            }
                            // Checks run in a fixed order and the first failure wins: duplicate
                            // serial, part different from the reference card, kanban code
                            // different from the reference card, then database status. A failing
                            // card is added as NG and the OK total label is left unchanged.
                            if (isDuplicate)
                            {
                                this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                statusScan = "NG";
                                this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                this.SetTable(3);
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("Duplicate scans of the", "same serial", "").ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                            }
                            else if (partNo != this.sysKanbanPart)
                            {
                                this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                statusScan = "NG";
                                this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                this.SetTable(3);
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("", "", "Different part no.").ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                            }
                            else if (kanbanCode != this.sysKanbanCode)
                            {
                                this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                statusScan = "NG";
                                this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                this.SetTable(3);
                                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Disable();
                                new FrmWarningLeader("", "", "Different types of Kanban").ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                this.btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (this.lstTableShow.Count > 0)
                                {
                                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                }
                                this.dataGrid1.Focus();
                            }
                            else
                            {
                                // Only reached by a new serial whose part and kanban code both
                                // match the reference card.
                                int resultCheckStatus = this.CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerialNo, remainderClass);
                                if (resultCheckStatus == 1)
                                {
                                    this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                    statusScan = "NG";
                                    this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                    this.SetTable(3);
                                    this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    new FrmWarningLeader("Kanban status", "doesn't match", "").ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                    this.btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (this.lstTableShow.Count > 0)
                                    {
                                        this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                }
                                else if (resultCheckStatus == 2)
                                {
                                    this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                    statusScan = "NG";
                                    this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                    this.SetTable(3);
                                    this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    new FrmWarningLeader("Kanban Master", "not found", "").ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                                    this.btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (this.lstTableShow.Count > 0)
                                    {
                                        this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                }
                                else if (resultCheckStatus == 3)
                                {
                                    new WarningErr1("Error Database Connection ").ShowDialog();
                                    if (this.lstTableShow.Count > 0)
                                    {
                                        this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                }
                                else
                                {
                                    // OK path: the new quantity is added to the OK total from the
                                    // scan loop. Existing OK rows of 5 and 3 plus a card of 4 give
                                    // "12".
                                    this.sysRow = (Convert.ToInt32(this.sysRow) + 1).ToString();
                                    statusScan = "OK";
                                    qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(qty)).ToString();
                                    this.lblQtyAll.Text = qtyOK;
                                    this.lstTable.Add(new DisplayTable { Partno = partNo, DRow = this.sysRow, serialNo = kanbanSerialNo, qtySerial = qty, statusSerial = statusScan, kanbanCode = kanbanCode, kanbanClass = kanbanClass, remainderClass = remainderClass });
                                    this.SetTable(3);
                                    if (this.lstTableShow.Count > 0)
                                    {
                                        this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                }
                            }
                        }
                    }
                    catch (FormatException)
                    {
                        new WarningErr1("Kanban Format Incorrect").ShowDialog();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Wrong field count: the card is neither checked nor added.
                    new WarningErr1("Kanban Format Incorrect").ShowDialog();
                    if (this.lstTableShow.Count > 0)
                    {
                        this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                    }
                    this.dataGrid1.Focus();
                }
            }
        }

        /// <summary>
        /// Looks up a kanban card with sp_get_kanban_status. It returns 1 when the first row's
        /// "status" is "1", 4 when a row has any other status, 2 when there is no row, and 3 on any
        /// exception.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet set = new DataSet();
                string cmdText = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                command.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                command.Parameters.AddWithValue("@partNo", partNo);
                command.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                command.Parameters.AddWithValue("@remainderClass", remainderClass);
                adapter.SelectCommand = command;
                adapter.Fill(set);
                DataTable table = set.Tables[0];
                // The connection is set to null once closed, so the catch does not close it again
                // if reading the result throws afterwards.
                adapter = null;
                connection.Close();
                connection = null;
                if (table.Rows.Count > 0)
                {
                    // The column is compared as text, so a DBNull status reads as "" and gives 4.
                    // A result without a "status" column throws and returns 3.
                    if (table.Rows[0]["status"].ToString() == "1")
                    {
                        return 1;
                    }
                    return 4;
                }
                return 2;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Checks with sp_get_Production_Inbound_BOM whether the part belongs to the FG part. It
        /// returns 1 if any row comes back, 2 if none, and 3 on any exception.
        /// </summary>
        private int CheckBOMScan(string fgParts, string partNo)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet set = new DataSet();
                string cmdText = "EXEC sp_get_Production_Inbound_BOM @fgParts = @fgParts , @partNo = @partNo";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@fgParts", fgParts);
                command.Parameters.AddWithValue("@partNo", partNo);
                adapter.SelectCommand = command;
                adapter.Fill(set);
                DataTable table = set.Tables[0];
                adapter = null;
                connection.Close();
                // After this point the catch skips Close, because the connection is already
                // closed.
                connection = null;
                if (table.Rows.Count > 0)
                {
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Leaves the screen without writing anything. The scanner handler is detached and the
        /// scanner disabled first, so later scans no longer reach this closed form.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Disable();
            // Needs the inbound menu's static instance to be set; the menu is shown again, not
            // created.
            FrmInboundMenu._Form_InboundMenuInstance.Show();
            base.Close();
        }

        /// <summary>
        /// Maps function keys to actions by the KeyCode name: F1 Back, F2 Delete, F3 All Delete and
        /// F4 Confirm. All other keys are ignored.
        /// </summary>
        private void FrmProductionInbound_KeyDown(object sender, KeyEventArgs e)
        {
            string key = e.KeyCode.ToString();
            if (key != null)
            {
                if (key != "F1")
                {
                    if (key == "F2")
                    {
                        // The KeyEventArgs is passed on as the click handler's EventArgs; the
                        // handlers do not read it.
                        this.btnDelete_Click(sender, e);
                    }
                    else if (key == "F3")
                    {
                        this.btnAllDelete_Click(sender, e);
                    }
                    else if (key == "F4")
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

        /// <summary>
        /// Removes the grid's current row from lstTable, renumbers the rest, recomputes the OK
        /// total and redraws the last page. It does nothing on an empty list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lstTable.Count != 0)
            {
                // RowNumber is -1 when no grid row is current. The last shown row is then used.
                int rowNumber = this.dataGrid1.CurrentCell.RowNumber;
                if (rowNumber == -1)
                {
                    rowNumber = this.lstTableShow.Count - 1;
                }
                // Column 0 of the grid is the "#" column, which holds the row's 1-based position
                // in lstTable. A current grid row showing "13" on page two removes index 12.
                this.lstTable.RemoveAt(Convert.ToInt32(this.dataGrid1[rowNumber, 0].ToString()) - 1);
                // DRow values are rebuilt as 1..n through lstTableTemp. sysRow is left unchanged;
                // the grid numbers come from SetTable's position count either way.
                int newRow = 1;
                this.lstTableTemp.Clear();
                foreach (DisplayTable table in this.lstTable)
                {
                    this.lstTableTemp.Add(new DisplayTable { Partno = table.Partno, DRow = newRow.ToString(), serialNo = table.serialNo, qtySerial = table.qtySerial, statusSerial = table.statusSerial, kanbanCode = table.kanbanCode, kanbanClass = table.kanbanClass, remainderClass = table.remainderClass });
                    newRow++;
                }
                this.lstTable.Clear();
                foreach (DisplayTable table in this.lstTableTemp)
                {
                    this.lstTable.Add(new DisplayTable { Partno = table.Partno, DRow = table.DRow, serialNo = table.serialNo, qtySerial = table.qtySerial, statusSerial = table.statusSerial, kanbanCode = table.kanbanCode, kanbanClass = table.kanbanClass, remainderClass = table.remainderClass });
                }
                // The total is rebuilt from the remaining OK rows and shows "0" when none are
                // left, while All Delete leaves it blank.
                string qtyOK = "0";
                foreach (DisplayTable table in this.lstTable)
                {
                    if (table.statusSerial == "OK")
                    {
                        qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(table.qtySerial)).ToString();
                    }
                }
                this.lblQtyAll.Text = qtyOK;
                // Mode 3 moves to the last page, even if the deleted row was on an earlier one.
                this.SetTable(3);
            }
        }

        /// <summary>
        /// Empties the list, goes back to the first page and blanks the total. The header boxes and
        /// reference values stay; the next card takes the empty-list branch and sets new
        /// references.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            this.lstTable.Clear();
            this.SetTable(0);
            this.lblQtyAll.Text = string.Empty;
        }

        /// <summary>
        /// Writes the scanned rows. It rejects an empty list and any list holding an NG row, then
        /// inserts the rows one by one and returns to the menu only when every insert succeeded.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (this.lstTable.Count == 0)
            {
                new WarningErr1("Empty Data ").ShowDialog();
                if (this.lstTableShow.Count > 0)
                {
                    this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                }
                this.dataGrid1.Focus();
            }
            else
            {
                int resultInsert;
                // Always true here, since the empty case was handled above.
                if (this.lstTable.Count > 0)
                {
                    foreach (DisplayTable table in this.lstTable)
                    {
                        // A single NG row anywhere stops the whole confirm before any insert, so
                        // NG rows must be deleted first.
                        if (table.statusSerial == "NG")
                        {
                            new WarningErr1("NG Data ").ShowDialog();
                            if (this.lstTableShow.Count > 0)
                            {
                                this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                            }
                            this.dataGrid1.Focus();
                            return;
                        }
                    }
                }

                // Each OK row is inserted with its own call and connection. A written row leaves
                // the list, so if a later insert fails, the form stays open with only the rows
                // still to write.
                foreach (DisplayTable table in this.lstTable.ToArray())
                {
                    // Only OK rows are written; the NG check above leaves no other status in the
                    // list.
                    if (table.statusSerial == "OK")
                    {
                        this.FGPartKanban = this.txtFGParts.Text;
                        // The line and FG part come from the header boxes at the moment of
                        // confirm. The FG part is sent twice, as @FGparts and as @FGpartsKanban.
                        resultInsert = this.InsertProductionInbound(this.txtLine.Text, this.txtFGParts.Text, table.Partno, table.qtySerial, table.serialNo, table.statusSerial, table.kanbanCode, table.kanbanClass, table.remainderClass, this.FGPartKanban);
                        // InsertProductionInbound returns only 1 or 3, so any result other than 3
                        // counts as written.
                        if (resultInsert == 3)
                        {
                            new WarningErr1("Error Database Connection ").ShowDialog();
                            if (this.lstTableShow.Count > 0)
                            {
                                this.dataGrid1.CurrentRowIndex = this.lstTableShow.Count - 1;
                            }
                            this.dataGrid1.Focus();
                            return;
                        }
                        // Removed by reference from lstTable while the loop walks the array copy,
                        // so changing the list mid-loop does not break the iteration.
                        this.lstTable.Remove(table);
                        this.SetTable(3);
                    }
                }
                // Reached only after every row was written, which leaves lstTable empty.
                new WarningErr2("Data registration", "completed", "Green").ShowDialog();
                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Disable();
                FrmInboundMenu._Form_InboundMenuInstance.Show();
                base.Close();
            }
        }

        /// <summary>
        /// Runs sp_update_status_kanban_HT for one kanban with the logged-in user and the given
        /// status. It returns 1 once the command runs without an exception and 3 on any exception,
        /// without reading a row count.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                this.tableList = new List<List<string>>();
                SqlCommand command = new SqlCommand();
                string cmdText = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @userId = @userId , @status = @status";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                command.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                command.Parameters.AddWithValue("@partNo", partNo);
                command.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                // The user id comes from the login form's static instance, which must still exist.
                command.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                command.Parameters.AddWithValue("@status", status);
                command.ExecuteNonQuery();
                connection.Close();
                connection = null;
                return 1;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Runs sp_insert_Inbound_Production for one serial. Quantity is parsed as an int, so "2.5"
        /// or "" throws, is caught and returns 3 before any connection opens. It returns 1 on
        /// success.
        /// </summary>
        private int InsertInbound(string partNo, string locationId, string serial, string quantity, string productNo)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                int qtySerial = Convert.ToInt32(quantity);
                string cmdText = "EXEC sp_insert_Inbound_Production @partNo = @partNo , @locationId = @locationId , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId , @productNo = @productNo";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@partNo", partNo);
                command.Parameters.AddWithValue("@locationId", locationId);
                command.Parameters.AddWithValue("@serial", serial);
                command.Parameters.AddWithValue("@qtySerial", qtySerial);
                command.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                command.Parameters.AddWithValue("@productNo", productNo);
                command.ExecuteNonQuery();
                connection.Close();
                connection = null;
                return 1;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Runs sp_delete_Production_Inbound for a part, line and FG part. Any exception is caught
        /// after closing the connection, so the caller receives no result.
        /// </summary>
        private void DeleteProductionInbound(string line, string FGparts, string partNo)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                string cmdText = "EXEC sp_delete_Production_Inbound @parts_no = @parts_no , @line = @line , @FGparts = @FGparts";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@parts_no", partNo);
                command.Parameters.AddWithValue("@line", line);
                command.Parameters.AddWithValue("@FGparts", FGparts);
                command.ExecuteNonQuery();
                connection.Close();
                connection = null;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Writes one confirmed row with sp_insert_Production_Inbound. Quantity is parsed as
        /// decimal to match the decimal totals on screen, so "2.5" is accepted and text that does
        /// not parse returns 3. It returns 1 after the command runs, whatever the row count.
        /// </summary>
        private int InsertProductionInbound(string line, string FGparts, string partNo, string quantity, string kanbanSerialNo, string status, string kanbanCode, string kanbanClass, string remainderClass, string FGPartKanban)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                // The conversion happens before the connection is created or opened, so a bad
                // quantity never reaches the database.
                decimal qtySerial = Convert.ToDecimal(quantity);
                string cmdText = "EXEC sp_insert_Production_Inbound @parts_no = @parts_no , @line = @line , @FGparts = @FGparts , @serialNo = @serialNo , @qtySerial = @qtySerial , @statusSerial = @statusSerial , @userId = @userId , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass , @FGpartsKanban = @FGpartsKanban";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@parts_no", partNo);
                command.Parameters.AddWithValue("@line", line);
                command.Parameters.AddWithValue("@FGparts", FGparts);
                command.Parameters.AddWithValue("@serialNo", kanbanSerialNo);
                command.Parameters.AddWithValue("@qtySerial", qtySerial);
                command.Parameters.AddWithValue("@statusSerial", status);
                command.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                command.Parameters.AddWithValue("@kanbanCode", kanbanCode);
                command.Parameters.AddWithValue("@kanbanClass", kanbanClass);
                command.Parameters.AddWithValue("@remainderClass", remainderClass);
                command.Parameters.AddWithValue("@FGpartsKanban", FGPartKanban);
                command.ExecuteNonQuery();
                connection.Close();
                connection = null;
                return 1;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Runs sp_insert_Inbound for one serial with an int quantity and the logged-in user.
        /// Failures, including a quantity that does not parse as an int, are caught and not
        /// reported.
        /// </summary>
        private void InsertInbound(string partNo, string locationId, string serial, string quantity)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlCommand command = new SqlCommand();
                int qtySerial = Convert.ToInt32(quantity);
                string cmdText = "EXEC sp_insert_Inbound @partNo = @partNo , @locationId = @locationId , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId";
                connection.ConnectionString = FrmLogin.strConnString;
                connection.Open();
                command.Connection = connection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                command.Parameters.AddWithValue("@partNo", partNo);
                command.Parameters.AddWithValue("@locationId", locationId);
                command.Parameters.AddWithValue("@serial", serial);
                command.Parameters.AddWithValue("@qtySerial", qtySerial);
                command.Parameters.AddWithValue("@userId", FrmLogin._Form_LoginInstance.userName);
                command.ExecuteNonQuery();
                connection.Close();
                connection = null;
            }
            catch (Exception)
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Moves the window forward one page. SetTable steps it back if the new page would start
        /// past the last row.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            this.RowStart += 10;
            this.RowEnd += 10;
            this.SetTable(1);
        }

        /// <summary>
        /// Moves the window back one page and clamps it at the first page, so RowStart never goes
        /// below 0.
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
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///  true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base form dispose
            // its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the screen at 478 by 615 pixels with no border or control box. The Line and FG
        /// parts boxes are disabled and read-only, so only the scanner fills them. The ten status
        /// labels sit at x = 383, starting at y = 178 and stepping down 32 pixels, and the [F1] to
        /// [F4] labels sit under the Back, Delete, All Delete and Confirm buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFGParts = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAllDelete = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.lblQtyAll = new System.Windows.Forms.Label();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnBackPage = new System.Windows.Forms.Button();
            this.lblStaus10 = new System.Windows.Forms.Label();
            this.lblStaus9 = new System.Windows.Forms.Label();
            this.lblStaus8 = new System.Windows.Forms.Label();
            this.lblStaus7 = new System.Windows.Forms.Label();
            this.lblStaus6 = new System.Windows.Forms.Label();
            this.lblStaus5 = new System.Windows.Forms.Label();
            this.lblStaus4 = new System.Windows.Forms.Label();
            this.lblStaus3 = new System.Windows.Forms.Label();
            this.lblStaus2 = new System.Windows.Forms.Label();
            this.lblStaus1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.MidnightBlue;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(478, 51);
            this.label1.Text = "Production Inbound";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(14, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(295, 32);
            this.lblUser.Text = "User :";
            // 
            // txtLine
            // 
            this.txtLine.BackColor = System.Drawing.Color.White;
            this.txtLine.Enabled = false;
            this.txtLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.txtLine.Location = new System.Drawing.Point(362, 51);
            this.txtLine.Name = "txtLine";
            this.txtLine.ReadOnly = true;
            this.txtLine.Size = new System.Drawing.Size(102, 28);
            this.txtLine.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(313, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 26);
            this.label4.Text = "Line";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(323, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 26);
            this.label2.Text = "Qty";
            // 
            // txtFGParts
            // 
            this.txtFGParts.BackColor = System.Drawing.Color.White;
            this.txtFGParts.Enabled = false;
            this.txtFGParts.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.txtFGParts.Location = new System.Drawing.Point(100, 84);
            this.txtFGParts.Name = "txtFGParts";
            this.txtFGParts.ReadOnly = true;
            this.txtFGParts.Size = new System.Drawing.Size(212, 28);
            this.txtFGParts.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(14, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 26);
            this.label3.Text = "FG parts";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(250, 555);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 31);
            this.label8.Text = "[F3]";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnAllDelete
            // 
            this.btnAllDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnAllDelete.Location = new System.Drawing.Point(250, 513);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new System.Drawing.Size(99, 41);
            this.btnAllDelete.TabIndex = 62;
            this.btnAllDelete.Text = "All Delete";
            this.btnAllDelete.Click += new System.EventHandler(this.btnAllDelete_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(132, 555);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 31);
            this.label5.Text = "[F2]";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnDelete.Location = new System.Drawing.Point(132, 513);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(99, 41);
            this.btnDelete.TabIndex = 61;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(368, 555);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 31);
            this.label6.Text = "[F4]";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(14, 555);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 31);
            this.label7.Text = "[F1]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnConfirm.Location = new System.Drawing.Point(368, 513);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(96, 41);
            this.btnConfirm.TabIndex = 60;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(14, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 59;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(11, 144);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(451, 363);
            this.dataGrid1.TabIndex = 58;
            // 
            // lblQtyAll
            // 
            this.lblQtyAll.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblQtyAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblQtyAll.Location = new System.Drawing.Point(362, 86);
            this.lblQtyAll.Name = "lblQtyAll";
            this.lblQtyAll.Size = new System.Drawing.Size(102, 26);
            this.lblQtyAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPage.Location = new System.Drawing.Point(414, 115);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(48, 29);
            this.btnNextPage.TabIndex = 84;
            this.btnNextPage.Text = ">";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnBackPage
            // 
            this.btnBackPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBackPage.Location = new System.Drawing.Point(346, 115);
            this.btnBackPage.Name = "btnBackPage";
            this.btnBackPage.Size = new System.Drawing.Size(49, 29);
            this.btnBackPage.TabIndex = 83;
            this.btnBackPage.Text = "<";
            this.btnBackPage.Click += new System.EventHandler(this.btnBackPage_Click_1);
            // 
            // lblStaus10
            // 
            this.lblStaus10.BackColor = System.Drawing.Color.White;
            this.lblStaus10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus10.ForeColor = System.Drawing.Color.Black;
            this.lblStaus10.Location = new System.Drawing.Point(383, 466);
            this.lblStaus10.Name = "lblStaus10";
            this.lblStaus10.Size = new System.Drawing.Size(71, 27);
            this.lblStaus10.Text = "-";
            this.lblStaus10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus9
            // 
            this.lblStaus9.BackColor = System.Drawing.Color.White;
            this.lblStaus9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus9.ForeColor = System.Drawing.Color.Black;
            this.lblStaus9.Location = new System.Drawing.Point(383, 434);
            this.lblStaus9.Name = "lblStaus9";
            this.lblStaus9.Size = new System.Drawing.Size(71, 27);
            this.lblStaus9.Text = "-";
            this.lblStaus9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus8
            // 
            this.lblStaus8.BackColor = System.Drawing.Color.White;
            this.lblStaus8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus8.ForeColor = System.Drawing.Color.Black;
            this.lblStaus8.Location = new System.Drawing.Point(383, 402);
            this.lblStaus8.Name = "lblStaus8";
            this.lblStaus8.Size = new System.Drawing.Size(71, 27);
            this.lblStaus8.Text = "-";
            this.lblStaus8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus7
            // 
            this.lblStaus7.BackColor = System.Drawing.Color.White;
            this.lblStaus7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus7.ForeColor = System.Drawing.Color.Black;
            this.lblStaus7.Location = new System.Drawing.Point(383, 370);
            this.lblStaus7.Name = "lblStaus7";
            this.lblStaus7.Size = new System.Drawing.Size(71, 27);
            this.lblStaus7.Text = "-";
            this.lblStaus7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus6
            // 
            this.lblStaus6.BackColor = System.Drawing.Color.White;
            this.lblStaus6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus6.ForeColor = System.Drawing.Color.Black;
            this.lblStaus6.Location = new System.Drawing.Point(383, 338);
            this.lblStaus6.Name = "lblStaus6";
            this.lblStaus6.Size = new System.Drawing.Size(71, 27);
            this.lblStaus6.Text = "-";
            this.lblStaus6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus5
            // 
            this.lblStaus5.BackColor = System.Drawing.Color.White;
            this.lblStaus5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus5.ForeColor = System.Drawing.Color.Black;
            this.lblStaus5.Location = new System.Drawing.Point(383, 306);
            this.lblStaus5.Name = "lblStaus5";
            this.lblStaus5.Size = new System.Drawing.Size(71, 27);
            this.lblStaus5.Text = "-";
            this.lblStaus5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus4
            // 
            this.lblStaus4.BackColor = System.Drawing.Color.White;
            this.lblStaus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus4.ForeColor = System.Drawing.Color.Black;
            this.lblStaus4.Location = new System.Drawing.Point(383, 274);
            this.lblStaus4.Name = "lblStaus4";
            this.lblStaus4.Size = new System.Drawing.Size(71, 27);
            this.lblStaus4.Text = "-";
            this.lblStaus4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus3
            // 
            this.lblStaus3.BackColor = System.Drawing.Color.White;
            this.lblStaus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus3.ForeColor = System.Drawing.Color.Black;
            this.lblStaus3.Location = new System.Drawing.Point(383, 242);
            this.lblStaus3.Name = "lblStaus3";
            this.lblStaus3.Size = new System.Drawing.Size(71, 27);
            this.lblStaus3.Text = "-";
            this.lblStaus3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus2
            // 
            this.lblStaus2.BackColor = System.Drawing.Color.White;
            this.lblStaus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus2.ForeColor = System.Drawing.Color.Black;
            this.lblStaus2.Location = new System.Drawing.Point(383, 210);
            this.lblStaus2.Name = "lblStaus2";
            this.lblStaus2.Size = new System.Drawing.Size(71, 27);
            this.lblStaus2.Text = "-";
            this.lblStaus2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus1
            // 
            this.lblStaus1.BackColor = System.Drawing.Color.White;
            this.lblStaus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus1.ForeColor = System.Drawing.Color.Black;
            this.lblStaus1.Location = new System.Drawing.Point(383, 178);
            this.lblStaus1.Name = "lblStaus1";
            this.lblStaus1.Size = new System.Drawing.Size(71, 27);
            this.lblStaus1.Text = "-";
            this.lblStaus1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmProductionInbound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.lblStaus10);
            this.Controls.Add(this.lblStaus9);
            this.Controls.Add(this.lblStaus8);
            this.Controls.Add(this.lblStaus7);
            this.Controls.Add(this.lblStaus6);
            this.Controls.Add(this.lblStaus5);
            this.Controls.Add(this.lblStaus4);
            this.Controls.Add(this.lblStaus3);
            this.Controls.Add(this.lblStaus2);
            this.Controls.Add(this.lblStaus1);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnBackPage);
            this.Controls.Add(this.lblQtyAll);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnAllDelete);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFGParts);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLine);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmProductionInbound";
            this.Load += new System.EventHandler(this.FrmProductionInbound_Load);
            this.ResumeLayout(false);
        }
    }
}
