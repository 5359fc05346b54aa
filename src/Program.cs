using System;
using System.Windows.Forms;

namespace LanveLin
{
    static class Program
    {
        /// <summary>
        /// The login screen is the start screen; it opens the main menu and hides itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmLogin());
        }
    }
}
