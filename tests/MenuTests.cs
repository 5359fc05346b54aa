/*
 * Walks the menu tree. Each test logs in, opens screens through menu buttons, leaves them by key
 * or by a Back click, and uses Assert.Same to check that the very same parent form object is shown
 * again. Back checks every scanning screen the same way, and AppClose checks that no named form
 * stays visible.
 */
using System.Linq;
using System.Reflection;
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
            // F1 on the Back button closes the inbound menu and shows the same main menu object
            // again.
            Ui.Key(Ui.Open<FrmInboundMenu>(), "btnBack", Keys.F1);
            Assert.Null(Ui.Open<FrmInboundMenu>());
            Assert.Same(main, Ui.Open<FrmMainMenu>());

            FrmOutboundMenu outbound = Ui.Menu<FrmOutboundMenu>(main, "btnOutbound");
            FrmPOKAYOKEMatching matching = Ui.Menu<FrmPOKAYOKEMatching>(outbound, "btnPOKAYOKEMatching");
            // The matching screen shows the logged-in user just as the main menu does.
            Assert.Equal("User : user01", Ui.Text(matching, "lblUser"));
            Ui.Menu<Form_Loading_FG>(matching, "btnKanbanRegistration");
            // F4 with no control named closes Form_Loading_FG, and the same matching screen shows
            // again.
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
        public void ScanningScreensTakeKeysAndGoBackByMouseWhileTheirListsAreEmpty()
        {
            Back<FrmInboundMenu, FrmStoreInbound>("btnInbound", "btnStoreInbound");
            Back<FrmInboundMenu, FrmReInbound>("btnInbound", "btnReInbound");
            Back<FrmInboundMenu, FrmProductionInbound>("btnInbound", "btnProductionInbound");
            Back<FrmOutboundMenu, FrmStoreOutbound>("btnOutbound", "btnStoreOutbound");
            Back<FrmOutboundMenu, FrmReOutbound>("btnOutbound", "btnReOutbound");
            Back<FrmOutboundMenu, FrmProductionOutbound>("btnOutbound", "btnProductionOutbound");
            Back<FrmOutboundMenu, FrmKanbanTransfer>("btnOutbound", "btnKanbanTransfer");
            // FrmStockCheck has no confirm, so it gets F1 instead of F4.
            Back<FrmStockMenu, FrmStockCheck>("btnStockManagement", "btnStockCheck", false);
            Back<FrmStockMenu, FrmChangeLocation>("btnStockManagement", "btnChangeLocation");
        }

        /// <summary>
        /// A key on the control that has the focus reaches the screen: F4 warns of the empty list (F1 goes back
        /// where there is no Confirm). Then a click on Back, which first moves the focus to the button, returns
        /// to the menu.
        /// </summary>
        private static void Back<TMenu, TScreen>(string menuButton, string button, bool confirms = true) where TMenu : Form where TScreen : Form
        {
            TMenu menu = Ui.Menu<TMenu>(Ui.Login(), menuButton);
            TScreen screen = Ui.Menu<TScreen>(menu, button);
            // Control.OnKeyDown is protected, so reflection calls it on whichever control has the
            // focus, which raises that control's KeyDown event; the screen has to react to a key
            // from any focused control.
            Ui.Press(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(screen.ActiveControl, new object[] { new KeyEventArgs(confirms ? Keys.F4 : Keys.F1) }));
            if (confirms)
            {
                Assert.Equal("Empty Data", Ui.Warning());
            }
            else
            {
                Assert.Same(menu, Ui.Open<TMenu>());
                // F1 closed the screen, so it is opened again before the Back click is tried.
                screen = Ui.Menu<TScreen>(menu, button);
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
            // Forms with an empty Name are left out; any visible named form still open fails the
            // test.
            Assert.Empty(Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Name != "").ToList()));
        }
    }
}
