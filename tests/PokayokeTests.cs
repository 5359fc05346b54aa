/*
 * Tests the kanban transfer and kanban registration screens. Transfer pairs a temporary kanban
 * (code 5, class 2) of status 1 with a normal kanban of status 0. Confirming writes the pair to
 * t_kanban_transfer and swaps their statuses, while any NG or unpaired row blocks F4. Registration
 * compares a customer card with a kanban label. A match is stored in the local SQLite file and in
 * t_kb_record, and a mismatch needs a manager and password on NGSCAN before it is recorded.
 */
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace LanveLin.Tests
{
    public class KanbanTransferTests
    {
        private readonly string part = Ui.Unique("P");

        public KanbanTransferTests()
        {
            // T1 and T3 start at status 1 and T2 at 0; N1 and N3 start at 0 and N2 at 1.
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES "
                + "('5', '2', '0', @p0, 'T1', 4, 1), ('5', '2', '0', @p0, 'T2', 4, 0), ('5', '2', '0', @p0, 'T3', 4, 1), "
                + "('6', '1', '0', @p0, 'N1', 4, 0), ('6', '1', '0', @p0, 'N2', 4, 1), ('6', '1', '0', @p0, 'N3', 4, 0)", part);
        }

        private FrmKanbanTransfer Open()
        {
            return Ui.Menu<FrmKanbanTransfer>(Ui.Menu<FrmOutboundMenu>(Ui.Login(), "btnOutbound"), "btnKanbanTransfer");
        }

        private object Status(string serial)
        {
            return Ui.Value("SELECT status FROM m_kanban WHERE part_no = @p0 AND serial_no = @p1", part, serial);
        }

        [Fact]
        public void PairIsTransferredAndNormalCardOfAnotherCodeIsSetIn()
        {
            FrmKanbanTransfer screen = Open();
            Ui.Scan("5|2|0|" + part + "|4|T1");
            // N1 has code 6 while T1 has code 5; the pair is accepted, and 6 is stored as the
            // normal code.
            Ui.Scan("6|1|0|" + part + "|4|N1");
            Ui.Key(screen, "dgNormalKanban", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal(1L, Ui.Value("SELECT count(*) FROM t_kanban_transfer WHERE temp_parts_no = @p0 AND temp_serial_no = 'T1' AND normal_serial_no = 'N1' AND normal_kanban_code = '6' AND temp_kanban LIKE '5|2|%'", part));
            // Confirm swaps the statuses: T1 goes from 1 to 0 and N1 from 0 to 1.
            Assert.Equal(0, Status("T1"));
            Assert.Equal(1, Status("N1"));
        }

        [Fact]
        public void WrongClassStatusRepeatOrPartAreNg()
        {
            FrmKanbanTransfer screen = Open();
            // A normal card as the first scan is refused.
            Ui.Scan("6|1|0|" + part + "|4|N1");
            Assert.Equal("Different Templary of Kanban", Ui.Leader());
            Ui.Key(screen, "dgNormalKanban", Keys.F3);
            Ui.Scan("5|2|0|" + part + "|4|T2");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Key(screen, "dgNormalKanban", Keys.F3);
            Ui.Scan("5|2|0|" + part + "|4|T1");
            // T1 is taken, then N2 with status 1 is refused.
            Ui.Scan("6|1|0|" + part + "|4|N2");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            Ui.Scan("5|2|0|" + part + "|4|T2");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            // T3 comes while T1 has no accepted normal kanban yet.
            Ui.Scan("5|2|0|" + part + "|4|T3");
            Assert.Equal("Different Normal of Kanban", Ui.Leader());
            Ui.Scan("5|2|0|" + part + "|4|T1");
            Assert.Equal("Duplicate scans of the same serial", Ui.Leader());
            string other = Ui.Unique("X");
            // N3 of another part, with status 0, so only the part differs.
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES ('6', '1', '0', @p0, 'N3', 4, 0)", other);
            Ui.Scan("6|1|0|" + other + "|4|N3");
            Assert.Equal("Different part no.", Ui.Leader());
            Ui.Key(screen, "dgNormalKanban", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
            // The NG rows stopped the confirm, so T1 stays at 1.
            Assert.Equal(1, Status("T1"));
        }

        [Fact]
        public void DeletedCardIsLeftOutOfConfirm()
        {
            FrmKanbanTransfer screen = Open();
            Ui.Scan("5|2|0|" + part + "|4|T1");
            Ui.Scan("6|1|0|" + part + "|4|N1");
            Ui.Scan("5|2|0|" + part + "|4|T3");
            // T3 has no normal kanban, so the confirm is refused.
            Ui.Key(screen, "dgNormalKanban", Keys.F4);
            Assert.Equal("Empty Data", Ui.Warning());
            // F2 on the temporary grid deletes T3, leaving only the T1/N1 pair.
            Ui.Key(screen, "dgTemplaryKanban", Keys.F2);
            Ui.Key(screen, "dgNormalKanban", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal("T1", Ui.Value("SELECT string_agg(temp_serial_no, ',') FROM t_kanban_transfer WHERE temp_parts_no = @p0", part));
            // Trace: the full label texts land in temp_kanban and normal_kanban, and codes 5 and
            // 6, class 2 and remainder 0 in their own columns.
            Assert.Equal("5|2|0|" + part + "|4|T1 5 2 0 6|1|0|" + part + "|4|N1 6", Ui.Value("SELECT concat_ws(' ', temp_kanban, temp_kanban_code, temp_kanban_class, temp_remainder_class, normal_kanban, normal_kanban_code) FROM t_kanban_transfer WHERE temp_parts_no = @p0", part));
            // T3 was never confirmed, so it stays at 1.
            Assert.Equal(1, Status("T3"));
        }
    }

    public class KanbanRegistrationTests
    {
        private readonly string card = Ui.Unique("KB");

        private Form_Loading_FG Open()
        {
            FrmPOKAYOKEMatching matching = Ui.Menu<FrmPOKAYOKEMatching>(Ui.Menu<FrmOutboundMenu>(Ui.Login(), "btnOutbound"), "btnPOKAYOKEMatching");
            return Ui.Menu<Form_Loading_FG>(matching, "btnKanbanRegistration");
        }

        /// <summary>A customer card: name, PDS No., card No. at 23-32 and the quantity ending 4 before the end.</summary>
        private string Customer(int qty)
        {
            // Worked: Customer(5) gives "CUSTABPDS000123--------", then the card, then "ZZ05END";
            // the card starts after 6 + 9 + 8 = 23 characters.
            return "CUSTAB" + "PDS000123" + "--------" + card + "ZZ" + qty.ToString("00") + "END";
        }

        /// <summary>
        /// Counts the OK rows for this card in Record_KB of the local SQLite file.
        /// </summary>
        private long LocalRecords()
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=/FlashDisk/BT_FILES/drv1/VELLAVAN_Stock/HT_VELLAVAN.DB"))
            using (SqliteCommand command = new SqliteCommand("SELECT count(*) FROM Record_KB WHERE SKTKB = @card AND ResultKB = 'OK'", connection))
            {
                command.Parameters.AddWithValue("@card", card);
                connection.Open();
                return (long)command.ExecuteScalar();
            }
        }

        [Fact]
        public void MatchingPairIsRecordedLocallyAndOnTheServer()
        {
            Form_Loading_FG screen = Open();
            Ui.Scan(Customer(5));
            Assert.Equal(card, Ui.Text(screen, "txtCKAN"));
            Assert.Equal("PDS000123", Ui.Text(screen, "txtPDS"));
            // Part number equals the card and quantity 5 equals the customer's 05, so both match.
            Ui.Scan("6|1|0|" + card + "|5|SER1");
            Assert.Equal("Success", Ui.Warning());
            // After a success the card box is cleared for the next pair.
            Assert.Equal("", Ui.Text(screen, "txtCKAN"));
            Assert.Equal(1L, LocalRecords());
            // The server row has approve "-" when no manager was needed, and ht_id HT01 as shown
            // on the main menu.
            Assert.Equal(1L, Ui.Value("SELECT count(*) FROM t_kb_record WHERE skt_kb = @p0 AND customer_kb = @p0 AND result_kb = 'OK' AND result_qt = 'OK' AND approve = '-' AND skt_kb_serial = 'SER1' AND customer_name = 'CUSTAB' AND ht_id = 'HT01'", card));
        }

        [Fact]
        public void MatchingFgPairAlsoTakesTheStockOut()
        {
            // SER1 has 12 in stock and a code 8 kanban with status 1.
            Ui.Sql("INSERT INTO t_stock (part_no, serial_no, location_id, qty) VALUES (@p0, 'SER1', 'LOC-A', 12)", card);
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES ('8', '1', '0', @p0, 'SER1', 5, 1)", card);
            Open();
            Ui.Scan(Customer(5));
            Ui.Scan("8|1|0|" + card + "|5|SER1");
            Assert.Equal("Success", Ui.Warning());
            // 12 - 5 = 7; an FG match also writes a STORE outbound row of 5 and sets the kanban to
            // 0.
            Assert.Equal(7m, Ui.Value("SELECT qty FROM t_stock WHERE part_no = @p0", card));
            Assert.Equal(5m, Ui.Value("SELECT qty FROM t_outbound WHERE part_no = @p0 AND kind = 'STORE'", card));
            Assert.Equal(0, Ui.Value("SELECT status FROM m_kanban WHERE part_no = @p0", card));
        }

        [Fact]
        public void MismatchNeedsAManagerWithTheRightPassword()
        {
            Form_Loading_FG screen = Open();
            Ui.Scan(Customer(5));
            // Label quantity 4 against the customer's 05: the kanban matches, the quantity does
            // not.
            Ui.Scan("6|1|0|" + card + "|4|SER1");
            NGSCAN ng = Ui.Wait<NGSCAN>();
            Assert.Equal("OK", Ui.Text(ng, "ResKAN"));
            Assert.Equal("NG", Ui.Text(ng, "ResQTY"));
            // Picks the manager at index 0 with a wrong password.
            Ui.Run(() => { ((ComboBox)Ui.Field(ng, "comboBox1")).SelectedIndex = 0; ((TextBox)Ui.Field(ng, "textBox1")).Text = "0000"; });
            Ui.Click(ng, "OKbtn");
            Assert.Equal("Incorrect password.", Ui.Text(Ui.Wait<PassErr>(), "label1"));
            Ui.Run(() => Ui.Open<PassErr>().Close());
            // A refused password writes nothing to t_kb_record.
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM t_kb_record WHERE skt_kb = @p0", card));

            Ui.Run(() => ((TextBox)Ui.Field(ng, "textBox1")).Text = "9999");
            Ui.Click(ng, "OKbtn");
            Assert.Null(Ui.Open<NGSCAN>());
            // The right password closes NGSCAN and records the quantity NG, with approve set to
            // the chosen manager and both quantities kept.
            Assert.Equal(1L, Ui.Value("SELECT count(*) FROM t_kb_record WHERE skt_kb = @p0 AND result_kb = 'OK' AND result_qt = 'NG' AND approve = 'manager01' AND skt_qty = '4' AND customer_qty = '5'", card));
            Assert.Equal("", Ui.Text(screen, "txtCKAN"));
        }

        [Fact]
        public void BadlyFormedLabelsAreRefused()
        {
            Form_Loading_FG screen = Open();
            Ui.Scan(Customer(5));
            // A label without the code, class and remainder fields is refused, and the customer
            // card stays.
            Ui.Scan(card + "|5|SER1");
            Assert.Equal("Kanban Format Incorrect", Ui.Warning());
            Assert.Equal(card, Ui.Text(screen, "txtCKAN"));
            Ui.Key(screen, null, Keys.F2);
            // A customer scan far shorter than the card positions is refused, and the screen
            // returns to FrmPOKAYOKEMatching.
            Ui.Scan("SHORT");
            Assert.Equal("Error Please scan again", Ui.Warning());
            Assert.NotNull(Ui.Wait<FrmPOKAYOKEMatching>());
            // Neither refusal reached the local file.
            Assert.Equal(0L, LocalRecords());
        }
    }
}
