namespace LanveLin
{
    public partial class FrmStockCheck : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblQtyAll;
        

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            lblUser = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            dataGrid1 = new System.Windows.Forms.DataGrid();
            label7 = new System.Windows.Forms.Label();
            btnBack = new System.Windows.Forms.Button();
            lblQtyAll = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.MidnightBlue;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(478, 51);
            label1.Text = "Stock Check";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUser
            // 
            lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            lblUser.Location = new System.Drawing.Point(14, 51);
            lblUser.Name = "lblUser";
            lblUser.Size = new System.Drawing.Size(439, 32);
            lblUser.Text = "User :";
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            label2.Location = new System.Drawing.Point(305, 94);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(37, 26);
            label2.Text = "Qty";
            // 
            // dataGrid1
            // 
            dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            dataGrid1.Location = new System.Drawing.Point(14, 127);
            dataGrid1.Name = "dataGrid1";
            dataGrid1.Size = new System.Drawing.Size(451, 380);
            dataGrid1.TabIndex = 59;
            // 
            // label7
            // 
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            label7.Location = new System.Drawing.Point(14, 555);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(99, 31);
            label7.Text = "[F1]";
            label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnBack
            // 
            btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            btnBack.Location = new System.Drawing.Point(14, 513);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(99, 41);
            btnBack.TabIndex = 62;
            btnBack.Text = "Back";
            btnBack.Click += new System.EventHandler(btnBack_Click);
            // 
            // lblQtyAll
            // 
            lblQtyAll.BackColor = System.Drawing.Color.LightSteelBlue;
            lblQtyAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular);
            lblQtyAll.Location = new System.Drawing.Point(349, 91);
            lblQtyAll.Name = "lblQtyAll";
            lblQtyAll.Size = new System.Drawing.Size(116, 26);
            lblQtyAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmStockCheck
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.Lavender;
            ClientSize = new System.Drawing.Size(478, 615);
            ControlBox = false;
            Controls.Add(lblQtyAll);
            Controls.Add(label7);
            Controls.Add(btnBack);
            Controls.Add(dataGrid1);
            Controls.Add(label2);
            Controls.Add(lblUser);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FrmStockCheck";
            Load += new System.EventHandler(FrmStockCheck_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(FrmStockCheck_KeyDown);
            ResumeLayout(false);
        }
    }
}
