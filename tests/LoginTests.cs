/*
 * Checks login and the CSV reader and writer. The login tests go through Ui to the main menu or
 * stay on the login form. The CSV tests pass a string or a temp file through CsvReader and
 * CsvWriter and compare the rows read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CsvReadWrite;
using Xunit;

namespace LanveLin.Tests
{
    public class LoginTests
    {
        [Fact]
        public void SeededUserReachesTheMainMenu()
        {
            FrmMainMenu menu = Ui.Login();
            Assert.NotNull(menu);
            // The seeded user and terminal id appear on the menu as user01 and HT01.
            Assert.Equal("User : user01", Ui.Text(menu, "lblUser"));
            Assert.Equal("HT01", Ui.Text(menu, "lblHT"));
        }

        [Fact]
        public void WrongPasswordWarnsAndStaysOnLogin()
        {
            Ui.Reset();
            FrmLogin login = Ui.Run(() => { FrmLogin f = new FrmLogin(); f.Show(); return f; });
            Ui.Run(() => { ((TextBox)Ui.Field(login, "txtUserID")).Text = "user01"; ((TextBox)Ui.Field(login, "txtPassword")).Text = "wrong"; });
            // Enter in the password box submits the login.
            Ui.Key(login, "txtPassword", Keys.Enter);
            Assert.Equal("User ID or Password Incorrect", Ui.Warning());
            Assert.Null(Ui.Open<FrmMainMenu>());
            // After the refusal the login form stays visible and no main menu opens.
            Assert.True(Ui.Run(() => login.Visible));
        }

        /// <summary>The reader of Settings.csv and Manager.csv: CRLF lines, blank lines and stray quotes.</summary>
        [Fact]
        public void CsvReaderKeepsEveryRow()
        {
            List<List<string>> rows;
            using (CsvReader reader = new CsvReader(new StringBuilder("manager01,\"9,9\"\r\n\nmanager02,99\"\n")))
            {
                rows = reader.ReadToEnd();
            }
            // Trace: the quoted "9,9" keeps its comma and also the \r after its closing quote, the
            // blank line gives one empty field, and the quote after 99 is dropped.
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "manager01", "9,9\r" }, rows[0]);
            Assert.Equal(new[] { "" }, rows[1]);
            Assert.Equal(new[] { "manager02", "99" }, rows[2]);
        }

        [Fact]
        public void CsvWriterQuotesLineFeedsAndWritesNullsEmpty()
        {
            string path = Path.GetTempFileName();
            using (CsvWriter writer = new CsvWriter(path))
            {
                writer.NewLine = "\r\n";
                writer.WriteRow(new List<string> { "a\nb", null });
            }
            using (CsvReader reader = new CsvReader(path))
            {
                List<List<string>> rows = reader.ReadToEnd();
                Assert.Single(rows);
                // The field with a line feed stays one field and reads back with
                // Environment.NewLine between a and b.
                Assert.Equal("a" + Environment.NewLine + "b", rows[0][0]);
                // The null was written as an empty field; with NewLine set to \r\n the reader
                // keeps the \r as in the test above, so the field reads back as "\r".
                Assert.Equal("\r", rows[0][1]);
            }
            File.Delete(path);
        }
    }
}
