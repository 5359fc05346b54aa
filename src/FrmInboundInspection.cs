/*
 * Shows inbound inspection plans for a date range, a part number and an "except complete" flag,
 * eight rows per page, and hands the chosen plan to FrmInspectionDetail. Load fills the part list
 * first and then the table. Changing either date reloads both, while changing the part or the
 * check box reloads only the table. SetTable keeps every returned row in lstTable, binds only the
 * current page from lstTableShow to the grid, and styles one of eight status labels for each shown
 * row. A barcode scan or a tap on a row picks an index into lstTable, releases the scanner, opens
 * the detail form and closes this one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmInboundInspection : Form
    {
        //------- Variable --------//
        public string AppPath = "";
        /// <summary>
        /// Set on Load to the running form, so other forms can reach it through the class.
        /// </summary>
        public static FrmInboundInspection _Form_InboundInspectionInstance;
        /// <summary>
        /// Obtained in the constructor. Every path that closes this form detaches OnScan and
        /// disables the scanner before it closes.
        /// </summary>
        private BtScanLib btScanLib = null;
        /// <summary>
        /// Holds one single-element list per part number from the part query. It is rebuilt on each
        /// SetPartNo call, and the combo box is filled from it.
        /// </summary>
        public List<List<string>> partList = new List<List<string>>();
        public List<List<string>> tableList = new List<List<string>>();
        /// <summary>
        /// Holds every row of the last table query, in query order. The scan handler searches it by
        /// part number, and it is passed whole to FrmInspectionDetail, so any index into it counts
        /// over the full result, not over the page.
        /// </summary>
        private List<DisplayTable> lstTable = new List<DisplayTable>();
        /// <summary>
        /// Holds only the rows of the current page; the grid is bound to this list.
        /// </summary>
        private List<DisplayTable> lstTableShow = new List<DisplayTable>();
        /// <summary>
        /// Inclusive, zero-based bounds of the page window over the query rows. Every change moves
        /// both bounds by 8 or resets them to 0 and 7, so RowStart stays a multiple of 8 and RowEnd
        /// is RowStart + 7: page 1 is 0..7, page 2 is 8..15.
        /// </summary>
        public int RowStart = 0;
        public int RowEnd = 7;
        //------- End Variable --------//

        #region Initial Form
        public FrmInboundInspection()
        {
            // The controls must exist before the key handlers below are attached to them.
            InitializeComponent();
            btScanLib = BtScanLib.getInstance();
            // Each scan arrives as one string in btScanLib_OnScan.
            btScanLib.OnScan += this.btScanLib_OnScan;
            btScanLib.Debug = false;
            btScanLib.Enable();
            //form
            this.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            // KeyDown goes to the control that has focus, so each focusable control forwards its
            // keys to the same handler. This lets F1 and F4 act wherever the focus is.
            btnBack.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            btnMenu.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            dtpDateFrom.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            dtpDateTo.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            cmbPartNo.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            ckbExceptComplete.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            dataGrid1.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            btnBackPage.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            btnNextPage.KeyDown += new KeyEventHandler(FrmInboundInspection_KeyDown);
            
        }

        // scan input
        private void btScanLib_OnScan(string result)
        {
            // A valid scan has six fields separated by '|', and only the fourth, the part number,
            // is used for the lookup. Example: "a|b|c|P1|5|t" gives partNo "P1".
            string[] fields = result.Split(new Char[] { '|' });
            string tt = "";
            string timeStr = "";
            string barCode = "";
            string partNo = "";
            string Qty = "0";
            string tagNo = "";
            bool foundPart = false;
            int cntPart = 0;
            int pos = -1;
            int selectedIndex = -1;
            // Any other field count, including a scan with no '|' at all (one field), goes to the
            // format warning at the end.
            if (fields.Length == 6)
            {
                tt = fields[0];
                barCode = fields[1];
                timeStr = fields[2];
                partNo = fields[3];
                Qty = fields[4];
                tagNo = fields[5];
                // The search covers all rows in lstTable, not only the shown page, so a plan on
                // another page is found too. pos counts every row, so it ends as an index into
                // lstTable.
                foreach (DisplayTable i in lstTable)
                {   
                    pos++;
                    // The == comparison is exact and case-sensitive, so a part number with extra
                    // spaces or a trailing carriage return does not match.
                    if (i.Partno == partNo)
                    {
                        foundPart = true;
                        cntPart = cntPart + 1;
                        // selectedIndex keeps the index of the last match. It is only used when
                        // exactly one row matches.
                        selectedIndex = pos;
                    }
                 }
                // No row has this part number, so nothing opens and focus returns to the grid.
                if (!foundPart)
                {
                    WarningErr1 fWarning1 = new WarningErr1("There is no plan");
                    fWarning1.ShowDialog();
                    dataGrid1.Focus();        
                }
                else if(cntPart >1)
                {
                    // Two or more rows share the part number, so the scan cannot pick one plan and
                    // only a warning is shown.
                    WarningErr2 fWarning2 = new WarningErr2("There are two or more", "target schedule.", "Red");
                    fWarning2.ShowDialog();
                    dataGrid1.Focus();    
                }
                else
                {
                    //Checks In Table
                    try
                    {
                        // Exactly one row matched, and selectedIndex is its position in lstTable.
                        if (lstTable.Count > 0)
                        {
                            // The handler is removed before the form closes, so later scans are no
                            // longer delivered to this closed form.
                            btScanLib.OnScan -= this.btScanLib_OnScan;
                            btScanLib.Disable();
                            Form formInspectionDetail = new FrmInspectionDetail(lstTable, selectedIndex);
                            formInspectionDetail.Show();
                            // Because Show comes first, the detail form stays on screen when this
                            // one closes.
                            this.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // The part number is never looked up for a scan of the wrong shape.
                WarningErr1 fWarning1 = new WarningErr1("Kanban Format Incorrect");
                fWarning1.ShowDialog();
                dataGrid1.Focus(); 
            }
        }
        
        //load
        private void FrmInboundInspection_Load(object sender, EventArgs e)
        {
            //check screen size
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                // A primary screen 240 pixels wide triggers the rescale of this layout, which is
                // built for a 478-pixel-wide client area.
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            // Each flag is inverted from its current value rather than set to a fixed one.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_InboundInspectionInstance = this;

            //set Path
            string exePath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            // AppPath becomes everything before the last backslash of the module's full path.
            // Example: "\Apps\Tool.exe" gives "\Apps". The path must contain a backslash, because
            // a position of -1 would make Substring throw.
            int pos = exePath.LastIndexOf("\\");
            AppPath = exePath.Substring(0, pos);

            //show name
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;

            //show table
            SetPartNo();
            // The window starts on page 1; SetTable(0) also resets it to these same bounds.
            RowStart = 0;
            RowEnd = 7;
            // This runs after SetPartNo, so the part combo box already holds this date range's
            // parts when its text is sent as the filter.
            SetTable(0);
        }
        #endregion

        #region Button
        /// <summary>
        /// Back order: release the scanner, show the existing inbound menu instance, then close
        /// this form.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= this.btScanLib_OnScan;
            btScanLib.Disable();
            FrmInboundMenu._Form_InboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Same steps as Back, but it returns to the main menu instance.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= this.btScanLib_OnScan;
            btScanLib.Disable();
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }

        //key press
        private void FrmInboundInspection_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are matched by name, so only F1 (Back) and F4 (Menu) do anything here. Every
            // other key passes through this handler unchanged.
            switch (e.KeyCode.ToString())
            {
                case "F1":
                    //btnBack button click  
                    this.btnBack_Click(sender, e);
                    break;
                case "F4":
                    //btnMenu button click  
                    this.btnMenu_Click(sender, e);
                    break;
            }
        }
        #endregion

        #region Query Data 
        /// <summary>
        /// Loads the parts for the two picker dates from sp_get_Inbound_Inspection_Part. On
        /// success, partList and the combo box hold one entry per returned row, in the order
        /// returned. On any failure the catch closes the connection, empties the combo box and
        /// shows a warning.
        /// </summary>
        private void SetPartNo()
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                partList = new List<List<string>>();
                SqlCommand Scmd = new SqlCommand();
                SqlDataAdapter Sda = new SqlDataAdapter();
                DataSet Sds = new DataSet();
                string strQuery;
                // The procedure is called through a text EXEC with named parameters, so
                // CommandType stays Text and the values travel as SqlParameters.
                strQuery = "EXEC sp_get_Inbound_Inspection_Part @dateFrom = @dateFrom , @dateTo = @dateTo";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                Scmd.Connection = conn;
                Scmd.CommandText = strQuery;
                Scmd.CommandType = CommandType.Text;
                // Both dates are sent as DateTime values, so the device culture does not change
                // how the server reads them.
                Scmd.Parameters.Add(new SqlParameter("@dateFrom", dtpDateFrom.Value));
                Scmd.Parameters.Add(new SqlParameter("@dateTo", dtpDateTo.Value));
                Sda.SelectCommand = Scmd;
                Sda.Fill(Sds);
                DataTable dt = Sds.Tables[0];
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // The parts_no column is read as text, and a database null becomes an empty
                    // string through ToString.
                    string parts_no = dt.Rows[i]["parts_no"].ToString();
                    List<string> stk = new List<string> { parts_no };
                    partList.Add(stk);
                }
                // The success path closes the connection here, and the catch closes it on failure.
                Sda = null;
                conn.Close();
                conn = null;
                
                // The combo box is rebuilt from scratch from partList on every successful load.
                cmbPartNo.Items.Clear();
                for (int i = 0; i < partList.Count; i++)
                {
                    // Carriage returns are removed only from the displayed text, so a combo entry
                    // can differ from its partList value.
                    cmbPartNo.Items.Add(partList[i][0].Replace("\r",""));
                }
               
            }
            catch (Exception)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                // Parts of another date range are not kept, and the failure is shown.
                cmbPartNo.Items.Clear();
                new WarningErr1("Error Database Connection ").ShowDialog();
            }
        }

        /// <summary>
        /// A new start date changes which parts and plans exist, so both the part list and the
        /// table reload, starting at page 1.
        /// </summary>
        private void dtpDateFrom_ValueChanged(object sender, EventArgs e)
        {
            SetPartNo();
            SetTable(0);
        }

        /// <summary>
        /// This is the same reload as for the start date.
        /// </summary>
        private void dtpDateTo_ValueChanged(object sender, EventArgs e)
        {
            SetPartNo();
            SetTable(0);
        }

        private void SetStartTable()
        {
            lstTable.Clear();

            BindingList<DisplayTable> records = new BindingList<DisplayTable>(lstTable);
            dataGrid1.DataSource = records;
            InitialDataGrid();
        }

        /// <summary>
        /// Runs the plan query and redraws the current page. A processStart of 0 moves to page 1,
        /// and any other value keeps the window set by the paging buttons. Any failure ends in the
        /// catch, including a missing column or a PDate that does not parse.
        /// </summary>
        private void SetTable(int processStart)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand Scmd = new SqlCommand();
                SqlDataAdapter Sda = new SqlDataAdapter();
                DataSet Sds = new DataSet();
                string strQuery;
                
                // The check box is sent as an int flag: 1 when checked, 0 otherwise.
                int cmbExceptComplete = 0;
                if (ckbExceptComplete.Checked)
                {
                    cmbExceptComplete =1;
                }
                else
                {
                    cmbExceptComplete = 0;
                }
                // The procedure takes the date range, the part text and the flag. It must return
                // the PRow, PDate, SName, Partno, Qty, Status, ActQty and IdPS columns, which the
                // loop reads by name.
                strQuery = "EXEC sp_get_Inbound_Inspection_table @dateFrom = @dateFrom , @dateTo = @dateTo , @part = @part , @exceptComplete = @exceptComplete";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                Scmd.Connection = conn;
                Scmd.CommandText = strQuery;
                Scmd.CommandType = CommandType.Text;
                Scmd.Parameters.Add(new SqlParameter("@dateFrom", dtpDateFrom.Value));
                Scmd.Parameters.Add(new SqlParameter("@dateTo", dtpDateTo.Value));
                // The combo box text is sent as it stands, whether it was selected or typed, and
                // it is empty when no part is chosen.
                Scmd.Parameters.Add(new SqlParameter("@part", cmbPartNo.Text));
                Scmd.Parameters.Add(new SqlParameter("@exceptComplete", cmbExceptComplete));
                Sda.SelectCommand = Scmd;
                Sda.Fill(Sds);
                DataTable dt = Sds.Tables[0];

                //Clear data display
                lblStaus1.Visible = false;
                // All eight status labels are hidden first, so on a page with fewer than eight
                // rows the unused slots stay hidden. Each shown row makes its own label visible
                // again.
                lblStaus2.Visible = false;
                lblStaus3.Visible = false;
                lblStaus4.Visible = false;
                lblStaus5.Visible = false;
                lblStaus6.Visible = false;
                lblStaus7.Visible = false;
                lblStaus8.Visible = false;
               
                // Both lists are emptied and then rebuilt from this result only.
                lstTable.Clear();
                lstTableShow.Clear();
                
                // The paging buttons are enabled only when the result fills more than one page,
                // that is 9 rows or more. Both are enabled together, so the window is kept in
                // range by the clamps here and in btnBackPage_Click rather than by disabling a
                // button.
                if (dt.Rows.Count > 8)
                {
                    btnNextPage.Enabled = true;
                    btnBackPage.Enabled = true;
                }
                else
                {
                    btnNextPage.Enabled = false;
                    btnBackPage.Enabled = false;
                }

                // A change of filter or date always starts on page 1.
                if (processStart == 0)
                {
                    RowStart = 0;
                    RowEnd = 7;
                }
                // If the window starts past the last row, for example after Next on the last page,
                // it steps back one page. With 10 rows and RowStart 16 it becomes 8..15, which
                // shows rows 8 and 9. An empty result skips this step.
                if (RowStart > dt.Rows.Count - 1 && dt.Rows.Count > 0)
                {
                    RowStart = RowStart - 8;
                    RowEnd = RowEnd - 8;
                }

                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // Each column is read as text by name, and a database null becomes an empty
                    // string.
                    string PRow = dt.Rows[i]["PRow"].ToString();
                    string PDate = dt.Rows[i]["PDate"].ToString();
                    string SName = dt.Rows[i]["SName"].ToString();
                    string Partno = dt.Rows[i]["Partno"].ToString();
                    string Qty = dt.Rows[i]["Qty"].ToString();
                    string Status = dt.Rows[i]["Status"].ToString();
                    string ActQty = dt.Rows[i]["ActQty"].ToString();
                    string IdPS = dt.Rows[i]["IdPS"].ToString();

                    // PDate is parsed with Convert.ToDateTime and rewritten as dd/MM/yy for the
                    // narrow Date column. A value that does not parse throws and ends in the
                    // catch.
                    DateTime DueDateTime = Convert.ToDateTime(PDate);
                    PDate = DueDateTime.ToString("dd/MM/yy");

                    // Every row goes into lstTable, whatever page it is on.
                    lstTable.Add(new DisplayTable { PRow = PRow, PDate = PDate, SName = SName, Partno = Partno, Qty = Qty, Status = Status, ActQty = ActQty, IdPS = IdPS });

                    // Only rows inside the inclusive window join the bound page and get a status
                    // label.
                    if (i >= RowStart && i <= RowEnd)
                    {
                        lstTableShow.Add(new DisplayTable { PRow = PRow, PDate = PDate, SName = SName, Partno = Partno, Qty = Qty, Status = Status, ActQty = ActQty, IdPS = IdPS });
                        // RowStart is a multiple of 8, so i % 8 is the row's slot on the page.
                        // Example: row 10 on page 2 gives slot 2, which is case 3, so lblStaus3
                        // beside the third grid row.
                        int caseRow = (i % 8);
                        switch (caseRow + 1)
                        {
                            // Each case styles its own label by the same rules. Completed is green
                            // in 5-point text, Working is dark blue in 6-point, NG is red, "-" is
                            // white with black text, and any other status is shown as "-" in
                            // white.
                            case 1:
                                //Display the status of the operation
                                lblStaus1.Text = Status;
                                lblStaus1.Text.Replace("Not Started", "-");
                                if (lblStaus1.Text == "Completed")
                                {
                                    lblStaus1.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus1.BackColor = Color.Green;
                                    lblStaus1.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus1.Text == "Working")
                                {
                                    lblStaus1.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus1.BackColor = Color.DarkBlue;
                                    lblStaus1.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus1.Text == "NG")
                                {
                                    lblStaus1.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus1.BackColor = Color.Red;
                                    lblStaus1.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus1.Text == "-")
                                {
                                    lblStaus1.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus1.BackColor = Color.White;
                                    lblStaus1.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus1.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus1.Text = "-";
                                    lblStaus1.BackColor = Color.White;
                                    lblStaus1.ForeColor = Color.Black;
                                }
                                // The label becomes visible only because its row is on the current
                                // page.
                                lblStaus1.Visible = true;
                                break;
                            // Slot 2 follows the same rules as slot 1, on lblStaus2.
                            case 2:
                                //Display the status of the operation
                                lblStaus2.Text = Status;
                                lblStaus2.Text.Replace("Not Started", "-");
                                if (lblStaus2.Text == "Completed")
                                {
                                    lblStaus2.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus2.BackColor = Color.Green;
                                    lblStaus2.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus2.Text == "Working")
                                {
                                    lblStaus2.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus2.BackColor = Color.DarkBlue;
                                    lblStaus2.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus2.Text == "NG")
                                {
                                    lblStaus2.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus2.BackColor = Color.Red;
                                    lblStaus2.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus2.Text == "-")
                                {
                                    lblStaus2.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus2.BackColor = Color.White;
                                    lblStaus2.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus2.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus2.Text = "-";
                                    lblStaus2.BackColor = Color.White;
                                    lblStaus2.ForeColor = Color.Black;
                                }
                                lblStaus2.Visible = true;
                                break;
                            // Slot 3 follows the same rules, on lblStaus3.
                            case 3:
                                //Display the status of the operation
                                lblStaus3.Text = Status;
                                lblStaus3.Text.Replace("Not Started", "-");
                                if (lblStaus3.Text == "Completed")
                                {
                                    lblStaus3.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus3.BackColor = Color.Green;
                                    lblStaus3.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus3.Text == "Working")
                                {
                                    lblStaus3.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus3.BackColor = Color.DarkBlue;
                                    lblStaus3.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus3.Text == "NG")
                                {
                                    lblStaus3.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus3.BackColor = Color.Red;
                                    lblStaus3.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus3.Text == "-")
                                {
                                    lblStaus3.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus3.BackColor = Color.White;
                                    lblStaus3.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus3.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus3.Text = "-";
                                    lblStaus3.BackColor = Color.White;
                                    lblStaus3.ForeColor = Color.Black;
                                }
                                lblStaus3.Visible = true;
                                break;
                            // Slot 4 follows the same rules, on lblStaus4.
                            case 4:
                                //Display the status of the operation
                                lblStaus4.Text = Status;
                                lblStaus4.Text.Replace("Not Started", "-");
                                if (lblStaus4.Text == "Completed")
                                {
                                    lblStaus4.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus4.BackColor = Color.Green;
                                    lblStaus4.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus4.Text == "Working")
                                {
                                    lblStaus4.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus4.BackColor = Color.DarkBlue;
                                    lblStaus4.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus4.Text == "NG")
                                {
                                    lblStaus4.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus4.BackColor = Color.Red;
                                    lblStaus4.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus4.Text == "-")
                                {
                                    lblStaus4.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus4.BackColor = Color.White;
                                    lblStaus4.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus4.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus4.Text = "-";
                                    lblStaus4.BackColor = Color.White;
                                    lblStaus4.ForeColor = Color.Black;
                                }
                                lblStaus4.Visible = true;
                                break;
                            // Slot 5 follows the same rules, on lblStaus5.
                            case 5:
                                //Display the status of the operation
                                lblStaus5.Text = Status;
                                lblStaus5.Text.Replace("Not Started", "-");
                                if (lblStaus5.Text == "Completed")
                                {
                                    lblStaus5.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus5.BackColor = Color.Green;
                                    lblStaus5.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus5.Text == "Working")
                                {
                                    lblStaus5.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus5.BackColor = Color.DarkBlue;
                                    lblStaus5.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus5.Text == "NG")
                                {
                                    lblStaus5.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus5.BackColor = Color.Red;
                                    lblStaus5.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus5.Text == "-")
                                {
                                    lblStaus5.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus5.BackColor = Color.White;
                                    lblStaus5.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus5.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus5.Text = "-";
                                    lblStaus5.BackColor = Color.White;
                                    lblStaus5.ForeColor = Color.Black;
                                }
                                lblStaus5.Visible = true;
                                break;
                            // Slot 6 follows the same rules, on lblStaus6.
                            case 6:
                                //Display the status of the operation
                                lblStaus6.Text = Status;
                                lblStaus6.Text.Replace("Not Started", "-");
                                if (lblStaus6.Text == "Completed")
                                {
                                    lblStaus6.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus6.BackColor = Color.Green;
                                    lblStaus6.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus6.Text == "Working")
                                {
                                    lblStaus6.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus6.BackColor = Color.DarkBlue;
                                    lblStaus6.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus6.Text == "NG")
                                {
                                    lblStaus6.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus6.BackColor = Color.Red;
                                    lblStaus6.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus6.Text == "-")
                                {
                                    lblStaus6.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus6.BackColor = Color.White;
                                    lblStaus6.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus6.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus6.Text = "-";
                                    lblStaus6.BackColor = Color.White;
                                    lblStaus6.ForeColor = Color.Black;
                                }
                                lblStaus6.Visible = true;
                                break;
                            // Slot 7 follows the same rules, on lblStaus7.
                            case 7:
                                //Display the status of the operation
                                lblStaus7.Text = Status;
                                lblStaus7.Text.Replace("Not Started", "-");
                                if (lblStaus7.Text == "Completed")
                                {
                                    lblStaus7.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus7.BackColor = Color.Green;
                                    lblStaus7.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus7.Text == "Working")
                                {
                                    lblStaus7.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus7.BackColor = Color.DarkBlue;
                                    lblStaus7.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus7.Text == "NG")
                                {
                                    lblStaus7.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus7.BackColor = Color.Red;
                                    lblStaus7.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus7.Text == "-")
                                {
                                    lblStaus7.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus7.BackColor = Color.White;
                                    lblStaus7.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus7.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus7.Text = "-";
                                    lblStaus7.BackColor = Color.White;
                                    lblStaus7.ForeColor = Color.Black;
                                }
                                lblStaus7.Visible = true;
                                break;
                            // Slot 8 is the last row of a full page and follows the same rules, on
                            // lblStaus8.
                            case 8:
                                //Display the status of the operation
                                lblStaus8.Text = Status;
                                lblStaus8.Text.Replace("Not Started", "-");
                                if (lblStaus8.Text == "Completed")
                                {
                                    lblStaus8.Font = new Font("Microsoft Sans Serif", 5, FontStyle.Regular);
                                    lblStaus8.BackColor = Color.Green;
                                    lblStaus8.ForeColor = Color.White;
                                }
                                //----- Working -----//
                                else if (lblStaus8.Text == "Working")
                                {
                                    lblStaus8.Font = new Font("Microsoft Sans Serif", 6, FontStyle.Regular);
                                    lblStaus8.BackColor = Color.DarkBlue;
                                    lblStaus8.ForeColor = Color.White;
                                }
                                    //----- NG -----//
                                else if (lblStaus8.Text == "NG")
                                {
                                    lblStaus8.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus8.BackColor = Color.Red;
                                    lblStaus8.ForeColor = Color.White;
                                }
                                    //----- None -----//
                                else if (lblStaus8.Text == "-")
                                {
                                    lblStaus8.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus8.BackColor = Color.White;
                                    lblStaus8.ForeColor = Color.Black;
                                }
                                    //----- Other -----//
                                else
                                {
                                    lblStaus8.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                                    lblStaus8.Text = "-";
                                    lblStaus8.BackColor = Color.White;
                                    lblStaus8.ForeColor = Color.Black;
                                }
                                lblStaus8.Visible = true;
                                break;
                        }
                    }
                }
                // The grid shows only the page, while the full result stays in lstTable for scans
                // and row taps.
                BindingList<DisplayTable> records = new BindingList<DisplayTable>(lstTableShow);
                dataGrid1.DataSource = records;
                // Column styles are reapplied after each rebind.
                InitialDataGrid();
                Sda = null;
                conn.Close();
                conn = null;
            }
            catch (Exception)
            {
                // conn is set to null only after the success path has closed it, so here it is
                // still the connection that was in use.
                if (conn != null)
                {
                    conn.Close();
                }
                // The grid is bound again to what the lists hold, so a tapped row opens its own
                // plan, and the failure is shown.
                dataGrid1.DataSource = new BindingList<DisplayTable>(lstTableShow);
                InitialDataGrid();
                new WarningErr1("Error Database Connection ").ShowDialog();
            }
        }

        /// <summary>
        /// A new part filter reloads the table from page 1 and leaves the part list as it is.
        /// </summary>
        private void cmbPartNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTable(0);
        }

        //Initial Table
        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;

            // Create new DataGridTableStyle and set MappingName
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // DataGrid applies a table style whose MappingName equals the bound list's type name.
            // The name is therefore taken from the same BindingList<DisplayTable> type that
            // SetTable binds.
            tableStyle.MappingName = new BindingList<DisplayTable>().GetType().Name;
            // Create new textbox column style.
            DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
            // Widths are in pixels: 20 + 45 + 42 + 42 + 32 + 32 gives 213 for the six columns.
            column1.Width = 20;
            // Each column's MappingName must match a DisplayTable property name. ActQty and IdPS
            // have no column style, so they are not shown.
            column1.MappingName = "PRow";
            column1.HeaderText = "#";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column1);

            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
            column2.Width = 45;
            column2.MappingName = "PDate";
            column2.HeaderText = "Date";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column2);
            
            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
            column3.Width = 42;
            column3.MappingName = "SName";
            column3.HeaderText =  "S/Name";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column3);

            DataGridTextBoxColumn column4 = new DataGridTextBoxColumn();
            column4.Width = 42;
            column4.MappingName = "Partno";
            column4.HeaderText = "Part no";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column4);

            // Create new textbox column style.
            DataGridTextBoxColumn column5 = new DataGridTextBoxColumn();
            column5.Width = 32;
            column5.MappingName = "Qty";
            column5.HeaderText = "Qty";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column5);
            
            DataGridTextBoxColumn column6 = new DataGridTextBoxColumn();
            column6.Width = 32;
            column6.MappingName = "Status";
            column6.HeaderText =  "Status";
            // Add the textbox column style to the table style.
            tableStyle.GridColumnStyles.Add(column6);
            
            // Add the table style to the DataGrid. 
            dataGrid1.TableStyles.Clear();
            // The old styles are cleared first, so repeated calls replace the style instead of
            // adding another with the same mapping name.
            dataGrid1.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Toggling the flag reloads the table from page 1.
        /// </summary>
        private void ckbExceptComplete_CheckStateChanged(object sender, EventArgs e)
        {
            SetTable(0);
        }
        #endregion

        private void dataGrid1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// A tap on a grid row opens that plan in FrmInspectionDetail, after the scanner is
        /// released.
        /// </summary>
        private void dataGrid1_Click(object sender, EventArgs e)
        {
            try
            {
                // RowNumber counts rows within the shown page, so it cannot index lstTable
                // directly.
                int pos = dataGrid1.CurrentCell.RowNumber;
                // The index comes from the "#" cell (column 0, PRow) minus one. Example: the third
                // row of page 2 with # 11 gives index 10 in lstTable. A non-numeric cell or a
                // missing current cell throws, and the catch leaves the form open as it is.
                int selectedIndex = Convert.ToInt32(dataGrid1[pos,0].ToString()) -1;
                // Nothing opens while the list is empty.
                if (lstTable.Count > 0)
                {
                    btScanLib.OnScan -= this.btScanLib_OnScan;
                    btScanLib.Disable();
                    Form formInspectionDetail = new FrmInspectionDetail(lstTable, selectedIndex);
                    formInspectionDetail.Show();
                    this.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the window one page forward. SetTable(1) keeps this window, and steps it back one
        /// page if it now starts past the last row.
        /// </summary>
        private void btnNextPage_Click_1(object sender, EventArgs e)
        {
            RowStart = RowStart + 8;
            RowEnd = RowEnd + 8;
            SetTable(1);
        }

        /// <summary>
        /// Moves one page back. On page 1 the bounds would go negative, so they are reset to 0..7,
        /// and SetTable(1) redraws that window.
        /// </summary>
        private void btnBackPage_Click(object sender, EventArgs e)
        {
             RowStart = RowStart - 8;
            RowEnd = RowEnd - 8;
            if (RowStart < 0)
            {
                RowStart = 0;
                RowEnd = 7;
            }
            SetTable(1);
        }
    }
}
