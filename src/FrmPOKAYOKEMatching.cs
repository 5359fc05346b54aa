/*
 * Shows a small menu screen with the current user's name. KANBAN Registration opens
 * Form_Loading_FG and hides this form, which can later be shown again through the static instance.
 * Back returns to the outbound menu and Menu to the main menu, and each closes this form; F1 and
 * F4 do the same.
 */
using System;
using System.Windows.Forms;

namespace LanveLin
{
    public partial class FrmPOKAYOKEMatching : Form
    {
        /// <summary>
        /// Set in Load. KANBAN Registration shows this screen again through it.
        /// </summary>
        public static FrmPOKAYOKEMatching _Form_POKAYOKEMatchingInstance;

        public FrmPOKAYOKEMatching()
        {
            InitializeComponent();
            // The handler is attached to the form and to each button, because the key event goes
            // to whichever control has focus.
            this.KeyDown += new KeyEventHandler(FrmPOKAYOKEMatching_KeyDown);
            this.btnBack.KeyDown += new KeyEventHandler(FrmPOKAYOKEMatching_KeyDown);
            this.btnMenu.KeyDown += new KeyEventHandler(FrmPOKAYOKEMatching_KeyDown);
            this.btnKanbanRegistration.KeyDown += new KeyEventHandler(FrmPOKAYOKEMatching_KeyDown);
        }

        private void FrmPOKAYOKEMatching_Load(object sender, EventArgs e)
        {
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            this.MaximizeBox = !this.MaximizeBox;
            this.MinimizeBox = !this.MinimizeBox;
            _Form_POKAYOKEMatchingInstance = this;
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
        }

        private void btnKanbanRegistration_Click(object sender, EventArgs e)
        {
            Form f_Form_Loading_FG = new Form_Loading_FG();
            f_Form_Loading_FG.Show();
            // Hidden rather than closed, so _Form_POKAYOKEMatchingInstance still points at a live
            // form.
            this.Hide();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            FrmOutboundMenu._Form_OutboundMenuInstance.Show();
            // This needs FrmOutboundMenu._Form_OutboundMenuInstance to have been set beforehand.
            this.Close();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            FrmMainMenu._Form_MainMenuInstance.Show();
            this.Close();
        }

        private void FrmPOKAYOKEMatching_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares key names as strings; any key other than F1 or F4 is ignored.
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
    }
}
