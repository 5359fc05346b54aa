namespace LanveLin
{
    partial class FrmMainMenu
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
            this.btnInbound = new System.Windows.Forms.Button();
            this.btnOutbound = new System.Windows.Forms.Button();
            this.btnStockManagement = new System.Windows.Forms.Button();
            this.btnAppClose = new System.Windows.Forms.Button();
            this.lblHT = new System.Windows.Forms.Label();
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
            this.label1.Text = "Main Menu";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
            this.lblUser.Location = new System.Drawing.Point(18, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(315, 43);
            this.lblUser.Text = "User :";
            // 
            // btnInbound
            // 
            this.btnInbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnInbound.Location = new System.Drawing.Point(67, 109);
            this.btnInbound.Name = "btnInbound";
            this.btnInbound.Size = new System.Drawing.Size(338, 50);
            this.btnInbound.TabIndex = 20;
            this.btnInbound.Text = "Inbound";
            this.btnInbound.Click += new System.EventHandler(this.btnInbound_Click);
            // 
            // btnOutbound
            // 
            this.btnOutbound.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnOutbound.Location = new System.Drawing.Point(67, 165);
            this.btnOutbound.Name = "btnOutbound";
            this.btnOutbound.Size = new System.Drawing.Size(338, 50);
            this.btnOutbound.TabIndex = 21;
            this.btnOutbound.Text = "Outbound";
            this.btnOutbound.Click += new System.EventHandler(this.btnOutbound_Click);
            // 
            // btnStockManagement
            // 
            this.btnStockManagement.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnStockManagement.Location = new System.Drawing.Point(67, 221);
            this.btnStockManagement.Name = "btnStockManagement";
            this.btnStockManagement.Size = new System.Drawing.Size(338, 50);
            this.btnStockManagement.TabIndex = 22;
            this.btnStockManagement.Text = "Stock Management";
            this.btnStockManagement.Click += new System.EventHandler(this.btnStockManagement_Click);
            // 
            // btnAppClose
            // 
            this.btnAppClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Regular);
            this.btnAppClose.Location = new System.Drawing.Point(67, 375);
            this.btnAppClose.Name = "btnAppClose";
            this.btnAppClose.Size = new System.Drawing.Size(338, 50);
            this.btnAppClose.TabIndex = 23;
            this.btnAppClose.Text = "App close";
            this.btnAppClose.Click += new System.EventHandler(this.btnAppClose_Click);
            // 
            // lblHT
            // 
            this.lblHT.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
            this.lblHT.Location = new System.Drawing.Point(339, 51);
            this.lblHT.Name = "lblHT";
            this.lblHT.Size = new System.Drawing.Size(127, 43);
            this.lblHT.Text = "HTNo";
            this.lblHT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 615);
            this.ControlBox = false;
            this.Controls.Add(this.lblHT);
            this.Controls.Add(this.btnAppClose);
            this.Controls.Add(this.btnStockManagement);
            this.Controls.Add(this.btnOutbound);
            this.Controls.Add(this.btnInbound);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMainMenu";
            this.Load += new System.EventHandler(this.FrmMainMenu_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button btnInbound;
        private System.Windows.Forms.Button btnOutbound;
        private System.Windows.Forms.Button btnStockManagement;
        private System.Windows.Forms.Button btnAppClose;
        private System.Windows.Forms.Label lblHT;
    }
}
