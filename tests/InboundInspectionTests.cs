/*
 * Drives the inbound inspection screens end to end against the database. Each test inserts a
 * schedule planned today, plus kanbans, for the test's part. It then checks the warnings, the
 * screen labels and the rows in t_inspection_detail, t_inspection_schedule and m_kanban. Every
 * seeded kanban has quantity 5, so plans of 10 and 4 are chosen so that two scans meet the plan
 * exactly and one scan already exceeds it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LanveLin.Tests
{
    public class InboundInspectionTests
    {
        private readonly string part = Ui.Unique("P");

        /// <summary>A schedule planned today for the test's part, and its kanbans (status 0).</summary>
        private int Schedule(decimal qty)
        {
            Ui.Sql("INSERT INTO t_inspection_schedule (plan_date, s_name, parts_no, qty) VALUES (current_date, 'SUP', @p0, @p1)", part, qty);
            // S1 and S2 start at status 0 and S3 at status 1; each has quantity 5, so two OK scans
            // total 10.
            Ui.Sql("INSERT INTO m_kanban (kanban_code, kanban_class, remainder_class, part_no, serial_no, qty, status) VALUES "
                + "('1', '1', '0', @p0, 'S1', 5, 0), ('1', '1', '0', @p0, 'S2', 5, 0), ('1', '1', '0', @p0, 'S3', 5, 1)", part);
            // The unboxing cast needs the id to come back as a 32-bit integer, and the query
            // expects exactly one schedule for the part.
            return (int)Ui.Value("SELECT prod_schd_id FROM t_inspection_schedule WHERE parts_no = @p0", part);
        }

        private FrmInboundInspection OpenList()
        {
            return Ui.Menu<FrmInboundInspection>(Ui.Menu<FrmInboundMenu>(Ui.Login(), "btnInbound"), "btnInboundInspection");
        }

        private FrmInspectionDetail OpenDetail()
        {
            OpenList();
            // The label has six |-separated fields, with the part number fourth and the serial
            // last; the 5 matches the seeded kanban quantity.
            Ui.Scan("1|1|0|" + part + "|5|S1");
            return Ui.Wait<FrmInspectionDetail>();
        }

        private void ScanLabel(string serial, string qty = null)
        {
            Ui.Scan("1|1|0|" + part + "|5|" + serial);
            Ui.Qty(qty);
        }

        private long Rows(int id, string status)
        {
            // PostgreSQL returns count(*) as a 64-bit integer, hence the long cast.
            return (long)Ui.Value("SELECT count(*) FROM t_inspection_detail WHERE prod_schd_id = @p0 AND status = @p1", id, status);
        }

        [Fact]
        public void ScheduleOpensByScanAndByTappingItsRow()
        {
            Schedule(10);
            FrmInboundInspection list = OpenList();
            Ui.Scan("1|1|0|" + Ui.Unique("X") + "|5|S1");
            Assert.Equal("There is no plan", Ui.Warning());
            Ui.Scan("1|1|0|" + part + "|5|S1");
            FrmInspectionDetail detail = Ui.Wait<FrmInspectionDetail>();
            Assert.Equal("SUP", Ui.Text(detail, "lblSName"));
            Assert.Equal("10", Ui.Text(detail, "lblQtyAll"));
            Assert.Null(Ui.Open<FrmInboundInspection>());

            list = OpenList();
            Ui.Run(() => ((ComboBox)Ui.Field(list, "cmbPartNo")).SelectedItem = part);
            Ui.Press(() =>
            {
                DataGrid grid = (DataGrid)Ui.Field(list, "dataGrid1");
                grid.CurrentCell = new DataGridCell(0, 0);
                // OnClick is protected, so it is invoked through reflection to act as a tap on row
                // 0, the schedule row for the selected part.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { System.EventArgs.Empty });
            });
            Assert.Equal("10", Ui.Text(Ui.Wait<FrmInspectionDetail>(), "lblQtyAll"));
        }

        [Fact]
        public void DatesReachTheServerWhateverTheCulture()
        {
            // The schedule is given a fixed past day rather than today; the part is expected in
            // cmbPartNo only after dtpDateFrom is set to that same day.
            Ui.Sql("INSERT INTO t_inspection_schedule (plan_date, s_name, parts_no, qty) VALUES ('2001-01-13', 'SUP', @p0, 10)", part);
            FrmInboundInspection list = OpenList();
            Ui.Press(() =>
            {
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // The value is set while en-GB, which writes the day before the month, is the
                // current culture, and the old culture is restored afterwards. Day 13 cannot be
                // read as a month, so a day-first text date would not come back as the same day if
                // read month-first.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                ((DateTimePicker)Ui.Field(list, "dtpDateFrom")).Value = new DateTime(2001, 1, 13);
                Thread.CurrentThread.CurrentCulture = culture;
            });
            Assert.Contains(part, Ui.Run(() => ((ComboBox)Ui.Field(list, "cmbPartNo")).Items.Cast<string>().ToList()));
        }

        [Fact]
        public void TwoSchedulesOfThePartWarn()
        {
            Schedule(10);
            // A second schedule for the same part today, with plan 4, makes the scan match two
            // schedules.
            Ui.Sql("INSERT INTO t_inspection_schedule (plan_date, s_name, parts_no, qty) VALUES (current_date, 'SUP', @p0, 4)", part);
            OpenList();
            Ui.Scan("1|1|0|" + part + "|5|S1");
            Assert.Equal("There are two or more target schedule.", Ui.Warning());
            Assert.Null(Ui.Open<FrmInspectionDetail>());
        }

        [Fact]
        public void OkScanIsSavedAndNgScansNeedALeader()
        {
            int id = Schedule(10);
            FrmInspectionDetail detail = OpenDetail();
            ScanLabel("S1");
            Assert.Equal(1, Rows(id, "OK"));
            Assert.Equal("5", Ui.Text(detail, "lblQty"));

            // Another part number with serial S2 gives the first NG. The next four scans each
            // break another rule, so five NG rows are counted below while lblQty stays at 5 from
            // the one OK scan.
            Ui.Scan("1|1|0|" + Ui.Unique("X") + "|5|S2");
            Ui.Qty();
            Assert.Equal("Different part no.", Ui.Leader());
            ScanLabel("S1");
            Assert.Equal("Duplicate scans of the same serial", Ui.Leader());
            ScanLabel("S3");
            Assert.Equal("Kanban status doesn't match", Ui.Leader());
            // S9 was never inserted into m_kanban.
            ScanLabel("S9");
            Assert.Equal("Kanban Master not found", Ui.Leader());
            // Only the first field changes, from 1 to 2, against the seeded kanban_code of 1.
            Ui.Scan("2|1|0|" + part + "|5|S2");
            Ui.Qty();
            Assert.Equal("Different types of Kanban", Ui.Leader());
            Assert.Equal(5, Rows(id, "NG"));
            Assert.Equal("5", Ui.Text(detail, "lblQty"));
            // After these NG scans the schedule itself holds status NG, and F4 then warns with NG
            // Data instead of confirming.
            Assert.Equal("NG", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));

            Ui.Key(detail, "dataGrid1", Keys.F4);
            Assert.Equal("NG Data", Ui.Warning());
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowAndAllDeleteEveryRow()
        {
            int id = Schedule(10);
            FrmInspectionDetail detail = OpenDetail();
            ScanLabel("S1");
            // S2 is taken with quantity 3 instead of 5, hence 5 + 3 = 8 in lblQty.
            ScanLabel("S2", "3");
            Assert.Equal("8", Ui.Text(detail, "lblQty"));
            // Row 0 is the S1 row here, so F2 removes S1 and leaves only S2 with its 3.
            Ui.Run(() => ((DataGrid)Ui.Field(detail, "dataGrid1")).CurrentCell = new DataGridCell(0, 0));
            Ui.Key(detail, "dataGrid1", Keys.F2);
            Assert.Equal("S2", Ui.Value("SELECT string_agg(serial_no, ',') FROM t_inspection_detail WHERE prod_schd_id = @p0", id));
            Assert.Equal("3", Ui.Text(detail, "lblQty"));
            // F3 followed by F2 removes every row; no OK row remains and the schedule goes back to
            // Not Started.
            Ui.Key(detail, "dataGrid1", Keys.F3);
            Ui.KeyNow(detail, "dataGrid1", Keys.F2);
            Assert.Equal(0, Rows(id, "OK"));
            Assert.Equal("Not Started", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
        }

        [Fact]
        public void ConfirmAtPlanQuantityCompletesAndSetsKanbansIn()
        {
            // Two scans of 5 meet the plan of 10 exactly, so F4 completes without a question,
            // records act_qty 10 and sets both kanbans to status 1.
            int id = Schedule(10);
            FrmInspectionDetail detail = OpenDetail();
            ScanLabel("S1");
            ScanLabel("S2");
            Ui.Key(detail, "dataGrid1", Keys.F4);
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.NotNull(Ui.Wait<FrmInboundInspection>());
            Assert.Equal("Completed", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
            // act_qty is a numeric column, so it comes back as a decimal and is compared with 10m.
            Assert.Equal(10m, Ui.Value("SELECT act_qty FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
            Assert.Equal(2L, Ui.Value("SELECT count(*) FROM m_kanban WHERE part_no = @p0 AND serial_no IN ('S1', 'S2') AND status = 1", part));
        }

        [Fact]
        public void ConfirmBelowPlanAsksAndCompletesOnlyOnYes()
        {
            // One scan of 5 is below the plan of 10, so F4 first asks through WarningErr2YesNo.
            int id = Schedule(10);
            FrmInspectionDetail detail = OpenDetail();
            ScanLabel("S1");
            Ui.Key(detail, "dataGrid1", Keys.F4);
            Ui.Click(Ui.Wait<WarningErr2YesNo>(), "btnNo");
            Assert.Equal("Working", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
            Assert.Same(detail, Ui.Open<FrmInspectionDetail>());

            Ui.Key(detail, "dataGrid1", Keys.F4);
            Ui.Click(Ui.Wait<WarningErr2YesNo>(), "btnYes");
            Assert.Equal("Data registration completed", Ui.Warning());
            Assert.Equal("Completed", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
            // On a completion below plan, the scanned kanban S1 is not set to status 1, unlike the
            // completion at plan quantity.
            Assert.Equal(0L, Ui.Value("SELECT count(*) FROM m_kanban WHERE part_no = @p0 AND status = 1 AND serial_no = 'S1'", part));
        }

        [Fact]
        public void ConfirmAbovePlanNeedsALeaderAndWrongFormatWarns()
        {
            // A plan of 4 against a kanban quantity of 5 means the first OK scan already exceeds
            // the plan.
            int id = Schedule(4);
            FrmInspectionDetail detail = OpenDetail();
            // The bare part number, without the | fields, is not accepted as a kanban label.
            Ui.Scan(part);
            Assert.Equal("Kanban Format Incorrect", Ui.Warning());
            ScanLabel("S1");
            Ui.Key(detail, "dataGrid1", Keys.F4);
            Assert.Equal("The quantity is over", Ui.Leader());
            Assert.Equal("Working", Ui.Value("SELECT status FROM t_inspection_schedule WHERE prod_schd_id = @p0", id));
        }
    }
}
