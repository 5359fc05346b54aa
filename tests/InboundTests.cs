/*
 * Drives the inbound screens end to end against the database. The constructor seeds a location,
 * links the part to it, and adds kanbans S1 and S2 with status 0 and S3 with status 1. Each test
 * opens a screen from the inbound menu, feeds it scans and keys, then checks both the labels on
 * screen and the rows written. Confirmed cards go from status 0 to 1. A row that breaks a rule
 * stays in the grid as NG, and F4 refuses to confirm until F2 deletes it.
 */
using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class InboundTests
    {
        private readonly string part = Ui.Unique("P");
        private readonly string location = Ui.Unique("L");

        /// <summary>
        /// xUnit builds a new instance for every test, so this seeding runs again before each one
        /// with the values Ui.Unique gave this instance.
        /// </summary>
        public InboundTests()
        {
            Ui.Sql("INSERT INTO m_location VALUES (@p0)", location);
            Ui.Sql("INSERT INTO m_item_location VALUES (@p0, @p1)", part, location);
            // S3 starts at status 1, the status these screens leave behind, so scanning it gives
            // "Kanban status doesn't match".
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES "
                + "('1', '1', '0', @p0, 'S1', 5, 0), ('1', '1', '0', @p0, 'S2', 5, 0), ('1', '1', '0', @p0, 'S3', 5, 1)", part);
        }

        private T Open<T>(string button) where T : Form
        {
            return Ui.Menu<T>(Ui.Menu<FrmInboundMenu>(Ui.Login(), "btnInbound"), button);
        }

        /// <summary>
        /// Builds the label in the field order code|class|remainder|part|qty|serial, the order of
        /// the m_kanban columns seeded above; class and remainder stay 1 and 0.
        /// </summary>
        private void Label(string serial, string qty = "5", string code = "1", string partNo = null)
        {
            Ui.Scan(code + "|1|0|" + (partNo ?? part) + "|" + qty + "|" + serial);
        }

        /// <summary>
        /// Moving the DataGrid's current cell chooses the row that a following F2 deletes.
        /// </summary>
        private void Select(Form screen, int row)
        {
            Ui.Run(() => ((DataGrid)Ui.Field(screen, "dataGrid1")).CurrentCell = new DataGridCell(row, 0));
        }

        private object Status(string serial)
        {
            return Ui.Value("SELECT status FROM m_kanban WHERE part_no = @p0 AND serial_no = @p1", part, serial);
        }

        [Fact]
        public void StoreInboundStoresTwoLabels()
        {
            FrmStoreInbound screen = Open<FrmStoreInbound>("btnStoreInbound");
            Ui.Scan(location);
            Label("S1");
            Ui.Qty();
            Label("S2");
            // Worked total: S1 at its label quantity 5 plus S2 typed as 4 gives 9, the same 9 the
            // stock sum shows after confirming.
            Ui.Qty("4");
            Assert.Equal("9", Ui.Text(screen, "lblQtyAll"));
            // The condition on NEW picks out the S2 row of t_inbound; the asserts after it expect
            // both rows written.
            Ui.ConfirmAfterARefusal(screen, "dataGrid1", "t_inbound", "NEW.part_no = '" + part + "' AND NEW.serial_no = 'S2'");
            Assert.NotNull(Ui.Wait<FrmInboundMenu>());
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_inbound WHERE part_no = @p0 AND kind = 'STORE' AND location_id = @p1", part, location));
            Assert.Equal(9m, Ui.Value("SELECT sum(qty) FROM t_stock WHERE part_no = @p0 AND location_id = @p1", part, location));
            Assert.Equal(1, Status("S1"));
            Assert.Equal(1, Status("S2"));
        }

        [Fact]
        public void StoreInboundRulesMarkNgRowsThatBlockConfirmUntilDeleted()
        {
            FrmStoreInbound screen = Open<FrmStoreInbound>("btnStoreInbound");
            Ui.Scan(Ui.Unique("NOWHERE"));
            Assert.Equal("Scan Location Incorrect", Ui.Warning());
            Ui.Scan(location);
            Assert.Equal(location, Ui.Text(screen, "txtLocation"));
            string other = Ui.Unique("P");
            // other is a part with no m_item_location link to the scanned location, which brings
            // the location warning.
            Label("S1", partNo: other);
            Ui.Qty();
            Assert.Equal("Loacation doesn't match", Ui.Leader());
            Ui.Key(screen, "dataGrid1", Keys.F3);

            // From here the grid gets five rows, S1 at 2.5 first and four that each break one
            // rule; the loop below expects only 2.5 left, so the row flagged before F3 is no
            // longer in the grid.
            Label("S1");
            Ui.Qty("2.5");
            Label("S1");
            Ui.Qty();
            Assert.Equal("Duplicate scans of the same serial", Ui.Leader());
            Label("S2", partNo: other);
            Ui.Qty();
            Assert.Equal("Different part no.", Ui.Leader());
            // Code 6 on the same part differs from the code 1 kanban already listed.
            Label("S4", code: "6");
            Ui.Qty();
            Assert.Equal("Different types of Kanban", Ui.Leader());
            Label("S3");
            Ui.Qty();
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());

            // Rows below a deleted one move up, so deleting from row 4 down to 1 leaves each
            // remaining index unchanged and row 0 untouched.
            for (int row = 4; row >= 1; row--)
            {
                Select(screen, row);
                Ui.KeyNow(screen, "dataGrid1", Keys.F2);
            }
            // Only the S1 row is left, so the total shows the typed 2.5, not the label's 5.
            Assert.Equal("2.5", Ui.Text(screen, "lblQtyAll"));
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal("S1", Ui.Value("SELECT string_agg(serial_no, ',') FROM t_inbound WHERE part_no = @p0", part));
            Assert.Equal(1, Status("S3"));
        }

        [Fact]
        public void ReInboundTakesBackOutboundQuantities()
        {
            // Seeds outbound history: S1 has two STORE rows of 2 and 5, S2 one RE row of 4, S3
            // none.
            Ui.Sql("INSERT INTO t_outbound (kind, part_no, serial_no, qty) VALUES ('STORE', @p0, 'S1', 2), ('STORE', @p0, 'S1', 5), ('RE', @p0, 'S2', 4)", part);
            FrmReInbound screen = Open<FrmReInbound>("btnReInbound");
            Ui.Scan(location);
            Label("S1");
            Ui.Qty();
            Label("S2");
            Ui.Qty();
            // The two rows sum to 9, and the same 9 is in t_stock after confirming.
            Assert.Equal("9", Ui.Text(screen, "lblQtyAll"));
            Ui.ConfirmAfterARefusal(screen, "dataGrid1", "t_inbound", "NEW.part_no = '" + part + "' AND NEW.serial_no = 'S2'");
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM t_inbound WHERE part_no = @p0 AND kind = 'RE'", part));
            Assert.Equal(9m, Ui.Value("SELECT sum(qty) FROM t_stock WHERE part_no = @p0 AND location_id = @p1", part, location));
            Assert.Equal(1, Status("S2"));
        }

        [Fact]
        public void ReInboundRefusesUnknownOrOverOutboundAndStatusOne()
        {
            // Only S1 and S3 have an outbound row of 5; S2 has none, which gives "Outbound not
            // found" right after its label, before any quantity.
            Ui.Sql("INSERT INTO t_outbound (kind, part_no, serial_no, qty) VALUES ('STORE', @p0, 'S1', 5), ('STORE', @p0, 'S3', 5)", part);
            FrmReInbound screen = Open<FrmReInbound>("btnReInbound");
            Ui.Scan(location);
            Label("S2");
            Assert.Equal("Outbound not found", Ui.Warning());
            Label("S1");
            // 6 is one more than the 5 that went out for S1.
            Ui.Qty("6");
            Assert.Equal("Over Outbound", Ui.Warning());
            Label("S3");
            Ui.Qty();
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            // The NG row blocks confirm, so nothing reaches t_inbound.
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM t_inbound WHERE part_no = @p0", part));
        }

        [Fact]
        public void ProductionInboundRecordsLabelsOfTheLine()
        {
            string fg = Ui.Unique("FG");
            // Links the finished good fg to the part; without this row the card is refused, as the
            // next test shows.
            Ui.Sql("INSERT INTO m_bom VALUES (@p0, @p1)", fg, part);
            FrmProductionInbound screen = Open<FrmProductionInbound>("btnProductionInbound");
            // A line scan without a pipe is refused; fg|LINE1 is taken as finished good and line.
            Ui.Scan("LINE1");
            Assert.Equal("Line Format Incorrect", Ui.Warning());
            Ui.Scan(fg + "|LINE1");
            // No Ui.Qty here: production inbound takes the label quantities, 5 for S1 and 3 for
            // S2, giving 8.
            Label("S1");
            Label("S2", "3");
            Assert.Equal("8", Ui.Text(screen, "lblQtyAll"));
            Ui.ConfirmAfterARefusal(screen, "dataGrid1", "t_production_inbound", "NEW.parts_no = '" + part + "' AND NEW.serial_no = 'S2'");
            // fg fills both fg_parts and fg_parts_kanban, and the rows carry status 1.
            Assert.Equal(8m, Ui.Value("SELECT sum(qty) FROM t_production_inbound WHERE parts_no = @p0 AND fg_parts = @p1 AND line = 'LINE1' AND fg_parts_kanban = @p1 AND status = 1", part, fg));
        }

        [Fact]
        public void ProductionInboundBomMismatchOnTheFirstCardStillChecksLaterCardsAgainstIt()
        {
            string fg = Ui.Unique("FG");
            FrmProductionInbound screen = Open<FrmProductionInbound>("btnProductionInbound");
            Ui.Scan(fg + "|LINE1");
            Label("S1");
            Assert.Equal("BOM does not match", Ui.Leader());
            // The BOM row is added only after S1 was flagged, and S2 then opens no leader warning,
            // so the BOM is looked up again for each card.
            Ui.Sql("INSERT INTO m_bom VALUES (@p0, @p1)", fg, part);
            Label("S2");
            Assert.Null(Ui.Open<FrmWarningLeader>());
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            // Row 0 is the NG S1 card; deleting it lets the next F4 confirm S2 alone.
            Select(screen, 0);
            Ui.Key(screen, "dataGrid1", Keys.F2);
            Ui.Key(screen, "dataGrid1", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal("S2", Ui.Value("SELECT string_agg(serial_no, ',') FROM t_production_inbound WHERE parts_no = @p0", part));
        }
    }
}
