namespace LanveLin
{
    // Import .NET libraries
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Stock taking screen display
    /// </summary>
    public class FrmStockTaking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Instance of the current screen
        /// </summary>
        public static FrmStockTaking _Form_StockTakingInstance = null;

        /// <summary>
        /// Initialize rows data
        /// </summary>
        List<DisplayTable> lstTable = new List<DisplayTable>();

        /// <summary>
        /// Initialize table column data
        /// </summary>
        public List<List<string>> tableList = null;

        /// <summary>
        /// Object of barcode scanning
        /// </summary>
        private BtScanLib btScanLib = null;

        /// <summary>
        /// Application path
        /// </summary>
        public string AppPath = "";

        /// <summary>
        /// Title label
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// User label
        /// </summary>
        private System.Windows.Forms.Label lblUser;

        /// <summary>
        /// Check date caption label
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Check date picker
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpCheckDate;

        /// <summary>
        /// Parts number text box
        /// </summary>
        private System.Windows.Forms.TextBox txtPartsNo;

        /// <summary>
        /// Parts number caption label
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Stock taking data grid
        /// </summary>
        private System.Windows.Forms.DataGrid dataGrid1;

        /// <summary>
        /// Confirm shortcut label
        /// </summary>
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Back shortcut label
        /// </summary>
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Confirm button
        /// </summary>
        private System.Windows.Forms.Button btnConfirm;

        /// <summary>
        /// Back button
        /// </summary>
        private System.Windows.Forms.Button btnBack;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initilize screen's items
        /// </summary>
        public FrmStockTaking()
        {
            // The controls must exist before the handlers below are attached to them.
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grid may lose the
            // focus before a scan.
            dataGrid1.DataSource = new BindingList<DisplayTable>(lstTable) { AllowNew = false };
            InitialDataGrid();

            // The scanner comes from a shared instance and is enabled as soon as the form is
            // constructed.
            this.btScanLib = BtScanLib.getInstance();
            this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Debug = false;
            this.btScanLib.Enable();

            // KeyDown is attached to each child control so that F1 and F4 reach the shortcut
            // handler whichever control has focus; the form's own is in InitializeComponent.
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
            this.btnConfirm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
            this.dtpCheckDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
            this.txtPartsNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
            this.dataGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
        }

        /// <summary>
        /// Event of btScanLib scanning that will return the scanned value
        /// </summary>
        /// <param name="result">Scanning result</param>
        private void btScanLib_OnScan(String result)
        { 
            String scanner = result;

            // Fields in a scan are separated by '|'.
            String[] arrScanner = scanner.Split('|');

            String itemNo = "";
            String manufactureCode = "";
            String itemType = "";
            String partsNo = "";
            String qty = "0";
            String vendorCode = "";
            FrmInputQty inputQty;

            // Only a scan that splits into exactly six fields is handled; any other scan is
            // ignored without a message. For example, "A|B|C|D|5|E" gives partsNo "D", qty "5" and
            // vendorCode "E".
            if (arrScanner.Length == 6)
            {
                itemNo = arrScanner[0];
                manufactureCode = arrScanner[1];
                itemType = arrScanner[2];
                partsNo = arrScanner[3];
                qty = arrScanner[4];
                vendorCode = arrScanner[5];

                //แบบฟอร์ม
                if (itemType == "2")
                {
                    // For item type "2" the dialog opens with no preset quantity instead of the
                    // scanned one.
                    qty = "";
                }

                // FrmLogin.strQty carries the quantity into FrmInputQty and is read back after the
                // dialog closes. Whatever the dialog leaves there becomes the quantity.
                FrmLogin.strQty = qty;

                // The scanner is unhooked and disabled before the modal quantity dialog opens.
                // This stops a scan during entry from re-entering this handler and opening a
                // second dialog.
                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Disable();

                inputQty = new FrmInputQty(qty);
                inputQty.ShowDialog();

                // The shared scanner is re-acquired and re-hooked only after the dialog closes, so
                // scanning resumes for the next item.
                this.btScanLib = BtScanLib.getInstance();
                this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Debug = false;
                this.btScanLib.Enable();

                qty = FrmLogin.strQty;

                // An empty quantity becomes "0" because Convert.ToDecimal cannot parse an empty
                // string. Other non-numeric text still fails later and ends as result 3.
                if (qty == "")
                {
                    qty = "0";
                }

                try
                {
                    this.txtPartsNo.Text = partsNo;

                    // The vendor code from the scan is passed as the serial number argument of the
                    // query.
                    this.startStocktaking(partsNo, vendorCode, qty);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Process data retrieval
        /// </summary>
        /// <param name="takingMonth">Input time or current time</param>
        /// <param name="partNo">Input parts or current parts</param>
        /// <param name="serialNo">Input serial or current serial</param>
        /// <param name="qty">Input quantity or current quantity</param>
        /// <returns>1 : Process success, 2 : No data, 3 : Process failed</returns>
        private int SelectStocktaking(String takingMonth, String partNo, String serialNo, String qty)
        {
            String SQL = "";

            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataAdapter da = null;
            DataSet ds = null;
            DataTable dt = null;

            try
            {
                tableList = new List<List<string>>();

                conn = new SqlConnection();
                cmd = new SqlCommand();
                da = new SqlDataAdapter();
                ds = new DataSet();

                // The quantity is converted before the connection opens. Text that is not a number
                // throws here and returns 3 without touching the database.
                decimal dec = System.Convert.ToDecimal(qty);

                SQL = "EXEC sp_get_Stock_Taking_table_HT @takingMonth = @takingMonth" +
                                                       " , @partNo = @partNo" +
                                                       " , @serialNo = @serialNo" +
                                                       " , @qty = @qty" +
                                                       " , @userId = @userId";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = SQL;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@takingMonth", SqlDbType.NVarChar).Value = takingMonth;
                cmd.Parameters.Add("@partNo", SqlDbType.NVarChar).Value = partNo;
                cmd.Parameters.Add("@serialNo", SqlDbType.NVarChar).Value = serialNo;
                cmd.Parameters.Add("@qty", SqlDbType.Decimal).Value = dec;
                // The user id comes from the login form instance, which must exist before this
                // screen queries or confirms.
                cmd.Parameters.Add("@userId", SqlDbType.NVarChar).Value = FrmLogin._Form_LoginInstance.userName;

                da.SelectCommand = cmd;
                da.Fill(ds);
                // The procedure must return at least one result set. If it returns none, Tables[0]
                // throws and the method returns 3.
                dt = ds.Tables[0];
                da = null;

                conn.Close();
                conn = null;

                if (dt.Rows.Count > 0)
                {
                    // The list is cleared only when rows come back. On result 2 or 3 the previous
                    // rows of the month stay in the grid and in lstTable, and Confirm still acts
                    // on them; a date change clears them first.
                    lstTable.Clear();

                    // Each row must have the columns DRow, item_id, location_id, qty and st_qty. A
                    // missing column throws and the method returns 3.
                    for (int fDTaking = 0; fDTaking <= dt.Rows.Count - 1; fDTaking++)
                    {
                        string f_DRow = dt.Rows[fDTaking]["DRow"].ToString();
                        string f_ItemId = dt.Rows[fDTaking]["item_id"].ToString();
                        string f_LocationId = dt.Rows[fDTaking]["location_id"].ToString();
                        string f_Qty = dt.Rows[fDTaking]["qty"].ToString();
                        string f_StQty = dt.Rows[fDTaking]["st_qty"].ToString();

                        lstTable.Add(new DisplayTable { DRow = Convert.ToString(f_DRow), Partno = f_ItemId, locationId = f_LocationId, Qty = Convert.ToString(f_Qty), ActQty = Convert.ToString(f_StQty) });
                    }

                    // The BindingList wraps lstTable, so the grid shows exactly the rows that
                    // Confirm will send.
                    BindingList<DisplayTable> bl = new BindingList<DisplayTable>(lstTable);
                    dataGrid1.DataSource = bl;

                    this.InitialDataGrid();
                    dataGrid1.Focus();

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
        /// Process confirm
        /// </summary>
        /// <param name="takingMonth">Input time or current time</param>
        /// <param name="partNo">Input parts or current parts</param>
        /// <param name="location">Input location or current location</param>
        /// <param name="qty">Input quantity or current quantity</param>
        /// <returns>1 : Process success, 3 : Process failed</returns>
        private int ConfirmStocktaking(String takingMonth, String partNo, String location, String qty)
        {
            String SQL = "";
            
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataAdapter da = null;
            DataSet ds = null;
            try
            {
                tableList = new List<List<string>>();

                conn = new SqlConnection();
                cmd = new SqlCommand();
                da = new SqlDataAdapter();
                ds = new DataSet();

                decimal dec = System.Convert.ToDecimal(qty);

                SQL = "EXEC sp_confirm_Stock_Taking_table @takingMonth = @takingMonth" +
                                                       " , @partNo = @partNo" +
                                                       " , @location = @location" +
                                                       " , @qty = @qty" +
                                                       " , @userId = @userId";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = SQL;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@takingMonth", SqlDbType.NVarChar).Value = takingMonth;
                cmd.Parameters.Add("@partNo", SqlDbType.NVarChar).Value = partNo;
                cmd.Parameters.Add("@location", SqlDbType.NVarChar).Value = location;
                cmd.Parameters.Add("@qty", SqlDbType.Decimal).Value = dec;
                cmd.Parameters.Add("@userId", SqlDbType.NVarChar).Value = FrmLogin._Form_LoginInstance.userName;

                da.SelectCommand = cmd;
                // Fill is used only to run the procedure; any rows it returns are discarded.
                da.Fill(ds);
                da = null;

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
        /// Initialize the screen's data grid
        /// </summary>
        private void InitialDataGrid()
        {
            dataGrid1.ColumnHeadersVisible = true;
            dataGrid1.RowHeadersVisible = false;

            // Create data grid control style.
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The style applies only if MappingName equals the bound list's type name. Here that
            // is "BindingList`1", which is the same for the list built in SelectStocktaking.
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;

            // Set the first column.
            DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
            // Column widths are 25, 60, 50, 35 and 35, totalling 205 pixels across the five
            // columns.
            col1.Width = 25;
            col1.MappingName = "DRow";
            col1.HeaderText = "#";
            ts1.GridColumnStyles.Add(col1);

            // Set the second column.
            DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
            col2.Width = 60;
            col2.MappingName = "Partno";
            col2.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(col2);

            DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
            col3.Width = 50;
            col3.MappingName = "locationId";
            col3.HeaderText = "Location";
            ts1.GridColumnStyles.Add(col3);

            DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
            col4.Width = 35;
            col4.MappingName = "Qty";
            col4.HeaderText = "Plan";
            ts1.GridColumnStyles.Add(col4);

            DataGridTextBoxColumn col5 = new DataGridTextBoxColumn();
            col5.Width = 35;
            col5.MappingName = "ActQty";
            col5.HeaderText = "Act";
            ts1.GridColumnStyles.Add(col5);

            // Add the table style to the grid.
            dataGrid1.TableStyles.Clear();
            dataGrid1.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Loading screen, initial data for stock taking screen
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void FrmStockTaking_Load(object sender, EventArgs e)
        {
            // On a 240-pixel-wide screen the form, laid out at 478 pixels wide, is passed to
            // VGAtoQVGA.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
               resolution.ScreenSize.VGAtoQVGA(this);
            }

            // These lines toggle the flags rather than set them, so running them a second time on
            // the same form would restore the designer values.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;

            // The static instance is set on Load, not in the constructor, so it stays null until
            // the form is shown.
            _Form_StockTakingInstance = this;

            // AppPath is the folder of the main module. For example, "\Program Files\App\App.exe"
            // gives "\Program Files\App". The path must contain a backslash, or Substring throws.
            string strPath = GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int i = strPath.LastIndexOf("\\");
            AppPath = strPath.Substring(0, i);

            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;

            // The initial load uses no part, no serial and quantity "0".
            this.startStocktaking("", "", "0");
        }

        /// <summary>
        /// Start stock taking
        /// </summary>
        /// <param name="partNo">Input parts or current parts</param>
        /// <param name="serialNo">Input serial or current serial</param>
        /// <param name="qty">Input quantity or current quantity</param>
        private void startStocktaking(String partNo, String serialNo, String qty)
        {
            // The month key is a four-digit year followed by a two-digit month. Every day of a
            // month therefore selects the same stock-taking data.
            String takingMonth = dtpCheckDate.Value.ToString("yyyyMM");

            int ret = SelectStocktaking(takingMonth, partNo, serialNo, qty);

            WarningErr1 warningErr;

            // Result 1 shows nothing. Results 2 and 3 each show a message and return focus to the
            // grid.
            if (ret == 2)
            {
                warningErr = new WarningErr1("Stock Taking Not Found");
                warningErr.ShowDialog();

                this.dataGrid1.Focus();
            }
            else if (ret == 3)
            {
                warningErr = new WarningErr1("Error Database Connection ");
                warningErr.ShowDialog();

                this.dataGrid1.Focus();
            }
        }

        /// <summary>
        /// Start confirm stock taking
        /// </summary>
        /// <param name="partNo">Input parts or current parts</param>
        /// <param name="location">Input location or current location</param>
        /// <param name="qty">Input quantity or current quantity</param>
        /// <returns>1 : Process success, 3 : Process failed</returns>
        private int startConfirmStocktaking(String partNo, String location, String qty)
        {
            String takingMonth = dtpCheckDate.Value.ToString("yyyyMM");

            int ret = ConfirmStocktaking(takingMonth, partNo, location, qty);

            // Any result other than 3 is reported as success.
            if (ret == 3)
            {
                return 3;
            }

            return 1;
        }

        /// <summary>
        /// Back button click, return all values and back to the stock menu screen
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The scanner is released before returning to the menu, so this closed form no longer
            // receives scans.
            this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Disable();
            FrmStockMenu._Form_StockMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// Key board input on form for shoutcut
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void FrmStockTaking_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
                            
            // Keys are matched by name; only F1 (back) and F4 (confirm) do anything.
            switch (e.KeyCode.ToString())
            {
                case "F1": btnBack_Click(sender, e);
                    break;

                case "F4": btnConfirm_Click(sender, e);
                break;
            }
        }

        /// <summary>
        /// Button confirm click, save all data to database
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            
            // With no rows loaded, nothing is sent to the database.
            if (lstTable.Count == 0)
            {
                WarningErr1 warningErr = new WarningErr1("Empty Data ");
                warningErr.ShowDialog();
                this.dataGrid1.Focus();
            }          
            else
            {
                // Rows are confirmed one at a time, each with its own connection. On the first
                // failure the loop stops, and rows already confirmed stay confirmed.
                foreach (DisplayTable displayTable in lstTable)
                {
                    int ret = startConfirmStocktaking(displayTable.Partno, displayTable.locationId, displayTable.Qty);

                    if (ret == 3)
                    {
                        WarningErr1 warningErr = new WarningErr1("Error Database Connection ");
                        warningErr.ShowDialog();
                        this.dataGrid1.Focus();
                        return;
                    }
                }

                // The completion message appears only after every row has been confirmed.
                WarningErr2 warningErr2 = new WarningErr2("Data registration", "completed", "Green");
                warningErr2.ShowDialog();
                
                // The scanner is unhooked and disabled before leaving, so later scans do not reach
                // this closed form.
                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Disable();
                FrmStockMenu._Form_StockMenuInstance.Show();
                this.Close();
            }
                      
        }


        /// <summary>
        /// Check date value change
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void dtpCheckDate_ValueChanged(object sender, EventArgs e)
        {
            // Changing the date clears the part filter and the list, and reloads the whole month,
            // so rows of the month before are never confirmed under the new one.
            this.txtPartsNo.Text = "";
            this.lstTable.Clear();
            this.dataGrid1.DataSource = new BindingList<DisplayTable>(this.lstTable) { AllowNew = false };
            this.startStocktaking("", "", "0");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpCheckDate = new System.Windows.Forms.DateTimePicker();
            this.txtPartsNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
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
            this.label1.Text = "Stocktaking";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(19, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(444, 32);
            this.lblUser.Text = "User :";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(32, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 26);
            this.label3.Text = "Check date";
            // 
            // dtpCheckDate
            // 
            this.dtpCheckDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dtpCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCheckDate.Location = new System.Drawing.Point(200, 86);
            this.dtpCheckDate.Name = "dtpCheckDate";
            this.dtpCheckDate.Size = new System.Drawing.Size(263, 29);
            this.dtpCheckDate.TabIndex = 6;
            this.dtpCheckDate.ValueChanged += new System.EventHandler(this.dtpCheckDate_ValueChanged);
            // 
            // txtPartsNo
            // 
            this.txtPartsNo.BackColor = System.Drawing.Color.White;
            this.txtPartsNo.Enabled = false;
            this.txtPartsNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.txtPartsNo.Location = new System.Drawing.Point(200, 119);
            this.txtPartsNo.Name = "txtPartsNo";
            this.txtPartsNo.ReadOnly = true;
            this.txtPartsNo.Size = new System.Drawing.Size(263, 28);
            this.txtPartsNo.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(32, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 26);
            this.label2.Text = "Parts No";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(14, 153);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(451, 354);
            this.dataGrid1.TabIndex = 60;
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
            this.btnConfirm.TabIndex = 67;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(14, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 65;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // FrmStockTaking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.txtPartsNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpCheckDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmStockTaking";
            this.Load += new System.EventHandler(this.FrmStockTaking_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockTaking_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
