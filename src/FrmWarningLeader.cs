/*
 * Shows a topmost warning of up to three lines that stays open until a scanned code matches a
 * leader in the database. The constructor fills the warning labels, hides any whose text is empty
 * and starts listening to the shared scanner. Each scan goes to CheckLeaderScan, which runs a
 * stored procedure and returns a result code. A match unhooks and disables the scanner and closes
 * the form. A miss or a database failure shows an error line and keeps the form listening.
 */
namespace LanveLin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmWarningLeader : Form
    {
        private BtScanLib btScanLib;
        private IContainer components = null;
        private Label label1;
        private Label lblError;
        private Label lblWarning1;
        private Label lblWarning2;
        private Label lblWarning3;
        public List<List<string>> tableList;

        public FrmWarningLeader(string strWarning1, string strWarning2, string strWarning3)
        {
            this.InitializeComponent();
            // getInstance returns a shared scanner object; the handler added here is removed, and
            // the scanner disabled again, only in the match branch of the scan handler.
            this.btScanLib = BtScanLib.getInstance();
            this.btScanLib.OnScan += new ScanEventHandler(this.btScanLib_OnScan);
            this.btScanLib.Debug = false;
            this.btScanLib.Enable();
            this.lblWarning1.Text = strWarning1;
            this.lblWarning2.Text = strWarning2;
            this.lblWarning3.Text = strWarning3;
            // An empty string hides its label, but the labels keep their fixed positions, so the
            // remaining lines do not move up.
            if (strWarning1 == "")
            {
                this.lblWarning1.Visible = false;
            }
            if (strWarning2 == "")
            {
                this.lblWarning2.Visible = false;
            }
            if (strWarning3 == "")
            {
                this.lblWarning3.Visible = false;
            }
        }

        /// <summary>
        /// Returns 1 when sp_get_User_Leader yields at least one row for the scanned code, 2 when
        /// it yields none, and 3 when anything throws, such as a failed connection or query.
        /// </summary>
        private int CheckLeaderScan(string userLeader)
        {
            SqlConnection selectConnection = null;
            try
            {
                SqlCommand command;
                SqlDataAdapter adapter;
                DataTable table;
                DataSet dataSet;
                string cmdText;
                this.tableList = new List<List<string>>();
                selectConnection = new SqlConnection();
                command = new SqlCommand();
                adapter = new SqlDataAdapter();
                dataSet = new DataSet();
                cmdText = "EXEC sp_get_User_Leader @userID = @userID";
                selectConnection.ConnectionString = FrmLogin.strConnString;
                selectConnection.Open();
                command.Connection = selectConnection;
                command.CommandText = cmdText;
                command.CommandType = CommandType.Text;
                // A null scan is sent as an empty string rather than as null.
                command.Parameters.Add(new SqlParameter("@userID", userLeader ?? string.Empty));
                adapter.SelectCommand = command;
                // Fill runs the procedure and copies its rows into the data set, so the connection
                // can be closed before the first result table is read.
                adapter.Fill(dataSet);
                selectConnection.Close();
                table = dataSet.Tables[0];
                if (table.Rows.Count <= 0)
                {
                    return 2;
                }
                return 1;
            }
            catch (Exception)
            {
                // The connection is closed here as well because the exception may come after Open
                // has succeeded.
                if (selectConnection != null)
                {
                    selectConnection.Close();
                }
                return 3;
            }
        }

        private void btScanLib_OnScan(string result)
        {
            // The previous error is hidden first, so it does not stay on screen over a new result.
            this.lblError.Visible = false;
            int resultCheckLeader = this.CheckLeaderScan(result);
            if (resultCheckLeader == 1)
            {
                // On a match the handler is unhooked and the scanner disabled before closing, so
                // later scans no longer reach this form.
                this.btScanLib.OnScan -= new ScanEventHandler(this.btScanLib_OnScan);
                this.btScanLib.Disable();
                base.Close();
            }
            else if (resultCheckLeader == 2)
            {
                this.lblError.Visible = true;
                this.lblError.Text = "Scan Leader Incorrect";
            }
            else if (resultCheckLeader == 3)
            {
                this.lblError.Visible = true;
                this.lblError.Text = "Error Database Connection";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmWarningLeader_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            base.MaximizeBox = !base.MaximizeBox;
            base.MinimizeBox = !base.MinimizeBox;
            // The error line starts hidden and empty even though the designer gives it text, and
            // it appears only after a failed scan.
            this.lblError.Visible = false;
            this.lblError.Text = string.Empty;
        }

        private void InitializeComponent()
        {
            this.lblWarning1 = new Label();
            this.lblWarning2 = new Label();
            this.lblWarning3 = new Label();
            this.label1 = new Label();
            this.lblError = new Label();
            base.SuspendLayout();
            this.lblWarning1.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Regular);
            this.lblWarning1.Location = new Point(18, 19);
            this.lblWarning1.Name = "lblWarning1";
            this.lblWarning1.Size = new Size(442, 50);
            this.lblWarning1.Text = "Duplicate scans of the";
            this.lblWarning1.TextAlign = ContentAlignment.TopCenter;
            this.lblWarning2.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Regular);
            this.lblWarning2.Location = new Point(18, 69);
            this.lblWarning2.Name = "lblWarning2";
            this.lblWarning2.Size = new Size(442, 50);
            this.lblWarning2.Text = "same serial";
            this.lblWarning2.TextAlign = ContentAlignment.TopCenter;
            this.lblWarning3.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Regular);
            this.lblWarning3.Location = new Point(18, 44);
            this.lblWarning3.Name = "lblWarning3";
            this.lblWarning3.Size = new Size(442, 50);
            this.lblWarning3.Text = "Different part no.";
            this.lblWarning3.TextAlign = ContentAlignment.TopCenter;
            this.label1.BackColor = Color.Red;
            this.label1.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Regular);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(41, 133);
            this.label1.Name = "label1";
            this.label1.Size = new Size(394, 50);
            this.label1.Text = "Scan Leader QR code";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.lblError.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular);
            this.lblError.Location = new Point(18, 183);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(442, 32);
            this.lblError.Text = "Scan Leader Incorrect";
            this.lblError.TextAlign = ContentAlignment.TopCenter;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = Color.Lavender;
            base.ClientSize = new Size(478, 215);
            base.ControlBox = false;
            base.Controls.Add(this.lblError);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lblWarning3);
            base.Controls.Add(this.lblWarning2);
            base.Controls.Add(this.lblWarning1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmWarningLeader";
            this.Text = "FrmWarningLeader";
            base.TopMost = true;
            base.Load += new EventHandler(this.FrmWarningLeader_Load);
            base.ResumeLayout(false);
        }
    }
}
