/*
 * Inbound submenu form. On load it registers itself in a static field, records its folder and
 * shows the logged-in user taken from the login form. Each of the four inbound buttons opens a new
 * sub-form and hides this one, while Back, Menu, F1 and F4 show the main menu's stored instance
 * and close this one. It relies on FrmLogin and FrmMainMenu having already set their static
 * instances.
 */
using System;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmInboundMenu : Form
    {
        /// <summary>
        /// Set in Load, not in the constructor, so it is null until the form has loaded.
        /// </summary>
        public static FrmInboundMenu _Form_InboundMenuInstance;
        public string AppPath = "";

        public FrmInboundMenu()
        {
            InitializeComponent();
            // Key presses go to the focused control, not the form, so the form and every button
            // share one F1/F4 handler; the form's own is attached in InitializeComponent.
            this.btnBack.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
            this.btnMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
            this.btnInboundInspection.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
            this.btnStoreInbound.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
            this.btnReInbound.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
            this.btnProductionInbound.KeyDown += new System.Windows.Forms.KeyEventHandler(FrmInboundMenu_KeyDown);
        }

        private void FrmInbound_Load(object sender, EventArgs e)
        {
            // Only a 240-pixel-wide primary screen triggers the resolution scaling; any other
            // width keeps the designed layout.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // These lines invert whatever the current values are rather than setting a fixed
            // state.
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_InboundMenuInstance = this;
            string strRet = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            // AppPath is the module path up to its last backslash; for example \Program
            // Files\App\App.exe gives \Program Files\App.
            int i = strRet.LastIndexOf("\\");
            AppPath = strRet.Substring(0, i);
            // Reads FrmLogin's static instance, so the login form must have loaded first.
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Shows the stored main menu instance rather than a new one, which needs FrmMainMenu's
            // Load to have run.
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }

        private void FrmInboundMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Compares the key name as a string; any key other than F1 or F4 is ignored.
            switch (e.KeyCode.ToString())
            {
                case "F1":
                    btnBack_Click(sender, e);
                    break;
                case "F4":
                    btnMenu_Click(sender, e);
                    break;
            }
        }

        private void btnInboundInspection_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void btnBack_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void btnBack_LostFocus(object sender, EventArgs e)
        {
            
        }

        private void btnInboundInspection_Click(object sender, EventArgs e)
        {
            Form f_FrmInboundInspection = new FrmInboundInspection();
            f_FrmInboundInspection.Show();
            // Hides rather than closes, so this instance stays alive while the sub-form is open.
            this.Hide();
        }

        private void btnStoreInbound_Click(object sender, EventArgs e)
        {
            Form f_FrmStoreInbound = new FrmStoreInbound();
            f_FrmStoreInbound.Show();
            this.Hide();
        }

        private void btnReInbound_Click(object sender, EventArgs e)
        {
            Form f_FrmReInbound = new FrmReInbound();
            f_FrmReInbound.Show();
            this.Hide();
        }

        private void btnProductionInbound_Click(object sender, EventArgs e)
        {
            Form f_FrmProductionInbound = new FrmProductionInbound();
            f_FrmProductionInbound.Show();
            this.Hide();
        }

    }
}
