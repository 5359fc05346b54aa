/*
 * Runs a re-inbound scanning screen. The first scan is checked as a location, and each later scan
 * is split into six kanban fields, checked against outbound quantity and kanban status, and added
 * to lstTable as an OK or NG row. SetTable copies one ten-row page of lstTable into lstTableShow,
 * binds it to the grid and colours the matching status labels. Confirm writes every row through
 * two stored procedures, but only when the list is not empty and holds no NG row. Around each
 * modal dialog the scanner handler is detached and then attached again, and F1 to F4 do the same
 * as the four bottom buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;


namespace LanveLin
{
    public partial class FrmReInbound : Form
    {
         /// <summary>
         /// Static handle that the Load handler sets to this form; nothing in this form clears it,
         /// so it still refers to the form after Close.
         /// </summary>
         public static FrmReInbound _Form_ReInboundInstance;

         public List<List<string>> tableList;

         /// <summary>
         /// Scanner object from BtScanLib.getInstance(). The constructor and each wrapper around a
         /// modal dialog fetch it again and attach btScanLib_OnScan to it.
         /// </summary>
         BtScanLib btScanLib;

         /// <summary>
         /// Folder of the running module, which the Load handler gets by cutting the module path at
         /// its last backslash.
         /// </summary>
         public string AppPath = "";

         /// <summary>
         /// Every scanned row, OK and NG alike, in scan order. Confirm writes this list and Delete
         /// edits it, and each row's 1-based position in it is the number shown in the grid's first
         /// column.
         /// </summary>
         private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// Only the rows of the current page, rebuilt by SetTable with just the five displayed
        /// fields. The grid is bound to a BindingList over this list.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Scratch list that btnDelete_Click uses to renumber the remaining rows before copying
        /// them back into lstTable.
        /// </summary>
        private List<DisplayTable> lstTableTemp = new List<DisplayTable>();

        /// <summary>
        /// Kanban code, part number and serial of the first row of a session. Later scans are
        /// compared with the code and part number, and a mismatch makes them NG.
        /// </summary>
        private string sysKanbanCode = "";
        private string sysKanbanPart = "";
        private string sysKanbanSerial = "";
        /// <summary>
        /// Running row counter kept as a string. It is set to "1" for the first row and incremented
        /// before each later row is added, and each new row's DRow gets its value.
        /// </summary>
        private string sysRow = "";

        /// <summary>
        /// Zero-based inclusive indexes into lstTable of the first and last row on the current
        /// page. Every change to them moves both together, so RowEnd stays RowStart + 9.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 9;

        /// <summary>
        /// Outbound quantity from the last successful CheckOutboundQty call. The scan handler
        /// offers it as the default quantity and refuses any entered quantity above it.
        /// </summary>
        private decimal qtyOutbound = 0;

        /// <summary>
        /// Builds the designer controls, binds the empty page list, installs the column styles,
        /// starts listening to the scanner and sends key presses from the controls to one handler.
        /// </summary>
        public FrmReInbound()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTableShow) { AllowNew = false };
            // Installs the five column styles that decide which DisplayTable properties appear and
            // how wide each column is.
            InitialDataGrid();

            // The scan handler is attached here once. Each modal dialog later detaches it, and the
            // same three steps attach it again afterwards.
            btScanLib = BtScanLib.getInstance();

            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            btScanLib.Enable();

            // Keys are raised on the control that has the focus, so each control that can take the
            // focus passes KeyDown to the same handler. This lets F1 to F4 work wherever the focus
            // is.
            this.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnBack.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnDelete.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnAllDelete.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnConfirm.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.txtLocation.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.dataGrid1.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnBackPage.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
            this.btnNextPage.KeyDown += new KeyEventHandler(this.FrmReInbound_KeyDown);
        }

        private void FrmReInbound_Load(object sender, EventArgs e)
        {
            // On a primary screen 240 pixels wide, the form is passed to the VGAtoQVGA routine
            // before anything else is set.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Both flags are flipped rather than assigned, so the result depends on their values
            // when the form loads.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;

            _Form_ReInboundInstance = this;

            // Full path of the module. Cutting it at the last backslash leaves the folder, so
            // \Apps\Scan\x.exe gives \Apps\Scan.
            String exeFullPath = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;

            int i = exeFullPath.LastIndexOf("\\");
            AppPath = exeFullPath.Substring(0, i);

            // Reads the user name from the login form's static instance, so that instance must be
            // set before this form loads.
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;

            // Starts on the first page, which covers indexes 0 to 9.
            RowStart = 0;
            RowEnd = 9;

            // The status labels start hidden, and SetTable shows one for each filled row of the
            // page.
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

            // Paging stays off until SetTable finds more than ten rows.
            this.btnNextPage.Enabled = false;
            this.btnBackPage.Enabled = false;
        }

        /// <summary>
        /// Looks up the scanned location with sp_get_location. It returns 1 when the procedure
        /// gives at least one row, 2 when it gives none, and 3 on any exception, such as a failed
        /// connection.
        /// </summary>
        private int CheckLocationScan(string location)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                DataTable dt;
                string sql;

                // The location goes in as a parameter and is not spliced into the command text, so
                // the scanned string can hold any characters.
                sql = "EXEC sp_get_location ";
                sql += "@location = @location";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@location", location));

                da.SelectCommand = cmd;
                // Fill runs the command, and the row count of the first result table decides the
                // return value.
                da.Fill(ds);
                conn.Close();

                // If the procedure returns no result set, Tables[0] throws and the catch turns
                // that into 3.
                dt = ds.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception ex)
            {
                // Closing in the catch covers a failure after Open, and Close also works on a
                // connection that never opened.
                conn.Close();
                return 3;
            }
        }

        /// <summary>
        /// Replaces the grid's table styles with one style of five text columns: DRow, Partno,
        /// serialNo, qtySerial and statusSerial. SetTable calls it again after each rebind.
        /// </summary>
        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;

            //
            // Create a new DataGridTableStyle mapped to the
            // type of the bound list.

            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            // A DataGrid uses the table style whose MappingName equals the type name of the bound
            // list. Taking the name from a BindingList<DisplayTable> makes this style match the
            // lists that the constructor and SetTable bind.
            dataGridTableStyle.MappingName = new BindingList<DisplayTable>().GetType().Name;
            //
            // Create a New DataGridTextBoxColumn and specify the mapping 
            // name of the property to which it corresponds.
            DataGridTextBoxColumn dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            // Widths are in pixels, and the five columns add up to 217 (29 + 54 + 54 + 43 + 37).
            dataGridTextBoxColumn1.Width = (29);
            dataGridTextBoxColumn1.MappingName = "DRow";
            dataGridTextBoxColumn1.HeaderText = "#";
            //// Add the colulmn to the DataGridTableStyle.
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn1);

            DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn2.Width = (54);
            dataGridTextBoxColumn2.MappingName = "Partno";
            dataGridTextBoxColumn2.HeaderText = "Part no";
            //// Add the colulmn to the DataGridTableStyle.
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn2);

            DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn3.Width = (54);
            dataGridTextBoxColumn3.MappingName = "serialNo";
            dataGridTextBoxColumn3.HeaderText = "Serial";
            //// Add the colulmn to the DataGridTableStyle.
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn3);

            DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn4.Width = (43);
            dataGridTextBoxColumn4.MappingName = "qtySerial";
            dataGridTextBoxColumn4.HeaderText = "Qty";
            //// Add the colulmn to the DataGridTableStyle.
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn4);

            DataGridTextBoxColumn dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
            dataGridTextBoxColumn5.Width = (37);
            dataGridTextBoxColumn5.MappingName = "statusSerial";
            dataGridTextBoxColumn5.HeaderText = "Status";

            ////// Add the colulmn to the DataGridTableStyle.
            dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn5);

            ////
            //// Add the DataGridTableStyle instances to 
            //// the GridTableStylesCollection of the DataGrid.
            dataGrid1.TableStyles.Clear();
            // Clearing the collection first means each call leaves exactly one style, even though
            // SetTable calls this again after every rebind.
            dataGrid1.TableStyles.Add(dataGridTableStyle);
        }

        /// <summary>
        /// Rebuilds the visible page. processStart 0 jumps to the first page, 3 jumps to the last,
        /// and any other value keeps the current window after a range check. Rows inside the window
        /// are copied into lstTableShow with DRow set to their 1-based position, each fills its
        /// status label, the grid is rebound, and the last shown row is selected.
        /// </summary>
        private void SetTable(int processStart)
        {
            // All ten labels are hidden first, so on a short last page the slots past the final
            // row stay hidden.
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

            // The page list is emptied in place. The BindingList built below wraps this same list
            // object.
            lstTableShow.Clear();

            // Both paging buttons are turned on together once there are more than ten rows, and
            // their handlers keep the window in range.
            if (lstTable.Count > 10)
            {
                this.btnNextPage.Enabled = true;
                this.btnBackPage.Enabled = true;
            }
            else
            {
                this.btnNextPage.Enabled = false;
                this.btnBackPage.Enabled = false;
            }

            // A processStart of 0 resets to indexes 0 to 9 before the range check below.
            if (processStart == 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }

            //ในกรณีที่ชดลบแล้วกดปุ่ม Back และ Next
            if (RowStart > lstTable.Count - 1)
            {
                // This step runs before the processStart 3 branch, which overrides it. Example
                // with 15 rows on page two (RowStart 10): Next sets RowStart to 20, which is past
                // index 14, so it steps back to 10 and the page stays the same. An empty list is
                // left alone.
                if (lstTable.Count > 0)
                {
                    RowStart = RowStart - 10;
                    RowEnd = RowEnd - 10;
                }
            }

            if (processStart == 3)
            {
                // Dividing two ints gives the count of full pages before any decimal conversion,
                // and the remainder test below adds one page for a partial page. Example: 23 rows
                // gives 2, remainder 3 makes 3 pages, so RowStart is 20 and RowEnd is 29. With 0
                // rows, pages is 0, RowStart becomes -10 and no row is copied.
                int pages = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(lstTable.Count / 10)));

                if (lstTable.Count % 10 > 0)
                {
                    pages++;
                }

                RowStart = (pages * 10) - 10;
                RowEnd = RowStart + 9;
            }

            // i is the 1-based position of each row in lstTable. The window test adds one to the
            // zero-based bounds before comparing them with it.
            int i = 0;
            int rows;
            string status;

            foreach (DisplayTable dt in lstTable)
            {
                i++;
                if (i >= RowStart + 1 && i <= RowEnd + 1)
                {
                    // The copy holds only the five displayed fields. The kanban code, class and
                    // remainder class stay in lstTable, where Confirm reads them.
                    lstTableShow.Add(new DisplayTable
                    {
                        Partno = dt.Partno,
                        DRow = i.ToString(),
                        serialNo = dt.serialNo,
                        qtySerial = dt.qtySerial,
                        statusSerial = dt.statusSerial
                    });

                    // Maps a row's position to its label slot on the page: position 13 gives 3,
                    // and position 20 gives 0, which becomes 10. This works because pages always
                    // start at a multiple of ten.
                    rows = i % 10;
                    status = dt.statusSerial;

                    if (rows == 0)
                    {
                        rows = 10;
                    }

                    // Each case writes the status to its own label and colours it: white on green
                    // for OK, white on red for NG, and black on white for anything else.
                    switch (rows)
                    {
                        case 1:
                            this.lblStaus1.Text = status;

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
                                // Any status other than OK or NG, an empty one included, is
                                // replaced by a dash.
                                this.lblStaus1.Text = "-";
                                this.lblStaus1.BackColor = Color.White;
                                this.lblStaus1.ForeColor = Color.Black;
                            }

                            this.lblStaus1.Visible = true;
                            break;
                        case 2:
                            this.lblStaus2.Text = status;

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
                            this.lblStaus3.Text = status;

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
                            this.lblStaus4.Text = status;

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
                            this.lblStaus5.Text = status;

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
                            this.lblStaus6.Text = status;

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
                            this.lblStaus7.Text = status;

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
                            this.lblStaus8.Text = status;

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
                            this.lblStaus9.Text = status;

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
                            this.lblStaus10.Text = status;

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

            // A new BindingList over lstTableShow is bound each time, so the grid shows the
            // rebuilt rows.
            var myBindingList = new BindingList<DisplayTable>(lstTableShow);

            dataGrid1.DataSource = (myBindingList);

            // The style is put back after every rebind so the five columns keep their headers and
            // widths.
            this.InitialDataGrid();

            // An empty page has no row to select, so only the focus moves.
            if (lstTableShow.Count > 0)
            {
                // The last row on the page is selected so that the newest scan on the last page is
                // highlighted.
                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
            }
            this.dataGrid1.Focus();
        }

        /// <summary>
        /// Asks sp_get_kanban_status about one kanban. It returns 1 when the first row's status is
        /// "1", 4 for any other status, 2 when no row comes back and 3 on any exception. The scan
        /// handler treats 1 as a status mismatch and 2 as a missing master, and both make the row
        /// NG; only 4 lets it through as OK.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                DataTable dt;
                string sql;

                sql = "EXEC sp_get_kanban_status ";
                sql += "@kanbanCode = @kanbanCode ";
                sql += ", @kanbanClass = @kanbanClass ";
                sql += ", @partNo = @partNo ";
                sql += ", @serialNo = @serialNo ";
                sql += ", @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                da.SelectCommand = cmd;
                da.Fill(ds);

                dt = ds.Tables[0];

                // The reference is cleared once the connection is closed, so the catch only closes
                // a connection that is still referenced.
                da = null;
                conn.Close();
                conn = null;

                if (dt.Rows.Count > 0)
                {
                    // The value is compared as text, so only a status whose string form is exactly
                    // "1" returns 1.
                    if (dt.Rows[0]["status"].ToString() == "1")
                    {
                        return 1;
                    }
                    else
                    {
                        return 4;
                    }
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Asks sp_get_outbound for the outbound record of this kanban and, when a row comes back,
        /// stores its qty in qtyOutbound. It returns 1 when a row comes back, 2 when none does and
        /// 3 on any exception. A qty that will not convert to decimal also reaches the catch and
        /// gives 3. Its parameter order differs from CheckStatusScan, so callers must follow each
        /// signature.
        /// </summary>
        private int CheckOutboundQty(string partNo, string kanbanSerialNo, string kanbanCode, string kanbanClass, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                DataTable dt;
                string sql;

                sql = "EXEC sp_get_outbound ";
                sql += "@partNo = @partNo ";
                sql += ", @serialNo = @serialNo ";
                sql += ", @kanbanCode = @kanbanCode ";
                sql += ", @kanbanClass = @kanbanClass ";
                sql += ", @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                da.SelectCommand = cmd;
                da.Fill(ds);

                dt = ds.Tables[0];

                da = null;
                conn.Close();
                conn = null;

                if (dt.Rows.Count > 0)
                {
                    // qtyOutbound is set only on this path, so after a 2 or 3 it keeps the value
                    // from the previous scan.
                    qtyOutbound = Convert.ToDecimal(dt.Rows[0]["qty"].ToString());

                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Handles each scanner result. While the location box is empty, the result is treated as a
        /// location. After that, every result is treated as a kanban label and, if its format is
        /// valid, it adds an OK or NG row.
        /// </summary>
        void btScanLib_OnScan(string result)
        {
            // The box is disabled and read-only and only this handler sets its text. Once a
            // location is accepted, every later scan goes to the kanban branch until the form
            // closes.
            if (this.txtLocation.Text == "")
            {
                string location = result;
                int check = CheckLocationScan(location);

                // Only a location the procedure knows is kept. Otherwise the box stays empty, and
                // the next scan is tried as a location again.
                if (check == 1)
                {
                    this.txtLocation.Text = result;
                }
                else if (check == 2)
                {
                    // Location warnings return without moving the focus to the grid, unlike the
                    // kanban warnings below.
                    WarningErr1 form1 = new WarningErr1("Scan Location Incorrect");
                    form1.ShowDialog();
                    return;
                }
                else if (check == 3)
                {
                    WarningErr1 form1 = new WarningErr1("Error Database Connection");
                    form1.ShowDialog();
                    return;
                }
            }
            else
            {
                string kanban = result;

                // Exactly six fields are needed. Any other count, such as a label with an extra
                // '|', goes to the format warning at the end.
                string[] arrResult = kanban.Split('|');

                string kanbanCode = "";
                string newClass = "";
                string kanbanClass = "";
                string partNo = "";
                string qty = "0";
                string kanbanSerial = "";
                int check = 0;
                string status = "";
                bool checkSerialDup = false;

                string balance = "0";

                if (arrResult.Length == 6)
                {
                    //0 Kanban Code
                    //1 Kanban Class
                    //2 New Kanban Class
                    //3 Part No
                    //4 QTY
                    //5 Kanban Serial

                    kanbanCode = arrResult[0];
                    kanbanClass = arrResult[1];
                    newClass = arrResult[2];
                    partNo = arrResult[3];
                    qty = arrResult[4];
                    kanbanSerial = arrResult[5];

                    // The lookup passes the label's own class as kanbanClass and the new class as
                    // remainderClass.
                    check = CheckOutboundQty(partNo, kanbanSerial, kanbanCode, kanbanClass, newClass);

                    if (check == 2)
                    {
                        // No row is added when outbound data is missing or cannot be read.
                        WarningErr1 form1 = new WarningErr1("Outbound not found ");
                        form1.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        this.dataGrid1.Focus();
                        return;
                    }
                    else if (check == 3)
                    {
                        WarningErr1 form1 = new WarningErr1("Error Database Connection ");
                        form1.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        this.dataGrid1.Focus();
                        return;
                    }
                    else
                    {
                        // The quantity on the label is dropped here, and the outbound quantity
                        // becomes the default offered for entry.
                        qty = qtyOutbound.ToString();

                        // For new class "2" no default is offered, so the operator types the
                        // quantity.
                        if (newClass == "2")
                        {
                            qty = "";
                        }

                        // FrmLogin.strQty carries the value both ways: it is set before the entry
                        // dialog opens and read back after the dialog closes.
                        FrmLogin.strQty = qty;

                        // The handler is removed and the scanner turned off while a modal dialog
                        // is open, so a scan cannot start a second run of this handler. The lines
                        // after the dialog attach it again.
                        btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Disable();

                        FrmInputQty form1 = new FrmInputQty(qty);
                        form1.ShowDialog();

                        btScanLib = BtScanLib.getInstance();

                        btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                        btScanLib.Debug = false;
                        btScanLib.Enable();

                        qty = FrmLogin.strQty;

                        // An empty entry counts as zero, and zero passes the limit check below.
                        if (qty == "")
                        {
                            qty = "0";
                        }

                        // Example: with outbound 50, an entry of 60 is refused without adding a
                        // row, while an entry of 50 is accepted.
                        if (Convert.ToDecimal(qty) > qtyOutbound)
                        {
                            WarningErr1 form2 = new WarningErr1("Over Outbound ");
                            form2.ShowDialog();
                            if (lstTableShow.Count > 0)
                            {
                                dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                            }
                            this.dataGrid1.Focus();
                            return;
                        }

                        // Any exception in this block is caught by the empty catch at its end, and
                        // lstTable keeps whatever rows were added before the failure.
                        try
                        {
                            // The first row of a session sets the reference code, part number and
                            // serial that later scans are compared with. These are set even when
                            // the row turns out NG.
                            if (lstTable.Count == 0)
                            {
                                status = "OK";

                                sysKanbanCode = kanbanCode;
                                sysKanbanPart = partNo;
                                sysKanbanSerial = kanbanSerial;

                                sysRow = "1";

                                // For the first row only the status query can make it NG. The row
                                // starts as OK, and a result of 4 keeps it that way.
                                check = CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerial, newClass);

                                if (check == 1 || check == 2)
                                {
                                    status = "NG";
                                }
                                else if (check == 3)
                                {
                                    WarningErr1 form4 = new WarningErr1("Error Database Connection ");
                                    form4.ShowDialog();
                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }

                                // The row is added before any warning, so an NG first row still
                                // takes row 1.
                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerial,
                                    qtySerial = qty,
                                    statusSerial = status,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = newClass
                                });

                                // Shows the last page, which holds the row just added.
                                SetTable(3);

                                // The warning comes after the row is added and drawn, so the NG
                                // row is already visible behind the dialog.
                                if (check == 1)
                                {
                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }
                                else if (check == 2)
                                {
                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Kanban Master", "not found", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }

                                // Reached only for an OK first row, so the total is that row's
                                // quantity.
                                this.lblQtyAll.Text = qty;
                            }
                            else
                            {
                                // balance adds up the quantities of the rows already marked OK.
                                // The new row's quantity is added only if the row passes every
                                // check.
                                balance = "0";

                                foreach (DisplayTable dt in lstTable)
                                {
                                    // Any earlier row with the same serial counts, NG rows
                                    // included.
                                    if (dt.serialNo == kanbanSerial)
                                    {
                                        checkSerialDup = true;
                                    }

                                    if (dt.statusSerial == "OK")
                                    {
                                        balance = (Convert.ToDecimal(balance) + Convert.ToDecimal(dt.qtySerial)).ToString();
                                    }
                                }

                                // The checks run in a fixed order: duplicate serial, part number
                                // against the first row, kanban code against the first row, then
                                // the status query. The first failure adds an NG row, shows a
                                // warning and returns, so the remaining checks do not run.
                                if (checkSerialDup)
                                {
                                    // NG rows also advance sysRow and stay in lstTable until they
                                    // are deleted, and Confirm will not run while any remain.
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                    status = "NG";

                                    lstTable.Add(new DisplayTable
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerial,
                                        qtySerial = qty,
                                        statusSerial = status,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = newClass
                                    });

                                    SetTable(3);

                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }

                                // The part number is compared with the first row of the session,
                                // not with the row before.
                                if (partNo != sysKanbanPart)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                    status = "NG";

                                    lstTable.Add(new DisplayTable
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerial,
                                        qtySerial = qty,
                                        statusSerial = status,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = newClass
                                    });

                                    SetTable(3);

                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("", "", "Different part no.");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }
                                else if (kanbanCode != sysKanbanCode)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                    status = "NG";

                                    lstTable.Add(new DisplayTable
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerial,
                                        qtySerial = qty,
                                        statusSerial = status,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = newClass
                                    }); ;

                                    SetTable(3);

                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Different types of", "Kanban", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }

                                // The status is queried only after the local checks pass, so a
                                // label refused above causes no status lookup.
                                check = CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerial, newClass);

                                if (check == 1)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                    status = "NG";

                                    lstTable.Add(new DisplayTable
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerial,
                                        qtySerial = qty,
                                        statusSerial = status,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = newClass
                                    }); ;

                                    SetTable(3);

                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }
                                else if (check == 2)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                    status = "NG";

                                    lstTable.Add(new DisplayTable
                                    {
                                        Partno = partNo,
                                        DRow = sysRow,
                                        serialNo = kanbanSerial,
                                        qtySerial = qty,
                                        statusSerial = status,
                                        kanbanCode = kanbanCode,
                                        kanbanClass = kanbanClass,
                                        remainderClass = newClass
                                    });

                                    SetTable(3);

                                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Disable();

                                    FrmWarningLeader form = new FrmWarningLeader("Kanban Master", "not found", "");
                                    form.ShowDialog();

                                    btScanLib = BtScanLib.getInstance();

                                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    btScanLib.Enable();

                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }
                                else if (check == 3)
                                {
                                    // A database error here adds no row and leaves sysRow as it
                                    // was.
                                    WarningErr1 form = new WarningErr1("Error Database Connection ");
                                    form.ShowDialog();
                                    if (lstTableShow.Count > 0)
                                    {
                                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                                    }
                                    this.dataGrid1.Focus();
                                    return;
                                }

                                //หลังเช็คเนี่ย มันคือ OK แล้ว

                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                // Every check has passed, so the row is added as OK and counted in
                                // the total.
                                status = "OK";

                                // Example: OK rows of 10 and 5 give a balance of 15, and a new OK
                                // row of 20 shows 35.
                                balance = (Convert.ToDecimal(balance) + Convert.ToDecimal(qty)).ToString();

                                this.lblQtyAll.Text = balance;

                                lstTable.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerial,
                                    qtySerial = qty,
                                    statusSerial = status,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = newClass
                                });

                                // Shows the last page so that the new row is visible and selected.
                                SetTable(3);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else
                {
                    // A label with the wrong field count adds no row.
                    WarningErr1 form1 = new WarningErr1("Kanban Format Incorrect");
                    form1.ShowDialog();
                    if (lstTableShow.Count > 0)
                    {
                        dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                    }
                    this.dataGrid1.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Stops listening to the scanner, shows the inbound menu instance and closes this form.
        /// Rows not yet confirmed are lost when the form closes.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();

            FrmInboundMenu._Form_InboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Runs sp_update_status_kanban_HT with the kanban's identity, the logged-in user name and
        /// the given status. It returns 1 when the command runs without an exception and 3
        /// otherwise, however many rows the command changed.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                string sql;

                sql = "EXEC sp_update_status_kanban_HT ";
                sql += "@kanbanCode = @kanbanCode ";
                sql += ", @kanbanClass = @kanbanClass ";
                sql += ", @partNo = @partNo ";
                sql += ", @serialNo = @serialNo ";
                sql += ", @userId = @userId ";
                sql += ", @status = @status ";
                sql += ", @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                // The ?? "" sends an empty string instead of a null value when no user name is
                // set.
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
                cmd.Parameters.Add(new SqlParameter("@status", status));
                cmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                // ExecuteNonQuery is used because only success or failure matters here, not a
                // result set.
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
                return 3;
            }
        }

        /// <summary>
        /// Writes the scanned rows only when the list is not empty and holds no NG row. Each row is
        /// inserted as a re-inbound at the current location, and then its kanban status is set to
        /// 1.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0)
            {
                WarningErr1 form = new WarningErr1("Empty Data ");
                form.ShowDialog();
                if (lstTableShow.Count > 0)
                {
                    dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                }
                this.dataGrid1.Focus();
                return;
            }

            // A single NG row blocks the whole confirm before anything is written, so the operator
            // has to delete NG rows first.
            if (lstTable.Count > 0)
            {
                foreach (DisplayTable dt in lstTable)
                {
                    if (dt.statusSerial == "NG")
                    {
                        WarningErr1 form = new WarningErr1("NG Data ");
                        form.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        this.dataGrid1.Focus();
                        return;
                    }
                }
            }

            int ret;

            // The loop runs over a copy because each written row is removed from lstTable inside
            // it.
            foreach (DisplayTable dt in lstTable.ToArray())
            {
                // After the NG check, every row added by the scan handler is OK, so this test
                // passes for each of them.
                if (dt.statusSerial == "OK")
                {
                    // Every row is written with the same location, taken from the location box.
                    ret = InsertInbound(dt.Partno, this.txtLocation.Text, dt.serialNo, dt.qtySerial, dt.kanbanCode, dt.kanbanClass, dt.remainderClass);

                    // On a failure the loop stops. Rows already written have been removed, and the
                    // rest stay for another confirm.
                    if (ret == 3)
                    {
                        WarningErr1 form = new WarningErr1("Error Database Connection ");
                        form.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        this.dataGrid1.Focus();
                        return;
                    }

                    //Update status kanban
                    ret = UpdateStatusKanban(dt.kanbanCode, dt.kanbanClass, dt.Partno, dt.serialNo, 1, dt.remainderClass);

                    if (ret == 3)
                    {
                        WarningErr1 form = new WarningErr1("Error Database Connection ");
                        form.ShowDialog();
                        if (lstTableShow.Count > 0)
                        {
                            dataGrid1.CurrentRowIndex = lstTableShow.Count - 1;
                        }
                        this.dataGrid1.Focus();
                        return;
                    }

                    // A written row leaves the list, so a confirm after a failed call writes only
                    // the rows still listed.
                    lstTable.Remove(dt);
                    // Redraws after each removal, landing on the last page.
                    SetTable(3);
                }
            }

            // Reached only when every row has been written, and the form then closes.
            WarningErr2 form1 = new WarningErr2("Data registration", "completed", "Green");
            form1.ShowDialog();

            // The scanner handler is detached before closing, as the Back button also does.
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();

            FrmInboundMenu._Form_InboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Runs sp_insert_Stock_Tracking for one part, location, serial and quantity, along with
        /// the logged-in user. The quantity goes through Convert.ToInt32, so a string like "2.5"
        /// throws before the connection opens. That exception and any database error are caught,
        /// and since the method returns nothing, a caller cannot tell success from failure.
        /// </summary>
        private void InsertStockTracking(string partNo, string locationId, string serial, string quantity)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                string sql;

                int qty = Convert.ToInt32(quantity);

                sql = "EXEC sp_insert_Stock_Tracking ";
                sql += "@partNo = @partNo ";
                sql += ", @locationId = @locationId ";
                sql += ", @serial = @serial ";
                sql += ", @qtySerial = @qtySerial ";
                sql += ", @userId = @userId";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@locationId", locationId));
                cmd.Parameters.Add(new SqlParameter("@serial", serial));
                cmd.Parameters.Add(new SqlParameter("@qtySerial", qty));
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));

                // No result is read, so the procedure's output does not change what this method
                // does.
                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Runs sp_insert_ReInbound for one row. It returns 1 when the command completes and 3 on
        /// any exception, including a quantity string that will not convert to decimal.
        /// </summary>
        private int InsertInbound(string partNo, string locationId, string serial, string quantity, string kanbanCode, string kanbanClass, string remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                string sql;

                // The quantity is converted to decimal, so fractional values such as "2.5" are
                // accepted here.
                decimal qty = Convert.ToDecimal(quantity);

                sql = "EXEC sp_insert_ReInbound ";
                sql += "@partNo = @partNo ";
                sql += ", @locationId = @locationId ";
                sql += ", @serial = @serial ";
                sql += ", @qtySerial = @qtySerial ";
                sql += ", @userId = @userId ";
                sql += ", @kanbanCode = @kanbanCode ";
                sql += ", @kanbanClass = @kanbanClass ";
                sql += ", @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                cmd.Parameters.Add(new SqlParameter("@locationId", locationId));
                cmd.Parameters.Add(new SqlParameter("@serial", serial));
                cmd.Parameters.Add(new SqlParameter("@qtySerial", qty));
                cmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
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
                return 3;
            }
        }

        /// <summary>
        /// Removes the row at the grid's current cell from lstTable, renumbers the remaining rows
        /// from 1, works out the OK total again and redraws the last page. sysRow and the first-row
        /// reference values are not changed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstTable.Count == 0)
            {
                return;
            }

            // A row number of -1 means there is no current row, and the last row on the page is
            // used instead.
            int rowNumber = dataGrid1.CurrentCell.RowNumber;

            if (rowNumber == -1)
            {
                rowNumber = lstTableShow.Count - 1;
            }
            // Column 0 shows the row's 1-based position in lstTable, so subtracting one gives its
            // index. Example: deleting the row shown as 13 removes lstTable[12].
            lstTable.RemoveAt(Convert.ToInt32(dataGrid1[rowNumber, 0].ToString()) - 1);

            int rows = 1;

            // Renumbering goes through lstTableTemp: first each copy gets DRow equal to its new
            // position, then the copies replace the contents of lstTable.
            lstTableTemp.Clear();

            foreach (DisplayTable dt in lstTable)
            {
                lstTableTemp.Add(new DisplayTable
                {
                    Partno = dt.Partno,
                    DRow = rows.ToString(),
                    serialNo = dt.serialNo,
                    qtySerial = dt.qtySerial,
                    statusSerial = dt.statusSerial,
                    kanbanCode = dt.kanbanCode,
                    kanbanClass = dt.kanbanClass,
                    remainderClass = dt.remainderClass
                });

                rows++;
            }

            lstTable.Clear();

            foreach (DisplayTable dt in lstTableTemp)
            {
                lstTable.Add(new DisplayTable
                {
                    Partno = dt.Partno,
                    DRow = dt.DRow,
                    serialNo = dt.serialNo,
                    qtySerial = dt.qtySerial,
                    statusSerial = dt.statusSerial,
                    kanbanCode = dt.kanbanCode,
                    kanbanClass = dt.kanbanClass,
                    remainderClass = dt.remainderClass
                });
            }

            // Total of the OK quantities left after the removal; NG rows do not count.
            string balance = "0";

            foreach (DisplayTable dt in lstTable)
            {
                if (dt.statusSerial == "OK")
                {
                    balance = (Convert.ToDecimal(balance) + Convert.ToDecimal(dt.qtySerial)).ToString();
                }
            }

            this.lblQtyAll.Text = balance;

            // Jumps to the last page whatever page was showing. If the list is now empty, SetTable
            // computes a negative window and shows no rows.
            SetTable(3);
        }

        /// <summary>
        /// Empties the list and shows the first page. The next scan then finds lstTable empty and
        /// becomes a new first row, which resets the reference values and sysRow.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            lstTable.Clear();
            SetTable(0);
            // The total label is blanked here, whereas a delete that removes every row shows 0.
            this.lblQtyAll.Text = string.Empty;
        }

        /// <summary>
        /// Maps F1 to Back, F2 to Delete, F3 to All Delete and F4 to Confirm by comparing the key's
        /// name, and ignores all other keys. The KeyEventArgs is passed on as the EventArgs that
        /// the click handlers take.
        /// </summary>
        private void FrmReInbound_KeyDown(object sender, KeyEventArgs e)
        {
            string keyCode = e.KeyCode.ToString();

            switch (keyCode)
            {
                case "F1":
                    {
                        btnBack_Click(sender, e);
                        break;
                    }
                case "F2":
                    {
                        btnDelete_Click(sender, e);
                        break;
                    }
                case "F3":
                    {
                        btnAllDelete_Click(sender, e);
                        break;
                    }
                case "F4":
                    {
                        btnConfirm_Click(sender, e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Moves the window forward ten rows. SetTable(1) steps it back if it goes past the last
        /// row, so Next on the last page redraws the same page.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            RowStart = RowStart + 10;
            RowEnd = RowEnd + 10;
            this.SetTable(1);
        }

        /// <summary>
        /// Moves the window back ten rows and stops at the first page, so Back on page one redraws
        /// page one.
        /// </summary>
        private void btnBackPage_Click_1(object sender, EventArgs e)
        {
            RowStart = RowStart - 10;
            RowEnd = RowEnd - 10;

            if (RowStart < 0)
            {
                RowStart = 0;
                RowEnd = 9;
            }

            this.SetTable(1);
        }
    }
}
