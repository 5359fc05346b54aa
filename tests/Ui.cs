using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace LanveLin.Tests
{
    /// <summary>
    /// Runs the program's screens on one UI thread with a message loop, loads the program from its
    /// build folder by a backslash path (as the terminal's folder code expects), and gives the
    /// tests the database of Settings.csv.
    /// </summary>
    public class Ui
    {
        private static Form marshal;
        private static readonly AutoResetEvent ready = new AutoResetEvent(false);

        private static void Start()
        {
            if (marshal != null)
            {
                return;
            }
            Console.SetIn(TextReader.Null);
            Thread thread = new Thread(() =>
            {
                // Application.Exit (App close) ends the loop; a new one is started for the next test.
                while (true)
                {
                    marshal = new Form();
                    marshal.CreateControl();
                    IntPtr handle = marshal.Handle;
                    ready.Set();
                    Application.Run();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>Runs the action on the UI thread; a modal dialog open there does not block it.</summary>
        public static T Run<T>(Func<T> action)
        {
            Start();
            if (marshal.IsDisposed)
            {
                ready.WaitOne();
            }
            return (T)marshal.Invoke(action);
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Starts the action on the UI thread without waiting for it to end, as a press that may
        /// open a modal dialog does not end until the dialog closes; then lets the screen settle.
        /// </summary>
        public static void Press(Action action)
        {
            marshal.BeginInvoke(action);
            Settle();
        }

        /// <summary>Lets the UI thread handle what is queued, e.g. a scan.</summary>
        public static void Settle()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(10);
                Run(() => { });
            }
        }

        /// <summary>A read of the scanner, delivered to the screen through the program's BtScanLib.</summary>
        public static void Scan(string barcode)
        {
            Bt.ScanLib.Control.Read(barcode);
            Settle();
        }

        public static T Open<T>() where T : Form
        {
            return Run(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible));
        }

        /// <summary>The open screen or dialog of type T, waiting up to five seconds for it to show.</summary>
        public static T Wait<T>() where T : Form
        {
            for (int i = 0; i < 250; i++)
            {
                T form = Open<T>();
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(20);
            }
            return null;
        }

        public static object Field(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static string Text(Form form, string control)
        {
            return Run(() => ((Control)Field(form, control)).Text);
        }

        public static void Click(Form form, string button)
        {
            Press(() => ((Button)Field(form, button)).PerformClick());
        }

        /// <summary>A key pressed on a control of the form (or the form itself when control is null).</summary>
        public static void Key(Form form, string control, Keys key)
        {
            Press(() =>
            {
                Control target = control == null ? form : (Control)Field(form, control);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { new KeyEventArgs(key) });
            });
        }

        /// <summary>A key whose handling opens no dialog; an exception that the screen does not catch fails the test.</summary>
        public static void KeyNow(Form form, string control, Keys key)
        {
            Run(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(form, control), new object[] { new KeyEventArgs(key) }));
        }

        /// <summary>The text of the open warning dialog, which is then closed with its OK button.</summary>
        public static string Warning()
        {
            WarningErr2 dialog = Wait<WarningErr2>();
            Assert.NotNull(dialog);
            string text = (Text(dialog, "lblWarning1") + " " + Text(dialog, "lblWarning2")).Trim();
            Click(dialog, "btnOK");
            return text;
        }

        /// <summary>Answers the quantity dialog: types qty (null keeps the suggested one) and presses Enter.</summary>
        public static void Qty(string qty = null)
        {
            FrmInputQty dialog = Wait<FrmInputQty>();
            Assert.NotNull(dialog);
            if (qty != null)
            {
                Run(() => ((TextBox)Field(dialog, "txtQty")).Text = qty);
            }
            Key(dialog, "txtQty", Keys.Enter);
        }

        /// <summary>A leader scans the override dialog; returns its warning lines.</summary>
        public static string Leader()
        {
            FrmWarningLeader dialog = Wait<FrmWarningLeader>();
            Assert.NotNull(dialog);
            string text = string.Join(" ", new[] { "lblWarning1", "lblWarning2", "lblWarning3" }
                .Where(l => Run(() => ((Control)Field(dialog, l)).Visible)).Select(l => Text(dialog, l)));
            Scan("leader01");
            return text;
        }

        /// <summary>Closes every screen and detaches what they left on the scanner, then logs in.</summary>
        public static FrmMainMenu Login()
        {
            Reset();
            FrmLogin login = Run(() => { FrmLogin f = new FrmLogin(); f.Show(); return f; });
            Run(() => { ((TextBox)Field(login, "txtUserID")).Text = "user01"; ((TextBox)Field(login, "txtPassword")).Text = "1234"; });
            Click(login, "btnLogin");
            return Wait<FrmMainMenu>();
        }

        public static void Reset()
        {
            Run(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != marshal).ToList())
                {
                    form.Dispose();
                }
                Type scanner = typeof(FrmLogin).Assembly.GetType("LanveLin.BtScanLib");
                object instance = scanner.GetField("btScanLib", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                if (instance != null)
                {
                    scanner.GetField("OnScan", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(instance, null);
                }
            });
        }

        /// <summary>Opens a screen from a menu button as the operator does.</summary>
        public static T Menu<T>(Form menu, string button) where T : Form
        {
            Click(menu, button);
            return Wait<T>();
        }

        public static int Sql(string sql, params object[] values)
        {
            return Command(sql, values, command => command.ExecuteNonQuery());
        }

        public static object Value(string sql, params object[] values)
        {
            return Command(sql, values, command => command.ExecuteScalar());
        }

        /// <summary>Runs SQL with values @p0, @p1, ... on the database that Settings.csv names.</summary>
        private static T Command<T>(string sql, object[] values, Func<NpgsqlCommand, T> run)
        {
            string[] settings = File.ReadAllLines("/FlashDisk/BT_FILES/drv1/VELLAVAN_Stock/Settings.csv")[0].Split(',');
            string connection = "Host=" + settings[1] + ";Database=" + settings[2] + ";Username=" + settings[3] + ";Password=" + settings[4];
            using (NpgsqlConnection conn = new NpgsqlConnection(connection))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                conn.Open();
                return run(command);
            }
        }

        /// <summary>
        /// Confirm (F4 on the control) while the database refuses writes of the table's rows that meet the
        /// condition, as a failing server would, then Confirm again once it takes them.
        /// </summary>
        public static void ConfirmAfterARefusal(Form screen, string control, string table, string condition)
        {
            Sql("CREATE OR REPLACE FUNCTION test_refuse() RETURNS trigger LANGUAGE plpgsql AS $$ BEGIN RAISE EXCEPTION 'refused'; END $$");
            Sql("DROP TRIGGER IF EXISTS test_refuse ON " + table);
            Sql("CREATE TRIGGER test_refuse BEFORE INSERT OR UPDATE ON " + table + " FOR EACH ROW WHEN (" + condition + ") EXECUTE FUNCTION test_refuse()");
            Key(screen, control, Keys.F4);
            Assert.Equal("Error Database Connection", Warning());
            Sql("DROP TRIGGER test_refuse ON " + table);
            Key(screen, control, Keys.F4);
            Assert.Equal("Data registration completed", Warning());
        }

        /// <summary>A name no other test run uses, for the rows a test makes.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }
    }
}
