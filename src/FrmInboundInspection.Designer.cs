namespace LanveLin
{
    partial class FrmInboundInspection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPartNo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ckbExceptComplete = new System.Windows.Forms.CheckBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnMenu = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblStaus1 = new System.Windows.Forms.Label();
            this.lblStaus2 = new System.Windows.Forms.Label();
            this.lblStaus3 = new System.Windows.Forms.Label();
            this.lblStaus4 = new System.Windows.Forms.Label();
            this.lblStaus5 = new System.Windows.Forms.Label();
            this.lblStaus6 = new System.Windows.Forms.Label();
            this.lblStaus7 = new System.Windows.Forms.Label();
            this.lblStaus8 = new System.Windows.Forms.Label();
            this.btnBackPage = new System.Windows.Forms.Button();
            this.btnNextPage = new System.Windows.Forms.Button();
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
            this.label1.Text = "Inbound Inspection";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(16, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(307, 36);
            this.lblUser.Text = "User :";
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.CustomFormat = "dd/MM/yyyy";
            this.dtpDateFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dtpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateFrom.Location = new System.Drawing.Point(76, 104);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.dtpDateFrom.Size = new System.Drawing.Size(158, 29);
            this.dtpDateFrom.TabIndex = 4;
            this.dtpDateFrom.ValueChanged += new System.EventHandler(this.dtpDateFrom_ValueChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(16, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 41);
            this.label2.Text = "Date\r\nFrom";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(242, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 41);
            this.label3.Text = "Date\r\nTo";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.CustomFormat = "dd/MM/yyyy";
            this.dtpDateTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dtpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTo.Location = new System.Drawing.Point(298, 104);
            this.dtpDateTo.Name = "dtpDateTo";
            this.dtpDateTo.Size = new System.Drawing.Size(158, 29);
            this.dtpDateTo.TabIndex = 9;
            this.dtpDateTo.ValueChanged += new System.EventHandler(this.dtpDateTo_ValueChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(16, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 26);
            this.label4.Text = "Part No.";
            // 
            // cmbPartNo
            // 
            this.cmbPartNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.cmbPartNo.Location = new System.Drawing.Point(92, 156);
            this.cmbPartNo.Name = "cmbPartNo";
            this.cmbPartNo.Size = new System.Drawing.Size(245, 31);
            this.cmbPartNo.TabIndex = 15;
            this.cmbPartNo.SelectedIndexChanged += new System.EventHandler(this.cmbPartNo_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(340, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 41);
            this.label5.Text = "Except\r\ncomplete";
            // 
            // ckbExceptComplete
            // 
            this.ckbExceptComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.ckbExceptComplete.Location = new System.Drawing.Point(429, 156);
            this.ckbExceptComplete.Name = "ckbExceptComplete";
            this.ckbExceptComplete.Size = new System.Drawing.Size(46, 36);
            this.ckbExceptComplete.TabIndex = 18;
            this.ckbExceptComplete.CheckStateChanged += new System.EventHandler(this.ckbExceptComplete_CheckStateChanged);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(16, 209);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(445, 295);
            this.dataGrid1.TabIndex = 19;
            this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
            this.dataGrid1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid1_Paint);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(362, 555);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 31);
            this.label6.Text = "[F4]";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(16, 555);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 31);
            this.label7.Text = "[F1]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMenu
            // 
            this.btnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenu.Location = new System.Drawing.Point(362, 513);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(99, 41);
            this.btnMenu.TabIndex = 35;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(16, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 34;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblStaus1
            // 
            this.lblStaus1.BackColor = System.Drawing.Color.White;
            this.lblStaus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus1.ForeColor = System.Drawing.Color.Black;
            this.lblStaus1.Location = new System.Drawing.Point(393, 243);
            this.lblStaus1.Name = "lblStaus1";
            this.lblStaus1.Size = new System.Drawing.Size(60, 27);
            this.lblStaus1.Text = "-";
            this.lblStaus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus2
            // 
            this.lblStaus2.BackColor = System.Drawing.Color.White;
            this.lblStaus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus2.ForeColor = System.Drawing.Color.Black;
            this.lblStaus2.Location = new System.Drawing.Point(393, 275);
            this.lblStaus2.Name = "lblStaus2";
            this.lblStaus2.Size = new System.Drawing.Size(60, 27);
            this.lblStaus2.Text = "-";
            this.lblStaus2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus3
            // 
            this.lblStaus3.BackColor = System.Drawing.Color.White;
            this.lblStaus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus3.ForeColor = System.Drawing.Color.Black;
            this.lblStaus3.Location = new System.Drawing.Point(393, 307);
            this.lblStaus3.Name = "lblStaus3";
            this.lblStaus3.Size = new System.Drawing.Size(60, 27);
            this.lblStaus3.Text = "-";
            this.lblStaus3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus4
            // 
            this.lblStaus4.BackColor = System.Drawing.Color.White;
            this.lblStaus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus4.ForeColor = System.Drawing.Color.Black;
            this.lblStaus4.Location = new System.Drawing.Point(393, 339);
            this.lblStaus4.Name = "lblStaus4";
            this.lblStaus4.Size = new System.Drawing.Size(60, 27);
            this.lblStaus4.Text = "-";
            this.lblStaus4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus5
            // 
            this.lblStaus5.BackColor = System.Drawing.Color.White;
            this.lblStaus5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus5.ForeColor = System.Drawing.Color.Black;
            this.lblStaus5.Location = new System.Drawing.Point(393, 371);
            this.lblStaus5.Name = "lblStaus5";
            this.lblStaus5.Size = new System.Drawing.Size(60, 27);
            this.lblStaus5.Text = "-";
            this.lblStaus5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus6
            // 
            this.lblStaus6.BackColor = System.Drawing.Color.White;
            this.lblStaus6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus6.ForeColor = System.Drawing.Color.Black;
            this.lblStaus6.Location = new System.Drawing.Point(393, 403);
            this.lblStaus6.Name = "lblStaus6";
            this.lblStaus6.Size = new System.Drawing.Size(60, 27);
            this.lblStaus6.Text = "-";
            this.lblStaus6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus7
            // 
            this.lblStaus7.BackColor = System.Drawing.Color.White;
            this.lblStaus7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus7.ForeColor = System.Drawing.Color.Black;
            this.lblStaus7.Location = new System.Drawing.Point(393, 435);
            this.lblStaus7.Name = "lblStaus7";
            this.lblStaus7.Size = new System.Drawing.Size(60, 27);
            this.lblStaus7.Text = "-";
            this.lblStaus7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStaus8
            // 
            this.lblStaus8.BackColor = System.Drawing.Color.White;
            this.lblStaus8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.lblStaus8.ForeColor = System.Drawing.Color.Black;
            this.lblStaus8.Location = new System.Drawing.Point(393, 467);
            this.lblStaus8.Name = "lblStaus8";
            this.lblStaus8.Size = new System.Drawing.Size(60, 27);
            this.lblStaus8.Text = "-";
            this.lblStaus8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBackPage
            // 
            this.btnBackPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBackPage.Location = new System.Drawing.Point(340, 58);
            this.btnBackPage.Name = "btnBackPage";
            this.btnBackPage.Size = new System.Drawing.Size(49, 29);
            this.btnBackPage.TabIndex = 56;
            this.btnBackPage.Text = "<";
            this.btnBackPage.Click += new System.EventHandler(this.btnBackPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPage.Location = new System.Drawing.Point(408, 58);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(48, 29);
            this.btnNextPage.TabIndex = 57;
            this.btnNextPage.Text = ">";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click_1);
            // 
            // FrmInboundInspection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnBackPage);
            this.Controls.Add(this.lblStaus8);
            this.Controls.Add(this.lblStaus7);
            this.Controls.Add(this.lblStaus6);
            this.Controls.Add(this.lblStaus5);
            this.Controls.Add(this.lblStaus4);
            this.Controls.Add(this.lblStaus3);
            this.Controls.Add(this.lblStaus2);
            this.Controls.Add(this.lblStaus1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnMenu);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.ckbExceptComplete);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbPartNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpDateTo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDateFrom);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmInboundInspection";
            this.Load += new System.EventHandler(this.FrmInboundInspection_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInboundInspection_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.DateTimePicker dtpDateFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpDateTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbPartNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ckbExceptComplete;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblStaus1;
        private System.Windows.Forms.Label lblStaus2;
        private System.Windows.Forms.Label lblStaus3;
        private System.Windows.Forms.Label lblStaus4;
        private System.Windows.Forms.Label lblStaus5;
        private System.Windows.Forms.Label lblStaus6;
        private System.Windows.Forms.Label lblStaus7;
        private System.Windows.Forms.Label lblStaus8;
        private System.Windows.Forms.Button btnBackPage;
        private System.Windows.Forms.Button btnNextPage;
    }
}
