namespace LanveLin
{
    partial class FrmOutboundMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnKanbanTransfer = new System.Windows.Forms.Button();
            this.btnProductionOutbound = new System.Windows.Forms.Button();
            this.btnReOutbound = new System.Windows.Forms.Button();
            this.btnStoreOutbound = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.btnPOKAYOKEMatching = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMenu = new System.Windows.Forms.Button();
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
            this.label1.Text = "Outbound";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnKanbanTransfer
            // 
            this.btnKanbanTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnKanbanTransfer.Location = new System.Drawing.Point(51, 277);
            this.btnKanbanTransfer.Name = "btnKanbanTransfer";
            this.btnKanbanTransfer.Size = new System.Drawing.Size(380, 50);
            this.btnKanbanTransfer.TabIndex = 36;
            this.btnKanbanTransfer.Text = "Kanban Transfer";
            this.btnKanbanTransfer.Click += new System.EventHandler(this.btnKanbanTransfer_Click);
            // 
            // btnProductionOutbound
            // 
            this.btnProductionOutbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnProductionOutbound.Location = new System.Drawing.Point(51, 221);
            this.btnProductionOutbound.Name = "btnProductionOutbound";
            this.btnProductionOutbound.Size = new System.Drawing.Size(380, 50);
            this.btnProductionOutbound.TabIndex = 35;
            this.btnProductionOutbound.Text = "Production Outbound";
            this.btnProductionOutbound.Click += new System.EventHandler(this.btnProductionOutbound_Click);
            // 
            // btnReOutbound
            // 
            this.btnReOutbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnReOutbound.Location = new System.Drawing.Point(51, 165);
            this.btnReOutbound.Name = "btnReOutbound";
            this.btnReOutbound.Size = new System.Drawing.Size(380, 50);
            this.btnReOutbound.TabIndex = 34;
            this.btnReOutbound.Text = "Re-Outbound";
            this.btnReOutbound.Click += new System.EventHandler(this.btnReOutbound_Click);
            // 
            // btnStoreOutbound
            // 
            this.btnStoreOutbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnStoreOutbound.Location = new System.Drawing.Point(51, 109);
            this.btnStoreOutbound.Name = "btnStoreOutbound";
            this.btnStoreOutbound.Size = new System.Drawing.Size(380, 50);
            this.btnStoreOutbound.TabIndex = 33;
            this.btnStoreOutbound.Text = "Store Outbound";
            this.btnStoreOutbound.Click += new System.EventHandler(this.btnStoreOutbound_Click);
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(18, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(447, 48);
            this.lblUser.Text = "User :";
            // 
            // btnPOKAYOKEMatching
            // 
            this.btnPOKAYOKEMatching.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnPOKAYOKEMatching.Location = new System.Drawing.Point(51, 333);
            this.btnPOKAYOKEMatching.Name = "btnPOKAYOKEMatching";
            this.btnPOKAYOKEMatching.Size = new System.Drawing.Size(380, 50);
            this.btnPOKAYOKEMatching.TabIndex = 40;
            this.btnPOKAYOKEMatching.Text = "POKAYOKE Matching";
            this.btnPOKAYOKEMatching.Click += new System.EventHandler(this.btnPOKAYOKEMatching_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(364, 555);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 31);
            this.label3.Text = "[F4]";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(18, 555);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 31);
            this.label2.Text = "[F1]";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMenu
            // 
            this.btnMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnMenu.Location = new System.Drawing.Point(364, 513);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(99, 41);
            this.btnMenu.TabIndex = 46;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(18, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(99, 41);
            this.btnBack.TabIndex = 45;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.LostFocus += new System.EventHandler(this.btnBack_LostFocus);
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnBack_KeyDown);
            // 
            // FrmOutboundMenu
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
            this.Controls.Add(this.btnPOKAYOKEMatching);
            this.Controls.Add(this.btnKanbanTransfer);
            this.Controls.Add(this.btnProductionOutbound);
            this.Controls.Add(this.btnReOutbound);
            this.Controls.Add(this.btnStoreOutbound);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmOutboundMenu";
            this.Load += new System.EventHandler(this.FrmOutboundMenu_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOutboundMenu_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnKanbanTransfer;
        private System.Windows.Forms.Button btnProductionOutbound;
        private System.Windows.Forms.Button btnReOutbound;
        private System.Windows.Forms.Button btnStoreOutbound;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnPOKAYOKEMatching;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.Button btnBack;

    }
}
