/*
 * Tests the outbound screens against seeded stock and kanbans. The constructor puts 10, 6 and 5 of
 * the part in stock as S1, S2 and S4 at LOC-A, and seeds kanbans under codes 1, 2, 7 and 8. Each
 * test opens a screen from the outbound menu, scans labels and presses F4. It then checks
 * t_outbound, t_stock, the pairing tables and the kanban statuses. Outbound takes kanbans from
 * status 1 to 0 and lowers stock by the quantity taken. A code 2 kanban is written only once a
 * code 7 pick-up kanban of status 0 pairs with it.
 */
using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class OutboundTests
    {
        private readonly string part = Ui.Unique("P");

        public OutboundTests()
        {
            // S4 is in stock, but every kanban seeded for it below has status 0, which these
            // screens refuse.
            Ui.Sql("INSERT INTO t_stock (part_no, serial_no, location_id, qty) VALUES (@p0, 'S1', 'LOC-A', 10), (@p0, 'S2', 'LOC-A', 6), (@p0, 'S4', 'LOC-A', 5)", part);
            // Codes 2 and 7 form store and pick-up pairs, code 8 is the FG kanban, and code 1 is
            // used by re-outbound; PK1 starts at status 0 and PK2 at 1.
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES "
                + "('2', '1', '0', @p0, 'S1', 4, 1), ('8', '1', '0', @p0, 'S1', 4, 1), ('8', '1', '0', @p0, 'S2', 3, 1), ('8', '1', '0', @p0, 'S4', 3, 0), "
                + "('1', '1', '0', @p0, 'S1', 5, 1), ('1', '1', '0', @p0, 'S2', 5, 1), ('1', '1', '0', @p0, 'S4', 5, 0), "
                + "('7', '1', '0', @p0, 'PK1', 4, 0), ('7', '1', '0', @p0, 'PK2', 4, 1)", part);
        }

        private T Open<T>(string button) where T : Form
        {
            return Ui.Menu<T>(Ui.Menu<FrmOutboundMenu>(Ui.Login(), "btnOutbound"), button);
        }

        /// <summary>
        /// Every label carries quantity 4; qty goes on to Ui.Qty, as null when the test passes
        /// none.
        /// </summary>
        private void Label(string code, string serial, string qty = null)
        {
            Ui.Scan(code + "|1|0|" + part + "|4|" + serial);
            Ui.Qty(qty);
        }

        private object Status(string code, string serial)
        {
            return Ui.Value("SELECT status FROM m_kanban WHERE part_no = @p0 AND kanban_code = @p1 AND serial_no = @p2", part, code, serial);
        }

        private object Stock(string serial)
        {
            return Ui.Value("SELECT qty FROM t_stock WHERE part_no = @p0 AND serial_no = @p1", part, serial);
        }

        [Fact]
        public void StoreOutboundPairsAStoreKanbanWithItsPickUpKanban()
        {
            FrmStoreOutbound screen = Open<FrmStoreOutbound>("btnStoreOutbound");
            Label("2", "S1");
            // A code 2 kanban sets the store type label to "Molding Shopping".
            Assert.Equal("Molding Shopping", Ui.Text(screen, "lblTypeStore"));
            Label("7", "PK1");
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.NotNull(Ui.Wait<FrmOutboundMenu>());
            // The pick-up kanban is stored as its whole label text, so it starts with code 7 and a
            // pipe.
            Assert.Equal(1L, Ui.Value("SELECT count(*) FROM t_store_outbound WHERE store_parts_no = @p0 AND store_serial_no = 'S1' AND pickup_serial_no = 'PK1' AND pickup_kanban LIKE '7|%'", part));
            Assert.Equal(4m, Ui.Value("SELECT qty FROM t_outbound WHERE part_no = @p0 AND kind = 'STORE'", part));
            // Worked: S1 had 10 and the pair takes the label's 4, leaving 6.
            Assert.Equal(6m, Stock("S1"));
            // The store kanban goes from status 1 to 0.
            Assert.Equal(0, Status("2", "S1"));
        }

        [Fact]
        public void StoreOutboundWritesEachPairOnceAndNoStoreKanbanWithoutItsPickUp()
        {
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES ('2', '1', '0', @p0, 'S2', 4, 1), ('7', '1', '0', @p0, 'PK3', 4, 0)", part);
            FrmStoreOutbound screen = Open<FrmStoreOutbound>("btnStoreOutbound");
            Label("2", "S1");
            Label("7", "PK1");
            Label("2", "S2");
            // S2 has no pick-up yet, so F4 gives Empty Data and writes nothing, not even the
            // complete S1/PK1 pair.
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("Empty Data", Ui.Warning());
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM t_store_outbound WHERE store_parts_no = @p0", part));

            Label("7", "PK3");
            // PK3 completes the S2 pair, and then each pair is written once, in scan order by id.
            Ui.ConfirmAfterARefusal(screen, "dgStoreKanban", "t_store_outbound", "NEW.store_parts_no = '" + part + "' AND NEW.store_serial_no = 'S2'");
            Assert.Equal("PK1 S1,PK3 S2", Ui.Value("SELECT string_agg(pickup_serial_no || ' ' || store_serial_no, ',' ORDER BY id) FROM t_store_outbound WHERE store_parts_no = @p0", part));
            Assert.Equal(6m, Stock("S1"));
            // S2 had 6 and loses 4, leaving 2; S1 lost its 4 only once.
            Assert.Equal(2m, Stock("S2"));
        }

        [Fact]
        public void StoreOutboundOfFgKanbansNeedsNoPickUp()
        {
            FrmStoreOutbound screen = Open<FrmStoreOutbound>("btnStoreOutbound");
            Label("8", "S1");
            // Code 8 needs no pick-up; S2 is typed as 2.5.
            Label("8", "S2", "2.5");
            Assert.Equal("FG", Ui.Text(screen, "lblTypeStore"));
            // 4 for S1 plus 2.5 for S2 gives 6.5.
            Assert.Equal("6.5", Ui.Text(screen, "lblQtyAll"));
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM t_store_outbound WHERE store_parts_no = @p0", part));
            Assert.Equal(6m, Stock("S1"));
            // S2 had 6 and loses 2.5, leaving 3.5.
            Assert.Equal(3.5m, Stock("S2"));
            Assert.Equal(0, Status("8", "S2"));
        }

        [Fact]
        public void StoreOutboundRefusesOverStockAndWrongStatuses()
        {
            FrmStoreOutbound screen = Open<FrmStoreOutbound>("btnStoreOutbound");
            // The third field is 2 here instead of 0, and the screen refuses it with a quantity
            // warning.
            Ui.Scan("8|1|2|" + part + "|4|S1");
            Ui.Qty();
            Assert.Equal("Key Qty Incorrect", Ui.Warning());
            Label("8", "S2", "7");
            // 7 is more than the 6 S2 has in stock.
            Assert.Equal("Over Stock", Ui.Leader());
            // The refused row adds nothing, so the total stays empty.
            Assert.Equal("", Ui.Text(screen, "lblQtyAll"));
            Label("8", "S4");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            Ui.Key(screen, "dgStoreKanban", Keys.F2);
            // F2 deletes the NG row, and with the list empty the store type label is cleared.
            Assert.Equal("", Ui.Text(screen, "lblTypeStore"));

            Label("2", "S1");
            Label("7", "PK2");
            // PK2 has status 1, while a pick-up is taken only at 0.
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Key(screen, "dgStoreKanban", Keys.F3);
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("Empty Data", Ui.Warning());
            // Nothing was confirmed, so S1 still has 10.
            Assert.Equal(10m, Stock("S1"));
        }

        [Fact]
        public void ReOutboundTakesStockOut()
        {
            FrmReOutbound screen = Open<FrmReOutbound>("btnReOutbound");
            Ui.Scan("1|1|0|" + part + "|5|S1");
            // The quantity box opens with 10, S1's stock, not the label's 5.
            Assert.Equal("10", Ui.Run(() => ((TextBox)Ui.Field(Ui.Wait<FrmInputQty>(), "txtQty")).Text));
            Ui.Qty("5");
            Label("1", "S2");
            // S1 is taken as 5, and S2, with no quantity passed, counts 6, its whole stock, giving
            // 11.
            Assert.Equal("11", Ui.Text(screen, "lblQtyAll"));
            Ui.ConfirmAfterARefusal(screen, "dgStoreKanban", "t_outbound", "NEW.part_no = '" + part + "' AND NEW.serial_no = 'S2'");
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_outbound WHERE part_no = @p0 AND kind = 'RE'", part));
            Assert.Equal(5m, Stock("S1"));
            // S1 keeps 10 - 5 = 5 and S2 drops to 0.
            Assert.Equal(0m, Stock("S2"));
            Assert.Equal(0, Status("1", "S2"));
        }

        [Fact]
        public void ReOutboundRefusesMissingOrOverInboundAndWrongStatus()
        {
            FrmReOutbound screen = Open<FrmReOutbound>("btnReOutbound");
            // S9 has no t_stock row.
            Ui.Scan("1|1|0|" + part + "|5|S9");
            Assert.Equal("Inbound not found data", Ui.Leader());
            // 7 is over the 6 in stock for S2, reported here as Over Inbound.
            Label("1", "S2", "7");
            Assert.Equal("Over Inbound", Ui.Warning());
            // S4's code 1 kanban has status 0; its second scan is caught as a duplicate.
            Label("1", "S4");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Label("1", "S4");
            Assert.Equal("Duplicate scans of the same serial", Ui.Leader());
            Ui.Key(screen, "dgStoreKanban", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            Assert.Equal(6m, Stock("S2"));
        }

        [Fact]
        public void ProductionOutboundTakesLabelsOfTheLine()
        {
            // A production inbound row with status 1 whose fg_parts_kanban is the part; this
            // outbound sets it to 0.
            Ui.Sql("INSERT INTO t_production_inbound (parts_no, fg_parts_kanban, status) VALUES ('X', @p0, 1)", part);
            FrmProductionOutbound screen = Open<FrmProductionOutbound>("btnProductionOutbound");
            // The whole scan, pipe included, is kept as the line.
            Ui.Scan("LINE-7|A");
            Assert.Equal("LINE-7|A", Ui.Text(screen, "txtLine"));
            // No quantity prompt: the label quantities 4 and 3 give 7.
            Ui.Scan("8|1|0|" + part + "|4|S1");
            Ui.Scan("8|1|0|" + part + "|3|S2");
            Assert.Equal("7", Ui.Text(screen, "lblQtyAll"));
            Ui.ConfirmAfterARefusal(screen, "dataGrid1", "t_production_outbound", "NEW.fg_parts = '" + part + "' AND NEW.serial_no = 'S2'");
            // The part goes to fg_parts, and parts_no is written empty.
            Assert.Equal(7m, Ui.Value("SELECT sum(qty) FROM t_production_outbound WHERE fg_parts = @p0 AND line = 'LINE-7|A' AND parts_no = ''", part));
            Assert.Equal(0, Status("8", "S2"));
            Assert.Equal(0, Ui.Value("SELECT status FROM t_production_inbound WHERE fg_parts_kanban = @p0", part));
        }

        [Fact]
        public void ProductionOutboundRefusesMaterialKanbansAndMixedOrRepeatedCards()
        {
            FrmProductionOutbound screen = Open<FrmProductionOutbound>("btnProductionOutbound");
            Ui.Scan("LINE-7");
            // A code 1 kanban is refused on this screen.
            Ui.Scan("1|1|0|" + part + "|4|S1");
            Assert.Equal("Kanban Incorrect", Ui.Warning());
            Ui.Scan(part);
            // After the bare part number, this code 8 label brings the type warning, and scanning
            // the part number again brings the duplicate warning.
            Ui.Scan("8|1|0|" + part + "|4|S1");
            Assert.Equal("Different types of Kanban", Ui.Leader());
            Ui.Scan(part);
            Assert.Equal("Duplicate scans of the same serial", Ui.Leader());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            // The NG rows block the confirm, so nothing is written.
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM t_production_outbound WHERE fg_parts = @p0", part));
        }
    }
}
