/*
 * Handles a handheld-scanner screen that checks a customer's kanban label against an internal
 * kanban label and records the match. Scans arrive through btScanLib_OnScan. While the PDS box is
 * empty, a scan is read as the customer label by fixed character positions. Otherwise it is read
 * as a six-field '|' record, and Confirm runs at once. Confirm compares the two kanban numbers and
 * quantities. On a match it writes a local SQLite row, then calls server stored procedures,
 * stopping at the first failure; on a mismatch it opens NGSCAN. Both finished branches clear the
 * fields and reload the first-step scan configuration. Every server helper opens its own
 * connection from FrmLogin.strConnString and returns a numeric code instead of throwing.
 */
using Bt.FileLib;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LanveLin
{
    /// <summary>
    /// Load stores the open form in _FormInstance. Cancel, F4 and the Closed event all lead to
    /// btnCancel_Click, which returns to the FrmPOKAYOKEMatching instance.
    /// </summary>
    public class Form_Loading_FG : Form

    {
        private Button btnCancel;
        private Button btnConfirm;
        private TextBox txtCQTY;
        private Label label3;
        private TextBox txtCKAN;
        private Label TargetName;
        private Label label1;
        private TextBox txtSQTY;
        private Label label2;
        private TextBox txtSKAN;
        private Label label4;
        private Label label5;
        private TextBox txtPDS;
        /// <summary>
        /// Set in Form_Loading_FG_Load to the folder that holds the running module, without a
        /// trailing backslash.
        /// </summary>
        public string AppPath = "";

        private Button button2;
        private Button button1;
        private Label label10;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Static, so it holds whichever instance ran Load most recently.
        /// </summary>
        public static Form_Loading_FG _FormInstance;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hooks the shared scanner instance before the form is shown. Every button and text box
        /// gets the same KeyDown handler, so F1 to F4 work whichever control has focus.
        /// </summary>
        public Form_Loading_FG()
        {
            InitializeComponent();
            btScanLib = BtScanLib.getInstance();
            // This subscription is removed, and the scanner disabled, both in btnCancel_Click and
            // in the error path of btScanLib_OnScan before the form closes.
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            btScanLib.Enable();
            KeyDown += Form_Loading_FG_KeyDown;
            button1.KeyDown += Form_Loading_FG_KeyDown;
            button2.KeyDown += Form_Loading_FG_KeyDown;
            btnConfirm.KeyDown += Form_Loading_FG_KeyDown;
            btnCancel.KeyDown += Form_Loading_FG_KeyDown;
            txtPDS.KeyDown += Form_Loading_FG_KeyDown;
            txtCKAN.KeyDown += Form_Loading_FG_KeyDown;
            txtCQTY.KeyDown += Form_Loading_FG_KeyDown;
            txtSKAN.KeyDown += Form_Loading_FG_KeyDown;
            txtSQTY.KeyDown += Form_Loading_FG_KeyDown;



        }


        /// <summary>
        /// Designer layout. btnConfirm starts disabled, and the text boxes have TabStop off. Load
        /// runs Form_Loading_FG_Load, and the Closed event is wired to btnCancel_Click, the same
        /// handler as the Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnConfirm = new Button();
            txtCQTY = new TextBox();
            label3 = new Label();
            txtCKAN = new TextBox();
            TargetName = new Label();
            label1 = new Label();
            txtSQTY = new TextBox();
            label2 = new Label();
            txtSKAN = new TextBox();
            label4 = new Label();
            label5 = new Label();
            txtPDS = new TextBox();
            button2 = new Button();
            button1 = new Button();
            label10 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            btnCancel.Location = new Point(249, 457);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(226, 52);
            btnCancel.TabIndex = 35;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnConfirm
            // 
            btnConfirm.BackColor = Color.PaleGreen;
            btnConfirm.Enabled = false;
            btnConfirm.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            btnConfirm.Location = new Point(3, 457);
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Size = new Size(226, 52);
            btnConfirm.TabIndex = 34;
            btnConfirm.Text = "Confirm";
            btnConfirm.Click += btnConfirm_Click;
            // 
            // txtCQTY
            // 
            txtCQTY.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            txtCQTY.Location = new Point(283, 214);
            txtCQTY.Name = "txtCQTY";
            txtCQTY.Size = new Size(192, 49);
            txtCQTY.TabIndex = 33;
            txtCQTY.TabStop = false;
            // 
            // label3
            // 
            label3.BackColor = Color.LightSteelBlue;
            label3.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Bold);
            label3.ForeColor = Color.Black;
            label3.Location = new Point(192, 214);
            label3.Name = "label3";
            label3.Size = new Size(85, 51);
            label3.Text = "Qty";
            label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtCKAN
            // 
            txtCKAN.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            txtCKAN.Location = new Point(3, 154);
            txtCKAN.Name = "txtCKAN";
            txtCKAN.Size = new Size(472, 49);
            txtCKAN.TabIndex = 32;
            txtCKAN.TabStop = false;
            // 
            // TargetName
            // 
            TargetName.BackColor = Color.LightSteelBlue;
            TargetName.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold);
            TargetName.ForeColor = Color.Black;
            TargetName.Location = new Point(4, 109);
            TargetName.Name = "TargetName";
            TargetName.Size = new Size(469, 42);
            TargetName.Text = "Customer's KANBAN No.";
            TargetName.TextAlign = ContentAlignment.TopCenter;
            // 
            // label1
            // 
            label1.BackColor = Color.MidnightBlue;
            label1.Font = new Font("Microsoft Sans Serif", 26F, FontStyle.Bold);
            label1.ForeColor = SystemColors.ControlLightLight;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(478, 51);
            label1.Text = "KANBAN Registration";
            label1.TextAlign = ContentAlignment.TopCenter;
            label1.ParentChanged += label1_ParentChanged;
            // 
            // txtSQTY
            // 
            txtSQTY.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            txtSQTY.Location = new Point(284, 375);
            txtSQTY.Name = "txtSQTY";
            txtSQTY.Size = new Size(192, 49);
            txtSQTY.TabIndex = 43;
            txtSQTY.TabStop = false;
            // 
            // label2
            // 
            label2.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Bold);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(168, 374);
            label2.Name = "label2";
            label2.Size = new Size(143, 51);
            label2.Text = "Qty";
            label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // txtSKAN
            // 
            txtSKAN.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            txtSKAN.Location = new Point(4, 315);
            txtSKAN.Name = "txtSKAN";
            txtSKAN.Size = new Size(472, 49);
            txtSKAN.TabIndex = 42;
            txtSKAN.TabStop = false;
            // 
            // label4
            // 
            label4.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold);
            label4.ForeColor = Color.Black;
            label4.Location = new Point(30, 271);
            label4.Name = "label4";
            label4.Size = new Size(430, 41);
            label4.Text = "VELLAVAN's KANBAN No.";
            label4.TextAlign = ContentAlignment.TopCenter;
            // 
            // label5
            // 
            label5.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Bold);
            label5.ForeColor = Color.Black;
            label5.Location = new Point(4, 55);
            label5.Name = "label5";
            label5.Size = new Size(469, 42);
            label5.Text = "PDS No.";
            // 
            // txtPDS
            // 
            txtPDS.Font = new Font("Microsoft Sans Serif", 22F, FontStyle.Regular);
            txtPDS.Location = new Point(150, 57);
            txtPDS.Name = "txtPDS";
            txtPDS.Size = new Size(325, 40);
            txtPDS.TabIndex = 48;
            txtPDS.TabStop = false;
            // 
            // button2
            // 
            button2.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            button2.Location = new Point(4, 377);
            button2.Name = "button2";
            button2.Size = new Size(128, 52);
            button2.TabIndex = 51;
            button2.Text = "Clear";
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Regular);
            button1.Location = new Point(4, 213);
            button1.Name = "button1";
            button1.Size = new Size(128, 52);
            button1.TabIndex = 57;
            button1.Text = "Clear";
            button1.Click += button1_Click;
            // 
            // label10
            // 
            label10.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            label10.Location = new Point(66, 512);
            label10.Name = "label10";
            label10.Size = new Size(99, 31);
            label10.Text = "[F1]";
            label10.TextAlign = ContentAlignment.TopCenter;
            // 
            // label6
            // 
            label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            label6.Location = new Point(316, 512);
            label6.Name = "label6";
            label6.Size = new Size(99, 31);
            label6.Text = "[F4]";
            label6.TextAlign = ContentAlignment.TopCenter;
            // 
            // label7
            // 
            label7.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            label7.Location = new Point(30, 266);
            label7.Name = "label7";
            label7.Size = new Size(50, 27);
            label7.Text = "[F2]";
            label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // label8
            // 
            label8.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            label8.Location = new Point(30, 429);
            label8.Name = "label8";
            label8.Size = new Size(50, 25);
            label8.Text = "[F3]";
            label8.TextAlign = ContentAlignment.TopCenter;
            // 
            // Form_Loading_FG
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = Color.Lavender;
            ClientSize = new Size(478, 615);
            ControlBox = false;
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label10);
            Controls.Add(button1);
            Controls.Add(label1);
            Controls.Add(button2);
            Controls.Add(txtPDS);
            Controls.Add(label5);
            Controls.Add(txtSQTY);
            Controls.Add(label2);
            Controls.Add(txtSKAN);
            Controls.Add(label4);
            Controls.Add(btnCancel);
            Controls.Add(btnConfirm);
            Controls.Add(txtCQTY);
            Controls.Add(label3);
            Controls.Add(TargetName);
            Controls.Add(txtCKAN);

            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_Loading_FG";
            Load += Form_Loading_FG_Load;
            Closed += btnCancel_Click;
            KeyDown += Form_Loading_FG_KeyDown;
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and the container
        /// exists, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Local SQLite file that openDB opens and insertRecordKB writes to.
        /// </summary>
        public string dbFilePath = "\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\HT_VELLAVAN.DB";
        /// <summary>
        /// Handle returned by btSQLiteOpen; 0 means no file is open. openDB refuses to reopen while
        /// it is positive, and closeDB sets it back to 0.
        /// </summary>
        public int dbIdx = 0;
        public int recordCount = 0;
        /// <summary>
        /// Filled only by step 1 of RcvMsg.
        /// </summary>
        private string[] resultsSKAN = null;
        /// <summary>
        /// Sixth field of a six-field internal kanban scan. It is sent to every server call and
        /// cleared after each Confirm outcome.
        /// </summary>
        private string sysKanbanSerialNo = "";
        /// <summary>
        /// First six characters of the customer label with spaces trimmed. It is sent to InsertKB
        /// and NGSCAN.
        /// </summary>
        private string customerName = "";
        /// <summary>
        /// Taken from field 0 of the internal scan. The values "8" and "3" make Confirm run the
        /// extra status, stock, outbound and status-update steps.
        /// </summary>
        private string sysKanbanCode = "";
        /// <summary>
        /// Fields 1 and 2 of the internal scan. Unlike the code and serial, Confirm does not clear
        /// these, so they keep their values until the next six-field scan overwrites them.
        /// </summary>
        private string sysKanbanClass = "";
        private string sysRemainderClass = "";
        private BtScanLib btScanLib;

        /// <summary>
        /// Runs once when the form loads. It scales the layout when the primary screen is 240
        /// pixels wide and records the application folder. It then prepares the scanner for the
        /// customer-label step.
        /// </summary>
        private void Form_Loading_FG_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
                resolution.ScreenSize.VGAtoQVGA(this);

            // Each line flips the current value rather than setting a fixed one.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _FormInstance = this;

            //システム変数セット
            string exeName = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            // For a module path such as "\\App\\Run.exe" this gives i = 4 and AppPath = "\\App". A
            // path with no backslash gives -1, and Substring throws.
            int i = exeName.LastIndexOf("\\");
            AppPath = exeName.Substring(0, i);
            StringBuilder fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\NoOCR.ini");
            // Loads the scan configuration for the first step; Confirm, button1_Click and this
            // method use the same file before step 0.
            int ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
            // Mode 0, step 0, and scanning switched on.
            SetScanStatus(0, 0, true);
        }

        /// <summary>
        /// Decides what a scan means only from whether txtPDS is empty, so clearing that box with
        /// button1 sends the next scan back to the customer-label branch.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            try
            {
                // Customer label: characters 6 to 14 are the PDS number and characters 23 to 32
                // are the customer kanban. The quantity is two digits starting five from the end.
                // A label shorter than 33 characters makes Substring throw, which ends in the
                // catch below.
                if (txtPDS.Text == string.Empty)
                {
                    int j;
                    //PDS No.
                    txtPDS.Text = result.Substring(6, 9);
                    //Customer KANBAN No.
                    txtCKAN.Text = result.Substring(23, 10);
                    //customer QTY
                    j = int.Parse(result.Substring(result.Length - 5, 2));
                    // For a 70-character label the quantity is three digits starting six from the
                    // end. If the last six characters begin "120", that gives j = 120 instead of
                    // the two-digit reading.
                    if (result.Length == 70) //Case More than 99
                    {
                        j = int.Parse(result.Substring(result.Length - 6, 3));
                    }

                    txtCQTY.Text = j.ToString();
                    customerName = result.Substring(0, 6).Trim();
                    btnCancel.Focus();
                }
                else
                {
                    // Internal label: exactly six '|'-separated fields in the order code, class,
                    // remainder, kanban number, quantity, serial. For example, "a|b|c|K1|20|S1"
                    // fills txtSKAN with "K1" and txtSQTY with "20".
                    string sTmp = result;
                    string deli1 = "|";
                    char[] delimiter1 = deli1.ToCharArray();
                    string[] strTmp = sTmp.Split(delimiter1);

                    string _kanbanCode = "";
                    string _kanbanClass = "";
                    string _remainderClass = "";

                    if (strTmp.Length == 6)
                    {
                        //Kanban Code
                        _kanbanCode = strTmp[0];
                        //Kanban Class
                        _kanbanClass = strTmp[1];
                        //Remainder Class
                        _remainderClass = strTmp[2];

                        txtSKAN.Text = strTmp[3];
                        txtSQTY.Text = strTmp[4];
                        sysKanbanSerialNo = strTmp[5];

                        sysKanbanCode = _kanbanCode;
                        sysKanbanClass = _kanbanClass;
                        sysRemainderClass = _remainderClass;
                        // The comparison runs straight after the scan, so this path never needs
                        // the Confirm button.
                        Confirm();
                    }
                    else
                    {
                        // A scan with any other field count leaves every box and stored field as
                        // it was.
                        WarningErr1 f1_ = new WarningErr1("Kanban Format Incorrect");
                        f1_.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from either branch, including one thrown inside Confirm, ends the
                // screen. It shows the error dialog, unhooks and disables the scanner, shows the
                // matching form and closes this one.
                ErrorForm error = new ErrorForm();
                error.ShowDialog();
                btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                btScanLib.Disable();
                FrmPOKAYOKEMatching._Form_POKAYOKEMatchingInstance.Show();
                Bt.ScanLib.Control.btScanDisable();
                this.Close();
            }
          
        }


        #region "Button Click Event"

        /// <summary>
        /// Shared by the Cancel button, F4 and the form's Closed event. The order matters: the
        /// handler is removed and the scanner disabled before the matching form is shown and this
        /// form closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
            btScanLib.Disable();
            FrmPOKAYOKEMatching._Form_POKAYOKEMatchingInstance.Show();
            Bt.ScanLib.Control.btScanDisable();
            this.Close();
        }

        /// <summary>
        /// CCM is an exact, case-sensitive text comparison of the two kanban numbers. CQ compares
        /// the quantities as integers, so "020" and "20" count as equal. An empty txtSQTY leaves CQ
        /// false.
        /// </summary>
        private void Confirm()
        {
            bool CCM = false;
            bool CQ = false;
            if (txtSKAN.Text == txtCKAN.Text) CCM = true;

            // int.Parse throws on an empty or non-numeric customer quantity. Nothing in this
            // method catches it.
            int _pdsQuant = int.Parse(txtCQTY.Text);

            if (txtSQTY.Text != "")
            {
                int _sqty = int.Parse(txtSQTY.Text);
                if (_sqty == _pdsQuant) CQ = true;
            }
            if (CCM == true && CQ == true)
            {
                // The local record is written before the server call and stays whatever the server
                // result is.
                insertRecordKB();
                int conn = InsertKB();
                // InsertKB returns only 1 or 3, so any value other than 3 means the server row was
                // inserted.
                if (conn == 3) //Not Yet Connection to DB
                {
                    WarningErr1 f1__ = new WarningErr1("Error Database Connection ");
                    f1__.ShowDialog();
                    btnCancel.Focus();
                }
                else
                {
                    // Any other kanban code skips the four server checks and goes straight to the
                    // success dialog.
                    if (sysKanbanCode == "8" || sysKanbanCode == "3")
                    {
                        //Check Kanban Status
                        int _checkStatus = CheckStatusScan(sysKanbanCode, sysKanbanClass, txtSKAN.Text, sysKanbanSerialNo,sysRemainderClass);
                        //1 = found data , can scan 
                        //2 = no found data
                        //3 = err DB
                        //4 = found data , status kanban can not scan
                        if (_checkStatus == 4 || _checkStatus == 2)
                        {
                            // Each early return leaves the Record_KB and sp_insert_KB rows already
                            // written and skips the reset below, so the scanned values stay on
                            // screen.
                            WarningErr1 f1__ = new WarningErr1("Kanban status doesn't match ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }
                        if (_checkStatus == 3) //err DB
                        {
                            WarningErr1 f1__ = new WarningErr1("Error Database Connection ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }

                        //1 = Can Scan, 2 = Stock not yet register, 3 = err DB connection
                        int _checkInb = CheckInboundScan(txtSKAN.Text,sysKanbanSerialNo, System.Convert.ToDecimal(txtSQTY.Text), sysKanbanCode, sysKanbanClass,sysRemainderClass);
                        if (_checkInb == 2)
                        {
                            // CheckInboundScan returns 2 when its query finds no rows, and that
                            // case is reported here as over stock.
                            WarningErr1 f1__ = new WarningErr1("Over Stock ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }
                        if (_checkInb == 3)
                        {
                            WarningErr1 f1__ = new WarningErr1("Error Database Connection ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }

                        //Insert Tbl. Outbound
                        //1 = insert success , 3 = Err DB
                        int _checkOut = InsertOutbound(txtSKAN.Text, sysKanbanSerialNo, txtSQTY.Text, sysKanbanCode, sysKanbanClass, sysRemainderClass);
                        if (_checkOut == 3)
                        {
                            WarningErr1 f1__ = new WarningErr1("Error Database Connection ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }

                        //Update Status Kanban
                        //1 = update success , 3 = Err DB
                        int _checkUpdateKB = UpdateStatusKanban(sysKanbanCode, sysKanbanClass, txtSKAN.Text, sysKanbanSerialNo, 0, sysRemainderClass);
                        if (_checkUpdateKB == 3)
                        {
                            WarningErr1 f1__ = new WarningErr1("Error Database Connection ");
                            f1__.ShowDialog();
                            btnCancel.Focus();
                            return;
                        }
                    }
                    // Success dialog, then a full reset. Emptying txtPDS plus step 0 makes the
                    // next scan be read as a customer label again.
                    Form f1 = new Success();
                    f1.ShowDialog();
                    f1.Dispose();
                    txtSKAN.Text = "";
                    txtSQTY.Text = "";
                    txtPDS.Text = "";
                    txtCQTY.Text = "";
                    txtCKAN.Text = "";
                    customerName = "";
                    sysKanbanCode = "";
                    sysKanbanSerialNo = "";
                    StringBuilder fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\NoOCR.ini");
                    int ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
                    SetScanStatus(0, 0, true);
                    btnConfirm.Enabled = false;
                    btnCancel.Focus();
                }

              
            }
            else
            {
                // Both match flags go to NGSCAN with every scanned value, so the dialog can tell
                // which check failed. The reset that follows is the same as on success.
                Form f1 = new NGSCAN(CCM, CQ, txtPDS.Text, txtCKAN.Text, txtCQTY.Text, txtSKAN.Text, txtSQTY.Text, sysKanbanSerialNo, customerName);
                f1.ShowDialog();
                f1.Dispose();
                txtSKAN.Text = "";
                txtSQTY.Text = "";
                txtPDS.Text = "";
                txtCQTY.Text = "";
                txtCKAN.Text = "";
                customerName = "";
                sysKanbanCode = "";
                sysKanbanSerialNo = "";
                StringBuilder fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\NoOCR.ini");
                int ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
                SetScanStatus(0, 0, true);
                btnConfirm.Enabled = false;
                btnCancel.Focus();
            }           
        }
        /// <summary>
        /// Runs sp_get_Inbound_part through a text EXEC with named parameters. It returns 1 if the
        /// first result set has any row and 2 if it is empty. Any exception, from opening the
        /// connection to reading the result, gives 3.
        /// </summary>
        private int CheckInboundScan(string partNo, string kanbanSerialNo, decimal qtyScan, string kanbanCode, string kanbanClass, string remainderClass)
        {
            // Created outside the try so the catch can close it. After a normal close it is set to
            // null, so the catch's null check skips it.
            System.Data.SqlClient.SqlConnection SQLConn = new SqlConnection();
            try
            {

                System.Data.SqlClient.SqlCommand SQLCmd = new SqlCommand();
                SqlDataAdapter SQLAdapter = new SqlDataAdapter();
                System.Data.DataSet dsSet = new DataSet();
                DataTable dtTable;
                string SQL;
                int _Found = 0;

                SQL = "EXEC sp_get_Inbound_part @partNo = @partNo , @serialNo = @serialNo , @qtyScan = @qtyScan , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";


                SQLConn.ConnectionString = FrmLogin.strConnString;
                SQLConn.Open();
                SQLCmd.Connection = SQLConn;
                SQLCmd.CommandText = SQL;
                SQLCmd.CommandType = CommandType.Text;
                SQLCmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                SQLCmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                SQLCmd.Parameters.Add(new SqlParameter("@qtyScan", qtyScan));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                SQLCmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                SQLAdapter.SelectCommand = SQLCmd;
                SQLAdapter.Fill(dsSet);
                // Throws when the procedure returns no result set, which the catch turns into 3.
                dtTable = dsSet.Tables[0];
                _Found = dtTable.Rows.Count;
                SQLAdapter = null;
                SQLConn.Close();
                SQLConn = null;

                //1 = found data , 2 = data no found.
                if (_Found > 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception)
            {
                if (SQLConn != null)
                {
                    SQLConn.Close();
                }
                return 3;
            }

        }
        /// <summary>
        /// Check status kanban is scan or not
        /// </summary>
        /// <param name="kanbanCode"></param>
        /// <param name="kanbanClass"></param>
        /// <param name="partNo"></param>
        /// <param name="kanbanSerialNo"></param>
        /// <returns></returns>
        private int CheckStatusScan(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, string remainderClass)
        {
            System.Data.SqlClient.SqlConnection SQLConn = new SqlConnection();
            try
            {

                System.Data.SqlClient.SqlCommand SQLCmd = new SqlCommand();
                SqlDataAdapter SQLAdapter = new SqlDataAdapter();
                System.Data.DataSet dsSet = new DataSet();
                DataTable dtTable;
                string SQL;


                SQL = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";


                SQLConn.ConnectionString = FrmLogin.strConnString;
                SQLConn.Open();
                SQLCmd.Connection = SQLConn;
                SQLCmd.CommandText = SQL;
                SQLCmd.CommandType = CommandType.Text;
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                SQLCmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                SQLCmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                SQLCmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                SQLAdapter.SelectCommand = SQLCmd;
                SQLAdapter.Fill(dsSet);
                dtTable = dsSet.Tables[0];
                SQLAdapter = null;
                SQLConn.Close();
                SQLConn = null;

                if (dtTable.Rows.Count > 0) //found data
                {
                    // A missing "status" column throws here and ends up as 3.
                    if (dtTable.Rows[0]["status"].ToString() == "1") //can scan
                    {
                        return 1;
                    }
                    else //Cannot scan
                    {
                        return 4;
                    }
                }
                else
                {
                    return 2; //not found data
                }

            }
            catch (Exception)
            {
                if (SQLConn != null)
                {
                    SQLConn.Close();
                }
                return 3;
            }

        }

     
        #endregion

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        #region "Insert Data KANBAN"
        /// <summary>
        /// Update Status Kamban
        /// </summary>
        /// <param name="kanbanCode"></param>
        /// <param name="kanbanClass"></param>
        /// <param name="partNo"></param>
        /// <param name="kanbanSerialNo"></param>
        /// <param name="status">1 = scan,0=unscan</param>
        /// <returns>1 = Complete , 3= DB error</returns>
        private int UpdateStatusKanban(string kanbanCode, string kanbanClass, string partNo, string kanbanSerialNo, int status, string remainderClass)
        {
            System.Data.SqlClient.SqlConnection SQLConn = new SqlConnection();
            try
            {

                System.Data.SqlClient.SqlCommand SQLCmd = new SqlCommand();
                SqlDataAdapter SQLAdapter = new SqlDataAdapter();
                System.Data.DataSet dsSet = new DataSet();
                string SQL;


                SQL = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , " +
                    "@userId = @userId , @status = @status , @remainderClass = @remainderClass";


                SQLConn.ConnectionString = FrmLogin.strConnString;
                SQLConn.Open();
                SQLCmd.Connection = SQLConn;
                SQLCmd.CommandText = SQL;
                SQLCmd.CommandType = CommandType.Text;
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                SQLCmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                SQLCmd.Parameters.Add(new SqlParameter("@serialNo", kanbanSerialNo));
                SQLCmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
                SQLCmd.Parameters.Add(new SqlParameter("@status", status));
                SQLCmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                SQLCmd.ExecuteNonQuery();
                SQLConn.Close();
                SQLConn = null;

                return 1;
            }
            catch (Exception)
            {
                if (SQLConn != null)
                {
                    SQLConn.Close();
                }
                return 3;
            }

        }
        /// <summary>
        /// Insert Tbl Outbound
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="serial"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>        
        private int InsertOutbound(string partNo, string serial, string quantity, string kanbanCode, string kanbanClass, string remainderClass)
        {
            System.Data.SqlClient.SqlConnection SQLConn = new SqlConnection();
            try
            {

                System.Data.SqlClient.SqlCommand SQLCmd = new SqlCommand();
                SqlDataAdapter SQLAdapter = new SqlDataAdapter();
                System.Data.DataSet dsSet = new DataSet();
                string SQL;

                decimal qty = System.Convert.ToDecimal(quantity);
                SQL = "EXEC sp_insert_Outbound @partNo = @partNo , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId , @kanbanCode = @kanbanCode" +
                     ", @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";

                SQLConn.ConnectionString = FrmLogin.strConnString;
                SQLConn.Open();
                SQLCmd.Connection = SQLConn;
                SQLCmd.CommandText = SQL;
                SQLCmd.CommandType = CommandType.Text;
                SQLCmd.Parameters.Add(new SqlParameter("@partNo", partNo));
                SQLCmd.Parameters.Add(new SqlParameter("@serial", serial));
                SQLCmd.Parameters.Add(new SqlParameter("@qtySerial", qty));
                SQLCmd.Parameters.Add(new SqlParameter("@userId", FrmLogin._Form_LoginInstance.userName ?? ""));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanCode", kanbanCode));
                SQLCmd.Parameters.Add(new SqlParameter("@kanbanClass", kanbanClass));
                SQLCmd.Parameters.Add(new SqlParameter("@remainderClass", remainderClass));

                SQLCmd.ExecuteNonQuery();
                SQLConn.Close();
                SQLConn = null;

                return 1;
            }
            catch (Exception)
            {
                if (SQLConn != null)
                {
                    SQLConn.Close();
                }
                return 3;
            }

        }

        #endregion

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }
        #region "SCAN PROCESS"
        /// <summary>
        /// Set Scan status
        /// </summary>
        /// <param name="scanMode"></param>
        /// <param name="scanStep"></param>
        /// <param name="enn"></param>
        public void SetScanStatus(int scanMode, int scanStep, bool enn)
        {
            FrmLogin._Form_LoginInstance.ScanStep = scanStep;
            FrmLogin._Form_LoginInstance.ScanMode = scanMode;
            if (enn == true)
            {
                Bt.ScanLib.Control.btScanEnable();
            }
        }
        /// <summary>
        /// Scan Result
        /// </summary>
        /// <param name="result">Scanned data</param>
        /// <returns>1: further scan expected, 0: otherwise</returns>
        public int RcvMsg(string result)
        {
            StringBuilder fnameConfig;
            int ret1, ret = 0;
            int j;
            string skan;
            int sqty;
            try
            {
                switch (FrmLogin._Form_LoginInstance.ScanStep)
                {
                    // Uses the same fixed positions as btScanLib_OnScan, but always reads a
                    // two-digit quantity and does not set customerName.
                    case 0:
                        //PDS No.
                        txtPDS.Text = result.Substring(6, 9);
                        //Customer KANBAN No.
                        txtCKAN.Text = result.Substring(23, 10);
                        //customer QTY
                        j = int.Parse(result.Substring(result.Length - 5, 2));
                        txtCQTY.Text = j.ToString();
                        //change focus
                        FrmLogin._Form_LoginInstance.ScanStep = 1;
                        fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\KANBAN.ini");
                        ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
                        ret = 1;
                        break;
                    case 1:
                        //VELLAVAN KANBAN 
                        resultsSKAN = null;
                        // Characters 1..3 are split on '*', so resultsSKAN[0] is at most three
                        // characters long. It can never contain the eight-character text
                        // "VELLAVAN", so this path always falls to the else branch.
                        resultsSKAN = result.Substring(1, 3).Split('*');
                        if (resultsSKAN[0].Contains("VELLAVAN") == true)
                        {
                            //VELLAVAN KANBAN 
                            skan = result.Substring(5, 10);
                            //VELLAVAN QTY
                            sqty = int.Parse(result.Substring(16, 4));

                            txtSKAN.Text = skan;
                            txtSQTY.Text = sqty.ToString();

                            fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\QTY.ini");
                            ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
                            ret = 1;
                            btnConfirm.Enabled = true;
                        }
                        else
                        {
                            // The whole scan text becomes the kanban number, and the step moves to
                            // 2 for the quantity read.
                            txtSKAN.Text = result;
                            FrmLogin._Form_LoginInstance.ScanStep = 2;
                            fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\QTY.ini");
                            ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
                            ret = 1;
                        }
                        break;
                    // The quantity is stored as raw text; Confirm parses it later. Enabling the
                    // button here makes F1 available.
                    case 2:
                        //VELLAVAN QTY
                        txtSQTY.Text = result;
                        ret = 0;
                        btnConfirm.Enabled = true;
                        break;
                }
            }
            catch (Exception)
            {
                // Shown without waiting. The method still returns ret, which stays 0 if the
                // exception came before ret was set.
                ErrorForm error = new ErrorForm();
                error.Show();
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// F3 and the lower Clear button. They empty only the internal kanban and quantity, load
        /// the kanban configuration and set step 1. txtPDS keeps its text, so the next scan is
        /// still read as an internal label.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            txtSQTY.Text = "";
            txtSKAN.Text="";
            StringBuilder fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\KANBAN.ini");
            int ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
            SetScanStatus(0, 1, true);
            btnConfirm.Enabled = false;
        }

        /// <summary>
        /// F2 and the upper Clear button. They empty the customer fields and return to step 0, but
        /// leave the internal kanban and quantity boxes as they were.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            txtPDS.Text = "";
            txtCQTY.Text = "";
            txtCKAN.Text = "";
            customerName = "";
            StringBuilder fnameConfig = new StringBuilder("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\NoOCR.ini");
            int ret1 = Bt.ScanLib.Setting.btScanLoadOCRConfig(fnameConfig);
            SetScanStatus(0, 0, true);
            btnConfirm.Enabled = false;
        }

        private void Form_Loading_FG_Closed(object sender, EventArgs e)
        {
        }
        #region "DB Path Local"
        /// <summary>
        /// Open DB
        /// </summary>
        /// <returns></returns>
        private int openDB()
        {
            if (dbIdx > 0)
            { return -1; }

            dbIdx = Bt.FileLib.SQLite.btSQLiteOpen(new StringBuilder(dbFilePath));
            if (dbIdx > 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Close DB
        /// </summary>
        /// <returns></returns>
        private int closeDB()
        {
            if (dbIdx <= 0)
            { return -1; }

            int ret = Bt.FileLib.SQLite.btSQLiteClose(dbIdx);
            dbIdx = 0;

            if (ret == 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region "Insert DB PATH LOCAL"
        /// <summary>
        /// Escape a value for use inside a quoted SQL literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Add Record_KB Data to Hand Terminal DB.
        /// </summary>
        private void insertRecordKB()
        {
            // The result is not used; the dbIdx check below decides. If a handle was already open,
            // openDB returns -1 but the insert still runs on the existing handle.
            openDB();
            string tblName = "Record_KB";

            if (dbIdx > 0)
            {
                int ret;
               

                StringBuilder sqlCmd = new StringBuilder("INSERT INTO " + tblName + " VALUES('"  // Table name.
                                                                    + System.DateTime.Now.ToString("yyMMdd") + "', '"               // Log date.
                                                                    + System.DateTime.Now.ToString("HHmmss") + "', '"               // Log time.                                                                    
                                                                    + SqlText(FrmLogin._Form_LoginInstance.userName) + "', '"     // User name.
                                                                    + SqlText(FrmLogin._Form_LoginInstance.DevNO) + "', '"        // HT-ID.
                                                                    + SqlText(txtPDS.Text)
                                                                    + "', '" + SqlText(txtCKAN.Text) + "', '" + SqlText(txtCQTY.Text)
                                                                    + "', '" + SqlText(txtSKAN.Text) + "', '" + SqlText(txtSQTY.Text)
                                                                    + "', 'OK', 'OK', '-');");

                ret = Bt.FileLib.SQLite.btSQLiteExecute(dbIdx, sqlCmd);
            }
            // Always called. When the open failed it just returns -1, and when it succeeds it
            // leaves dbIdx at 0.
            closeDB();
        }
        #endregion
        #region "Insert Data KANBAN"

        /// <summary>
        /// Add Data to Server Kanban Table
        /// </summary>
        /// <returns></returns>
        private int InsertKB()
        {
            System.Data.SqlClient.SqlConnection SQLConn = new SqlConnection();
            try
            {
               
                System.Data.SqlClient.SqlCommand SQLCmd = new SqlCommand();
                SqlDataAdapter SQLAdapter = new SqlDataAdapter();
                System.Data.DataSet dsSet = new DataSet();
                string SQL;



                SQL = "EXEC sp_insert_KB @PDSNo = @PDSNo , @HTID = @HTID" +
                                        " , @userName = @userName , @logDate = @logDate" +
                                        " , @logTime = @logTime , @CustomerKB = @CustomerKB , @CustomerQty = @CustomerQty" +
                                        " , @SKTKB = @SKTKB , @SKTQTY = @SKTQTY , @ResultKB = 'OK' , @ResultQT = 'OK'" +
                                        " , @Approve = '-' , @SKTKBSerial = @SKTKBSerial , @customerName = @customerName";



                SQLConn.ConnectionString = FrmLogin.strConnString;
                SQLConn.Open();
                SQLCmd.Connection = SQLConn;
                SQLCmd.CommandText = SQL;
                SQLCmd.CommandType = CommandType.Text;
                SQLCmd.Parameters.Add(new SqlParameter("@PDSNo", txtPDS.Text));
                SQLCmd.Parameters.Add(new SqlParameter("@HTID", FrmLogin._Form_LoginInstance.DevNO ?? ""));
                SQLCmd.Parameters.Add(new SqlParameter("@userName", FrmLogin._Form_LoginInstance.userName ?? ""));
                SQLCmd.Parameters.Add(new SqlParameter("@logDate", DateTime.Now.ToString("yyMMdd")));
                SQLCmd.Parameters.Add(new SqlParameter("@logTime", DateTime.Now.ToString("HHmmss")));
                SQLCmd.Parameters.Add(new SqlParameter("@CustomerKB", txtCKAN.Text));
                SQLCmd.Parameters.Add(new SqlParameter("@CustomerQty", txtCQTY.Text));
                SQLCmd.Parameters.Add(new SqlParameter("@SKTKB", txtSKAN.Text));
                SQLCmd.Parameters.Add(new SqlParameter("@SKTQTY", txtSQTY.Text));
                SQLCmd.Parameters.Add(new SqlParameter("@SKTKBSerial", sysKanbanSerialNo ?? ""));
                SQLCmd.Parameters.Add(new SqlParameter("@customerName", customerName ?? ""));

                SQLCmd.ExecuteNonQuery();
                SQLConn.Close();
                SQLConn = null;

                return 1;
                
            }
            catch (Exception)
            {
                if (SQLConn != null)
                {
                    SQLConn.Close();
                }
                return 3;
            }

        }

        #endregion
        #region "Upload file db to Compact flash"
        /// <summary>
        /// Upload File Data. (convert to CSV)
        /// </summary>
        /// <param name="dbFileName"> DB File name.</param>
        /// <param name="outputPath"> CSV output file path.</param> 
        /// <returns>0:OK, -1:NG</returns>
        private int outputCSVFile(string dbFileName, string outputPath)
        {
            int ret = -1;
            int cmdIdx = 0;
            int cmd2Idx = 0;

            int dbIdx = Bt.FileLib.SQLite.btSQLiteOpen(new StringBuilder(dbFileName));
            if (dbIdx <= 0)
            {
                return ret;
            }

            // Allocate a buffer for receiving sql data.
            IntPtr buf = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(char)) * 8193);

            // Column separation character.
            string spectCh = ",";

            // Execute the command for getting the table name.
            StringBuilder sqlCmd = new StringBuilder("SELECT name FROM sqlite_master WHERE type = 'table';");
            cmdIdx = Bt.FileLib.SQLite.btSQLiteCmdCreate(dbIdx);
            if (cmdIdx > 0)
            {
                bool failed = false;
                // Set a SQL statement to the command.
                int res = Bt.FileLib.SQLite.btSQLiteCmdSetCommandText(cmdIdx, sqlCmd);
                if (res >= 0)
                {
                    // Execute a SQL statement of SELECT type.
                    res = Bt.FileLib.SQLite.btSQLiteCmdExecuteReader(cmdIdx);
                }
                if (res >= 0)
                {
                    int read;
                    // btSQLiteCmdRead returns 1 for a row, 0 at the end, and a negative value on
                    // error, which stops every table.
                    do
                    {
                        // Read results.
                        read = Bt.FileLib.SQLite.btSQLiteCmdRead(cmdIdx);
                        if (read < 0)
                        {
                            failed = true;
                            break;
                        }

                        if (read == 1)
                        {
                            // Get a table name.
                            res = Bt.FileLib.SQLite.btSQLiteCmdGetValue(cmdIdx, 0, buf, 8192);
                            if (res != 0)
                            {
                                failed = true;
                                break;
                            }

                            // The name is used as is inside the SELECT text, with no quoting.
                            string tableName = Marshal.PtrToStringUni(buf);

                            // Build a SQL statement.
                            sqlCmd = new StringBuilder("SELECT * FROM " + tableName + ";");

                            // A second command is created for each table; the one of the table
                            // before is deleted first, and the last one at the end.
                            if (cmd2Idx > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(cmd2Idx);
                            cmd2Idx = Bt.FileLib.SQLite.btSQLiteCmdCreate(dbIdx);
                            if (cmd2Idx <= 0)
                            {
                                failed = true;
                                break;
                            }

                            // Set a SQL statement to the command.
                            res = Bt.FileLib.SQLite.btSQLiteCmdSetCommandText(cmd2Idx, sqlCmd);
                            if (res >= 0)
                            {
                                // Execute a SQL statement of SELECT type.
                                res = Bt.FileLib.SQLite.btSQLiteCmdExecuteReader(cmd2Idx);
                            }
                            if (res < 0)
                            {
                                failed = true;
                                break;
                            }

                            StreamWriter stmWriter = null;
                            try
                            {
                                // false overwrites an existing file. Shift_JIS is the encoding of
                                // every CSV written.
                                stmWriter = new StreamWriter(outputPath + tableName + ".csv", false, System.Text.Encoding.GetEncoding("Shift_JIS"));
                                int row;
                                do
                                {
                                    // Read results.
                                    row = Bt.FileLib.SQLite.btSQLiteCmdRead(cmd2Idx);
                                    if (row < 0)
                                    {
                                        failed = true;
                                        break;
                                    }

                                    if (row == 1)
                                    {
                                        // Get a number of columns.
                                        int columnCnt = Bt.FileLib.SQLite.btSQLiteCmdGetValueCount(cmd2Idx);

                                        StringBuilder buffer = new StringBuilder("");
                                        // The first value always adds at least two quote marks, so
                                        // the buffer is non-empty from then on and commas go only
                                        // between values. A value a"b is written as "a""b".
                                        for (int column = 0; column < columnCnt; column++)
                                        {
                                            // Separate characters are added from the second time
                                            if (buffer.ToString() != "") buffer.Append(spectCh);

                                            // Get a column value.
                                            Bt.FileLib.SQLite.btSQLiteCmdGetValue(cmd2Idx, column, buf, 8192);
                                            // Quotes inside a value are doubled.
                                            buffer.Append("\"" + Marshal.PtrToStringUni(buf).Replace("\"", "\"\"") + "\"");
                                        }

                                        // Single line after column concatenation.
                                        stmWriter.WriteLine(buffer);
                                    }
                                } while (row == 1);
                            }
                            finally
                            {
                                // Close output file.
                                if (stmWriter != null) stmWriter.Close();
                            }

                            // A read error inside a table stops the whole export after that
                            // table's file is closed.
                            if (failed)
                            {
                                break;
                            }
                        }
                    } while (read == 1);

                    // Success processing.
                    if (!failed)
                    {
                        ret = 0;
                    }
                }
            }

            // Delete command.
            if (cmdIdx > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(cmdIdx);
            if (cmd2Idx > 0) Bt.FileLib.SQLite.btSQLiteCmdDelete(cmd2Idx);

            // Frees the allocated memory.
            Marshal.FreeCoTaskMem(buf);

            // Close the DB.
            if (dbIdx > 0) Bt.FileLib.SQLite.btSQLiteClose(dbIdx);

            return ret;
        }
        #endregion
        #region "Keydown"
    /// <summary>
    /// Switches on the key name. F1 confirms only while btnConfirm is enabled, F2 clears the
    /// customer side, F3 clears the internal side, and F4 cancels. Other keys do nothing.
    /// </summary>
    private void Form_Loading_FG_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode.ToString())
      {
        case "F1":
          if (btnConfirm.Enabled)
          {
            btnConfirm_Click(sender, e);
            break;
          }
          break;
        case "F2":
          button1_Click(sender, e);
          break;
        case "F3":
          button2_Click(sender, e);
          break;
        case "F4":
          this.btnCancel_Click(sender, e);
          break;
      }
    }
        #endregion
    }
}
