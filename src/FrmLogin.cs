/*
 * Runs the login screen. Load registers this form as the shared instance, builds the connection
 * string and reads Manager.csv into mngList. Pressing Enter in either text box or clicking the
 * button runs CheckLogin, whose code of 1, 2 or 3 decides the next step: open the main menu, warn
 * and retry, or report a database error. Other screens read the static fields and the login
 * instance, so Load must run before them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Set in Load; the other screens read the user, device number and manager list here.
        /// </summary>
        public static FrmLogin _Form_LoginInstance;
        /// <summary>
        /// Set in Load from DBConstr.settingDB. CheckLogin and the other screens' queries read it,
        /// so every query depends on Load having run first.
        /// </summary>
        public static string strConnString;
        /// <summary>
        /// Carries the quantity into and out of FrmInputQty.
        /// </summary>
        public static string strQty;
        /// <summary>
        /// Filled only after a successful login, from the User ID box. Other screens show it as
        /// "User : " plus this value.
        /// </summary>
        public string userName;
        public string DevNO;
        public int ScanStep;
        public int ScanMode;
        /// <summary>
        /// Holds one inner list per CSV row, in file order. If reading fails partway, the rows read
        /// before the failure stay and the rest are missing.
        /// </summary>
        public List<List<string>> mngList = new List<List<string>>();

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            // settingDB sets DevNO on this instance, so the instance is set first.
            _Form_LoginInstance = this;
            strConnString = DBConstr.settingDB();
            try
            {
                // ReadRow returns one row's fields per call and null at the end of the file, which
                // ends the loop.
                using (CsvReadWrite.CsvReader reader = new CsvReadWrite.CsvReader("\\FlashDisk\\BT_FILES\\drv1\\VELLAVAN_Stock\\Manager.csv"))
                {
                    List<string> csvRow = null;
                    while ((csvRow = reader.ReadRow()) != null)
                    {
                        mngList.Add(csvRow);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Starts input in the User ID box, so Enter there submits straight away.
            txtUserID.Focus();
        }

        /// <summary>
        /// Returns 1 when sp_get_User yields a row, 2 when it yields none, and 3 on any exception.
        /// </summary>
        private int CheckLogin(string userID, string password)
        {
            // Created outside the try so that the catch can close it.
            SqlConnection conn = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlDataAdapter da = new SqlDataAdapter();
                DataSet ds = new DataSet();
                DataTable dt;

                // The user ID and password travel as SqlParameters and are not spliced into the
                // SQL text.
                string sql = "EXEC sp_get_User @userID = @userID , @password = @password";
                conn.ConnectionString = FrmLogin.strConnString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@userID", userID));
                cmd.Parameters.Add(new SqlParameter("@password", password));
                da.SelectCommand = cmd;
                da.Fill(ds);
                dt = ds.Tables[0];
                conn.Close();

                // Any returned row counts as a match; the row's contents are not read.
                if (dt.Rows.Count > 0)
                {
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                // An exception from Open, from Fill, or from Tables[0] when no table comes back
                // all end up here and give 3.
                conn.Close();
                return 3;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            int checkResult = CheckLogin(txtUserID.Text, txtPassword.Text);
            if (checkResult == 1)
            {
                // The name is taken from the text box, and the password box is cleared so it is
                // empty when this form is shown again.
                userName = txtUserID.Text;
                txtPassword.Text = "";
                Form f_FrmMainMenu = new FrmMainMenu();
                f_FrmMainMenu.Show();
                // Hidden, not closed, because other screens keep reading this instance's fields.
                this.Hide();
            }
            else if (checkResult == 2)
            {
                WarningErr1 w = new WarningErr1("User ID or Password Incorrect");
                w.ShowDialog();
                // The user ID is kept and focus moves to the password box for a retry.
                txtPassword.Focus();
            }
            else
            {
                WarningErr1 w = new WarningErr1("Error Database Connection ");
                w.ShowDialog();
            }
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Both text boxes route Enter here, so a key press takes the same path as a click.
                btnLogin_Click(sender, e);
            }
        }
    }
}
