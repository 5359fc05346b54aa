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
        public void ScanningScreensGoBackByMouseWhileTheirListsAreEmpty()
        {
            Back<FrmInboundMenu, FrmStoreInbound>("btnInbound", "btnStoreInbound");
            Back<FrmInboundMenu, FrmReInbound>("btnInbound", "btnReInbound");
            Back<FrmInboundMenu, FrmProductionInbound>("btnInbound", "btnProductionInbound");
            Back<FrmOutboundMenu, FrmStoreOutbound>("btnOutbound", "btnStoreOutbound", Keys.F4);
            Back<FrmOutboundMenu, FrmReOutbound>("btnOutbound", "btnReOutbound");
            Back<FrmOutboundMenu, FrmProductionOutbound>("btnOutbound", "btnProductionOutbound");
            Back<FrmOutboundMenu, FrmKanbanTransfer>("btnOutbound", "btnKanbanTransfer");
            Back<FrmStockMenu, FrmStockCheck>("btnStockManagement", "btnStockCheck");
            Back<FrmStockMenu, FrmChangeLocation>("btnStockManagement", "btnChangeLocation");
        }

        /// <summary>Opens the screen, optionally confirms its empty list first, and clicks Back: a click moves the focus to the button.</summary>
        private static void Back<TMenu, TScreen>(string menuButton, string button, Keys confirm = Keys.None) where TMenu : Form where TScreen : Form
        {
            TMenu menu = Ui.Menu<TMenu>(Ui.Login(), menuButton);
            TScreen screen = Ui.Menu<TScreen>(menu, button);
            if (confirm != Keys.None)
            {
                Ui.Key(screen, "dgStoreKanban", confirm);
                Assert.Equal("Empty Data", Ui.Warning());
            }
            Ui.Run(() => screen.ActiveControl = (Control)Ui.Field(screen, "btnBack"));
            Ui.Click(screen, "btnBack");
            Assert.Same(menu, Ui.Open<TMenu>());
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
