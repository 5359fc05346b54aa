/*
 * Exercises the stocktaking and change-location screens against the database. Each test seeds rows
 * with SQL and opens its screen from the stock menu after a fresh login. It drives the screen with
 * scans, quantity dialog answers and F4 presses, then checks the warnings, the grid and the
 * tables.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class StockTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test's rows use a part number of their
        /// own.
        /// </summary>
        private readonly string part = Ui.Unique("P");

        /// <summary>
        /// Login first closes every open screen, so each call starts again from the main menu.
        /// </summary>
        private T Open<T>(string button) where T : Form
        {
            return Ui.Menu<T>(Ui.Menu<FrmStockMenu>(Ui.Login(), "btnStockManagement"), button);
        }

        private string Cell(Form screen, int row, int column)
        {
            return Ui.Run(() => ((DataGrid)Ui.Field(screen, "dataGrid1"))[row, column].ToString());
        }

        /// <summary>
        /// This month's plan has the part at L1 (10) and L2 (4), and the only stock row puts serial
        /// S1 at L2.
        /// </summary>
        private void Plan()
        {
            Ui.Sql("INSERT INTO t_stock_taking (taking_month, item_id, location_id, qty) VALUES (@p0, @p1, 'L1', 10), (@p0, @p1, 'L2', 4)", DateTime.Now.ToString("yyyyMM"), part);
            Ui.Sql("INSERT INTO t_stock (part_no, serial_no, location_id, qty) VALUES (@p0, 'S1', 'L2', 4)", part);
        }

        [Fact]
        public void StocktakingLoadsTheMonthsPlanAndWarnsForAMonthWithout()
        {
            Plan();
            FrmStockTaking screen = Open<FrmStockTaking>("btnStocktaking");
            // A DataGrid has no row count, so its binding manager gives one; only the two planned
            // rows are required.
            int rows = Ui.Run(() => ((DataGrid)Ui.Field(screen, "dataGrid1")).BindingContext[((DataGrid)Ui.Field(screen, "dataGrid1")).DataSource].Count);
            Assert.True(rows >= 2);
            // A month with no plan; Press is used because the warning dialog is modal.
            Ui.Press(() => ((DateTimePicker)Ui.Field(screen, "dtpCheckDate")).Value = new DateTime(2001, 1, 15));
            Assert.Equal("Stock Taking Not Found", Ui.Warning());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("Empty Data", Ui.Warning());
        }

        [Fact]
        public void CountIsRecordedAtTheSerialsLocationAndConfirmMarksTheRows()
        {
            Plan();
            FrmStockTaking screen = Open<FrmStockTaking>("btnStocktaking");
            Ui.Scan("1|1|0|" + part + "|4|S1");
            // The typed 3 differs from the label's 4, and the grid and st_qty take the 3.
            Ui.Qty("3");
            Assert.Equal(part, Ui.Text(screen, "txtPartsNo"));
            Assert.Equal("L2", Cell(screen, 1, 2));
            Assert.Equal("3", Cell(screen, 1, 4));
            Assert.Equal(3m, Ui.Value("SELECT st_qty FROM t_stock_taking WHERE item_id = @p0 AND location_id = 'L2'", part));

            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.NotNull(Ui.Wait<FrmStockMenu>());
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_stock_taking WHERE item_id = @p0 AND confirmed = 1", part));
        }

        [Fact]
        public void ChangeLocationRefusesUnknownLocationAndLabel()
        {
            FrmChangeLocation screen = Open<FrmChangeLocation>("btnChangeLocation");
            Ui.Scan(Ui.Unique("NOWHERE"));
            Assert.Equal("Scan Location Incorrect", Ui.Warning());
            string location = Ui.Unique("L");
            Ui.Sql("INSERT INTO m_location VALUES (@p0)", location);
            Ui.Scan(location);
            Ui.Scan("1|1|0|" + part + "|4|S9");
            Ui.Qty();
            Assert.Equal("Scan Kanban Incorrect", Ui.Warning());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("Empty Data", Ui.Warning());
        }

        [Fact]
        public void ChangeLocationMovesTheListedStock()
        {
            string location = Ui.Unique("L");
            Ui.Sql("INSERT INTO m_location VALUES (@p0)", location);
            Ui.Sql("INSERT INTO t_stock (part_no, serial_no, location_id, qty) VALUES (@p0, 'S1', 'OLD', 5), (@p0, 'S2', 'OLD', 3)", part);
            FrmChangeLocation screen = Open<FrmChangeLocation>("btnChangeLocation");
            Ui.Scan(location);
            Assert.Equal(location, Ui.Text(screen, "txtNewLocation"));
            Ui.Scan("0|1|0|" + part + "|5|S1");
            Ui.Qty();
            Ui.Scan("1|1|0|" + part + "|3|S2");
            Ui.Qty();
            Assert.Equal("8", Ui.Text(screen, "lblQtyAll"));
            // The first Confirm is refused on the S2 row and the second goes through; the checks
            // below show two moves totalling 5 + 3 = 8 and both serials at the new location.
            Ui.ConfirmAfterARefusal(screen, "dataGrid1", "t_stock_change", "NEW.part_no = '" + part + "' AND NEW.serial_no = 'S2'");
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_stock WHERE part_no = @p0 AND location_id = @p1", part, location));
            Assert.Equal(8m, Ui.Value("SELECT sum(qty) FROM t_stock_change WHERE part_no = @p0 AND from_location = 'OLD' AND to_location = @p1", part, location));
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_stock_change WHERE part_no = @p0", part));
        }
    }
}
