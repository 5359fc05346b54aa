namespace LanveLin
{
    partial class FrmProductionOutbound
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
            this.label2 = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAllDelete = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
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
            this.label1.Text = "Production Outbound";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(21, 57);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(320, 32);
            this.lblUser.Text = "User :";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(312, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 26);
            this.label2.Text = "Qty";
            // 
            // txtLine
            // 
            this.txtLine.BackColor = System.Drawing.Color.White;
            this.txtLine.Enabled = false;
            this.txtLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.txtLine.Location = new System.Drawing.Point(80, 95);
            this.txtLine.Name = "txtLine";
            this.txtLine.ReadOnly = true;
            this.txtLine.Size = new System.Drawing.Size(226, 28);
            this.txtLine.TabIndex = 22;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(21, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 26);
            this.label3.Text = "Line";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dataGrid1.Location = new System.Drawing.Point(11, 144);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(451, 363);
            this.dataGrid1.TabIndex = 59;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(250, 555);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 31);
            this.label8.Text = "[F3]";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAllDelete
            // 
            this.btnAllDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnAllDelete.Location = new System.Drawing.Point(250, 513);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new System.Drawing.Size(99, 41);
            this.btnAllDelete.TabIndex = 70;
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
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnDelete.Location = new System.Drawing.Point(132, 513);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(99, 41);
            this.btnDelete.TabIndex = 69;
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
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(14, 555);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 31);
            this.label7.Text = "[F1]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnConfirm.Location = new System.Drawing.Point(368, 513);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(96, 41);
            this.btnConfirm.TabIndex = 68;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(14, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 66;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblQtyAll
            // 
            this.lblQtyAll.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblQtyAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblQtyAll.Location = new System.Drawing.Point(355, 97);
            this.lblQtyAll.Name = "lblQtyAll";
            this.lblQtyAll.Size = new System.Drawing.Size(109, 26);
            this.lblQtyAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPage.Location = new System.Drawing.Point(415, 57);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(48, 29);
            this.btnNextPage.TabIndex = 84;
            this.btnNextPage.Text = ">";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnBackPage
            // 
            this.btnBackPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBackPage.Location = new System.Drawing.Point(347, 57);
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
            this.lblStaus10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStaus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmProductionOutbound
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
            this.Controls.Add(this.txtLine);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmProductionOutbound";
            this.Load += new System.EventHandler(this.FrmProductionOutbound_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmProductionOutbound_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAllDelete;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblQtyAll;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.Button btnBackPage;
        private System.Windows.Forms.Label lblStaus10;
        private System.Windows.Forms.Label lblStaus9;
        private System.Windows.Forms.Label lblStaus8;
        private System.Windows.Forms.Label lblStaus7;
        private System.Windows.Forms.Label lblStaus6;
        private System.Windows.Forms.Label lblStaus5;
        private System.Windows.Forms.Label lblStaus4;
        private System.Windows.Forms.Label lblStaus3;
        private System.Windows.Forms.Label lblStaus2;
        private System.Windows.Forms.Label lblStaus1;
    }
}
