/*
 * Checks the stock check screen against two stock rows of a fresh part. It logs in, opens the
 * screen through the stock menu and scans both labels, then checks the total and the grid. A label
 * with an unknown serial and one with no fields each warn and leave the total unchanged.
 */
using Xunit;

namespace LanveLin.Tests
{
    public class StockCheckTests
    {
        [Fact]
        public void LabelShowsItsLocationAndQtyAndUnknownLabelWarns()
        {
            string part = Ui.Unique("P");
            Ui.Sql("INSERT INTO t_stock (part_no, serial_no, location_id, qty) VALUES (@p0, 'S1', 'LOC-A', 7), (@p0, 'S2', 'LOC-B', 5)", part);
            FrmMainMenu main = Ui.Login();
            FrmStockCheck check = Ui.Menu<FrmStockCheck>(Ui.Menu<FrmStockMenu>(main, "btnStockManagement"), "btnStockCheck");

            Ui.Scan("1|1|0|" + part + "|7|S1");
            Ui.Scan("1|1|0|" + part + "|5|S2");
            // Both labels add up: 7 + 5 = 12.
            Assert.Equal("12", Ui.Text(check, "lblQtyAll"));
            Assert.Equal("LOC-B", Ui.Run(() => ((System.Windows.Forms.DataGrid)Ui.Field(check, "dataGrid1"))[1, 3].ToString()));

            Ui.Scan("1|1|0|" + part + "|7|S9");
            Assert.Equal("Scan Kanban Incorrect", Ui.Warning());
            Ui.Scan(part);
            Assert.Equal("Kanban Format Incorrect", Ui.Warning());
            Assert.Equal("12", Ui.Text(check, "lblQtyAll"));
        }
    }
}
