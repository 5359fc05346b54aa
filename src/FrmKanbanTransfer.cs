/*
 * Runs a handheld screen that pairs temporary kanban cards with normal kanban cards read by a
 * barcode scanner and records each pair in the database. Scans alternate: when both lists hold the
 * same number of rows the next reading goes to the temporary list, otherwise to the normal list,
 * so the reading after a temporary card is taken as its normal partner. Each reading is split into
 * six '|' fields, checked against the first cards scanned and against a status looked up by a
 * stored procedure, and kept as an OK or NG row. SetTableTemplary and SetTableNormal show each
 * list five rows per page with coloured status labels. Confirm refuses NG rows or an unpaired
 * temporary card, then writes each pair and updates both cards' status through further stored
 * procedures before returning to the outbound menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace LanveLin
{
    public partial class FrmKanbanTransfer : Form
    {
        /// <summary>
        /// Public static reference to the running form, assigned in FrmKanbanTransfer_Load when the
        /// form loads.
        /// </summary>
        public static FrmKanbanTransfer _Form_KanbanTransferInstance;
        /// <summary>
        /// Folder that holds the program's main module, filled in FrmKanbanTransfer_Load by cutting
        /// the module path at its last backslash.
        /// </summary>
        public string AppPath = "";

        /// <summary>
        /// Every temporary-card reading in scan order, OK and NG rows alike; a row's index here is
        /// its displayed number minus one, which btnDelete_Click relies on when it removes the
        /// selected row.
        /// </summary>
        List<DisplayTable> lstTableTemplary = new List<DisplayTable>();
        /// <summary>
        /// Every normal-card reading in scan order; the row at index i is the partner of the
        /// temporary row at index i when btnConfirm_Click writes the pairs.
        /// </summary>
        List<DisplayTable> lstTableNormal = new List<DisplayTable>();
        /// <summary>
        /// Only the rows of the temporary page on screen; SetTableTemplary clears and refills it,
        /// stamping DRow with each row's absolute position, then binds it to the grid.
        /// </summary>
        List<DisplayTable> lstTableTemplaryShow = new List<DisplayTable>();
        /// <summary>
        /// Only the rows of the normal page on screen; SetTableNormal refills it the same way, with
        /// DRow holding the absolute position in lstTableNormal.
        /// </summary>
        List<DisplayTable> lstTableNormalShow = new List<DisplayTable>();

        /// <summary>
        /// Scratch list used by btnDelete_Click to rebuild lstTableTemplary with fresh row numbers
        /// after a removal.
        /// </summary>
        List<DisplayTable> lstTableTemplaryTemp = new List<DisplayTable>();
        /// <summary>
        /// Scratch list used by btnDelete_Click to rebuild lstTableNormal with fresh row numbers
        /// after a removal.
        /// </summary>
        List<DisplayTable> lstTableNormalTemp = new List<DisplayTable>();

        /// <summary>
        /// Kanban code of the first temporary card; a later temporary reading with another code is
        /// stored as NG, and btnConfirm_Click uses this one code for every temporary status update.
        /// </summary>
        string sysKanbanCodeTemplary = "";
        /// <summary>
        /// Kanban code of the first normal card; later normal readings must carry the same code,
        /// and btnConfirm_Click uses it for every normal status update.
        /// </summary>
        string sysKanbanCodeNormal = "";
        /// <summary>
        /// Part number of the first temporary card; later temporary readings and all normal
        /// readings must carry this part to be OK.
        /// </summary>
        string sysKanbanPart = "";
        /// <summary>
        /// Serial of the first card read into an empty temporary or normal list; it is reset
        /// together with the other reference values when the lists are cleared.
        /// </summary>
        string sysKanbanSerial = "";
        /// <summary>
        /// Running row number kept as a string and shared by both lists: each first reading into an
        /// empty list sets it to "1" and most later readings add one before storing it as DRow. The
        /// grids do not show this stored value, because SetTableTemplary and SetTableNormal
        /// renumber the page rows by position.
        /// </summary>
        string sysRow = "";

        bool scanTemplary = true;

        public List<List<string>> tableList;

        /// <summary>
        /// Zero-based first and last indexes into lstTableTemplary of the page on screen; they span
        /// ten rows only until the first SetTableTemplary call, which narrows them to five.
        /// </summary>
        public int RowStartTemplary = 0;
        public int RowEndTemplary = 9;

        /// <summary>
        /// Zero-based first and last indexes into lstTableNormal of the normal page on screen, kept
        /// in step by SetTableNormal and the two normal page buttons.
        /// </summary>
        public int RowStartNormal = 0;
        public int RowEndNormal = 9;

        /// <summary>
        /// Scanner wrapper taken from BtScanLib.getInstance; its OnScan event delivers each reading
        /// to btScanLib_OnScan.
        /// </summary>
        BtScanLib btScanLib;

        /// <summary>
        /// Builds the controls, binds both grids to their page lists, installs the column styles
        /// and starts listening to the scanner.
        /// </summary>
        public FrmKanbanTransfer()
        {
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grids may lose the
            // focus before a scan.
            dgTemplaryKanban.DataSource = new BindingList<DisplayTable>(lstTableTemplaryShow) { AllowNew = false };
            dgNormalKanban.DataSource = new BindingList<DisplayTable>(lstTableNormalShow) { AllowNew = false };
            // The table styles map the grid columns onto DisplayTable properties with fixed
            // headers and widths; they are installed again after every rebinding.
            InitialDataGridTemplaryKanban();
            InitialDataGridNormalKanban();

            // The getInstance, subscribe, Debug off and Enable sequence used here is repeated in
            // btScanLib_OnScan after each leader warning dialog closes.
            this.btScanLib = BtScanLib.getInstance();
            this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            this.btScanLib.Enable();

            // Every button, grid and page button forwards its KeyDown to one handler, so F1 to F4
            // reach the same actions whichever control has the focus.
            this.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnBack.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnDelete.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnAllDelete.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnConfirm.KeyDown += FrmKanbanTransfer_KeyDown;
            this.dgTemplaryKanban.KeyDown += FrmKanbanTransfer_KeyDown;
            this.dgNormalKanban.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnBackPageTemplary.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnNextPageTemplary.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnBackPageNormal.KeyDown += FrmKanbanTransfer_KeyDown;
            this.btnNextPageNormal.KeyDown += FrmKanbanTransfer_KeyDown;
        }

        #region Function

        /// <summary>
        /// Adapts the layout to the screen, records the program folder and the user, and starts
        /// with both ranges at the top, all status labels hidden and all page buttons off until
        /// rows exist.
        /// </summary>
        private void FrmKanbanTransfer_Load(object sender, EventArgs e)
        {
            // A 240-pixel-wide screen gets the form scaled by resolution.ScreenSize.VGAtoQVGA; the
            // designer layout is 478 pixels wide.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Flips each box flag from the designer value; with ControlBox off and no border
            // style, neither box is drawn.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;

            _Form_KanbanTransferInstance = this;
            // Example: a module path of \Program Files\App\App.exe gives AppPath \Program
            // Files\App, everything before the last backslash.
            string strExeFileName = GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int intPos = strExeFileName.LastIndexOf("\\");
            this.AppPath = strExeFileName.Substring(0, intPos);
            // Reads the user name from the login form's static instance, which must already exist
            // when this form loads.
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
            // These start values span ten rows; the first SetTableTemplary or SetTableNormal call
            // replaces them with a five-row page.
            RowStartTemplary = 0;
            RowEndTemplary = 9;

            RowStartNormal = 0;
            RowEndNormal = 9;

            // Status labels stay hidden until a page is drawn; the SetTable methods show one label
            // for each row present on the page.
            lblStaus1Templary.Visible = false;
            lblStaus2Templary.Visible = false;
            lblStaus3Templary.Visible = false;
            lblStaus4Templary.Visible = false;
            lblStaus5Templary.Visible = false;

            lblStaus1Normal.Visible = false;
            lblStaus2Normal.Visible = false;
            lblStaus3Normal.Visible = false;
            lblStaus4Normal.Visible = false;
            lblStaus5Normal.Visible = false;

            // Paging is off while the lists are empty; SetTableTemplary and SetTableNormal enable
            // the buttons once a list passes five rows.
            btnNextPageTemplary.Enabled = false;
            btnBackPageTemplary.Enabled = false;

            btnNextPageNormal.Enabled = false;
            btnBackPageNormal.Enabled = false;
        }

        /// <summary>
        /// Turns the kanban code field of a reading into the type name shown beside each grid, for
        /// example "8" gives "FG" and "12" gives "Setup card". Any code outside "1" to "12",
        /// including an empty one, returns an empty string, which leaves the type label blank.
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

        /// <summary>
        /// Redraws one five-row page of lstTableTemplary into the grid and its five status labels.
        /// processStart picks the page: 0 jumps to the first page, 3 to the last page, and any
        /// other value, such as the 1 passed by the page buttons, keeps RowStartTemplary and
        /// RowEndTemplary as the caller set them.
        /// </summary>
        private void SetTableTemplary(int processStart)
        {
            // All five labels are hidden first, so the slots below the last row on a short page
            // stay hidden.
            lblStaus1Templary.Visible = false;
            lblStaus2Templary.Visible = false;
            lblStaus3Templary.Visible = false;
            lblStaus4Templary.Visible = false;
            lblStaus5Templary.Visible = false;

            // The same list object is reused; it is wrapped in a new BindingList and rebound at
            // the end of this method.
            lstTableTemplaryShow.Clear();

            // Both page buttons are enabled together from six rows up; neither checks whether a
            // page exists in its direction, which the range guard below and the clamp in
            // btnBackPageTemplary_Click take care of.
            if (lstTableTemplary.Count > 5)
            {
                btnNextPageTemplary.Enabled = true;
                btnBackPageTemplary.Enabled = true;
            }
            else
            {
                btnNextPageTemplary.Enabled = false;
                btnBackPageTemplary.Enabled = false;
            }

            // btnAllDelete_Click passes 0 after clearing the list, so the range returns to indexes
            // 0 to 4.
            if (processStart == 0)
            {
                RowStartTemplary = 0;
                RowEndTemplary = 4;
            }

            // Pulls the range back one page when it starts past the last row, as after the
            // next-page button is pressed on the last page. Example: 7 rows with RowStartTemplary
            // 10 gives 10 > 6, so the range becomes 5 to 9 and rows 6 and 7 are shown. An empty
            // list skips this.
            if (RowStartTemplary > lstTableTemplary.Count - 1 && lstTableTemplary.Count > 0)
            {
                RowStartTemplary -= 5;
                RowEndTemplary -= 5;
            }

            if (processStart == 3)
            {
                // Finds the last page. The integer division runs before the cast, so Math.Ceiling
                // receives a whole number and the remainder test below adds the partial page.
                // Example: 12 rows give 12 / 5 = 2 and 12 % 5 = 2, so pageCount is 3 and the range
                // is 10 to 14; 10 rows give pageCount 2 and the range 5 to 9.
                int pageCount = Convert.ToInt32(Math.Ceiling((double)(lstTableTemplary.Count / 5)));

                if (lstTableTemplary.Count % 5 > 0)
                    pageCount++;

                // With an empty list pageCount is 0 and the range becomes -5 to -1, which selects
                // no row.
                RowStartTemplary = (pageCount * 5) - 5;
                RowEndTemplary = RowStartTemplary + 4;
            }

            // i numbers the rows from 1, which is why the range test adds 1 to the zero-based
            // bounds; the DRow given to each page row is this absolute number, which
            // btnDelete_Click turns back into a list index.
            int i = 0;

            foreach (DisplayTable item in lstTableTemplary)
            {
                i++;

                if (i >= (RowStartTemplary + 1) && i <= (RowEndTemplary + 1))
                {
                    lstTableTemplaryShow.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Convert.ToString(i),
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial
                    });

                    // Maps the absolute row number to its slot on the page, which is the status
                    // label beside that grid row. Example: row 7 gives 7 % 5 = 2, slot 2; row 10
                    // gives 0, which becomes slot 5. This lines up because every page starts at a
                    // multiple of five.
                    int x = i % 5;

                    String status = item.statusSerial;

                    if (x == 0)
                        x = 5;

                    // Each case writes the row's status into its label: "OK" on green, "NG" on
                    // red, and any other text is replaced by a black "-" on white.
                    switch (x)
                    {
                        case 1:
                            lblStaus1Templary.Text = status;

                            if (lblStaus1Templary.Text == "OK")
                            {
                                lblStaus1Templary.BackColor = System.Drawing.Color.Green;
                                lblStaus1Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus1Templary.Text == "NG")
                            {
                                lblStaus1Templary.BackColor = System.Drawing.Color.Red;
                                lblStaus1Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus1Templary.Text = "-";
                                lblStaus1Templary.BackColor = System.Drawing.Color.White;
                                lblStaus1Templary.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus1Templary.Visible = true;
                            break;

                        case 2:
                            lblStaus2Templary.Text = status;

                            if (lblStaus2Templary.Text == "OK")
                            {
                                lblStaus2Templary.BackColor = System.Drawing.Color.Green;
                                lblStaus2Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus2Templary.Text == "NG")
                            {
                                lblStaus2Templary.BackColor = System.Drawing.Color.Red;
                                lblStaus2Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus2Templary.Text = "-";
                                lblStaus2Templary.BackColor = System.Drawing.Color.White;
                                lblStaus2Templary.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus2Templary.Visible = true;
                            break;

                        case 3:
                            lblStaus3Templary.Text = status;

                            if (lblStaus3Templary.Text == "OK")
                            {
                                lblStaus3Templary.BackColor = System.Drawing.Color.Green;
                                lblStaus3Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus3Templary.Text == "NG")
                            {
                                lblStaus3Templary.BackColor = System.Drawing.Color.Red;
                                lblStaus3Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus3Templary.Text = "-";
                                lblStaus3Templary.BackColor = System.Drawing.Color.White;
                                lblStaus3Templary.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus3Templary.Visible = true;
                            break;

                        case 4:
                            lblStaus4Templary.Text = status;

                            if (lblStaus4Templary.Text == "OK")
                            {
                                lblStaus4Templary.BackColor = System.Drawing.Color.Green;
                                lblStaus4Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus4Templary.Text == "NG")
                            {
                                lblStaus4Templary.BackColor = System.Drawing.Color.Red;
                                lblStaus4Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus4Templary.Text = "-";
                                lblStaus4Templary.BackColor = System.Drawing.Color.White;
                                lblStaus4Templary.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus4Templary.Visible = true;
                            break;

                        case 5:
                            lblStaus5Templary.Text = status;

                            if (lblStaus5Templary.Text == "OK")
                            {
                                lblStaus5Templary.BackColor = System.Drawing.Color.Green;
                                lblStaus5Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus5Templary.Text == "NG")
                            {
                                lblStaus5Templary.BackColor = System.Drawing.Color.Red;
                                lblStaus5Templary.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus5Templary.Text = "-";
                                lblStaus5Templary.BackColor = System.Drawing.Color.White;
                                lblStaus5Templary.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus5Templary.Visible = true;
                            break;
                    }
                }
            }

            // Rebinding to a new BindingList over the refilled list makes the grid show the new
            // rows; the table style is then installed again for the new binding.
            BindingList<DisplayTable> DatasetScans = new BindingList<DisplayTable>(lstTableTemplaryShow);
            dgTemplaryKanban.DataSource = DatasetScans;

            InitialDataGridTemplaryKanban();

            if (lstTableTemplaryShow.Count > 0)
            {
                // Selects the last row on the page, which on the last page is the most recent
                // reading.
                dgTemplaryKanban.CurrentRowIndex = lstTableTemplaryShow.Count - 1;
            }

            // Focus returns to the grid so its KeyDown handler keeps receiving the F-keys.
            dgTemplaryKanban.Focus();
        }

        /// <summary>
        /// Same paging and status-label logic as SetTableTemplary, applied to lstTableNormal,
        /// RowStartNormal, RowEndNormal and the normal grid and labels; a change to one method
        /// needs the same change in the other.
        /// </summary>
        private void SetTableNormal(int processStart)
        {
            lblStaus1Normal.Visible = false;
            lblStaus2Normal.Visible = false;
            lblStaus3Normal.Visible = false;
            lblStaus4Normal.Visible = false;
            lblStaus5Normal.Visible = false;

            lstTableNormalShow.Clear();

            // Paging buttons go on from six normal rows up and off again when the list shrinks to
            // five or fewer.
            if (lstTableNormal.Count > 5)
            {
                btnNextPageNormal.Enabled = true;
                btnBackPageNormal.Enabled = true;
            }
            else
            {
                btnNextPageNormal.Enabled = false;
                btnBackPageNormal.Enabled = false;
            }

            if (processStart == 0)
            {
                RowStartNormal = 0;
                RowEndNormal = 4;
            }

            // Example: 11 rows with the range moved to 15 to 19 by the next-page button gives 15 >
            // 10, so the range returns to 10 to 14.
            if (RowStartNormal > lstTableNormal.Count - 1 && lstTableNormal.Count > 0)
            {
                RowStartNormal -= 5;
                RowEndNormal -= 5;
            }

            if (processStart == 3)
            {
                // Same last-page calculation as the temporary side: 6 rows give 6 / 5 = 1 plus 1
                // for the remainder, so 2 pages and indexes 5 to 9.
                int pageCount = Convert.ToInt32(Math.Ceiling((double)(lstTableNormal.Count / 5)));

                if (lstTableNormal.Count % 5 > 0)
                    pageCount++;

                RowStartNormal = (pageCount * 5) - 5;
                RowEndNormal = RowStartNormal + 4;
            }

            int i = 0;

            foreach (DisplayTable item in lstTableNormal)
            {
                i++;

                if (i >= (RowStartNormal + 1) && i <= (RowEndNormal + 1))
                {
                    lstTableNormalShow.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Convert.ToString(i),
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial
                    });

                    // Slot on the page from 1 to 5; example: row 11 gives 1, the top label.
                    int x = i % 5;

                    String status = item.statusSerial;

                    if (x == 0)
                        x = 5;

                    switch (x)
                    {
                        case 1:
                            lblStaus1Normal.Text = status;

                            if (lblStaus1Normal.Text == "OK")
                            {
                                lblStaus1Normal.BackColor = System.Drawing.Color.Green;
                                lblStaus1Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus1Normal.Text == "NG")
                            {
                                lblStaus1Normal.BackColor = System.Drawing.Color.Red;
                                lblStaus1Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus1Normal.Text = "-";
                                lblStaus1Normal.BackColor = System.Drawing.Color.White;
                                lblStaus1Normal.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus1Normal.Visible = true;
                            break;

                        case 2:
                            lblStaus2Normal.Text = status;

                            if (lblStaus2Normal.Text == "OK")
                            {
                                lblStaus2Normal.BackColor = System.Drawing.Color.Green;
                                lblStaus2Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus2Normal.Text == "NG")
                            {
                                lblStaus2Normal.BackColor = System.Drawing.Color.Red;
                                lblStaus2Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus2Normal.Text = "-";
                                lblStaus2Normal.BackColor = System.Drawing.Color.White;
                                lblStaus2Normal.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus2Normal.Visible = true;
                            break;

                        case 3:
                            lblStaus3Normal.Text = status;

                            if (lblStaus3Normal.Text == "OK")
                            {
                                lblStaus3Normal.BackColor = System.Drawing.Color.Green;
                                lblStaus3Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus3Normal.Text == "NG")
                            {
                                lblStaus3Normal.BackColor = System.Drawing.Color.Red;
                                lblStaus3Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus3Normal.Text = "-";
                                lblStaus3Normal.BackColor = System.Drawing.Color.White;
                                lblStaus3Normal.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus3Normal.Visible = true;
                            break;

                        case 4:
                            lblStaus4Normal.Text = status;

                            if (lblStaus4Normal.Text == "OK")
                            {
                                lblStaus4Normal.BackColor = System.Drawing.Color.Green;
                                lblStaus4Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus4Normal.Text == "NG")
                            {
                                lblStaus4Normal.BackColor = System.Drawing.Color.Red;
                                lblStaus4Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus4Normal.Text = "-";
                                lblStaus4Normal.BackColor = System.Drawing.Color.White;
                                lblStaus4Normal.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus4Normal.Visible = true;
                            break;

                        case 5:
                            lblStaus5Normal.Text = status;

                            if (lblStaus5Normal.Text == "OK")
                            {
                                lblStaus5Normal.BackColor = System.Drawing.Color.Green;
                                lblStaus5Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else if (lblStaus5Normal.Text == "NG")
                            {
                                lblStaus5Normal.BackColor = System.Drawing.Color.Red;
                                lblStaus5Normal.ForeColor = System.Drawing.Color.White;
                            }
                            else
                            {
                                lblStaus5Normal.Text = "-";
                                lblStaus5Normal.BackColor = System.Drawing.Color.White;
                                lblStaus5Normal.ForeColor = System.Drawing.Color.Black;
                            }

                            lblStaus5Normal.Visible = true;
                            break;
                    }
                }
            }

            // Rebinding and reinstalling the style follow each refill, as on the temporary side.
            BindingList<DisplayTable> DatasetScans = new BindingList<DisplayTable>(lstTableNormalShow);
            dgNormalKanban.DataSource = DatasetScans;

            InitialDataGridNormalKanban();

            if (lstTableNormalShow.Count > 0)
            {
                // Selects the last visible row, the newest reading when the last page is shown.
                dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
            }

            dgNormalKanban.Focus();
        }

        /// <summary>
        /// Builds a parameter whose type SqlParameter infers from the value, so strings, decimals
        /// and ints are sent as text, decimal and integer values. A null value is replaced by an
        /// empty string so each name in the EXEC text receives a value.
        /// </summary>
        private static SqlParameter NewParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? "");
        }

        /// <summary>
        /// Asks sp_get_kanban_status for the stored status of one card and reduces the answer to a
        /// code: 1 when the first returned row has status "1", 4 when rows come back with any other
        /// status, 2 when no row comes back, and 3 on any exception, including a failed connection.
        /// btScanLib_OnScan reads 1 and 4 in opposite ways for the two sides.
        /// </summary>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            // Created before the try so the catch block can still reach and close it.
            SqlConnection connSql = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand sqlCmd = new SqlCommand();
                SqlDataAdapter daSql = new SqlDataAdapter();
                DataSet dSet = new DataSet();

                DataTable dTable;

                // The card fields are bound as parameters rather than joined into the text;
                // CommandType.Text runs the EXEC statement exactly as written.
                string sqlStr = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode" +
                                " , @kanbanClass = @kanbanClass" +
                                " , @partNo = @partNo" +
                                " , @serialNo = @serialNo" +
                                " , @remainderClass = @remainderClass";

                connSql.ConnectionString = FrmLogin.strConnString;
                connSql.Open();
                sqlCmd.Connection = connSql;

                sqlCmd.CommandText = sqlStr;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                sqlCmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                sqlCmd.Parameters.Add(NewParameter("@partNo", partNo));
                sqlCmd.Parameters.Add(NewParameter("@serialNo", kanbanSerialNo));
                sqlCmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));

                daSql.SelectCommand = sqlCmd;
                // Fill runs the procedure and loads its first result set into dSet.Tables[0]; a
                // procedure that returns no result set makes the indexing below throw, and the
                // method returns 3.
                daSql.Fill(dSet);

                dTable = dSet.Tables[0];

                daSql = null;
                // The connection is closed before the rows are read because the table is already
                // filled; setting the variable to null lets the catch block see that it is closed.
                connSql.Close();
                connSql = null;

                if (dTable.Rows.Count > 0)
                {
                    // Only the first row is read, and the comparison uses the text form, so a
                    // numeric 1 from the database matches as well as the string "1".
                    if (dTable.Rows[0]["status"].ToString() == "1")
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
            catch (Exception)
            {
                // Closes the connection only when the failure came before it was closed and set to
                // null above.
                if (connSql != null)
                {
                    connSql.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Runs sp_update_status_kanban_HT for one card with the logged-in user and the given
        /// status, on its own connection. It returns 1 when ExecuteNonQuery finishes without an
        /// exception and 3 on any exception. btnConfirm_Click calls it with status 0 for temporary
        /// cards and 1 for normal cards.
        /// </summary>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status, string remainderClass)
        {
            SqlConnection connSql = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();

                SqlCommand sqlCmd = new SqlCommand();
                SqlDataAdapter daSql = new SqlDataAdapter();
                DataSet dSet = new DataSet();

                string sqlStr = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode" +
                                " , @kanbanClass = @kanbanClass" +
                                " , @partNo = @partNo" +
                                " , @serialNo = @serialNo" +
                                " , @userId = @userId" +
                                " , @status = @status" +
                                " , @remainderClass = @remainderClass";

                connSql.ConnectionString = FrmLogin.strConnString;
                connSql.Open();
                sqlCmd.Connection = connSql;

                sqlCmd.CommandText = sqlStr;
                sqlCmd.CommandType = CommandType.Text;
                sqlCmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                sqlCmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                sqlCmd.Parameters.Add(NewParameter("@partNo", partNo));
                sqlCmd.Parameters.Add(NewParameter("@serialNo", kanbanSerialNo));
                // The user id is read from the login form's static instance at the moment of the
                // call.
                sqlCmd.Parameters.Add(NewParameter("@userId", FrmLogin._Form_LoginInstance.userName));
                sqlCmd.Parameters.Add(NewParameter("@status", status));
                sqlCmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));

                // The affected-row count is not read, so the result is 1 whenever the statement
                // runs without an exception.
                sqlCmd.ExecuteNonQuery();

                connSql.Close();
                connSql = null;

                return 1;
            }
            catch (Exception)
            {
                if (connSql != null)
                {
                    connSql.Close();
                }
                return 3;
            }
        }

        #endregion

        #region Scan

        /// <summary>
        /// Handles one scanner reading. Equal list lengths send it to the temporary side, unequal
        /// lengths to the normal side. A reading with six '|' fields is checked and appended as an
        /// OK or NG row; an NG row still counts toward the lengths, so the next reading switches
        /// sides. A database error adds no row, and a reading with any other field count only shows
        /// a format warning.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            // Example: with 2 temporary and 2 normal rows the reading is a temporary card; with 3
            // temporary and 2 normal rows it is the normal partner of the third.
            if (lstTableTemplary.Count == lstTableNormal.Count)
            {
                // Split on '|'; a missing or extra separator changes the field count and sends the
                // reading to the format warning at the end of this branch.
                string[] partScan = result.Split('|');

                string tempKanbanCode = "";
                string tempKanbanClass = "";
                string tempKanbanRemainder = "";
                string tempKanbanPart = "";
                string tempKanbanQty = "0";
                string tempKanbanSerial = "";
                int checkStatus = 0;
                string tempStatus = "";

                bool isDuplicate = false;

                string qtyOK = "0";

                // The whole reading is kept with the row as tempKanban and later sent to the
                // database as the temporary card's raw kanban.
                string strRecv = result;

                if (partScan.Length == 6)
                {
                    // Field order in the reading: code, class, remainder class, part number,
                    // quantity, serial.
                    tempKanbanCode = partScan[0];
                    tempKanbanClass = partScan[1];
                    tempKanbanRemainder = partScan[2];
                    tempKanbanPart = partScan[3];
                    tempKanbanQty = partScan[4];
                    tempKanbanSerial = partScan[5];

                    // Any exception in this block, such as a stored quantity that
                    // Convert.ToDecimal cannot parse in the loop below, is swallowed by the empty
                    // catch, so the reading adds no further row and shows no message.
                    try
                    {
                        // The first temporary card sets the code and part that later temporary
                        // cards must match, and the part that normal cards must match.
                        if (lstTableTemplary.Count == 0)
                        {
                            tempStatus = "OK";

                            // These values are set before the class test, so even a first card
                            // stored as NG becomes the reference for later readings.
                            sysKanbanCodeTemplary = tempKanbanCode;

                            sysKanbanPart = tempKanbanPart;
                            sysKanbanSerial = tempKanbanSerial;
                            sysRow = "1";

                            // This side requires class "2"; a card of any other class is stored as
                            // NG with a leader warning and no database lookup.
                            if (tempKanbanClass != "2")
                            {
                                tempStatus = "NG";

                                lstTableTemplary.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    tempKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableTemplary(3);

                                // The handler is detached and the reader disabled while the modal
                                // dialog is open, so no reading reaches this method during it; the
                                // lines after the dialog attach and enable it again.
                                this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                this.btScanLib.Disable();
                                FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different Templary of", "Kanban", "");
                                _Form_WarningLeader.ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (lstTableTemplary.Count > 0)
                                {
                                    dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                }
                                dgTemplaryKanban.Focus();

                                return;
                            }

                            else
                            {
                                // Status lookup for a class "2" card: 1 lets the card through, 4
                                // and 2 store an NG row with a warning, and 3 leaves the list
                                // unchanged.
                                checkStatus = CheckStatusScan(tempKanbanCode, tempKanbanClass, tempKanbanPart, tempKanbanSerial, tempKanbanRemainder);

                                // A result of 4 marks the first temporary card NG, as on later
                                // temporary scans.
                                if (checkStatus == 4)
                                {
                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }
                                else
                                {
                                    // No master row for this card: it is stored as NG with DRow
                                    // "1" and the master warning is shown.
                                    if (checkStatus == 2)
                                    {
                                        tempStatus = "NG";

                                        lstTableTemplary.Add(new DisplayTable
                                        {
                                            Partno = tempKanbanPart,
                                            DRow = sysRow,
                                            serialNo = tempKanbanSerial,
                                            qtySerial = tempKanbanQty,
                                            statusSerial = tempStatus,
                                            tempKanban = strRecv,
                                            kanbanCode = tempKanbanCode,
                                            kanbanClass = tempKanbanClass,
                                            remainderClass = tempKanbanRemainder
                                        });
                                        SetTableTemplary(3);

                                        this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                        this.btScanLib.Disable();
                                        FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                        _Form_WarningLeader.ShowDialog();
                                        if (lstTableTemplary.Count > 0)
                                        {
                                            dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                        }
                                        dgTemplaryKanban.Focus();

                                        this.btScanLib = BtScanLib.getInstance();
                                        this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                        btScanLib.Debug = false;
                                        this.btScanLib.Enable();

                                        return;
                                    }

                                    else if (checkStatus == 3)
                                    {
                                        // On a database error no row is added, so the list lengths
                                        // stay equal and the next reading is again taken as a
                                        // temporary card.
                                        WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                                        _Form_WarningErr1_2.ShowDialog();
                                        if (lstTableTemplary.Count > 0)
                                        {
                                            dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                        }
                                        dgTemplaryKanban.Focus();

                                        return;
                                    }
                                }

                                // Reached only with status code 1; the type label follows the
                                // first temporary card's code.
                                lblTypeTemplary.Text = checkTypeKanban(sysKanbanCodeTemplary);

                                // The first passing card keeps the "OK" status set at the top of
                                // this branch.
                                lstTableTemplary.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    tempKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableTemplary(3);
                            }
                        }

                        else
                        {
                            // The loop marks the reading as a duplicate when any stored temporary
                            // row, OK or NG, has the same serial.
                            qtyOK = "0";

                            foreach (DisplayTable item in lstTableTemplary)
                            {
                                if (item.serialNo == tempKanbanSerial)
                                {
                                    isDuplicate = true;
                                }

                                if (item.statusSerial == "OK")
                                    qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(item.qtySerial)).ToString();
                            }

                            // The class test comes before the database lookup, so a card of the
                            // wrong class is rejected without a database call.
                            if (tempKanbanClass != "2")
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                tempStatus = "NG";

                                lstTableTemplary.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    tempKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableTemplary(3);

                                this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                this.btScanLib.Disable();
                                FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different Templary of", "Kanban", "");
                                _Form_WarningLeader.ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (lstTableTemplary.Count > 0)
                                {
                                    dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                }
                                dgTemplaryKanban.Focus();

                                return;
                            }

                            else
                            {
                                // The checks run in this order and the first that fails decides
                                // the warning: status 4, no master row, database error, duplicate
                                // serial, part different from the first temporary card, code
                                // different from the first temporary card. Example: a card with a
                                // repeated serial and a different part is reported only as a
                                // duplicate.
                                checkStatus = CheckStatusScan(tempKanbanCode, tempKanbanClass, tempKanbanPart, tempKanbanSerial, tempKanbanRemainder);

                                if (checkStatus == 4)
                                {
                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 2)
                                {
                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 3)
                                {
                                    WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                                    _Form_WarningErr1_2.ShowDialog();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    return;
                                }

                                // A duplicate is added as a new NG row next to the earlier one, so
                                // btnConfirm_Click refuses the list until that row is deleted.
                                if (isDuplicate)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    return;
                                }

                                else if (tempKanbanPart != sysKanbanPart)
                                {
                                    // The part differs from sysKanbanPart, the part of the first
                                    // temporary card.
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("", "", "Different part no.");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    return;
                                }

                                else if (tempKanbanCode != sysKanbanCodeTemplary)
                                {
                                    // The code differs from sysKanbanCodeTemplary; this check is
                                    // what lets btnConfirm_Click update every temporary card under
                                    // that one code.
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableTemplary.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        tempKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableTemplary(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different types of", "Kanban", "");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableTemplary.Count > 0)
                                    {
                                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                                    }
                                    dgTemplaryKanban.Focus();

                                    return;
                                }

                                // Every check passed: the row is stored as OK and the last page is
                                // drawn so the new row is on screen.
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                tempStatus = "OK";

                                lstTableTemplary.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    tempKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableTemplary(3);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // A reading without exactly six fields adds no row, so the side that receives
                    // the next reading stays the same.
                    WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("Kanban Format Incorrect");
                    _Form_WarningErr1Msg3.ShowDialog();
                    if (lstTableTemplary.Count > 0)
                    {
                        dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                    }
                    dgTemplaryKanban.Focus();
                }
            }
            else
            {
                // Normal side: the same parsing as above, but the reading is kept in normalKanban,
                // class "1" is required and the stored status must be something other than "1".
                string[] partScan = result.Split('|');

                string tempKanbanCode = "";
                string tempKanbanClass = "";
                string tempKanbanRemainder = "";
                string tempKanbanPart = "";
                string tempKanbanQty = "0";
                string tempKanbanSerial = "";
                int checkStatus = 0;
                string tempStatus = "";

                bool isDuplicate = false;

                string qtyOK = "0";

                string strRecv = result;

                if (partScan.Length == 6)
                {
                    tempKanbanCode = partScan[0];
                    tempKanbanClass = partScan[1];
                    tempKanbanRemainder = partScan[2];
                    tempKanbanPart = partScan[3];
                    tempKanbanQty = partScan[4];
                    tempKanbanSerial = partScan[5];

                    try
                    {
                        // The first normal card sets sysKanbanCodeNormal and sysKanbanSerial and
                        // restarts sysRow at "1"; sysKanbanPart keeps the first temporary card's
                        // part, so normal cards are compared with it.
                        if (lstTableNormal.Count == 0)
                        {
                            tempStatus = "OK";

                            sysKanbanCodeNormal = tempKanbanCode;

                            sysKanbanSerial = tempKanbanSerial;
                            sysRow = "1";

                            // This side requires class "1"; any other class is stored as NG with a
                            // leader warning.
                            if (tempKanbanClass != "1")
                            {
                                tempStatus = "NG";

                                lstTableNormal.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    normalKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableNormal(3);

                                this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                this.btScanLib.Disable();
                                FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different Normal of", "Kanban", "");
                                _Form_WarningLeader.ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                // The selection index is taken from the page list, which holds
                                // exactly the rows the grid shows.
                                if (lstTableNormalShow.Count > 0)
                                {
                                    dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                }
                                dgNormalKanban.Focus();

                                return;
                            }

                            else
                            {
                                // On this side status code 1 marks the card NG and code 4 lets it
                                // through, the reverse of the rule for temporary cards; 2 and 3
                                // are handled as on the temporary side.
                                checkStatus = CheckStatusScan(tempKanbanCode, tempKanbanClass, tempKanbanPart, tempKanbanSerial, tempKanbanRemainder);

                                if (checkStatus == 1)
                                {
                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 2)
                                {
                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 3)
                                {
                                    WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                                    _Form_WarningErr1_2.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    return;
                                }

                                // The first normal card's quantity becomes the total label
                                // directly, without the sum over OK rows used for later cards.
                                lblQtyAll.Text = tempKanbanQty;
                                lblTypeNormal.Text = checkTypeKanban(sysKanbanCodeNormal);

                                lstTableNormal.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    normalKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableNormal(3);
                            }
                        }

                        else
                        {
                            // qtyOK ends as the sum of the quantities in OK normal rows already
                            // stored; example: stored OK rows of 10 and 20 and an NG row of 5 give
                            // "30".
                            qtyOK = "0";

                            foreach (DisplayTable item in lstTableNormal)
                            {
                                if (item.serialNo == tempKanbanSerial)
                                {
                                    isDuplicate = true;
                                }

                                if (item.statusSerial == "OK")
                                    qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(item.qtySerial)).ToString();
                            }

                            // Class check before the database lookup, as on the temporary side.
                            if (tempKanbanClass != "1")
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                tempStatus = "NG";

                                lstTableNormal.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    normalKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableNormal(3);

                                this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                this.btScanLib.Disable();
                                FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different Normal of", "Kanban", "");
                                _Form_WarningLeader.ShowDialog();
                                this.btScanLib = BtScanLib.getInstance();
                                this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                this.btScanLib.Enable();
                                if (lstTableNormalShow.Count > 0)
                                {
                                    dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                }
                                dgNormalKanban.Focus();

                                return;
                            }

                            else
                            {
                                // Same order of checks as the temporary side, with status code 1
                                // rather than 4 as the status mismatch, and the code compared with
                                // sysKanbanCodeNormal.
                                checkStatus = CheckStatusScan(tempKanbanCode, tempKanbanClass, tempKanbanPart, tempKanbanSerial, tempKanbanRemainder);

                                if (checkStatus == 1)
                                {
                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 2)
                                {
                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                    _Form_WarningLeader.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();

                                    return;
                                }

                                else if (checkStatus == 3)
                                {
                                    WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                                    _Form_WarningErr1_2.ShowDialog();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    return;
                                }

                                // A repeated normal serial is added as a separate NG row, which
                                // blocks btnConfirm_Click until deleted.
                                if (isDuplicate)
                                {
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    return;
                                }

                                else if (tempKanbanPart != sysKanbanPart)
                                {
                                    // The normal card's part differs from the first temporary
                                    // card's part.
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("", "", "Different part no.");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    return;
                                }

                                else if (tempKanbanCode != sysKanbanCodeNormal)
                                {
                                    // The code differs from the first normal card's code.
                                    sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                    tempStatus = "NG";

                                    lstTableNormal.Add(new DisplayTable
                                    {
                                        Partno = tempKanbanPart,
                                        DRow = sysRow,
                                        serialNo = tempKanbanSerial,
                                        qtySerial = tempKanbanQty,
                                        statusSerial = tempStatus,
                                        normalKanban = strRecv,
                                        kanbanCode = tempKanbanCode,
                                        kanbanClass = tempKanbanClass,
                                        remainderClass = tempKanbanRemainder
                                    });
                                    SetTableNormal(3);

                                    this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                    this.btScanLib.Disable();
                                    FrmWarningLeader _Form_WarningLeader = new FrmWarningLeader("Different types of", "Kanban", "");
                                    _Form_WarningLeader.ShowDialog();
                                    this.btScanLib = BtScanLib.getInstance();
                                    this.btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                    btScanLib.Debug = false;
                                    this.btScanLib.Enable();
                                    if (lstTableNormalShow.Count > 0)
                                    {
                                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                                    }
                                    dgNormalKanban.Focus();

                                    return;
                                }

                                // Every check passed, so the row is stored as OK.
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();

                                tempStatus = "OK";

                                // Adds the new card to the total; with the example above and a
                                // reading of 15 the label shows 45. NG readings leave the label
                                // unchanged.
                                qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(tempKanbanQty)).ToString();

                                lblQtyAll.Text = qtyOK;

                                lstTableNormal.Add(new DisplayTable
                                {
                                    Partno = tempKanbanPart,
                                    DRow = sysRow,
                                    serialNo = tempKanbanSerial,
                                    qtySerial = tempKanbanQty,
                                    statusSerial = tempStatus,
                                    normalKanban = strRecv,
                                    kanbanCode = tempKanbanCode,
                                    kanbanClass = tempKanbanClass,
                                    remainderClass = tempKanbanRemainder
                                });
                                SetTableNormal(3);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("Kanban Format Incorrect");
                    _Form_WarningErr1Msg3.ShowDialog();
                    if (lstTableNormalShow.Count > 0)
                    {
                        dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                    }
                    dgNormalKanban.Focus();
                }
            }
        }

        #endregion

        /// <summary>
        /// Installs a table style with five columns in a fixed order: row number, part, serial,
        /// quantity and status. btnDelete_Click reads column 0 of the selected row as the row
        /// number, so DRow has to stay the first column.
        /// </summary>
        private void InitialDataGridTemplaryKanban()
        {
            this.dgTemplaryKanban.ColumnHeadersVisible = true;
            this.dgTemplaryKanban.RowHeadersVisible = false;

            DataGridTableStyle tableStyle = new DataGridTableStyle();

            // A DataGrid applies a table style only when MappingName equals the name of the bound
            // list's type; an empty BindingList<DisplayTable> yields that same name.
            tableStyle.MappingName = (new BindingList<DisplayTable>()).GetType().Name;

            DataGridTextBoxColumn colRow = new DataGridTextBoxColumn();
            colRow.Width = 29;
            colRow.MappingName = "DRow";
            colRow.HeaderText = "#";
            tableStyle.GridColumnStyles.Add(colRow);

            DataGridTextBoxColumn colPartNo = new DataGridTextBoxColumn();
            colPartNo.Width = 57;
            colPartNo.MappingName = "Partno";
            colPartNo.HeaderText = "Part no";
            tableStyle.GridColumnStyles.Add(colPartNo);

            DataGridTextBoxColumn colSerial = new DataGridTextBoxColumn();
            colSerial.Width = 57;
            colSerial.MappingName = "serialNo";
            colSerial.HeaderText = "Serial";
            tableStyle.GridColumnStyles.Add(colSerial);

            DataGridTextBoxColumn colQty = new DataGridTextBoxColumn();
            colQty.Width = 42;
            colQty.MappingName = "qtySerial";
            colQty.HeaderText = "Qty";
            tableStyle.GridColumnStyles.Add(colQty);

            DataGridTextBoxColumn colStatus = new DataGridTextBoxColumn();
            colStatus.Width = 37;
            colStatus.MappingName = "statusSerial";
            colStatus.HeaderText = "Status";
            tableStyle.GridColumnStyles.Add(colStatus);

            // Clearing first leaves exactly one style, since this method runs again after every
            // rebinding in SetTableTemplary.
            dgTemplaryKanban.TableStyles.Clear();
            dgTemplaryKanban.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Same layout as the temporary grid with slightly narrower part and serial columns; column
        /// 0 again holds the row number that btnDelete_Click reads.
        /// </summary>
        private void InitialDataGridNormalKanban()
        {
            this.dgNormalKanban.ColumnHeadersVisible = true;
            this.dgNormalKanban.RowHeadersVisible = false;

            DataGridTableStyle tableStyle = new DataGridTableStyle();

            tableStyle.MappingName = (new BindingList<DisplayTable>()).GetType().Name;

            DataGridTextBoxColumn colRow = new DataGridTextBoxColumn();
            colRow.Width = 29;
            colRow.MappingName = "DRow";
            colRow.HeaderText = "#";
            tableStyle.GridColumnStyles.Add(colRow);

            DataGridTextBoxColumn colPartNo = new DataGridTextBoxColumn();
            colPartNo.Width = 54;
            colPartNo.MappingName = "Partno";
            colPartNo.HeaderText = "Part no";
            tableStyle.GridColumnStyles.Add(colPartNo);

            DataGridTextBoxColumn colSerial = new DataGridTextBoxColumn();
            colSerial.Width = 54;
            colSerial.MappingName = "serialNo";
            colSerial.HeaderText = "Serial";
            tableStyle.GridColumnStyles.Add(colSerial);

            DataGridTextBoxColumn colQty = new DataGridTextBoxColumn();
            colQty.Width = 43;
            colQty.MappingName = "qtySerial";
            colQty.HeaderText = "Qty";
            tableStyle.GridColumnStyles.Add(colQty);

            DataGridTextBoxColumn colStatus = new DataGridTextBoxColumn();
            colStatus.Width = 37;
            colStatus.MappingName = "statusSerial";
            colStatus.HeaderText = "Status";
            tableStyle.GridColumnStyles.Add(colStatus);

            dgNormalKanban.TableStyles.Clear();
            dgNormalKanban.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Leaves without saving: the handler is detached and the reader disabled before the
        /// outbound menu is shown again and this form closes, taking both scanned lists with it.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            this.btScanLib.Disable();

            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Maps function keys to the four buttons by the name of the key code: F1 back, F2 delete,
        /// F3 delete all, F4 confirm. Other keys match no case and do nothing. The click handlers
        /// receive the KeyEventArgs as their EventArgs.
        /// </summary>
        private void FrmKanbanTransfer_KeyDown(object sender, KeyEventArgs e)
        {
            String x;
            x = e.KeyCode.ToString();

            switch (x)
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

        #region Delete

        /// <summary>
        /// Removes the selected row from one side. While the temporary list is longer, its last
        /// card is still waiting for a partner and the delete applies to the temporary grid;
        /// otherwise it applies to the normal grid. Example: with 3 temporary and 3 normal rows, a
        /// delete leaves 3 and 2, so the next reading is taken as a normal card.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstTableTemplary.Count > lstTableNormal.Count)
            {
                // RowNumber is the row within the current page; -1, meaning no current cell row,
                // falls back to the page's last row.
                Int32 rows = this.dgTemplaryKanban.CurrentCell.RowNumber;
                if (rows == -1)
                {
                    rows = lstTableTemplaryShow.Count - 1;
                }

                // Column 0 shows DRow, the absolute row number written by SetTableTemplary;
                // example: on the second page the top grid row shows "6", so index 5 is removed.
                lstTableTemplary.RemoveAt(Convert.ToInt32(this.dgTemplaryKanban[rows, 0].ToString()) - 1);

                // An empty temporary list clears every reference value, including the normal code,
                // so the next reading starts a new set.
                if (lstTableTemplary.Count == 0)
                {
                    lblTypeTemplary.Text = String.Empty;

                    sysKanbanCodeTemplary = "";
                    sysKanbanCodeNormal = "";
                    sysKanbanPart = "";
                    sysKanbanSerial = "";
                    sysRow = "";
                }

                // Renumbers the remaining rows 1..n through a temporary list. Part number, serial,
                // quantity, status, kanban code, class, remainder and label are copied into the
                // rebuilt entries.
                Int32 checkRemark = 1;
                lstTableTemplaryTemp.Clear();
                foreach (DisplayTable item in lstTableTemplary)
                {
                    lstTableTemplaryTemp.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = checkRemark.ToString(),
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        tempKanban = item.tempKanban
                    });

                    checkRemark++;
                }

                // The copies are moved back so lstTableTemplary ends with rows numbered 1 to n in
                // their earlier order.
                lstTableTemplary.Clear();
                foreach (DisplayTable item in lstTableTemplaryTemp)
                {
                    lstTableTemplary.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = item.DRow,
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        tempKanban = item.tempKanban
                    });
                }

                // Redraws on the last page after the removal.
                SetTableTemplary(3);
            }
            else
            {
                // With no normal rows there is nothing to delete; this branch is also reached when
                // both lists are empty.
                if (lstTableNormal.Count == 0)
                {
                    return;
                }

                Int32 rows = this.dgNormalKanban.CurrentCell.RowNumber;
                if (rows == -1)
                {
                    rows = lstTableNormalShow.Count - 1;
                }

                // Same mapping as the temporary side: the row number shown in column 0, minus one,
                // is the index in lstTableNormal.
                lstTableNormal.RemoveAt(Convert.ToInt32(this.dgNormalKanban[rows, 0].ToString()) - 1);

                Int32 checkRemark = 1;
                lstTableNormalTemp.Clear();
                foreach (DisplayTable item in lstTableNormal)
                {
                    lstTableNormalTemp.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = checkRemark.ToString(),
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        normalKanban = item.normalKanban
                    });

                    checkRemark++;
                }

                lstTableNormal.Clear();
                foreach (DisplayTable item in lstTableNormalTemp)
                {
                    lstTableNormal.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = item.DRow,
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        normalKanban = item.normalKanban
                    });
                }

                // Recomputes the total from the OK normal rows that remain; example: remaining OK
                // rows of 10 and 20 show "30".
                String qtyOK = "0";
                foreach (DisplayTable item in lstTableNormal)
                {
                    if (item.statusSerial == "OK")
                        qtyOK = (Convert.ToDecimal(qtyOK) + Convert.ToDecimal(item.qtySerial)).ToString();
                }

                // An empty normal list also clears the type and total labels.
                if (lstTableNormal.Count == 0)
                {
                    lblTypeNormal.Text = String.Empty;
                    lblQtyAll.Text = String.Empty;
                }
                else
                {
                    lblQtyAll.Text = qtyOK;
                }

                SetTableNormal(3);
            }
        }

        /// <summary>
        /// Empties both lists, returns both grids to their first page with labels and paging reset,
        /// and clears every reference value, so the next reading starts a new temporary card
        /// numbered "1".
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            lstTableTemplary.Clear();
            SetTableTemplary(0);

            lstTableNormal.Clear();
            SetTableNormal(0);

            lblQtyAll.Text = String.Empty;
            lblTypeTemplary.Text = String.Empty;
            lblTypeNormal.Text = String.Empty;

            sysKanbanCodeTemplary = "";
            sysKanbanCodeNormal = "";
            sysKanbanPart = "";
            sysKanbanSerial = "";
            sysRow = "";
        }

        #endregion

        /// <summary>
        /// Validates and then saves. It refuses an empty temporary list, any NG row on either side
        /// and a temporary card still waiting for its normal card. Scanning and deleting keep the
        /// temporary list equal to the normal list or one row longer, so after these checks both
        /// lists have the same length. It then writes one transfer record per pair, updating each
        /// temporary card's status right after its insert, and finally updates every normal card's
        /// status.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Without a temporary card there is nothing to transfer.
            if (lstTableTemplary.Count == 0)
            {
                WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("Empty Data ");
                _Form_WarningErr1Msg3.ShowDialog();
                if (lstTableTemplary.Count > 0)
                {
                    dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                }
                dgTemplaryKanban.Focus();
                return;
            }

            if (lstTableTemplary.Count > 0)
            {
                // The first NG row stops the confirm; it has to be deleted before the lists can be
                // saved.
                foreach (DisplayTable item in lstTableTemplary)
                {
                    if (item.statusSerial == "NG")
                    {
                        WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("NG Data ");
                        _Form_WarningErr1Msg3.ShowDialog();
                        if (lstTableTemplary.Count > 0)
                        {
                            dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                        }
                        dgTemplaryKanban.Focus();
                        return;
                    }
                }
            }

            if (lstTableNormal.Count > 0)
            {
                foreach (DisplayTable item in lstTableNormal)
                {
                    if (item.statusSerial == "NG")
                    {
                        WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("NG Data ");
                        _Form_WarningErr1Msg3.ShowDialog();
                        if (lstTableNormalShow.Count > 0)
                        {
                            dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                        }
                        dgNormalKanban.Focus();
                        return;
                    }
                }
            }

            // Each temporary card needs its normal card before anything is written.
            if (lstTableNormal.Count < lstTableTemplary.Count)
            {
                WarningErr1 _Form_WarningErr1Msg3 = new WarningErr1("Empty Data ");
                _Form_WarningErr1Msg3.ShowDialog();
                if (lstTableNormalShow.Count > 0)
                {
                    dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                }
                dgNormalKanban.Focus();
                return;
            }

            // rowCount indexes the normal partner of each temporary row.
            int rowCount = 0;

            foreach (DisplayTable item in lstTableTemplary)
            {
                // Pairing is by position: the temporary row at index rowCount is matched with the
                // normal row at the same index; the check above makes the normal list as long as
                // the temporary list. The NG checks above guarantee that both rows in every pair
                // are "OK" at this point.
                if (item.statusSerial == "OK" && lstTableNormal[rowCount].statusSerial == "OK")
                {
                    // Each pair is written by a separate call on its own connection; when a later
                    // call fails, pairs already written stay written while both lists keep all
                    // their rows.
                    int returnVal = InsertKanbanTransfer(item.tempKanban, item.Partno, item.serialNo, item.qtySerial, item.statusSerial, item.kanbanCode, item.kanbanClass, item.remainderClass,
                                                        lstTableNormal[rowCount].normalKanban, lstTableNormal[rowCount].Partno, lstTableNormal[rowCount].serialNo, lstTableNormal[rowCount].qtySerial, lstTableNormal[rowCount].statusSerial, lstTableNormal[rowCount].kanbanCode, lstTableNormal[rowCount].kanbanClass, lstTableNormal[rowCount].remainderClass);

                    // The counter advances after the call and before the error check, so it
                    // follows the list position whatever the call returned.
                    rowCount++;

                    if (returnVal == 3)
                    {
                        WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                        _Form_WarningErr1_2.ShowDialog();
                        if (lstTableTemplary.Count > 0)
                        {
                            dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                        }
                        dgTemplaryKanban.Focus();
                        return;
                    }

                    // The temporary card's status goes to 0 under the first temporary card's code
                    // with class "2"; the code check in btScanLib_OnScan makes every OK temporary
                    // row share that code.
                    int returnValStatus = UpdateStatusKanban(sysKanbanCodeTemplary, "2", item.Partno, item.serialNo, 0, item.remainderClass);

                    if (returnValStatus == 3)
                    {
                        WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                        _Form_WarningErr1_2.ShowDialog();
                        if (lstTableTemplary.Count > 0)
                        {
                            dgTemplaryKanban.CurrentRowIndex = lstTableTemplary.Count - 1;
                        }
                        dgTemplaryKanban.Focus();
                        return;
                    }
                }
            }

            // Reset so the second pass walks the normal list from its first row with the same
            // pairing by position.
            rowCount = 0;

            foreach (DisplayTable item in lstTableNormal)
            {
                if (item.statusSerial == "OK" && lstTableTemplary[rowCount].statusSerial == "OK")
                {
                    // Each normal card's status goes to 1 under the first normal card's code with
                    // class "1".
                    int returnVal = UpdateStatusKanban(sysKanbanCodeNormal, "1", item.Partno, item.serialNo, 1, item.remainderClass);

                    rowCount++;

                    if (returnVal == 3)
                    {
                        WarningErr1 _Form_WarningErr1_2 = new WarningErr1("Error Database Connection ");
                        _Form_WarningErr1_2.ShowDialog();
                        if (lstTableNormalShow.Count > 0)
                        {
                            dgNormalKanban.CurrentRowIndex = lstTableNormalShow.Count - 1;
                        }
                        dgNormalKanban.Focus();
                        return;
                    }
                }
            }

            // Reached only when every insert and status update returned 1; the form then detaches
            // the scanner and returns to the outbound menu as Back does.
            WarningErr2 _From_WarningCompleted = new WarningErr2("Data registration", "completed", "Green");
            _From_WarningCompleted.ShowDialog();

            this.btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            this.btScanLib.Disable();

            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Runs sp_insert_Kanban_Transfer once for a temporary and normal pair, passing every field
        /// of both rows and the logged-in user; returns 1 when the statement completes and 3 on any
        /// exception.
        /// </summary>
        private int InsertKanbanTransfer(string tempKanban, string tempPartNo, string tempSerial, string tempQuantity, string tempStatus, string tempKanbanCode, string tempKanbanClass, string tempRemainderClass,
                                         string normalKanban, string normalPartNo, string normalSerial, string normalQuantity, string normalStatus, string normalKanbanCode, string normalKanbanClass, string normalRemainderClass)
        {
            SqlConnection connSql = new SqlConnection();
            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                SqlDataAdapter daSql = new SqlDataAdapter();
                DataSet dSet = new DataSet();

                // Quantities are parsed before the connection opens; a quantity that is not a
                // decimal number throws here and the method returns 3 without reaching the
                // database.
                decimal tempTotalQty = Convert.ToDecimal(tempQuantity);
                decimal normalTotalQty = Convert.ToDecimal(normalQuantity);

                string sqlStr = "EXEC sp_insert_Kanban_Transfer @temp_kanban = @temp_kanban" +
                                " , @temp_parts_no = @temp_parts_no" +
                                " , @temp_serial_no = @temp_serial_no" +
                                " , @temp_qty = @temp_qty" +
                                " , @temp_status = @temp_status" +
                                " , @temp_kanbanCode = @temp_kanbanCode" +
                                " , @temp_kanbanClass = @temp_kanbanClass" +
                                " , @temp_remainderClass = @temp_remainderClass" +

                                " , @normal_kanban = @normal_kanban" +
                                " , @normal_parts_no = @normal_parts_no" +
                                " , @normal_serial_no = @normal_serial_no" +
                                " , @normal_qty = @normal_qty" +
                                " , @normal_status = @normal_status" +
                                " , @normal_kanbanCode = @normal_kanbanCode" +
                                " , @normal_kanbanClass = @normal_kanbanClass" +
                                " , @normal_remainderClass = @normal_remainderClass" +

                                " , @userId = @userId";

                connSql.ConnectionString = FrmLogin.strConnString;
                connSql.Open();
                sqlCmd.Connection = connSql;

                sqlCmd.CommandText = sqlStr;
                sqlCmd.CommandType = CommandType.Text;
                // Quantities are sent as decimals and the other values as the strings taken from
                // the readings; the raw reading of each card is included.
                sqlCmd.Parameters.Add(NewParameter("@temp_kanban", tempKanban));
                sqlCmd.Parameters.Add(NewParameter("@temp_parts_no", tempPartNo));
                sqlCmd.Parameters.Add(NewParameter("@temp_serial_no", tempSerial));
                sqlCmd.Parameters.Add(NewParameter("@temp_qty", tempTotalQty));
                sqlCmd.Parameters.Add(NewParameter("@temp_status", tempStatus));
                sqlCmd.Parameters.Add(NewParameter("@temp_kanbanCode", tempKanbanCode));
                sqlCmd.Parameters.Add(NewParameter("@temp_kanbanClass", tempKanbanClass));
                sqlCmd.Parameters.Add(NewParameter("@temp_remainderClass", tempRemainderClass));
                sqlCmd.Parameters.Add(NewParameter("@normal_kanban", normalKanban));
                sqlCmd.Parameters.Add(NewParameter("@normal_parts_no", normalPartNo));
                sqlCmd.Parameters.Add(NewParameter("@normal_serial_no", normalSerial));
                sqlCmd.Parameters.Add(NewParameter("@normal_qty", normalTotalQty));
                sqlCmd.Parameters.Add(NewParameter("@normal_status", normalStatus));
                sqlCmd.Parameters.Add(NewParameter("@normal_kanbanCode", normalKanbanCode));
                sqlCmd.Parameters.Add(NewParameter("@normal_kanbanClass", normalKanbanClass));
                sqlCmd.Parameters.Add(NewParameter("@normal_remainderClass", normalRemainderClass));
                sqlCmd.Parameters.Add(NewParameter("@userId", FrmLogin._Form_LoginInstance.userName));

                sqlCmd.ExecuteNonQuery();

                connSql.Close();
                connSql = null;

                return 1;
            }
            catch (Exception)
            {
                if (connSql != null)
                {
                    connSql.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Steps one page back and clamps at the first page; example: from 0 to 4 the range would
        /// become -5 to -1, which is reset to 0 to 4.
        /// </summary>
        private void btnBackPageTemplary_Click(object sender, EventArgs e)
        {
            RowStartTemplary -= 5;
            RowEndTemplary -= 5;

            if (RowStartTemplary < 0)
            {
                RowStartTemplary = 0;
                RowEndTemplary = 4;
            }

            SetTableTemplary(1);
        }

        /// <summary>
        /// Steps one page forward without a bound; SetTableTemplary pulls the range back one page
        /// when it starts past the last row.
        /// </summary>
        private void btnNextPageTemplary_Click(object sender, EventArgs e)
        {
            RowStartTemplary += 5;
            RowEndTemplary += 5;

            SetTableTemplary(1);
        }

        /// <summary>
        /// Steps the normal page forward; SetTableNormal pulls the range back when it passes the
        /// last row.
        /// </summary>
        private void btnNextPageNormal_Click(object sender, EventArgs e)
        {
            RowStartNormal += 5;
            RowEndNormal += 5;

            SetTableNormal(1);
        }

        /// <summary>
        /// Steps the normal page back and clamps at indexes 0 to 4, as on the temporary side.
        /// </summary>
        private void btnBackPageNormal_Click(object sender, EventArgs e)
        {
            RowStartNormal -= 5;
            RowEndNormal -= 5;

            if (RowStartNormal < 0)
            {
                RowStartNormal = 0;
                RowEndNormal = 4;
            }

            SetTableNormal(1);
        }
    }
}
