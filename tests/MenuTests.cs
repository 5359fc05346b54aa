using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class MenuTests
    {
        [Fact]
        public void EachMenuOpensAndBackReturns()
        {
            FrmMainMenu main = Ui.Login();
            Ui.Menu<FrmInboundMenu>(main, "btnInbound");
            Ui.Key(Ui.Open<FrmInboundMenu>(), "btnBack", Keys.F1);
            Assert.Null(Ui.Open<FrmInboundMenu>());
            Assert.Same(main, Ui.Open<FrmMainMenu>());

            FrmOutboundMenu outbound = Ui.Menu<FrmOutboundMenu>(main, "btnOutbound");
            FrmPOKAYOKEMatching matching = Ui.Menu<FrmPOKAYOKEMatching>(outbound, "btnPOKAYOKEMatching");
            Assert.Equal("User : user01", Ui.Text(matching, "lblUser"));
            Ui.Menu<Form_Loading_FG>(matching, "btnKanbanRegistration");
            Ui.Key(Ui.Open<Form_Loading_FG>(), null, Keys.F4);
            Assert.Same(matching, Ui.Open<FrmPOKAYOKEMatching>());
            Ui.Click(matching, "btnBack");
            Assert.Same(outbound, Ui.Open<FrmOutboundMenu>());
            Ui.Click(outbound, "btnBack");

            FrmStockMenu stock = Ui.Menu<FrmStockMenu>(main, "btnStockManagement");
            Ui.Click(Ui.Menu<FrmStockCheck>(stock, "btnStockCheck"), "btnBack");
            Assert.Same(stock, Ui.Open<FrmStockMenu>());
            Ui.Click(stock, "btnBack");
            Assert.Same(main, Ui.Open<FrmMainMenu>());
        }

        [Fact]
        public void AppCloseEndsTheProgram()
        {
            FrmMainMenu main = Ui.Login();
            Ui.Click(main, "btnAppClose");
            Assert.Empty(Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Name != "").ToList()));
        }
    }
}
