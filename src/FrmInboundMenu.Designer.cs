namespace LanveLin
{
    partial class FrmInboundMenu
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
            this.btnProductionInbound = new System.Windows.Forms.Button();
            this.btnReInbound = new System.Windows.Forms.Button();
            this.btnStoreInbound = new System.Windows.Forms.Button();
            this.btnInboundInspection = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnMenu = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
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
            this.label1.Text = "Inbound";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnProductionInbound
            // 
            this.btnProductionInbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnProductionInbound.Location = new System.Drawing.Point(67, 277);
            this.btnProductionInbound.Name = "btnProductionInbound";
            this.btnProductionInbound.Size = new System.Drawing.Size(338, 50);
            this.btnProductionInbound.TabIndex = 28;
            this.btnProductionInbound.Text = "Production Inbound";
            this.btnProductionInbound.Click += new System.EventHandler(this.btnProductionInbound_Click);
            // 
            // btnReInbound
            // 
            this.btnReInbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnReInbound.Location = new System.Drawing.Point(67, 221);
            this.btnReInbound.Name = "btnReInbound";
            this.btnReInbound.Size = new System.Drawing.Size(338, 50);
            this.btnReInbound.TabIndex = 27;
            this.btnReInbound.Text = "Re-Inbound";
            this.btnReInbound.Click += new System.EventHandler(this.btnReInbound_Click);
            // 
            // btnStoreInbound
            // 
            this.btnStoreInbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnStoreInbound.Location = new System.Drawing.Point(67, 165);
            this.btnStoreInbound.Name = "btnStoreInbound";
            this.btnStoreInbound.Size = new System.Drawing.Size(338, 50);
            this.btnStoreInbound.TabIndex = 26;
            this.btnStoreInbound.Text = "Store Inbound";
            this.btnStoreInbound.Click += new System.EventHandler(this.btnStoreInbound_Click);
            // 
            // btnInboundInspection
            // 
            this.btnInboundInspection.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnInboundInspection.Location = new System.Drawing.Point(67, 109);
            this.btnInboundInspection.Name = "btnInboundInspection";
            this.btnInboundInspection.Size = new System.Drawing.Size(338, 50);
            this.btnInboundInspection.TabIndex = 25;
            this.btnInboundInspection.Text = "Inbound Inspection";
            this.btnInboundInspection.Click += new System.EventHandler(this.btnInboundInspection_Click);
            this.btnInboundInspection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnInboundInspection_KeyDown);
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(18, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(447, 48);
            this.lblUser.Text = "User :";
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(16, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 30;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.LostFocus += new System.EventHandler(this.btnBack_LostFocus);
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBack_KeyDown);
            // 
            // btnMenu
            // 
            this.btnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenu.Location = new System.Drawing.Point(362, 513);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(99, 41);
            this.btnMenu.TabIndex = 31;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(16, 555);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 31);
            this.label2.Text = "[F1]";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(362, 555);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 31);
            this.label3.Text = "[F4]";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmInboundMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnMenu);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnProductionInbound);
            this.Controls.Add(this.btnReInbound);
            this.Controls.Add(this.btnStoreInbound);
            this.Controls.Add(this.btnInboundInspection);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmInboundMenu";
            this.Load += new System.EventHandler(this.FrmInbound_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInboundMenu_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnProductionInbound;
        private System.Windows.Forms.Button btnReInbound;
        private System.Windows.Forms.Button btnStoreInbound;
        private System.Windows.Forms.Button btnInboundInspection;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
