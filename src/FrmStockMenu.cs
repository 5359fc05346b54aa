/*
 * Shows the stock management menu, which sends the user to the stock check, stocktaking or change
 * location screens, or back to the main menu. Each sub-screen button opens a new form and hides
 * this one. Back and Menu show the main menu's shared instance and close this one. F1 and F4 act
 * as Back and Menu through one key handler. On load the form stores itself in a static field,
 * works out the application folder and shows the logged-in user's name.
 */
namespace LanveLin
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class FrmStockMenu : Form
    {
        private IContainer components = null;
        public string AppPath = "";
        /// <summary>
        /// Set in the load handler, and public static, so this instance stays reachable while it is
        /// hidden.
        /// </summary>
        public static FrmStockMenu _Form_StockMenuInstance;
        private Button btnChangeLocation;
        private Button btnMenu;
        private Button btnStockCheck;
        private Button btnStocktaking;
        private Button btnBack;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblUser;

        public FrmStockMenu()
        {
            this.InitializeComponent();
            // The focused button gets the key press, not the form, so each button is hooked as
            // well, beside the form's own in InitializeComponent. That way F1 and F4 work whatever
            // has focus.
            this.btnBack.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
            this.btnMenu.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
            this.btnStockCheck.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
            this.btnStocktaking.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
            this.btnChangeLocation.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
        }

        private void FrmStockMenu_Load(object sender, EventArgs e)
        {
            // On a 240-pixel-wide primary screen, the layout, which is built for a 478-pixel
            // client area, is scaled down by VGAtoQVGA before anything else is set.
            if (Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }
            base.MaximizeBox = !base.MaximizeBox;
            base.MinimizeBox = !base.MinimizeBox;
            _Form_StockMenuInstance = this;
            // AppPath is the folder of the first module, meaning everything before its last
            // backslash, so a module at \Program Files\App\App.exe gives \Program Files\App.
            string fullyQualifiedName = base.GetType().Assembly.GetModules()[0].FullyQualifiedName;
            int length = fullyQualifiedName.LastIndexOf("\\");
            this.AppPath = fullyQualifiedName.Substring(0, length);
            // Reads the user name from the login form's static instance, so that instance must
            // exist before this menu loads.
            this.lblUser.Text = "User : " + FrmLogin._Form_LoginInstance.userName;
        }

        private void FrmStockMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key's name, so F1 runs the Back handler and F4 the Menu handler, and
            // both show the main menu and close this form; other keys are ignored.
            string key = e.KeyCode.ToString();
            if (key != null)
            {
                if (key == "F1")
                {
                    this.btnBack_Click(sender, e);
                }
                else if (key == "F4")
                {
                    this.btnMenu_Click(sender, e);
                }
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // The main menu is reached through its static instance, which must already be set, and
            // is shown before this form is closed and disposed.
            FrmMainMenu._Form_MainMenuInstance.Show();
            base.Close();
        }

        private void btnBack_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnBack_LostFocus(object sender, EventArgs e)
        {
        }

        private void btnChangeLocation_Click(object sender, EventArgs e)
        {
            // The new screen is shown and this one is only hidden, not closed, so it stays alive
            // for a later return.
            Form f = new FrmChangeLocation();
            f.Show();
            base.Hide();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            FrmMainMenu._Form_MainMenuInstance.Show();
            base.Close();
        }

        private void btnStockCheck_Click(object sender, EventArgs e)
        {
            Form f = new FrmStockCheck();
            f.Show();
            base.Hide();
        }

        private void btnStocktaking_Click(object sender, EventArgs e)
        {
            Form f = new FrmStockTaking();
            f.Show();
            base.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btnChangeLocation = new Button();
            this.btnStocktaking = new Button();
            this.btnStockCheck = new Button();
            this.lblUser = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.btnMenu = new Button();
            this.btnBack = new Button();
            base.SuspendLayout();
            this.label1.BackColor = Color.MidnightBlue;
            this.label1.Font = new Font("Microsoft Sans Serif", 28f, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.ControlLightLight;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(478, 51);
            this.label1.Text = "Stock Management";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.btnChangeLocation.Font = new Font("Microsoft Sans Serif", 26f, FontStyle.Regular);
            this.btnChangeLocation.Location = new Point(52, 221);
            this.btnChangeLocation.Name = "btnChangeLocation";
            this.btnChangeLocation.Size = new Size(380, 50);
            this.btnChangeLocation.TabIndex = 42;
            this.btnChangeLocation.Text = "Change Location";
            this.btnChangeLocation.Click += new EventHandler(this.btnChangeLocation_Click);
            this.btnStocktaking.Font = new Font("Microsoft Sans Serif", 26f, FontStyle.Regular);
            this.btnStocktaking.Location = new Point(52, 165);
            this.btnStocktaking.Name = "btnStocktaking";
            this.btnStocktaking.Size = new Size(380, 50);
            this.btnStocktaking.TabIndex = 41;
            this.btnStocktaking.Text = "Stocktaking";
            this.btnStocktaking.Click += new EventHandler(this.btnStocktaking_Click);
            this.btnStockCheck.Font = new Font("Microsoft Sans Serif", 26f, FontStyle.Regular);
            this.btnStockCheck.Location = new Point(52, 109);
            this.btnStockCheck.Name = "btnStockCheck";
            this.btnStockCheck.Size = new Size(380, 50);
            this.btnStockCheck.TabIndex = 40;
            this.btnStockCheck.Text = "Stock Check";
            this.btnStockCheck.Click += new EventHandler(this.btnStockCheck_Click);
            this.lblUser.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Regular);
            this.lblUser.Location = new Point(18, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(447, 48);
            this.lblUser.Text = "User :";
            this.label3.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label3.Location = new Point(364, 555);
            this.label3.Name = "label3";
            this.label3.Size = new Size(99, 31);
            this.label3.Text = "[F4]";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            this.label2.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.label2.Location = new Point(18, 555);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 31);
            this.label2.Text = "[F1]";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            this.btnMenu.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnMenu.Location = new Point(364, 513);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new Size(99, 41);
            this.btnMenu.TabIndex = 50;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Click += new EventHandler(this.btnMenu_Click);
            this.btnBack.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            this.btnBack.Location = new Point(18, 513);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(99, 41);
            this.btnBack.TabIndex = 49;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.btnBack.LostFocus += new EventHandler(this.btnBack_LostFocus);
            this.btnBack.KeyDown += new KeyEventHandler(this.btnBack_KeyDown);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = Color.Lavender;
            base.ClientSize = new Size(478, 615);
            base.ControlBox = false;
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btnMenu);
            base.Controls.Add(this.btnBack);
            base.Controls.Add(this.btnChangeLocation);
            base.Controls.Add(this.btnStocktaking);
            base.Controls.Add(this.btnStockCheck);
            base.Controls.Add(this.lblUser);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmStockMenu";
            base.Load += new EventHandler(this.FrmStockMenu_Load);
            base.KeyDown += new KeyEventHandler(this.FrmStockMenu_KeyDown);
            base.ResumeLayout(false);
        }
    }
}
