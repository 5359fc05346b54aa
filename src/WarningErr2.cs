namespace LanveLin
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Warning form
    /// </summary>
    public class WarningErr2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// OK button
        /// </summary>
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Warning label 1
        /// </summary>
        private System.Windows.Forms.Label lblWarning1;

        /// <summary>
        /// Warning label 2
        /// </summary>
        private System.Windows.Forms.Label lblWarning2;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.lblWarning1 = new System.Windows.Forms.Label();
            this.lblWarning2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Red;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(80, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(322, 51);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK [ENT]";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // lblWarning1
            // 
            this.lblWarning1.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.lblWarning1.Location = new System.Drawing.Point(26, 23);
            this.lblWarning1.Name = "lblWarning1";
            this.lblWarning1.Size = new System.Drawing.Size(432, 44);
            this.lblWarning1.Text = "There are two or more";
            this.lblWarning1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblWarning2
            // 
            this.lblWarning2.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular);
            this.lblWarning2.Location = new System.Drawing.Point(26, 74);
            this.lblWarning2.Name = "lblWarning2";
            this.lblWarning2.Size = new System.Drawing.Size(432, 50);
            this.lblWarning2.Text = "target schedule.";
            this.lblWarning2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // WarningErr2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(478, 215);
            this.ControlBox = false;
            this.Controls.Add(this.lblWarning2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblWarning1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WarningErr2";
            this.Text = "WarningErr2";
            this.Load += new System.EventHandler(this.WarningErr2_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Initialize warning form
        /// </summary>
        /// <param name="strWarning1">Description of warning 1</param>
        /// <param name="strWarning2">Description of warning 2</param>
        /// <param name="buttonColor">Color for button</param>
        public WarningErr2(string strWarning1, string strWarning2, string buttonColor)
        {
            InitializeComponent();
            // The caller's text replaces the designer's sample text on both lines.
            lblWarning1.Text = strWarning1;
            lblWarning2.Text = strWarning2;

            // Matching is exact and case-sensitive. Any value other than "Red" or "Green" keeps
            // the button colour set in the designer, which is red.
            if (buttonColor == "Red")
            {
                btnOK.BackColor = Color.Red;
            }
            else if (buttonColor == "Green")
            {
                 btnOK.BackColor = Color.Green;
            }
        }

        /// <summary>
        /// OK button click
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            // Closing the form lets the caller's ShowDialog return.
            this.Close();
        }

        /// <summary>
        /// Loading screen, initial data for warning screen
        /// </summary>
        /// <param name="sender">an event occured</param>
        /// <param name="e">the event occured information</param>
        private void WarningErr2_Load(object sender, EventArgs e)
        {
            // On a 240-pixel-wide screen the 478-pixel-wide dialog is passed to VGAtoQVGA, the
            // same as on the main screen.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // These lines toggle rather than set the flags.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
        }
    }
}
