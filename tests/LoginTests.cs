using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class LoginTests
    {
        [Fact]
        public void SeededUserReachesTheMainMenu()
        {
            FrmMainMenu menu = Ui.Login();
            Assert.NotNull(menu);
            Assert.Equal("User : user01", Ui.Text(menu, "lblUser"));
            Assert.Equal("HT01", Ui.Text(menu, "lblHT"));
        }

        [Fact]
        public void WrongPasswordWarnsAndStaysOnLogin()
        {
            Ui.Reset();
            FrmLogin login = Ui.Run(() => { FrmLogin f = new FrmLogin(); f.Show(); return f; });
            Ui.Run(() => { ((TextBox)Ui.Field(login, "txtUserID")).Text = "user01"; ((TextBox)Ui.Field(login, "txtPassword")).Text = "wrong"; });
            Ui.Key(login, "txtPassword", Keys.Enter);
            Assert.Equal("User ID or Password Incorrect", Ui.Warning());
            Assert.Null(Ui.Open<FrmMainMenu>());
            Assert.True(Ui.Run(() => login.Visible));
        }
    }
}
