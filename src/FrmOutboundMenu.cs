/*
 * Shows the logged-in user and opens one of five outbound sub-forms while hiding itself. Back,
 * Menu, F1 or F4 return to the main menu. On load it publishes itself through a static field and
 * records the folder of the running assembly. Function keys go through one handler attached to the
 * form and to every button, so they work whichever control has focus.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace LanveLin
{
    public partial class FrmOutboundMenu : Form
    {
        /// <summary>
        /// Set in Load, not in the constructor, so it is null until this form has loaded once.
        /// </summary>
        public static FrmOutboundMenu _Form_OutboundMenuInstance;
        /// <summary>
        /// Folder of the running module, without a trailing backslash; empty until Load runs.
        /// </summary>
        public String AppPath = "";

        public FrmOutboundMenu()
        {
            InitializeComponent();

            // Buttons take focus away from the form, so each button also forwards its KeyDown to
            // the same handler.
            this.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);

            //Button
            btnBack.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnMenu.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnStoreOutbound.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnReOutbound.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnProductionOutbound.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnKanbanTransfer.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);
            btnPOKAYOKEMatching.KeyDown += new KeyEventHandler(FrmOutboundMenu_KeyDown);

        }

        #region "Event"

        #region "Form Load , Closed"
        private void FrmOutboundMenu_Load(object sender, EventArgs e)
        {
            // A 240-pixel-wide screen is treated as the smaller resolution, and the designer
            // layout is halved to fit.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            this.MaximizeBox = !(this.MaximizeBox);
            this.MinimizeBox = !(this.MinimizeBox);

            _Form_OutboundMenuInstance = this;

            // For example "\Program Files\App\App.exe" is cut at its last backslash, leaving
            // "\Program Files\App".
            String curAppPath = this.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int x = curAppPath.LastIndexOf("\\");
            AppPath = curAppPath.Substring(0, x);

            // Depends on the login form instance having been created before this menu loads.
            lblUser.Text = "User : " + (FrmLogin._Form_LoginInstance.userName);

            
        }

        #endregion

        #region "** Control Event **"

        # region "-- Button --"
        #region btnBack
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Relies on the main menu instance already existing; this form is closed, not hidden,
            // so coming back here later needs a new instance.
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }

        private void btnBack_KeyDown(object sender, KeyEventArgs e)
        {
          
        }
        #endregion

        #region "btnBack - For ReScan"
        private void btnBack_LostFocus(object sender, EventArgs e)
        {

        }
        #endregion "btnBack - For ReScan"

        #region btnMenu
        private void btnMenu_Click(object sender, EventArgs e)
        {
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }
        #endregion

        #region btnStoreOutbound
        private void btnStoreOutbound_Click(object sender, EventArgs e)
        {
            Form f_FrmStoreOutbound = new FrmStoreOutbound();
            f_FrmStoreOutbound.Show();
            // Hidden rather than closed, so this instance and its static reference stay alive
            // while the sub-form is open.
            this.Hide();
        }
        #endregion

        #region btnReOutbound
        private void btnReOutbound_Click(object sender, EventArgs e)
        {
            Form f_FrmReOutbound = new FrmReOutbound();
            f_FrmReOutbound.Show();
            this.Hide();
        }
        #endregion

        #region btnProductionOutbound
        private void btnProductionOutbound_Click(object sender, EventArgs e)
        {
            Form f_FrmProductionOutbound = new FrmProductionOutbound();
            f_FrmProductionOutbound.Show();
            this.Hide();
        }
        #endregion

        #region btnKanbanTransfer
        private void btnKanbanTransfer_Click(object sender, EventArgs e)
        {
            Form f_FrmKanbanTransfer = new FrmKanbanTransfer();
            f_FrmKanbanTransfer.Show();
            this.Hide();
        }

        #endregion

        #region btnPOKAYOKEMatching
        private void btnPOKAYOKEMatching_Click(object sender, EventArgs e)
        {
            Form f_FrmPOKAYOKEMatching = new FrmPOKAYOKEMatching();
            f_FrmPOKAYOKEMatching.Show();
            this.Hide();
        }
        #endregion

        #endregion



        #endregion
        #endregion

        #region Key Down
        private void FrmOutboundMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key name as text; keys other than F1 and F4 are ignored.
            switch (e.KeyCode.ToString())
            {
                case "F1":
                    btnBack_Click(sender, e);
                    break;
                case "F4":
                    btnMenu_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        #endregion

        

        
    }
}
