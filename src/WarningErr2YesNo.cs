/*
 * A borderless dialog that asks a two-line question. The constructor lets the designer code build
 * the controls, then fills both labels. On load, the form shrinks its layout when the primary
 * screen is 240 pixels wide.
 */
namespace LanveLin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Two-line question with Yes and No buttons. The answer is left in FrmInspectionDetail.blYes.
    /// </summary>
    public class WarningErr2YesNo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Label lblWarning1;
        private System.Windows.Forms.Label lblWarning2;

        #region Designer generated code

        private void InitializeComponent()
        {
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.lblWarning1 = new System.Windows.Forms.Label();
            this.lblWarning2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.BackColor = System.Drawing.Color.Green;
            this.btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.btnYes.ForeColor = System.Drawing.Color.White;
            this.btnYes.Location = new System.Drawing.Point(40, 140);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(180, 51);
            this.btnYes.TabIndex = 5;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = System.Drawing.Color.Red;
            this.btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.btnNo.ForeColor = System.Drawing.Color.White;
            this.btnNo.Location = new System.Drawing.Point(258, 140);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(180, 51);
            this.btnNo.TabIndex = 6;
            this.btnNo.Text = "No";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // lblWarning1
            // 
            this.lblWarning1.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.lblWarning1.Location = new System.Drawing.Point(26, 23);
            this.lblWarning1.Name = "lblWarning1";
            this.lblWarning1.Size = new System.Drawing.Size(432, 44);
            this.lblWarning1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblWarning2
            // 
            this.lblWarning2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular);
            this.lblWarning2.Location = new System.Drawing.Point(26, 74);
            this.lblWarning2.Name = "lblWarning2";
            this.lblWarning2.Size = new System.Drawing.Size(432, 50);
            this.lblWarning2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // WarningErr2YesNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 215);
            this.ControlBox = false;
            this.Controls.Add(this.lblWarning2);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblWarning1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WarningErr2YesNo";
            this.Text = "WarningErr2YesNo";
            this.Load += new System.EventHandler(this.WarningErr2YesNo_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public WarningErr2YesNo(string strWarning1, string strWarning2)
        {
            // InitializeComponent must run first, because the labels are null until it creates
            // them.
            InitializeComponent();
            lblWarning1.Text = strWarning1;
            lblWarning2.Text = strWarning2;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            FrmInspectionDetail.blYes = true;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            FrmInspectionDetail.blYes = false;
            this.Close();
        }

        private void WarningErr2YesNo_Load(object sender, EventArgs e)
        {
            // Only a primary screen exactly 240 pixels wide gets the layout rescaled through
            // resolution.ScreenSize.VGAtoQVGA; every other width keeps the designer sizes.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
        }
    }
}
