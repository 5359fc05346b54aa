/*
 * Lets the user edit a quantity: the box opens holding the given value, accepts only digits and
 * dots, and on Enter or OK writes the result to the static FrmLogin.strQty before closing. A blank
 * entry falls back to the starting quantity. Text with more than one dot keeps the form open and
 * shows the error label.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace LanveLin
{
    public partial class FrmInputQty : Form
    {
        /// <summary>
        /// Quantity passed in at construction, kept as the fallback when the box is left blank.
        /// </summary>
        private string startQty;

        public FrmInputQty(string Qty)
        {
            InitializeComponent();
            startQty = Qty;
            this.txtQty.Text = Qty;
            this.txtQty.Focus();
            this.txtQty.SelectAll();
            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            
        }

        private void FrmInputQty_Load(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width == 240)
            {
                resolution.ScreenSize.VGAtoQVGA(this);
            }

            // Inverts both flags rather than setting them, so the result depends on their designer
            // values.
            this.MaximizeBox = !(this.MaximizeBox);
            this.MinimizeBox = !(this.MinimizeBox);

            lblError.Visible = false;
        }

        public bool IsNumeric(string value)
        {
            // Returns true for an empty string, and Char.IsNumber accepts any Unicode numeric
            // character, not only 0 to 9.
            return value.All(Char.IsNumber);
        }

        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // strQty is assigned before the dot check, so it already holds the typed text even
                // when the error label keeps the form open.
                FrmLogin.strQty = this.txtQty.Text;
                if (this.txtQty.Text.Trim() == String.Empty)
                {
                    FrmLogin.strQty = startQty;
                }

                string CheckDotQty = txtQty.Text;
                int dotCount = 0;
                foreach (char c in CheckDotQty)
                {
                    if (c == '.') { dotCount = dotCount + 1; }
                }
                // For example "1.5" has one dot and closes the form; "1.5.2" has two and stays
                // open.
                if (dotCount > 1)
                {
                    lblError.Visible = true;
                }
                else
                    this.Close();
            }
            else if(e.KeyCode.ToString() == "Back") //ลบได้ตัวเดียว ไม่รู้ทำไม (21_07_2016)
            {
                // KeyPress below rejects the backspace character, so deletion is done by hand
                // here: the last character is dropped and the caret moves to the end, wherever it
                // was before.
                if (this.txtQty.Text.Length > 0)
                {
                    this.txtQty.Text = this.txtQty.Text.Substring(0, this.txtQty.Text.Length - 1);
                    this.txtQty.Focus();
                    this.txtQty.SelectionStart = this.txtQty.Text.Length;
                }
            }
        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled discards it; this also swallows control characters such as
            // backspace and Enter, which KeyDown handles instead.
            if (!IsNumeric(e.KeyChar.ToString()) && e.KeyChar.ToString() != ".") //อนุญาติให้ใส่จุด ได้ด้วย
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same steps as the Enter branch of txtQty_KeyDown; the two must be kept in step.
        /// </summary>
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            FrmLogin.strQty = this.txtQty.Text;
            if (this.txtQty.Text.Trim() == String.Empty)
            {
                FrmLogin.strQty = startQty;
            }

            string CheckDotQty = txtQty.Text;
            int dotCount = 0;
            foreach (char c in CheckDotQty)
            {
                if (c == '.') { dotCount = dotCount + 1; }
            }
            if (dotCount > 1)
            {
                lblError.Visible = true;
            }
            else
                this.Close();
        }
    }
}
