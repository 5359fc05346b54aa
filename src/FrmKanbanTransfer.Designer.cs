namespace LanveLin
{
    partial class FrmKanbanTransfer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAllDelete = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.dgNormalKanban = new System.Windows.Forms.DataGrid();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dgTemplaryKanban = new System.Windows.Forms.DataGrid();
            this.lblQtyAll = new System.Windows.Forms.Label();
            this.lblTypeTemplary = new System.Windows.Forms.Label();
            this.lblTypeNormal = new System.Windows.Forms.Label();
            this.lblStaus5Templary = new System.Windows.Forms.Label();
            this.lblStaus4Templary = new System.Windows.Forms.Label();
            this.lblStaus3Templary = new System.Windows.Forms.Label();
            this.lblStaus2Templary = new System.Windows.Forms.Label();
            this.lblStaus1Templary = new System.Windows.Forms.Label();
            this.lblStaus5Normal = new System.Windows.Forms.Label();
            this.lblStaus4Normal = new System.Windows.Forms.Label();
            this.lblStaus3Normal = new System.Windows.Forms.Label();
            this.lblStaus2Normal = new System.Windows.Forms.Label();
            this.lblStaus1Normal = new System.Windows.Forms.Label();
            this.btnNextPageTemplary = new System.Windows.Forms.Button();
            this.btnBackPageTemplary = new System.Windows.Forms.Button();
            this.btnNextPageNormal = new System.Windows.Forms.Button();
            this.btnBackPageNormal = new System.Windows.Forms.Button();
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
            this.label1.Text = "Kanban Transfer";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(12, 54);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(254, 32);
            this.lblUser.Text = "User :";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(287, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 26);
            this.label2.Text = "Qty";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(270, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 26);
            this.label4.Text = "Type";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(12, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 26);
            this.label3.Text = "Templary Kanban";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(250, 572);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 31);
            this.label8.Text = "[F3]";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnAllDelete
            // 
            this.btnAllDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnAllDelete.Location = new System.Drawing.Point(249, 530);
            this.btnAllDelete.Name = "btnAllDelete";
            this.btnAllDelete.Size = new System.Drawing.Size(99, 41);
            this.btnAllDelete.TabIndex = 86;
            this.btnAllDelete.Text = "All Delete";
            this.btnAllDelete.Click += new System.EventHandler(this.btnAllDelete_Click);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(132, 572);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 31);
            this.label7.Text = "[F2]";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnDelete.Location = new System.Drawing.Point(132, 530);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(99, 41);
            this.btnDelete.TabIndex = 85;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(368, 572);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 31);
            this.label9.Text = "[F4]";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(14, 572);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 31);
            this.label10.Text = "[F1]";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnConfirm.Location = new System.Drawing.Point(366, 530);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(96, 41);
            this.btnConfirm.TabIndex = 84;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(12, 530);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 83;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // dgNormalKanban
            // 
            this.dgNormalKanban.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dgNormalKanban.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dgNormalKanban.Location = new System.Drawing.Point(12, 336);
            this.dgNormalKanban.Name = "dgNormalKanban";
            this.dgNormalKanban.Size = new System.Drawing.Size(451, 194);
            this.dgNormalKanban.TabIndex = 82;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(270, 307);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 26);
            this.label5.Text = "Type";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(12, 311);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 26);
            this.label6.Text = "Normal Kanban";
            // 
            // dgTemplaryKanban
            // 
            this.dgTemplaryKanban.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dgTemplaryKanban.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.dgTemplaryKanban.Location = new System.Drawing.Point(12, 111);
            this.dgTemplaryKanban.Name = "dgTemplaryKanban";
            this.dgTemplaryKanban.Size = new System.Drawing.Size(451, 194);
            this.dgTemplaryKanban.TabIndex = 80;
            // 
            // lblQtyAll
            // 
            this.lblQtyAll.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblQtyAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            this.lblQtyAll.Location = new System.Drawing.Point(330, 53);
            this.lblQtyAll.Name = "lblQtyAll";
            this.lblQtyAll.Size = new System.Drawing.Size(132, 26);
            this.lblQtyAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTypeTemplary
            // 
            this.lblTypeTemplary.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblTypeTemplary.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.lblTypeTemplary.Location = new System.Drawing.Point(330, 82);
            this.lblTypeTemplary.Name = "lblTypeTemplary";
            this.lblTypeTemplary.Size = new System.Drawing.Size(132, 26);
            this.lblTypeTemplary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTypeNormal
            // 
            this.lblTypeNormal.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblTypeNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.lblTypeNormal.Location = new System.Drawing.Point(330, 307);
            this.lblTypeNormal.Name = "lblTypeNormal";
            this.lblTypeNormal.Size = new System.Drawing.Size(133, 26);
            this.lblTypeNormal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus5Templary
            // 
            this.lblStaus5Templary.BackColor = System.Drawing.Color.White;
            this.lblStaus5Templary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus5Templary.ForeColor = System.Drawing.Color.Black;
            this.lblStaus5Templary.Location = new System.Drawing.Point(384, 273);
            this.lblStaus5Templary.Name = "lblStaus5Templary";
            this.lblStaus5Templary.Size = new System.Drawing.Size(71, 27);
            this.lblStaus5Templary.Text = "-";
            this.lblStaus5Templary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus4Templary
            // 
            this.lblStaus4Templary.BackColor = System.Drawing.Color.White;
            this.lblStaus4Templary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus4Templary.ForeColor = System.Drawing.Color.Black;
            this.lblStaus4Templary.Location = new System.Drawing.Point(384, 241);
            this.lblStaus4Templary.Name = "lblStaus4Templary";
            this.lblStaus4Templary.Size = new System.Drawing.Size(71, 27);
            this.lblStaus4Templary.Text = "-";
            this.lblStaus4Templary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus3Templary
            // 
            this.lblStaus3Templary.BackColor = System.Drawing.Color.White;
            this.lblStaus3Templary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus3Templary.ForeColor = System.Drawing.Color.Black;
            this.lblStaus3Templary.Location = new System.Drawing.Point(384, 209);
            this.lblStaus3Templary.Name = "lblStaus3Templary";
            this.lblStaus3Templary.Size = new System.Drawing.Size(71, 27);
            this.lblStaus3Templary.Text = "-";
            this.lblStaus3Templary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus2Templary
            // 
            this.lblStaus2Templary.BackColor = System.Drawing.Color.White;
            this.lblStaus2Templary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus2Templary.ForeColor = System.Drawing.Color.Black;
            this.lblStaus2Templary.Location = new System.Drawing.Point(384, 177);
            this.lblStaus2Templary.Name = "lblStaus2Templary";
            this.lblStaus2Templary.Size = new System.Drawing.Size(71, 27);
            this.lblStaus2Templary.Text = "-";
            this.lblStaus2Templary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus1Templary
            // 
            this.lblStaus1Templary.BackColor = System.Drawing.Color.White;
            this.lblStaus1Templary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus1Templary.ForeColor = System.Drawing.Color.Black;
            this.lblStaus1Templary.Location = new System.Drawing.Point(384, 145);
            this.lblStaus1Templary.Name = "lblStaus1Templary";
            this.lblStaus1Templary.Size = new System.Drawing.Size(71, 27);
            this.lblStaus1Templary.Text = "-";
            this.lblStaus1Templary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus5Normal
            // 
            this.lblStaus5Normal.BackColor = System.Drawing.Color.White;
            this.lblStaus5Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus5Normal.ForeColor = System.Drawing.Color.Black;
            this.lblStaus5Normal.Location = new System.Drawing.Point(384, 498);
            this.lblStaus5Normal.Name = "lblStaus5Normal";
            this.lblStaus5Normal.Size = new System.Drawing.Size(71, 27);
            this.lblStaus5Normal.Text = "-";
            this.lblStaus5Normal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus4Normal
            // 
            this.lblStaus4Normal.BackColor = System.Drawing.Color.White;
            this.lblStaus4Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus4Normal.ForeColor = System.Drawing.Color.Black;
            this.lblStaus4Normal.Location = new System.Drawing.Point(384, 466);
            this.lblStaus4Normal.Name = "lblStaus4Normal";
            this.lblStaus4Normal.Size = new System.Drawing.Size(71, 27);
            this.lblStaus4Normal.Text = "-";
            this.lblStaus4Normal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus3Normal
            // 
            this.lblStaus3Normal.BackColor = System.Drawing.Color.White;
            this.lblStaus3Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus3Normal.ForeColor = System.Drawing.Color.Black;
            this.lblStaus3Normal.Location = new System.Drawing.Point(384, 434);
            this.lblStaus3Normal.Name = "lblStaus3Normal";
            this.lblStaus3Normal.Size = new System.Drawing.Size(71, 27);
            this.lblStaus3Normal.Text = "-";
            this.lblStaus3Normal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus2Normal
            // 
            this.lblStaus2Normal.BackColor = System.Drawing.Color.White;
            this.lblStaus2Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus2Normal.ForeColor = System.Drawing.Color.Black;
            this.lblStaus2Normal.Location = new System.Drawing.Point(384, 402);
            this.lblStaus2Normal.Name = "lblStaus2Normal";
            this.lblStaus2Normal.Size = new System.Drawing.Size(71, 27);
            this.lblStaus2Normal.Text = "-";
            this.lblStaus2Normal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStaus1Normal
            // 
            this.lblStaus1Normal.BackColor = System.Drawing.Color.White;
            this.lblStaus1Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.lblStaus1Normal.ForeColor = System.Drawing.Color.Black;
            this.lblStaus1Normal.Location = new System.Drawing.Point(384, 370);
            this.lblStaus1Normal.Name = "lblStaus1Normal";
            this.lblStaus1Normal.Size = new System.Drawing.Size(71, 27);
            this.lblStaus1Normal.Text = "-";
            this.lblStaus1Normal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnNextPageTemplary
            // 
            this.btnNextPageTemplary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPageTemplary.Location = new System.Drawing.Point(220, 79);
            this.btnNextPageTemplary.Name = "btnNextPageTemplary";
            this.btnNextPageTemplary.Size = new System.Drawing.Size(48, 29);
            this.btnNextPageTemplary.TabIndex = 118;
            this.btnNextPageTemplary.Text = ">";
            this.btnNextPageTemplary.Click += new System.EventHandler(this.btnNextPageTemplary_Click);
            // 
            // btnBackPageTemplary
            // 
            this.btnBackPageTemplary.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBackPageTemplary.Location = new System.Drawing.Point(152, 79);
            this.btnBackPageTemplary.Name = "btnBackPageTemplary";
            this.btnBackPageTemplary.Size = new System.Drawing.Size(49, 29);
            this.btnBackPageTemplary.TabIndex = 117;
            this.btnBackPageTemplary.Text = "<";
            this.btnBackPageTemplary.Click += new System.EventHandler(this.btnBackPageTemplary_Click);
            // 
            // btnNextPageNormal
            // 
            this.btnNextPageNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPageNormal.Location = new System.Drawing.Point(220, 306);
            this.btnNextPageNormal.Name = "btnNextPageNormal";
            this.btnNextPageNormal.Size = new System.Drawing.Size(48, 29);
            this.btnNextPageNormal.TabIndex = 120;
            this.btnNextPageNormal.Text = ">";
            this.btnNextPageNormal.Click += new System.EventHandler(this.btnNextPageNormal_Click);
            // 
            // btnBackPageNormal
            // 
            this.btnBackPageNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBackPageNormal.Location = new System.Drawing.Point(152, 306);
            this.btnBackPageNormal.Name = "btnBackPageNormal";
            this.btnBackPageNormal.Size = new System.Drawing.Size(49, 29);
            this.btnBackPageNormal.TabIndex = 119;
            this.btnBackPageNormal.Text = "<";
            this.btnBackPageNormal.Click += new System.EventHandler(this.btnBackPageNormal_Click);
            // 
            // FrmKanbanTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.btnNextPageNormal);
            this.Controls.Add(this.btnBackPageNormal);
            this.Controls.Add(this.btnNextPageTemplary);
            this.Controls.Add(this.btnBackPageTemplary);
            this.Controls.Add(this.lblStaus5Normal);
            this.Controls.Add(this.lblStaus4Normal);
            this.Controls.Add(this.lblStaus3Normal);
            this.Controls.Add(this.lblStaus2Normal);
            this.Controls.Add(this.lblStaus1Normal);
            this.Controls.Add(this.lblStaus5Templary);
            this.Controls.Add(this.lblStaus4Templary);
            this.Controls.Add(this.lblStaus3Templary);
            this.Controls.Add(this.lblStaus2Templary);
            this.Controls.Add(this.lblStaus1Templary);
            this.Controls.Add(this.lblTypeNormal);
            this.Controls.Add(this.lblTypeTemplary);
            this.Controls.Add(this.lblQtyAll);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnAllDelete);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.dgNormalKanban);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgTemplaryKanban);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmKanbanTransfer";
            this.Load += new System.EventHandler(this.FrmKanbanTransfer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmKanbanTransfer_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAllDelete;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.DataGrid dgNormalKanban;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGrid dgTemplaryKanban;
        private System.Windows.Forms.Label lblQtyAll;
        private System.Windows.Forms.Label lblTypeTemplary;
        private System.Windows.Forms.Label lblTypeNormal;
        private System.Windows.Forms.Label lblStaus5Templary;
        private System.Windows.Forms.Label lblStaus4Templary;
        private System.Windows.Forms.Label lblStaus3Templary;
        private System.Windows.Forms.Label lblStaus2Templary;
        private System.Windows.Forms.Label lblStaus1Templary;
        private System.Windows.Forms.Label lblStaus5Normal;
        private System.Windows.Forms.Label lblStaus4Normal;
        private System.Windows.Forms.Label lblStaus3Normal;
        private System.Windows.Forms.Label lblStaus2Normal;
        private System.Windows.Forms.Label lblStaus1Normal;
        private System.Windows.Forms.Button btnNextPageTemplary;
        private System.Windows.Forms.Button btnBackPageTemplary;
        private System.Windows.Forms.Button btnNextPageNormal;
        private System.Windows.Forms.Button btnBackPageNormal;
    }
}
