/*
 * Runs a handheld scanner screen that pairs store kanbans with pick-up kanbans and records them as
 * outbound stock. Each scan arrives through btScanLib_OnScan and is split into six fields. It gets
 * a quantity from the FrmInputQty dialog and is checked against the database and against the first
 * kanban of its list, then added to lstTableStore or lstTablePickup as an OK or NG row.
 * SetTableStore and SetTablePickup copy a five-row page of each list into the bound grids and
 * colour the status labels beside them. Confirm refuses empty or NG lists, writes each OK store
 * row (with its pick-up row when pick-ups exist) through stored procedures, and drops each written
 * row from the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;

namespace LanveLin
{
    /// <summary>
    /// Holds two scan lists, their paging windows and the reference values taken from the first
    /// scan of each list. All of them live only as long as this form instance, and every write to
    /// the database happens in btnConfirm_Click.
    /// </summary>
    public class FrmStoreOutbound : Form
    {
        private Label label1;
        private Label lblUser;
        private Label label2;
        private Label label3;
        private Label label4;
        private DataGrid dgStoreKanban;
        private Label label5;
        private Label label6;
        private DataGrid dgPickupKanban;
        private Label label8;
        private Button btnAllDelete;
        private Label label7;
        private Button btnDelete;
        private Label label9;
        private Label label10;
        private Button btnConfirm;
        private Button btnBack;
        private Label lblQtyAll;
        private Label lblTypeStore;
        private Label lblTypePickup;
        private Button btnNextPageStore;
        private Button btnBackPageStore;
        private Button btnNextPagePickup;
        private Button btnBackPagePickup;
        private Label lblStaus5Store;
        private Label lblStaus4Store;
        private Label lblStaus3Store;
        private Label lblStaus2Store;
        private Label lblStaus1Store;
        private Label lblStaus5Pickup;
        private Label lblStaus4Pickup;
        private Label lblStaus3Pickup;
        private Label lblStaus2Pickup;
        private Label lblStaus1Pickup;

        /// <summary>
        /// Disposed together with the form; Dispose only touches it when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string AppPath = "";

        /// <summary>
        /// Standard WinForms disposal: managed components are released only on an explicit dispose,
        /// then the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the screen in fixed pixel positions on a 478 by 615 client area. Each grid has
        /// five status labels in a column at x 384, spaced 32 pixels apart so that each one sits
        /// beside a grid line. The labels under the four bottom buttons name the function keys that
        /// FrmStoreOutbound_KeyDown maps to those buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblUser = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.dgStoreKanban = new DataGrid();
            this.label5 = new Label();
            this.label6 = new Label();
            this.dgPickupKanban = new DataGrid();
            this.label8 = new Label();
            this.btnAllDelete = new Button();
            this.label7 = new Label();
            this.btnDelete = new Button();
            this.label9 = new Label();
            this.label10 = new Label();
            this.btnConfirm = new Button();
            this.btnBack = new Button();
            this.lblQtyAll = new Label();
            this.lblTypeStore = new Label();
            this.lblTypePickup = new Label();
            this.btnNextPageStore = new Button();
            this.btnBackPageStore = new Button();
            this.btnNextPagePickup = new Button();
            this.btnBackPagePickup = new Button();
            this.lblStaus5Store = new Label();
            this.lblStaus4Store = new Label();
            this.lblStaus3Store = new Label();
            this.lblStaus2Store = new Label();
            this.lblStaus1Store = new Label();
            this.lblStaus5Pickup = new Label();
            this.lblStaus4Pickup = new Label();
            this.lblStaus3Pickup = new Label();
            this.lblStaus2Pickup = new Label();
            this.lblStaus1Pickup = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = Color.MidnightBlue;
            this.label1.Font = new Font("Microsoft Sans Serif", 28F, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.ControlLightLight;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(478, 51);
            this.label1.Text = "Store Outbound";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular);
            this.lblUser.Location = new Point(12, 54);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(266, 25);
            this.lblUser.Text = "User :";
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label2.Location = new Point(287, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(37, 26);
            this.label2.Text = "Qty";
            // 
            // label3
            // 
            this.label3.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label3.Location = new Point(12, 85);
            this.label3.Name = "label3";
            this.label3.Size = new Size(149, 26);
            this.label3.Text = "Store Kanban";
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label4.Location = new Point(270, 82);
            this.label4.Name = "label4";
            this.label4.Size = new Size(54, 26);
            this.label4.Text = "Type";
            // 
            // dgStoreKanban
            // 
            this.dgStoreKanban.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dgStoreKanban.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.dgStoreKanban.Location = new Point(12, 111);
            this.dgStoreKanban.Name = "dgStoreKanban";
            this.dgStoreKanban.Size = new Size(451, 194);
            this.dgStoreKanban.TabIndex = 59;
            // 
            // label5
            // 
            this.label5.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label5.Location = new Point(270, 307);
            this.label5.Name = "label5";
            this.label5.Size = new Size(54, 26);
            this.label5.Text = "Type";
            // 
            // label6
            // 
            this.label6.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label6.Location = new Point(12, 311);
            this.label6.Name = "label6";
            this.label6.Size = new Size(149, 26);
            this.label6.Text = "Pick-up Kanban";
            // 
            // dgPickupKanban
            // 
            this.dgPickupKanban.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dgPickupKanban.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.dgPickupKanban.Location = new Point(12, 336);
            this.dgPickupKanban.Name = "dgPickupKanban";
            this.dgPickupKanban.Size = new Size(451, 194);
            this.dgPickupKanban.TabIndex = 65;
            // 
            // label8
            // 
            this.label8.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label8.Location = new Point(250, 572);
            this.label8.Name = "label8";
            this.label8.Size = new Size(99, 31);
            this.label8.Text = "[F3]";
            this.label8.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnAllDelete
            // 
            this.btnAllDelete.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnAllDelete.Location = new Point(249, 530);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new Size(99, 41);
            this.btnAllDelete.TabIndex = 73;
            this.btnAllDelete.Text = "All Delete";
            this.btnAllDelete.Click += new EventHandler(this.btnAllDelete_Click);
            // 
            // label7
            // 
            this.label7.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label7.Location = new Point(132, 572);
            this.label7.Name = "label7";
            this.label7.Size = new Size(99, 31);
            this.label7.Text = "[F2]";
            this.label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnDelete.Location = new Point(132, 530);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(99, 41);
            this.btnDelete.TabIndex = 72;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // label9
            // 
            this.label9.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label9.Location = new Point(368, 572);
            this.label9.Name = "label9";
            this.label9.Size = new Size(96, 31);
            this.label9.Text = "[F4]";
            this.label9.TextAlign = ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.label10.Location = new Point(14, 572);
            this.label10.Name = "label10";
            this.label10.Size = new Size(99, 31);
            this.label10.Text = "[F1]";
            this.label10.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnConfirm.Location = new Point(366, 530);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(96, 41);
            this.btnConfirm.TabIndex = 71;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnBack.Location = new Point(12, 530);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(99, 41);
            this.btnBack.TabIndex = 70;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // lblQtyAll
            // 
            this.lblQtyAll.BackColor = Color.LightSteelBlue;
            this.lblQtyAll.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular);
            this.lblQtyAll.Location = new Point(330, 53);
            this.lblQtyAll.Name = "lblQtyAll";
            this.lblQtyAll.Size = new Size(132, 26);
            this.lblQtyAll.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblTypeStore
            // 
            this.lblTypeStore.BackColor = Color.LightSteelBlue;
            this.lblTypeStore.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            this.lblTypeStore.Location = new Point(330, 82);
            this.lblTypeStore.Name = "lblTypeStore";
            this.lblTypeStore.Size = new Size(132, 26);
            this.lblTypeStore.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblTypePickup
            // 
            this.lblTypePickup.BackColor = Color.LightSteelBlue;
            this.lblTypePickup.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            this.lblTypePickup.Location = new Point(330, 307);
            this.lblTypePickup.Name = "lblTypePickup";
            this.lblTypePickup.Size = new Size(133, 26);
            this.lblTypePickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnNextPageStore
            // 
            this.btnNextPageStore.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnNextPageStore.Location = new Point(223, 79);
            this.btnNextPageStore.Name = "btnNextPageStore";
            this.btnNextPageStore.Size = new Size(48, 29);
            this.btnNextPageStore.TabIndex = 85;
            this.btnNextPageStore.Text = ">";
            this.btnNextPageStore.Click += new EventHandler(this.btnNextPageStore_Click);
            // 
            // btnBackPageStore
            // 
            this.btnBackPageStore.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnBackPageStore.Location = new Point(155, 79);
            this.btnBackPageStore.Name = "btnBackPageStore";
            this.btnBackPageStore.Size = new Size(49, 29);
            this.btnBackPageStore.TabIndex = 84;
            this.btnBackPageStore.Text = "<";
            this.btnBackPageStore.Click += new EventHandler(this.btnBackPageStore_Click);
            // 
            // btnNextPagePickup
            // 
            this.btnNextPagePickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnNextPagePickup.Location = new Point(223, 306);
            this.btnNextPagePickup.Name = "btnNextPagePickup";
            this.btnNextPagePickup.Size = new Size(48, 29);
            this.btnNextPagePickup.TabIndex = 87;
            this.btnNextPagePickup.Text = ">";
            this.btnNextPagePickup.Click += new EventHandler(this.btnNextPagePickup_Click);
            // 
            // btnBackPagePickup
            // 
            this.btnBackPagePickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.btnBackPagePickup.Location = new Point(155, 306);
            this.btnBackPagePickup.Name = "btnBackPagePickup";
            this.btnBackPagePickup.Size = new Size(49, 29);
            this.btnBackPagePickup.TabIndex = 86;
            this.btnBackPagePickup.Text = "<";
            this.btnBackPagePickup.Click += new EventHandler(this.btnBackPagePickup_Click);
            // 
            // lblStaus5Store
            // 
            this.lblStaus5Store.BackColor = Color.White;
            this.lblStaus5Store.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus5Store.ForeColor = Color.Black;
            this.lblStaus5Store.Location = new Point(384, 273);
            this.lblStaus5Store.Name = "lblStaus5Store";
            this.lblStaus5Store.Size = new Size(71, 27);
            this.lblStaus5Store.Text = "-";
            this.lblStaus5Store.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus4Store
            // 
            this.lblStaus4Store.BackColor = Color.White;
            this.lblStaus4Store.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus4Store.ForeColor = Color.Black;
            this.lblStaus4Store.Location = new Point(384, 241);
            this.lblStaus4Store.Name = "lblStaus4Store";
            this.lblStaus4Store.Size = new Size(71, 27);
            this.lblStaus4Store.Text = "-";
            this.lblStaus4Store.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus3Store
            // 
            this.lblStaus3Store.BackColor = Color.White;
            this.lblStaus3Store.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus3Store.ForeColor = Color.Black;
            this.lblStaus3Store.Location = new Point(384, 209);
            this.lblStaus3Store.Name = "lblStaus3Store";
            this.lblStaus3Store.Size = new Size(71, 27);
            this.lblStaus3Store.Text = "-";
            this.lblStaus3Store.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus2Store
            // 
            this.lblStaus2Store.BackColor = Color.White;
            this.lblStaus2Store.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus2Store.ForeColor = Color.Black;
            this.lblStaus2Store.Location = new Point(384, 177);
            this.lblStaus2Store.Name = "lblStaus2Store";
            this.lblStaus2Store.Size = new Size(71, 27);
            this.lblStaus2Store.Text = "-";
            this.lblStaus2Store.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus1Store
            // 
            this.lblStaus1Store.BackColor = Color.White;
            this.lblStaus1Store.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus1Store.ForeColor = Color.Black;
            this.lblStaus1Store.Location = new Point(384, 145);
            this.lblStaus1Store.Name = "lblStaus1Store";
            this.lblStaus1Store.Size = new Size(71, 27);
            this.lblStaus1Store.Text = "-";
            this.lblStaus1Store.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus5Pickup
            // 
            this.lblStaus5Pickup.BackColor = Color.White;
            this.lblStaus5Pickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus5Pickup.ForeColor = Color.Black;
            this.lblStaus5Pickup.Location = new Point(384, 498);
            this.lblStaus5Pickup.Name = "lblStaus5Pickup";
            this.lblStaus5Pickup.Size = new Size(71, 27);
            this.lblStaus5Pickup.Text = "-";
            this.lblStaus5Pickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus4Pickup
            // 
            this.lblStaus4Pickup.BackColor = Color.White;
            this.lblStaus4Pickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus4Pickup.ForeColor = Color.Black;
            this.lblStaus4Pickup.Location = new Point(384, 466);
            this.lblStaus4Pickup.Name = "lblStaus4Pickup";
            this.lblStaus4Pickup.Size = new Size(71, 27);
            this.lblStaus4Pickup.Text = "-";
            this.lblStaus4Pickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus3Pickup
            // 
            this.lblStaus3Pickup.BackColor = Color.White;
            this.lblStaus3Pickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus3Pickup.ForeColor = Color.Black;
            this.lblStaus3Pickup.Location = new Point(384, 434);
            this.lblStaus3Pickup.Name = "lblStaus3Pickup";
            this.lblStaus3Pickup.Size = new Size(71, 27);
            this.lblStaus3Pickup.Text = "-";
            this.lblStaus3Pickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus2Pickup
            // 
            this.lblStaus2Pickup.BackColor = Color.White;
            this.lblStaus2Pickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus2Pickup.ForeColor = Color.Black;
            this.lblStaus2Pickup.Location = new Point(384, 402);
            this.lblStaus2Pickup.Name = "lblStaus2Pickup";
            this.lblStaus2Pickup.Size = new Size(71, 27);
            this.lblStaus2Pickup.Text = "-";
            this.lblStaus2Pickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblStaus1Pickup
            // 
            this.lblStaus1Pickup.BackColor = Color.White;
            this.lblStaus1Pickup.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular);
            this.lblStaus1Pickup.ForeColor = Color.Black;
            this.lblStaus1Pickup.Location = new Point(384, 370);
            this.lblStaus1Pickup.Name = "lblStaus1Pickup";
            this.lblStaus1Pickup.Size = new Size(71, 27);
            this.lblStaus1Pickup.Text = "-";
            this.lblStaus1Pickup.TextAlign = ContentAlignment.TopCenter;
            // 
            // FrmStoreOutbound
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.Lavender;
            this.ClientSize = new Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.lblStaus5Pickup);
            this.Controls.Add(this.lblStaus4Pickup);
            this.Controls.Add(this.lblStaus3Pickup);
            this.Controls.Add(this.lblStaus2Pickup);
            this.Controls.Add(this.lblStaus1Pickup);
            this.Controls.Add(this.lblStaus5Store);
            this.Controls.Add(this.lblStaus4Store);
            this.Controls.Add(this.lblStaus3Store);
            this.Controls.Add(this.lblStaus2Store);
            this.Controls.Add(this.lblStaus1Store);
            this.Controls.Add(this.btnNextPagePickup);
            this.Controls.Add(this.btnBackPagePickup);
            this.Controls.Add(this.btnNextPageStore);
            this.Controls.Add(this.btnBackPageStore);
            this.Controls.Add(this.lblTypePickup);
            this.Controls.Add(this.lblTypeStore);
            this.Controls.Add(this.lblQtyAll);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnAllDelete);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dgPickupKanban);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgStoreKanban);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmStoreOutbound";
            this.Load += new EventHandler(this.FrmStoreOutbound_Load);
            this.KeyDown += new KeyEventHandler(this.FrmStoreOutbound_KeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set in FrmStoreOutbound_Load so that other forms can reach the open instance; it keeps
        /// pointing at this form after it closes.
        /// </summary>
        public static FrmStoreOutbound _Form_StoreOutboundInstance;

        public List<List<String>> tableList;
        /// <summary>
        /// Scanner singleton; the handler is detached and the scanner disabled around the quantity
        /// and FrmWarningLeader dialogs and on leaving the form.
        /// </summary>
        private BtScanLib btScanLib;

        /// <summary>
        /// Full scan lists in scan order; the position of a row in its list, counted from 1, is the
        /// # shown in the grid.
        /// </summary>
        List<DisplayTable> lstTableStore = new List<DisplayTable>();
        List<DisplayTable> lstTablePickup = new List<DisplayTable>();

        /// <summary>
        /// Current page, at most five rows, bound to each grid; it is cleared and refilled on every
        /// SetTableStore or SetTablePickup call.
        /// </summary>
        List<DisplayTable> lstTableStoreShow = new List<DisplayTable>();
        List<DisplayTable> lstTablePickupShow = new List<DisplayTable>();

        /// <summary>
        /// Scratch lists used only by btnDelete_Click while it renumbers the remaining rows.
        /// </summary>
        List<DisplayTable> lstTableStoreTemp = new List<DisplayTable>();
        List<DisplayTable> lstTablePickupTemp = new List<DisplayTable>();

        /// <summary>
        /// Kanban code of the first store scan; every later store scan must carry the same code or
        /// it is added as NG.
        /// </summary>
        string sysKanbanCodeStore = "";
        /// <summary>
        /// Kanban code of the first pick-up scan; later pick-up scans are compared with it.
        /// </summary>
        string sysKanbanCodePickup = "";
        /// <summary>
        /// Part number of the first store scan. Later store scans and every later pick-up scan are
        /// compared with it, so a pick-up part must match the store part.
        /// </summary>
        string sysKanbanPart = "";
        string sysKanbanSerial = "";
        /// <summary>
        /// Last DRow value handed out, kept as a string and shared by both lists; "1" on the first
        /// scan of either list, then raised by one per added row.
        /// </summary>
        string sysRow = "";
        bool scanSotre = true;

        /// <summary>
        /// Zero-based inclusive row window for each grid. The 0 to 9 start values are replaced by
        /// five-row windows, such as 0 to 4 or 5 to 9, as soon as SetTableStore or SetTablePickup
        /// runs with 0 or 3.
        /// </summary>
        public int RowStartStore = 0;
        public int RowEndStore = 9;
        public int RowStartPickup = 0;
        public int RowEndPickup = 9;

        /// <summary>
        /// Decides where the next scan goes together with the list counts. It starts true so the
        /// first scan is always a store scan, and every store scan resets it from its kanban code.
        /// </summary>
        public bool blFG = true;

        public FrmStoreOutbound()
        {
            // The grids must exist before they can be bound and styled, so InitializeComponent
            // comes first.
            InitializeComponent();
            // Bound empty from the start, with no row to edit, so the grids may lose the
            // focus before a scan.
            dgStoreKanban.DataSource = new BindingList<DisplayTable>(lstTableStoreShow) { AllowNew = false };
            dgPickupKanban.DataSource = new BindingList<DisplayTable>(lstTablePickupShow) { AllowNew = false };
            // Applies the column layout before any data arrives, so empty grids already show their
            // headers.
            InitialDataGridStoreKanban();
            InitialDataGridPickupKanban();
            // Attaching the handler and enabling the scanner here means scans can arrive as soon
            // as the form is built, even before Load runs.
            btScanLib = BtScanLib.getInstance();
            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Debug = false;
            btScanLib.Enable();

            KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            // The buttons, grids and page buttons all share the form's key handler, so F1 to F4
            // work whichever control has the focus.
            btnBack.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnDelete.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnAllDelete.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnConfirm.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            dgStoreKanban.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            dgPickupKanban.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnBackPageStore.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnNextPageStore.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnBackPagePickup.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
            btnNextPagePickup.KeyDown += new KeyEventHandler(FrmStoreOutbound_KeyDown);
        }

        /// <summary>
        /// Prepares the screen each time it loads: it stores the instance, works out AppPath, shows
        /// the user and hides every status label and page button until the first scan.
        /// </summary>
        private void FrmStoreOutbound_Load(object sender, EventArgs e)
        {
            // On a primary screen 240 pixels wide the form is handed to
            // resolution.ScreenSize.VGAtoQVGA before anything else is set.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Flips both boxes from their current values rather than setting them outright; with
            // ControlBox off and no border they are not shown either way.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_StoreOutboundInstance = this;

            // AppPath is the folder of the first module of this assembly: the full path cut at its
            // last backslash, so "\Apps\Outbound\Outbound.exe" gives "\Apps\Outbound".
            string exePath = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int i = exePath.LastIndexOf("\\");
            AppPath = exePath.Substring(0, i);

            // Reads the user name from the login form's static instance, so this form expects the
            // login form to have been shown first.
            lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;

            scanSotre = true;
            RowStartStore = 0;
            RowEndStore = 9;

            RowStartPickup = 0;
            RowEndPickup = 9;

            // Hidden until SetTableStore or SetTablePickup fills a slot; each list shows as many
            // labels as it has rows on the current page.
            lblStaus1Store.Visible = false;
            lblStaus2Store.Visible = false;
            lblStaus3Store.Visible = false;
            lblStaus4Store.Visible = false;
            lblStaus5Store.Visible = false;

            lblStaus1Pickup.Visible = false;
            lblStaus2Pickup.Visible = false;
            lblStaus3Pickup.Visible = false;
            lblStaus4Pickup.Visible = false;
            lblStaus5Pickup.Visible = false;

            // Paging stays off until a list has more than five rows.
            btnNextPageStore.Enabled = false;
            btnBackPageStore.Enabled = false;

            btnNextPagePickup.Enabled = false;
            btnBackPagePickup.Enabled = false;
        }

        /// <summary>
        /// Fallback mapping from a kanban code string to a display name, used when the database has
        /// no name for the code. Any code outside "1" to "12" gives an empty string, so the type
        /// label is left blank.
        /// </summary>
        private string checkTypeKanban(string kanbanCode)
        {
            switch (kanbanCode)
            {
                case "1":
                    {
                        return "Material";
                    }
                case "2":
                    {
                        return "Molding Shopping";
                    }
                case "3":
                    {
                        return "Molding FG Kanban";
                    }
                case "4":
                    {
                        return "Insert";
                    }
                case "5":
                    {
                        return "Process";
                    }
                case "6":
                    {
                        return "Supplier";
                    }
                case "7":
                    {
                        return "Shopping";
                    }
                case "8":
                    {
                        return "FG";
                    }
                case "9":
                    {
                        return "Lot card";
                    }
                case "10":
                    {
                        return "Customer";
                    }
                case "11":
                    {
                        return "Remainder";
                    }
                case "12":
                    {
                        return "Setup card";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Refills the store page and its status labels from lstTableStore. processStart 0 jumps to
        /// rows 0 to 4, 3 jumps to the last page, and any other value keeps the window that the
        /// page buttons have already moved. Every scan and every confirmed row calls it with 3, so
        /// the newest row is always on screen.
        /// </summary>
        private void SetTableStore(int processStart)
        {
            // Labels of slots left empty on a short page must stay hidden, so all five are hidden
            // first and only filled slots are shown again.
            lblStaus1Store.Visible = false;
            lblStaus2Store.Visible = false;
            lblStaus3Store.Visible = false;
            lblStaus4Store.Visible = false;
            lblStaus5Store.Visible = false;

            lstTableStoreShow.Clear();

            // Both arrows light together whenever there are more than five rows; the click
            // handlers and the step-back below keep the window inside the list.
            if (lstTableStore.Count > 5)
            {
                btnNextPageStore.Enabled = true;
                btnBackPageStore.Enabled = true;
            }
            else
            {
                btnNextPageStore.Enabled = false;
                btnBackPageStore.Enabled = false;
            }

            if (processStart == 0)
            {
                RowStartStore = 0;
                RowEndStore = 4;
            }

            // Steps back one page when the window starts past the last row, for example after Next
            // on the last page or after deleting the only row there. With 5 rows and window 5 to
            // 9, 5 > 4 moves it to 0 to 4. An empty list is left alone.
            if (RowStartStore > lstTableStore.Count - 1 && lstTableStore.Count > 0)
            {
                RowStartStore = RowStartStore - 5;
                RowEndStore = RowEndStore - 5;
            }

            int countPageStart;
            // Last page: the integer division floors, and a remainder adds one page. 7 rows give 1
            // plus 1 = 2 pages, so rows 5 to 9; 10 rows give 2 pages, also 5 to 9. With no rows
            // the window becomes -5 to -1 and nothing is copied.
            if (processStart == 3)
            {
                countPageStart = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(lstTableStore.Count / 5)));
                if ((lstTableStore.Count % 5) > 0)
                {
                    countPageStart = countPageStart + 1;
                }

                RowStartStore = (countPageStart * 5) - 5;
                RowEndStore = RowStartStore + 4;
            }

            int Row = 0;
            foreach (DisplayTable item in lstTableStore)
            {
                Row++;
                // Row counts from 1 while the window is zero-based, hence the +1 on both bounds;
                // rows 6 to 10 fall in window 5 to 9.
                if (Row >= (RowStartStore + 1) && Row <= (RowEndStore + 1))
                {
                    // DRow is rebuilt from the row's position, not taken from the stored DRow, so
                    // the # column always matches the position in lstTableStore that
                    // btnDelete_Click relies on.
                    lstTableStoreShow.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Row + "",
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                    });


                    // Picks the status label beside this grid line: Row 7 gives 7 % 5 = 2, and Row
                    // 10 gives 0, turned into 5. Because windows always start at a multiple of
                    // five, slot 1 is the top line of the page.
                    int par = Row % 5;
                    String status = item.statusSerial;

                    if (par == 0)
                    {
                        par = 5;
                    }

                    switch (par)
                    {
                        case 1:
                            lblStaus1Store.Text = status;
                            // OK shows white on green and NG white on red; any other status,
                            // including empty, is replaced by a black "-" on white.
                            if (lblStaus1Store.Text == "OK")
                            {
                                lblStaus1Store.BackColor = Color.Green;
                                lblStaus1Store.ForeColor = Color.White;
                            }
                            else if (lblStaus1Store.Text == "NG")
                            {
                                lblStaus1Store.BackColor = Color.Red;
                                lblStaus1Store.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus1Store.Text = "-";
                                lblStaus1Store.BackColor = Color.White;
                                lblStaus1Store.ForeColor = Color.Black;
                            }
                            lblStaus1Store.Visible = true;
                            break;
                        case 2:
                            lblStaus2Store.Text = status;
                            if (lblStaus2Store.Text == "OK")
                            {
                                lblStaus2Store.BackColor = Color.Green;
                                lblStaus2Store.ForeColor = Color.White;
                            }
                            else if (lblStaus2Store.Text == "NG")
                            {
                                lblStaus2Store.BackColor = Color.Red;
                                lblStaus2Store.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus2Store.Text = "-";
                                lblStaus2Store.BackColor = Color.White;
                                lblStaus2Store.ForeColor = Color.Black;
                            }
                            lblStaus2Store.Visible = true;
                            break;
                        case 3:
                            lblStaus3Store.Text = status;
                            if (lblStaus3Store.Text == "OK")
                            {
                                lblStaus3Store.BackColor = Color.Green;
                                lblStaus3Store.ForeColor = Color.White;
                            }
                            else if (lblStaus3Store.Text == "NG")
                            {
                                lblStaus3Store.BackColor = Color.Red;
                                lblStaus3Store.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus3Store.Text = "-";
                                lblStaus3Store.BackColor = Color.White;
                                lblStaus3Store.ForeColor = Color.Black;
                            }
                            lblStaus3Store.Visible = true;
                            break;
                        case 4:
                            lblStaus4Store.Text = status;
                            if (lblStaus4Store.Text == "OK")
                            {
                                lblStaus4Store.BackColor = Color.Green;
                                lblStaus4Store.ForeColor = Color.White;
                            }
                            else if (lblStaus4Store.Text == "NG")
                            {
                                lblStaus4Store.BackColor = Color.Red;
                                lblStaus4Store.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus4Store.Text = "-";
                                lblStaus4Store.BackColor = Color.White;
                                lblStaus4Store.ForeColor = Color.Black;
                            }
                            lblStaus4Store.Visible = true;
                            break;
                        case 5:
                            lblStaus5Store.Text = status;
                            if (lblStaus5Store.Text == "OK")
                            {
                                lblStaus5Store.BackColor = Color.Green;
                                lblStaus5Store.ForeColor = Color.White;
                            }
                            else if (lblStaus5Store.Text == "NG")
                            {
                                lblStaus5Store.BackColor = Color.Red;
                                lblStaus5Store.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus5Store.Text = "-";
                                lblStaus5Store.BackColor = Color.White;
                                lblStaus5Store.ForeColor = Color.Black;
                            }
                            lblStaus5Store.Visible = true;
                            break;
                    }
                }
            }

            // A fresh BindingList over the refilled page makes the grid drop its old rows; the
            // table style is applied again after the rebind.
            BindingList<DisplayTable> dataListStore = new BindingList<DisplayTable>(lstTableStoreShow);
            dgStoreKanban.DataSource = dataListStore;
            this.InitialDataGridStoreKanban();
            if (lstTableStoreShow.Count > 0)
            {
                // Selecting the last row on the page keeps the newest scan in view and makes it
                // the row that Delete removes by default.
                dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
            }
            dgStoreKanban.Focus();
        }

        /// <summary>
        /// Same paging, numbering and status-label logic as SetTableStore, applied to
        /// lstTablePickup, its grid and its labels; processStart has the same meaning.
        /// </summary>
        private void SetTablePickup(int processStart)
        {
            lblStaus1Pickup.Visible = false;
            lblStaus2Pickup.Visible = false;
            lblStaus3Pickup.Visible = false;
            lblStaus4Pickup.Visible = false;
            lblStaus5Pickup.Visible = false;

            lstTablePickupShow.Clear();

            if (lstTablePickup.Count > 5)
            {
                btnNextPagePickup.Enabled = true;
                btnBackPagePickup.Enabled = true;
            }
            else
            {
                btnNextPagePickup.Enabled = false;
                btnBackPagePickup.Enabled = false;
            }

            if (processStart == 0)
            {
                RowStartPickup = 0;
                RowEndPickup = 4;
            }

            // With 5 pick-up rows and window 5 to 9, this moves the window back to 0 to 4; an
            // empty list keeps its window.
            if (RowStartPickup > lstTablePickup.Count - 1 && lstTablePickup.Count > 0)
            {
                RowStartPickup = RowStartPickup - 5;
                RowEndPickup = RowEndPickup - 5;
            }

            int countPageStart;
            if (processStart == 3)
            {
                // Same last-page arithmetic as the store list: 12 rows give 2 + 1 = 3 pages, so
                // window 10 to 14.
                countPageStart = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(lstTablePickup.Count / 5)));
                if ((lstTablePickup.Count % 5) > 0)
                {
                    countPageStart = countPageStart + 1;
                }
                RowStartPickup = (countPageStart * 5) - 5;
                RowEndPickup = RowStartPickup + 4;
            }

            int Row = 0;
            foreach (DisplayTable item in lstTablePickup)
            {
                Row++;
                if (Row >= (RowStartPickup + 1) && Row <= (RowEndPickup + 1))
                {
                    lstTablePickupShow.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Row + "",
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial
                    });

                    // Row 13 gives slot 3, the third label on the page at y 434.
                    int par = Row % 5;
                    String status = item.statusSerial;

                    if (par == 0)
                    {
                        par = 5;
                    }

                    switch (par)
                    {
                        case 1:
                            lblStaus1Pickup.Text = status;
                            if (lblStaus1Pickup.Text == "OK")
                            {
                                lblStaus1Pickup.BackColor = Color.Green;
                                lblStaus1Pickup.ForeColor = Color.White;
                            }
                            else if (lblStaus1Pickup.Text == "NG")
                            {
                                lblStaus1Pickup.BackColor = Color.Red;
                                lblStaus1Pickup.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus1Pickup.Text = "-";
                                lblStaus1Pickup.BackColor = Color.White;
                                lblStaus1Pickup.ForeColor = Color.Black;
                            }
                            lblStaus1Pickup.Visible = true;
                            break;
                        case 2:
                            lblStaus2Pickup.Text = status;
                            if (lblStaus2Pickup.Text == "OK")
                            {
                                lblStaus2Pickup.BackColor = Color.Green;
                                lblStaus2Pickup.ForeColor = Color.White;
                            }
                            else if (lblStaus2Pickup.Text == "NG")
                            {
                                lblStaus2Pickup.BackColor = Color.Red;
                                lblStaus2Pickup.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus2Pickup.Text = "-";
                                lblStaus2Pickup.BackColor = Color.White;
                                lblStaus2Pickup.ForeColor = Color.Black;
                            }
                            lblStaus2Pickup.Visible = true;
                            break;
                        case 3:
                            lblStaus3Pickup.Text = status;
                            if (lblStaus3Pickup.Text == "OK")
                            {
                                lblStaus3Pickup.BackColor = Color.Green;
                                lblStaus3Pickup.ForeColor = Color.White;
                            }
                            else if (lblStaus3Pickup.Text == "NG")
                            {
                                lblStaus3Pickup.BackColor = Color.Red;
                                lblStaus3Pickup.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus3Pickup.Text = "-";
                                lblStaus3Pickup.BackColor = Color.White;
                                lblStaus3Pickup.ForeColor = Color.Black;
                            }
                            lblStaus3Pickup.Visible = true;
                            break;
                        case 4:
                            lblStaus4Pickup.Text = status;
                            if (lblStaus4Pickup.Text == "OK")
                            {
                                lblStaus4Pickup.BackColor = Color.Green;
                                lblStaus4Pickup.ForeColor = Color.White;
                            }
                            else if (lblStaus4Pickup.Text == "NG")
                            {
                                lblStaus4Pickup.BackColor = Color.Red;
                                lblStaus4Pickup.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus4Pickup.Text = "-";
                                lblStaus4Pickup.BackColor = Color.White;
                                lblStaus4Pickup.ForeColor = Color.Black;
                            }
                            lblStaus4Pickup.Visible = true;
                            break;
                        case 5:
                            lblStaus5Pickup.Text = status;
                            if (lblStaus5Pickup.Text == "OK")
                            {
                                lblStaus5Pickup.BackColor = Color.Green;
                                lblStaus5Pickup.ForeColor = Color.White;
                            }
                            else if (lblStaus5Pickup.Text == "NG")
                            {
                                lblStaus5Pickup.BackColor = Color.Red;
                                lblStaus5Pickup.ForeColor = Color.White;
                            }
                            else
                            {
                                lblStaus5Pickup.Text = "-";
                                lblStaus5Pickup.BackColor = Color.White;
                                lblStaus5Pickup.ForeColor = Color.Black;
                            }
                            lblStaus5Pickup.Visible = true;
                            break;
                    }
                }
            }

            // Rebinding with a new list and then reapplying the style keeps the columns and header
            // texts in place.
            BindingList<DisplayTable> dataListPickup = new BindingList<DisplayTable>(lstTablePickupShow);
            dgPickupKanban.DataSource = dataListPickup;
            this.InitialDataGridPickupKanban();
            if (lstTablePickupShow.Count > 0)
            {
                dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
            }

            dgPickupKanban.Focus();
        }

        /// <summary>
        /// A null value is sent as an empty string, so every declared parameter is always passed
        /// with a value.
        /// </summary>
        private static SqlParameter NewParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? "");
        }

        /// <summary>
        /// Runs sp_get_Inbound_part for one store scan and turns the result into a code: 1 when it
        /// returns any row, 2 when it returns none, and 3 when the connection or query throws. The
        /// caller treats 2 as "Over Stock" and 3 as a connection error, and adds no row for either.
        /// </summary>
        private int CheckInboundScan(String partNo, String kanbanSerialNo, decimal qtyScan, String kanbanCode, String kanbanClass, String remainderClass)
        {
            // Created outside the try so that the catch can still close it after a failed Open or
            // query.
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                String queryStr = "EXEC sp_get_Inbound_part @partNo = @partNo , @serialNo = @serialNo , @qtyScan = @qtyScan , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@partNo", partNo));
                cmd.Parameters.Add(NewParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(NewParameter("@qtyScan", qtyScan));
                cmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));
                adpt.SelectCommand = cmd;
                adpt.Fill(ds);
                DataTable dtable = ds.Tables[0];

                // Only the number of rows matters; no column of the result is read.
                int checkDup = dtable.Rows.Count;

                adpt = null;
                conn.Close();
                conn = null;

                if (checkDup > 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }

            }
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Runs sp_get_kanban_status and turns the first row into a code: 1 when its status column
        /// reads "1", 4 for any other status, 2 when there is no row and 3 on any exception. The
        /// store side accepts only 1, and the first pick-up scan accepts only 4.
        /// </summary>
        private int CheckStatusScan(String kanbanCode, String kanbanClass, String partNo, String kanbanSerialNo, String remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                String queryStr = "EXEC sp_get_kanban_status @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(NewParameter("@partNo", partNo));
                cmd.Parameters.Add(NewParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));
                adpt.SelectCommand = cmd;
                adpt.Fill(ds);
                DataTable dtable = ds.Tables[0];

                adpt = null;
                conn.Close();
                conn = null;

                if (dtable.Rows.Count > 0)
                {
                    // Only the first row is read; a status of 1 and a status of "1" both compare
                    // equal here because the value is compared as text.
                    if (dtable.Rows[0]["status"].ToString() == "1")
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
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Returns the kanban_name of the first row from sp_get_kanban_code, or the strings "2" for
        /// no row and "3" for an exception, so the caller can tell a name from those two results.
        /// </summary>
        private String CheckTypeKanbanScan(String kanbanCode)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                String queryStr = "EXEC sp_get_kanban_code @kanbanCode = @kanbanCode";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                adpt.SelectCommand = cmd;
                adpt.Fill(ds);
                DataTable dtable = ds.Tables[0];

                adpt = null;
                conn.Close();
                conn = null;

                if (dtable.Rows.Count > 0)
                {
                    return dtable.Rows[0]["kanban_name"].ToString();
                }
                else
                {
                    return "2";
                }

            }
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return "3";
            }
        }

        /// <summary>
        /// Handles one scan. It routes the scan to the store or pick-up list, asks for the
        /// quantity, runs the checks and appends the scan as an OK or NG row. The scan is usually
        /// appended as NG before the matching warning is shown; only inbound or database errors and
        /// a bad store quantity leave the lists unchanged.
        /// </summary>
        private void btScanLib_OnScan(string result)
        {
            // A scan is a store scan when both lists are the same length or the last store scan
            // set blFG. Otherwise it is a pick-up scan for the store row still waiting. After a
            // store scan with code "8", "1" or "3", the next scan is a store scan again even
            // though the counts differ.
            if (lstTableStore.Count == lstTablePickup.Count || blFG == true)
            {
                String scanCodeStore = "";
                // The scan must hold exactly six fields separated by "|": kanban code, kanban
                // class, remainder class, part number, quantity and serial number, in that order.
                // Any other count shows "Kanban Format Incorrect".
                String[] arrKanban = result.Split('|');
                String kanbanCode = "";
                String kanbanClass = "";
                String remainderClass = "";
                String partNo = "";
                String kanbanQty = "0";
                String kanbanSerialNo = "";
                int checkStatus = 0;
                String showStatus = "";
                Boolean checkDulicat = false;
                String sumStoreQty = "0";
                int checkStatus_ = 0;
                int dbstatus = 0;

                if (arrKanban.Length == 6)
                {
                    kanbanCode = arrKanban[0] + "";
                    kanbanClass = arrKanban[1] + "";
                    remainderClass = arrKanban[2] + "";
                    partNo = arrKanban[3] + "";
                    kanbanQty = arrKanban[4] + "";
                    kanbanSerialNo = arrKanban[5] + "";
                    scanCodeStore = result;

                    // Codes "8", "1" and "3" set blFG, so no pick-up kanban is expected for this
                    // scan; any other code clears it and the next scan becomes a pick-up scan.
                    if (kanbanCode == "8" || kanbanCode == "1" || kanbanCode == "3")
                    {
                        blFG = true;
                    }
                    else
                    {
                        blFG = false;
                    }

                    // Remainder class "2" sends an empty quantity to the dialog, so the quantity
                    // has to be entered rather than taken from the kanban.
                    if (remainderClass == "2")
                    {
                        kanbanQty = "";
                    }

                    // The scanned quantity is handed over through the static FrmLogin.strQty, and
                    // whatever the dialog leaves there afterwards is used, unless it is null.
                    FrmLogin.strQty = kanbanQty;
                    // While the modal dialog is open the handler is detached and the scanner
                    // disabled, so no scan can reach this handler in the meantime. Removing a new
                    // delegate works because delegates of the same method and instance compare
                    // equal.
                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                    btScanLib.Disable();
                    FrmInputQty frmInputQty = new FrmInputQty(kanbanQty);
                    frmInputQty.ShowDialog();
                    btScanLib = BtScanLib.getInstance();
                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                    btScanLib.Debug = false;
                    btScanLib.Enable();
                    if (FrmLogin.strQty != null)
                    {
                        kanbanQty = FrmLogin.strQty;
                    }

                    try
                    {
                        // Convert.ToDecimal throws on an empty or non-numeric quantity. The catch
                        // at the end of this block then shows "Key Qty Incorrect" and adds no row.
                        dbstatus = CheckInboundScan(partNo, kanbanSerialNo, Convert.ToDecimal(kanbanQty), kanbanCode, kanbanClass, remainderClass);

                        // No inbound row comes back, so the scan is refused as "Over Stock" and
                        // nothing is added to either list.
                        if (dbstatus == 2)
                        {
                            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Disable();
                            FrmWarningLeader frmWarningLeader = new FrmWarningLeader("", "", "Over Stock");
                            frmWarningLeader.ShowDialog();
                            btScanLib = BtScanLib.getInstance();
                            btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                            btScanLib.Debug = false;
                            btScanLib.Enable();

                            if (lstTableStoreShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }
                        else if (dbstatus == 3)
                        {
                            // A failed inbound query also leaves the lists unchanged; only the
                            // message is shown.
                            WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                            warningErr1.ShowDialog();

                            if (lstTableStoreShow.Count > 0)
                            {
                                dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                            }
                            dgStoreKanban.Focus();
                            return;
                        }

                        // The first store scan becomes the reference for all later scans: its
                        // code, part and serial are kept and the row numbering starts at "1".
                        if (lstTableStore.Count == 0)
                        {
                            showStatus = "OK";
                            sysKanbanCodeStore = kanbanCode;
                            sysKanbanPart = partNo;
                            sysKanbanSerial = kanbanSerialNo;
                            sysRow = "1";

                            // A status of 4 or 2 marks the row NG but still adds it, so the
                            // operator sees it in the grid before the matching warning appears; 3
                            // stops before anything is added.
                            checkStatus_ = CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerialNo, remainderClass);
                            if (checkStatus_ == 4 || checkStatus_ == 2)
                            {
                                showStatus = "NG";
                            }
                            else if (checkStatus_ == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // The total starts from this scan's quantity even when the row is NG;
                            // later OK scans rebuild the total from the OK rows only.
                            lblQtyAll.Text = kanbanQty;
                            lstTableStore.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = kanbanSerialNo,
                                qtySerial = kanbanQty,
                                statusSerial = showStatus,
                                kanbanCode = kanbanCode,
                                kanbanClass = kanbanClass,
                                remainderClass = remainderClass,
                                storeKanban = scanCodeStore
                            });
                            // Shows the last page so the new row and its coloured label are
                            // visible before any warning dialog covers the screen.
                            this.SetTableStore(3);

                            if (checkStatus_ == 4)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }
                            else if (checkStatus_ == 2)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // The type label prefers the name from sp_get_kanban_code; when there
                            // is none it falls back to checkTypeKanban for the same code. This
                            // lookup runs only after an OK first scan, because NG first scans
                            // return above it.
                            String checkType = CheckTypeKanbanScan(sysKanbanCodeStore);
                            if (checkType == "2")
                            {
                                lblTypeStore.Text = checkTypeKanban(sysKanbanCodeStore);
                            }
                            else if (checkType == "3")
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }
                            else
                            {
                                lblTypeStore.Text = checkType;
                            }
                        }
                        else
                        {
                            // Later store scans first pass over every stored row, both to spot a
                            // repeated serial and to total the quantities of the OK rows. With OK
                            // rows of 10 and 20 and one NG row of 5, the total is 30.
                            sumStoreQty = "0";
                            foreach (DisplayTable DTStore in lstTableStore)
                            {
                                if (DTStore.serialNo == kanbanSerialNo)
                                {
                                    checkDulicat = true;
                                }

                                if (DTStore.statusSerial == "OK")
                                {
                                    sumStoreQty = (Convert.ToDecimal(sumStoreQty) + Convert.ToDecimal(DTStore.qtySerial)).ToString();
                                }
                            }

                            // The checks run in a fixed order: duplicate serial, part number,
                            // kanban code, then database status. The first one that fails appends
                            // the scan as NG and shows its own warning, so only one warning is
                            // shown per scan.
                            if (checkDulicat == true)
                            {
                                // The shared counter grows even for NG rows, which keeps every
                                // appended row with its own DRow.
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTableStore.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    storeKanban = scanCodeStore
                                });
                                this.SetTableStore(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // The part must equal the part of the first store scan, not of the
                            // previous one.
                            if (partNo != sysKanbanPart)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTableStore.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    storeKanban = scanCodeStore
                                });
                                this.SetTableStore(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("", "", "Different part no.");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // Mixing kanban codes within one outbound is refused; the reference
                            // code comes from the first store scan.
                            if (kanbanCode != sysKanbanCodeStore)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTableStore.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    storeKanban = scanCodeStore
                                });
                                this.SetTableStore(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Different types of", "Kanban", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // The database status check runs last, after all local checks have
                            // passed; codes 4 and 2 become NG rows and 3 adds nothing.
                            checkStatus = CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerialNo, remainderClass);
                            if (checkStatus == 4)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTableStore.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    storeKanban = scanCodeStore
                                });
                                this.SetTableStore(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }
                            else if (checkStatus == 2)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTableStore.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    storeKanban = scanCodeStore
                                });
                                this.SetTableStore(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }
                            else if (checkStatus == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTableStoreShow.Count > 0)
                                {
                                    dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                                }
                                dgStoreKanban.Focus();
                                return;
                            }

                            // Only a scan that passes every check counts towards the total. With
                            // 30 already OK and 5 scanned, lblQtyAll shows 35.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            showStatus = "OK";

                            sumStoreQty = (Convert.ToDecimal(sumStoreQty) + Convert.ToDecimal(kanbanQty)).ToString();
                            lblQtyAll.Text = sumStoreQty;
                            lstTableStore.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = kanbanSerialNo,
                                qtySerial = kanbanQty,
                                statusSerial = showStatus,
                                kanbanCode = kanbanCode,
                                kanbanClass = kanbanClass,
                                remainderClass = remainderClass,
                                storeKanban = scanCodeStore
                            });
                            this.SetTableStore(3);
                        }
                    }
                    catch (FormatException)
                    {
                        // Reached when the quantity, or a stored OK quantity in the total, cannot
                        // be read as a number; no row is added by this scan.
                        WarningErr1 warningErr1 = new WarningErr1("Key Qty Incorrect");
                        warningErr1.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    // A scan without exactly six fields adds nothing; the focus returns to the
                    // last store row.
                    WarningErr1 warningErr1 = new WarningErr1("Kanban Format Incorrect");
                    warningErr1.ShowDialog();

                    if (lstTableStoreShow.Count > 0)
                    {
                        dgStoreKanban.CurrentRowIndex = lstTableStoreShow.Count - 1;
                    }
                    dgStoreKanban.Focus();
                }
            }
            else
            {
                // Pick-up branch: same six fields and the same quantity dialog, but checked
                // against the pick-up list and the store part, with no inbound stock check.
                String scanCode = "";
                String[] arrKanban = result.Split('|');
                String kanbanCode = "";
                String kanbanClass = "";
                String remainderClass = "";
                String partNo = "";
                String kanbanQty = "0";
                String kanbanSerialNo = "";
                int checkStatus = 0;
                String showStatus = "";
                Boolean checkDulicat = false;
                String sumStoreQty = "0";

                if (arrKanban.Length == 6)
                {
                    kanbanCode = arrKanban[0] + "";
                    kanbanClass = arrKanban[1] + "";
                    remainderClass = arrKanban[2] + "";
                    partNo = arrKanban[3] + "";
                    kanbanQty = arrKanban[4] + "";
                    kanbanSerialNo = arrKanban[5] + "";
                    scanCode = result;
                    // As on the store side, remainder class "2" makes the operator enter the
                    // quantity.
                    if (remainderClass == "2")
                    {
                        kanbanQty = "";
                    }

                    FrmLogin.strQty = kanbanQty;
                    btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                    btScanLib.Disable();
                    FrmInputQty frmInputQty = new FrmInputQty(kanbanQty);
                    frmInputQty.ShowDialog();
                    btScanLib = BtScanLib.getInstance();
                    btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                    btScanLib.Debug = false;
                    btScanLib.Enable();
                    if (FrmLogin.strQty != null)
                    {
                        kanbanQty = FrmLogin.strQty;
                    }

                    // An empty quantity becomes "0" here, so the pick-up side never fails on a
                    // blank quantity.
                    if (kanbanQty == "")
                    {
                        kanbanQty = "0";
                    }

                    try
                    {
                        // The first pick-up scan sets the pick-up reference code. Its status rule
                        // is the reverse of the store side: status "1" (code 1) and a missing
                        // kanban (code 2) are NG, and only code 4 is OK. The part is not compared
                        // on this first scan.
                        if (lstTablePickup.Count == 0)
                        {
                            showStatus = "OK";
                            sysKanbanCodePickup = kanbanCode;
                            sysKanbanSerial = kanbanSerialNo;
                            sysRow = "1";

                            checkStatus = CheckStatusScan(kanbanCode, kanbanClass, partNo, kanbanSerialNo, remainderClass);
                            if (checkStatus == 1 || checkStatus == 2)
                            {
                                showStatus = "NG";
                            }
                            else if (checkStatus == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Kept with the full scan text in pickupKanban, which btnConfirm_Click
                            // later sends with its paired store row.
                            lstTablePickup.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = kanbanSerialNo,
                                qtySerial = kanbanQty,
                                statusSerial = showStatus,
                                kanbanCode = kanbanCode,
                                kanbanClass = kanbanClass,
                                remainderClass = remainderClass,
                                pickupKanban = scanCode
                            });
                            this.SetTablePickup(3);

                            // The NG row is already on screen when the warning appears; this
                            // return also skips the type lookup.
                            if (checkStatus == 1)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban status", "doesn't match", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }
                            else if (checkStatus == 2)
                            {
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Kanban Master", "not found", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Same name-or-fallback lookup as the store type, applied to the
                            // pick-up code.
                            String checkType = CheckTypeKanbanScan(sysKanbanCodePickup);
                            if (checkType == "2")
                            {
                                lblTypePickup.Text = checkTypeKanban(sysKanbanCodePickup);
                            }
                            else if (checkType == "3")
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }
                            else
                            {
                                lblTypePickup.Text = checkType;
                            }
                        }
                        else
                        {
                            // Later pick-up scans look for a repeated serial only within the
                            // pick-up list; the total built here is not shown anywhere.
                            sumStoreQty = "0";
                            foreach (DisplayTable DTStore in lstTablePickup)
                            {
                                if (DTStore.serialNo == kanbanSerialNo)
                                {
                                    checkDulicat = true;
                                }

                                if (DTStore.statusSerial == "OK")
                                {
                                    sumStoreQty = (Convert.ToDecimal(sumStoreQty) + Convert.ToDecimal(DTStore.qtySerial)).ToString();
                                }
                            }

                            if (checkDulicat == true)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTablePickup.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    pickupKanban = scanCode
                                });
                                this.SetTablePickup(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Duplicate scans of the", "same serial", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // A pick-up part is compared with the part of the first store scan,
                            // which ties every pick-up to the store kanbans.
                            if (partNo != sysKanbanPart)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTablePickup.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    pickupKanban = scanCode
                                });
                                this.SetTablePickup(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("", "", "Different part no.");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // The code must match the first pick-up scan, not the store code.
                            if (kanbanCode != sysKanbanCodePickup)
                            {
                                sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                                showStatus = "NG";
                                lstTablePickup.Add(new DisplayTable
                                {
                                    Partno = partNo,
                                    DRow = sysRow,
                                    serialNo = kanbanSerialNo,
                                    qtySerial = kanbanQty,
                                    statusSerial = showStatus,
                                    kanbanCode = kanbanCode,
                                    kanbanClass = kanbanClass,
                                    remainderClass = remainderClass,
                                    pickupKanban = scanCode
                                });
                                this.SetTablePickup(3);
                                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Disable();
                                FrmWarningLeader frmWarningLeader = new FrmWarningLeader("Different types of", "Kanban", "");
                                frmWarningLeader.ShowDialog();
                                btScanLib = BtScanLib.getInstance();
                                btScanLib.OnScan += new ScanEventHandler(btScanLib_OnScan);
                                btScanLib.Debug = false;
                                btScanLib.Enable();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Later pick-up scans that pass the local checks are added as OK
                            // without a database status lookup.
                            sysRow = (Convert.ToInt32(sysRow) + 1).ToString();
                            showStatus = "OK";

                            // A quantity that is not a number throws here and ends in the catch
                            // below, so this scan adds no row and shows no message.
                            sumStoreQty = (Convert.ToDecimal(sumStoreQty) + Convert.ToDecimal(kanbanQty)).ToString();
                            lstTablePickup.Add(new DisplayTable
                            {
                                Partno = partNo,
                                DRow = sysRow,
                                serialNo = kanbanSerialNo,
                                qtySerial = kanbanQty,
                                statusSerial = showStatus,
                                kanbanCode = kanbanCode,
                                kanbanClass = kanbanClass,
                                remainderClass = remainderClass,
                                pickupKanban = scanCode
                            });
                            this.SetTablePickup(3);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    WarningErr1 warningErr1 = new WarningErr1("Kanban Format Incorrect");
                    warningErr1.ShowDialog();

                    if (lstTablePickupShow.Count > 0)
                    {
                        dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                    }
                    dgPickupKanban.Focus();
                }
            }
        }

        /// <summary>
        /// Builds the five columns of the store grid. The table style is linked to the bound list
        /// by the name of the BindingList&lt;DisplayTable&gt; type, so it only takes effect while
        /// the grid is bound to that list type.
        /// </summary>
        private void InitialDataGridStoreKanban()
        {
            Int32 dgwPixelWidth = 445;

            this.dgStoreKanban.ColumnHeadersVisible = true;
            this.dgStoreKanban.RowHeadersVisible = false;
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The DataGrid picks a table style whose MappingName equals the name of the bound
            // list's type; binding any other list type would bring back the default columns.
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;
            // #
            DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
            // Widths are a share of 445 pixels plus 5, with integer division: 445*7/100 = 31,
            // giving 36. The five columns come to 36, 71, 49, 45 and 40, a total of 241.
            col1.Width = 5 + (dgwPixelWidth * 7 / 100);
            col1.MappingName = "DRow";
            col1.HeaderText = "#";
            ts1.GridColumnStyles.Add(col1);
            // Part no
            DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
            col2.Width = 5 + (dgwPixelWidth * 15 / 100);
            col2.MappingName = "Partno";
            col2.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(col2);
            // Serial
            DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
            col3.Width = 5 + (dgwPixelWidth * 10 / 100);
            col3.MappingName = "serialNo";
            col3.HeaderText = "Serial";
            ts1.GridColumnStyles.Add(col3);
            // Qty
            DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
            col4.Width = 5 + (dgwPixelWidth * 9 / 100);
            col4.MappingName = "qtySerial";
            col4.HeaderText = "Qty";
            ts1.GridColumnStyles.Add(col4);
            // Status
            DataGridTextBoxColumn col5 = new DataGridTextBoxColumn();
            col5.Width = 5 + (dgwPixelWidth * 8 / 100);
            col5.MappingName = "statusSerial";
            col5.HeaderText = "Status";
            ts1.GridColumnStyles.Add(col5);

            dgStoreKanban.TableStyles.Clear();
            dgStoreKanban.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Same column layout and widths as the store grid, applied to the pick-up grid.
        /// </summary>
        private void InitialDataGridPickupKanban()
        {
            Int32 dgwPixelWidth = 445;

            this.dgPickupKanban.ColumnHeadersVisible = true;
            this.dgPickupKanban.RowHeadersVisible = false;
            DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = new BindingList<DisplayTable>().GetType().Name;
            // #
            DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
            col1.Width = 5 + (dgwPixelWidth * 7 / 100);
            col1.MappingName = "DRow";
            col1.HeaderText = "#";
            ts1.GridColumnStyles.Add(col1);
            // Part no
            DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
            col2.Width = 5 + (dgwPixelWidth * 15 / 100);
            col2.MappingName = "Partno";
            col2.HeaderText = "Part no";
            ts1.GridColumnStyles.Add(col2);
            // Serial
            DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
            col3.Width = 5 + (dgwPixelWidth * 10 / 100);
            col3.MappingName = "serialNo";
            col3.HeaderText = "Serial";
            ts1.GridColumnStyles.Add(col3);
            // Qty
            DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
            col4.Width = 5 + (dgwPixelWidth * 9 / 100);
            col4.MappingName = "qtySerial";
            col4.HeaderText = "Qty";
            ts1.GridColumnStyles.Add(col4);
            // Status
            DataGridTextBoxColumn col5 = new DataGridTextBoxColumn();
            col5.Width = 5 + (dgwPixelWidth * 8 / 100);
            col5.MappingName = "statusSerial";
            col5.HeaderText = "Status";
            ts1.GridColumnStyles.Add(col5);

            dgPickupKanban.TableStyles.Clear();
            dgPickupKanban.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Detaches and disables the scanner before leaving, so the scanner singleton stops
        /// delivering scans to this closed form. Then the outbound menu instance is shown again.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
            btScanLib.Disable();
            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            this.Close();
        }

        /// <summary>
        /// The key code's enum name is compared as text, so F1 to F4 run Back, Delete, All Delete
        /// and Confirm, matching the labels under the buttons; every other key is ignored.
        /// </summary>
        private void FrmStoreOutbound_KeyDown(object sender, KeyEventArgs e)
        {
            String resultString = e.KeyCode + "";
            switch (resultString)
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
        /// Deletes the selected row from whichever list was scanned last, renumbers what is left
        /// and redraws that grid. The store list is used when it has more rows than the pick-up
        /// list; otherwise the pick-up list is used, and an empty pick-up list makes this do
        /// nothing.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int confirmRowEdit;
            // The store list is longer only while a store row waits for its pick-up or after
            // FG-type store scans, so the most recent scan is the one offered for removal.
            if (lstTableStore.Count > lstTablePickup.Count)
            {
                // With no current cell the grid reports -1, which is replaced by the last row on
                // the page.
                confirmRowEdit = dgStoreKanban.CurrentCell.RowNumber;

                if (confirmRowEdit == -1)
                {
                    confirmRowEdit = lstTableStoreShow.Count - 1;
                }
                // The grid's first column holds the row's position in the full list, counted from
                // 1, so # 7 removes index 6 of lstTableStore even when row 7 is on the second
                // page.
                lstTableStore.RemoveAt(Convert.ToInt32(dgStoreKanban[confirmRowEdit, 0] + "") - 1);

                if (lstTableStore.Count == 0)
                {
                    lblTypeStore.Text = string.Empty;
                }

                // Each remaining row is copied with a new DRow from 1 upwards, then the list is
                // rebuilt from the copies, so the stored numbers close the gap left by the deleted
                // row.
                int Row = 1;
                lstTableStoreTemp.Clear();
                foreach (DisplayTable item in lstTableStore)
                {
                    lstTableStoreTemp.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Row + "",
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        storeKanban = item.storeKanban
                    });
                    Row++;
                }

                lstTableStore.Clear();
                foreach (DisplayTable titem in lstTableStoreTemp)
                {
                    lstTableStore.Add(new DisplayTable
                    {
                        Partno = titem.Partno,
                        DRow = titem.DRow,
                        serialNo = titem.serialNo,
                        qtySerial = titem.qtySerial,
                        statusSerial = titem.statusSerial,
                        kanbanCode = titem.kanbanCode,
                        kanbanClass = titem.kanbanClass,
                        remainderClass = titem.remainderClass,
                        storeKanban = titem.storeKanban
                    });
                }

                // When both lists are empty the screen is reset just like All Delete, clearing the
                // reference code, part and row counter, so the next scan starts a fresh outbound.
                if (lstTableStore.Count == 0 && lstTablePickup.Count == 0)
                {
                    lstTableStore.Clear();
                    this.SetTableStore(0);

                    lstTablePickup.Clear();
                    this.SetTablePickup(0);

                    lblQtyAll.Text = string.Empty;
                    lblTypeStore.Text = string.Empty;
                    lblTypePickup.Text = string.Empty;

                    sysKanbanPart = "";
                    sysKanbanCodeStore = "";
                    sysKanbanCodePickup = "";
                    sysKanbanSerial = "";
                    sysRow = "";
                }
                else
                {
                    // Otherwise the store grid is redrawn on its last page, which the step-back in
                    // SetTableStore keeps inside the shorter list.
                    this.SetTableStore(3);
                }
            }
            else
            {
                if (lstTablePickup.Count == 0)
                {
                    return;
                }

                // Same position lookup as the store side: the # shown in the pick-up grid is the
                // index in lstTablePickup plus one.
                confirmRowEdit = dgPickupKanban.CurrentCell.RowNumber;

                if (confirmRowEdit == -1)
                {
                    confirmRowEdit = lstTablePickupShow.Count - 1;
                }
                lstTablePickup.RemoveAt(Convert.ToInt32(dgPickupKanban[confirmRowEdit, 0] + "") - 1);

                int Row = 1;
                lstTablePickupTemp.Clear();
                foreach (DisplayTable item in lstTablePickup)
                {
                    lstTablePickupTemp.Add(new DisplayTable
                    {
                        Partno = item.Partno,
                        DRow = Row + "",
                        serialNo = item.serialNo,
                        qtySerial = item.qtySerial,
                        statusSerial = item.statusSerial,
                        kanbanCode = item.kanbanCode,
                        kanbanClass = item.kanbanClass,
                        remainderClass = item.remainderClass,
                        pickupKanban = item.pickupKanban
                    });
                    Row++;
                }

                lstTablePickup.Clear();
                foreach (DisplayTable titem in lstTablePickupTemp)
                {
                    lstTablePickup.Add(new DisplayTable
                    {
                        Partno = titem.Partno,
                        DRow = titem.DRow,
                        serialNo = titem.serialNo,
                        qtySerial = titem.qtySerial,
                        statusSerial = titem.statusSerial,
                        kanbanCode = titem.kanbanCode,
                        kanbanClass = titem.kanbanClass,
                        remainderClass = titem.remainderClass,
                        pickupKanban = titem.pickupKanban
                    });
                }

                if (lstTablePickup.Count == 0)
                {
                    lblTypePickup.Text = string.Empty;
                }

                // The pick-up grid is redrawn even when this empties the list, which hides its
                // labels and paging.
                this.SetTablePickup(3);
            }
        }

        /// <summary>
        /// Empties both lists and grids, clears the three labels and forgets every reference value,
        /// so the next scan is treated as the first store scan.
        /// </summary>
        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            lstTableStore.Clear();
            this.SetTableStore(0);

            lstTablePickup.Clear();
            this.SetTablePickup(0);

            lblQtyAll.Text = string.Empty;
            lblTypeStore.Text = string.Empty;
            lblTypePickup.Text = string.Empty;

            sysKanbanPart = "";
            sysKanbanCodeStore = "";
            sysKanbanCodePickup = "";
            sysKanbanSerial = "";
            sysRow = "";
        }

        /// <summary>
        /// Checks the lists and writes them. It needs at least one store row, no NG row in either
        /// list, and, when pick-ups exist, a pick-up for every store row. Each written row leaves
        /// its list; after the last write a completion message is shown and the form closes back to
        /// the menu.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Nothing has been scanned on the store side, so there is nothing to write.
            if (lstTableStore.Count == 0)
            {
                WarningErr1 warningErr1 = new WarningErr1("Empty Data ");
                warningErr1.ShowDialog();

                if (lstTablePickupShow.Count > 0)
                {
                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                }
                dgPickupKanban.Focus();
                return;
            }
            else
            {
                if (lstTableStore.Count > 0)
                {
                    // One NG row anywhere blocks the whole confirm; the operator has to delete it
                    // first.
                    foreach (DisplayTable DTStore in lstTableStore)
                    {
                        if (DTStore.statusSerial == "NG")
                        {
                            WarningErr1 warningErr1 = new WarningErr1("NG Data ");
                            warningErr1.ShowDialog();

                            if (lstTablePickupShow.Count > 0)
                            {
                                dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                            }
                            dgPickupKanban.Focus();
                            return;
                        }
                    }
                }

                if (lstTablePickup.Count > 0)
                {
                    foreach (DisplayTable DTStore in lstTablePickup)
                    {
                        if (DTStore.statusSerial == "NG")
                        {
                            WarningErr1 warningErr1 = new WarningErr1("NG Data ");
                            warningErr1.ShowDialog();

                            if (lstTablePickupShow.Count > 0)
                            {
                                dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                            }
                            dgPickupKanban.Focus();
                            return;
                        }
                    }
                }

                // A store kanban that needs a pick-up kanban cannot go out without it, so an
                // unpaired store row stops the confirm before anything is written.
                if (lstTablePickup.Count > 0 && lstTableStore.Count > lstTablePickup.Count)
                {
                    WarningErr1 warningErr1 = new WarningErr1("Empty Data ");
                    warningErr1.ShowDialog();

                    if (lstTablePickupShow.Count > 0)
                    {
                        dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                    }
                    dgPickupKanban.Focus();
                    return;
                }

                // Pick-up row i is written with store row x. A fully written pair leaves both
                // lists, so x stays on the first store row, and a confirm after a failed call
                // writes only the pairs still listed.
                int x = 0;
                if (lstTablePickup.Count > 0)
                {
                    // Iterates over a copy because rows are removed from lstTablePickup inside the
                    // loop.
                    foreach (DisplayTable DTStore in lstTablePickup.ToArray())
                    {
                        if (DTStore.statusSerial == "OK" && lstTableStore[x].statusSerial == "OK")
                        {
                            // Each pair gets three writes in order: the paired store and pick-up
                            // record, the outbound record for the store row, then the store kanban
                            // status update. Each call opens its own connection, and a failed call
                            // stops the loop at once with a connection message.
                            int checkStorgeOuboundScan = InsertStoreOutbound(lstTableStore[x].storeKanban, lstTableStore[x].Partno, lstTableStore[x].serialNo, lstTableStore[x].qtySerial, lstTableStore[x].statusSerial, DTStore.pickupKanban, DTStore.Partno, DTStore.serialNo, DTStore.qtySerial, DTStore.statusSerial);

                            if (checkStorgeOuboundScan == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // The outbound record carries only the store row's fields; the pick-up
                            // row goes only into the paired record above.
                            int checkOuboundScan = InsertOutbound(lstTableStore[x].Partno, lstTableStore[x].serialNo, lstTableStore[x].qtySerial, lstTableStore[x].kanbanCode, lstTableStore[x].kanbanClass, lstTableStore[x].remainderClass);

                            if (checkOuboundScan == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Status 0 is written for the store kanban together with the logged-in
                            // user name.
                            int checkOutboundStatus = UpdateStatusKanban(lstTableStore[x].kanbanCode, lstTableStore[x].kanbanClass, lstTableStore[x].Partno, lstTableStore[x].serialNo, 0, lstTableStore[x].remainderClass);

                            if (checkOutboundStatus == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Removing the written store row at x moves the next store row to x,
                            // which is how the pairs stay aligned; both grids are then redrawn.
                            lstTableStore.RemoveAt(x);
                            lstTablePickup.Remove(DTStore);
                            this.SetTableStore(3);
                            this.SetTablePickup(3);
                        }
                    }
                }
                else
                {
                    // With no pick-up kanbans, such as for FG, material or molding FG codes, each
                    // OK store row gets only the outbound record and the status update; a
                    // written row leaves the list.
                    foreach (DisplayTable DTStore in lstTableStore.ToArray())
                    {
                        // Rows that are not OK are skipped, but the NG check above already refused
                        // any list that contains one.
                        if (DTStore.statusSerial == "OK")
                        {
                            int checkOuboundScan = InsertOutbound(DTStore.Partno, DTStore.serialNo, DTStore.qtySerial, DTStore.kanbanCode, DTStore.kanbanClass, DTStore.remainderClass);

                            if (checkOuboundScan == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            int checkOutboundStatus = UpdateStatusKanban(DTStore.kanbanCode, DTStore.kanbanClass, DTStore.Partno, DTStore.serialNo, 0, DTStore.remainderClass);

                            if (checkOutboundStatus == 3)
                            {
                                WarningErr1 warningErr1 = new WarningErr1("Error Database Connection ");
                                warningErr1.ShowDialog();

                                if (lstTablePickupShow.Count > 0)
                                {
                                    dgPickupKanban.CurrentRowIndex = lstTablePickupShow.Count - 1;
                                }
                                dgPickupKanban.Focus();
                                return;
                            }

                            // Removed from the live list while the loop walks the copy made by
                            // ToArray.
                            lstTableStore.Remove(DTStore);
                            this.SetTableStore(3);
                        }
                    }
                }

                // Reached only when every write succeeded; the scanner is released before going
                // back to the menu, as in Back.
                WarningErr2 warningErr2 = new WarningErr2("Data registration", "completed", "Green");
                warningErr2.ShowDialog();
                btScanLib.OnScan -= new ScanEventHandler(btScanLib_OnScan);
                btScanLib.Disable();
                FrmOutboundMenu._Form_OutboundMenuInstance.Show();
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Runs sp_update_status_kanban_HT with the given status and the logged-in user name. It
        /// returns 1 when the call finishes and 3 on any exception; the procedure's own result is
        /// not read.
        /// </summary>
        private int UpdateStatusKanban(String kanbanCode, String kanbanClass, String partNo, String kanbanSerialNo, int status, String remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                tableList = new List<List<string>>();
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                String queryStr = "EXEC sp_update_status_kanban_HT @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @partNo = @partNo , @serialNo = @serialNo , @userId = @userId , @status = @status , @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(NewParameter("@partNo", partNo));
                cmd.Parameters.Add(NewParameter("@serialNo", kanbanSerialNo));
                cmd.Parameters.Add(NewParameter("@userId", FrmLogin._Form_LoginInstance.userName));
                cmd.Parameters.Add(NewParameter("@status", status));
                cmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));

                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;

                return 1;

            }
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Writes one store row and its pick-up row in a single sp_insert_Store_Outbound call with
        /// the logged-in user; returns 1 on success and 3 on any exception.
        /// </summary>
        private int InsertStoreOutbound(String storeKanban, String storePartNo, String storeSerial,
                                        String storeQuantity, String storeStatus, String pickupKanban, String pickupPartNo, String pickupSerial,
                                        String pickupQuantity, String pickupStatus)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                // The conversions sit inside the try, so a quantity that is not a number also
                // returns 3, and the caller shows it as a database connection error.
                decimal tempStoreQty = Convert.ToDecimal(storeQuantity);
                decimal tempPickupQty = Convert.ToDecimal(pickupQuantity);

                String queryStr = "EXEC sp_insert_Store_Outbound @store_kanban = @store_kanban , @store_parts_no = @store_parts_no , @store_serial_no = @store_serial_no , @store_qty = @store_qty , @store_status = @store_status , @pickup_kanban = @pickup_kanban , @pickup_parts_no = @pickup_parts_no , @pickup_serial_no = @pickup_serial_no , @pickup_qty = @pickup_qty , @pickup_status = @pickup_status , @userId = @userId";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@store_kanban", storeKanban));
                cmd.Parameters.Add(NewParameter("@store_parts_no", storePartNo));
                cmd.Parameters.Add(NewParameter("@store_serial_no", storeSerial));
                cmd.Parameters.Add(NewParameter("@store_qty", tempStoreQty));
                cmd.Parameters.Add(NewParameter("@store_status", storeStatus));
                cmd.Parameters.Add(NewParameter("@pickup_kanban", pickupKanban));
                cmd.Parameters.Add(NewParameter("@pickup_parts_no", pickupPartNo));
                cmd.Parameters.Add(NewParameter("@pickup_serial_no", pickupSerial));
                cmd.Parameters.Add(NewParameter("@pickup_qty", tempPickupQty));
                cmd.Parameters.Add(NewParameter("@pickup_status", pickupStatus));
                cmd.Parameters.Add(NewParameter("@userId", FrmLogin._Form_LoginInstance.userName));

                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;

                return 1;

            }
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Writes one outbound record through sp_insert_Outbound; returns 1 on success and 3 on any
        /// exception, including a quantity that cannot be converted.
        /// </summary>
        private int InsertOutbound(String partNo, String serial, String quantity, String kanbanCode, String kanbanClass, String remainderClass)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter adpt = new SqlDataAdapter();
                DataSet ds = new DataSet();

                // Converting before opening the connection means a bad quantity fails without
                // touching the database.
                decimal tempQty = Convert.ToDecimal(quantity);

                String queryStr = "EXEC sp_insert_Outbound @partNo = @partNo , @serial = @serial , @qtySerial = @qtySerial , @userId = @userId , @kanbanCode = @kanbanCode , @kanbanClass = @kanbanClass , @remainderClass = @remainderClass";

                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = queryStr;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(NewParameter("@partNo", partNo));
                cmd.Parameters.Add(NewParameter("@serial", serial));
                cmd.Parameters.Add(NewParameter("@qtySerial", tempQty));
                cmd.Parameters.Add(NewParameter("@userId", FrmLogin._Form_LoginInstance.userName));
                cmd.Parameters.Add(NewParameter("@kanbanCode", kanbanCode));
                cmd.Parameters.Add(NewParameter("@kanbanClass", kanbanClass));
                cmd.Parameters.Add(NewParameter("@remainderClass", remainderClass));

                cmd.ExecuteNonQuery();

                conn.Close();
                conn = null;

                return 1;

            }
            catch (Exception e)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                return 3;
            }
        }

        /// <summary>
        /// Moves the window forward one page without checking the end here; SetTableStore steps it
        /// back when it passes the last row. With 7 rows, Next at 5 to 9 tries 10 to 14 and lands
        /// on 5 to 9 again.
        /// </summary>
        private void btnNextPageStore_Click(object sender, EventArgs e)
        {
            RowStartStore = RowStartStore + 5;
            RowEndStore = RowEndStore + 5;
            this.SetTableStore(1);
        }

        /// <summary>
        /// Moves back one page and pins the window at 0 to 4, so Back on the first page stays
        /// there.
        /// </summary>
        private void btnBackPageStore_Click(object sender, EventArgs e)
        {
            RowStartStore = RowStartStore - 5;
            RowEndStore = RowEndStore - 5;
            if (RowStartStore < 0)
            {
                RowStartStore = 0;
                RowEndStore = 4;
            }
            this.SetTableStore(1);
        }

        /// <summary>
        /// Forward paging for the pick-up grid; SetTablePickup undoes a step past the last row, as
        /// on the store side.
        /// </summary>
        private void btnNextPagePickup_Click(object sender, EventArgs e)
        {
            RowStartPickup = RowStartPickup + 5;
            RowEndPickup = RowEndPickup + 5;
            this.SetTablePickup(1);
        }

        /// <summary>
        /// Backward paging for the pick-up grid, pinned at rows 0 to 4.
        /// </summary>
        private void btnBackPagePickup_Click(object sender, EventArgs e)
        {
            RowStartPickup = RowStartPickup - 5;
            RowEndPickup = RowEndPickup - 5;
            if (RowStartPickup < 0)
            {
                RowStartPickup = 0;
                RowEndPickup = 4;
            }
            this.SetTablePickup(1);
        }
    }
}
