/*
 * Main menu form. On load it publishes itself through a static field so submenus can return to it,
 * and fills the user and device labels from the login form. Each menu button opens a new submenu
 * form and hides this one, and App close exits the application.
 */
using System;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmMainMenu : Form
    {
        /// <summary>
        /// Assigned in Load; the submenus call Show on it to come back here.
        /// </summary>
        public static FrmMainMenu _Form_MainMenuInstance;
        public string AppPath = "";

        public FrmMainMenu()
        {
            InitializeComponent();
        }

        private void FrmMainMenu_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_MainMenuInstance = this;
            string strRet = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int i = strRet.LastIndexOf("\\");
            AppPath = strRet.Substring(0, i);          
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
            // The device label text comes from the login form's DevNO.
            this.lblHT.Text = FrmLogin._Form_LoginInstance.DevNO;
        }

        private void btnAppClose_Click(object sender, EventArgs e)
        {
            // Application.Exit ends the whole message loop, not only this form.
            Application.Exit();
        }

        private void btnInbound_Click(object sender, EventArgs e)
        {
            Form f_FrmInboundMenu = new FrmInboundMenu();
            f_FrmInboundMenu.Show();
            this.Hide();
        }

        private void btnOutbound_Click(object sender, EventArgs e)
        {
            Form f = new FrmOutboundMenu();
            f.Show();
            this.Hide();
        }

        private void btnStockManagement_Click(object sender, EventArgs e)
        {
            Form f_FrmStockMenu = new FrmStockMenu();
            f_FrmStockMenu.Show();
            this.Hide();
        }
    }
}
