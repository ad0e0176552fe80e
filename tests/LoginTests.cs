// Login page and sp_depends against the SQL Server stand-in (stubs/SqlServer over PostgreSQL):
// needs stubs/services.sh running and tests/shop.sql loaded.
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;

namespace SqlSrvDoc.Tests
{
    /// <summary>
    /// Each Check call builds a fresh MainForm and disposes it, so tests share only the captions
    /// list they pass in.
    /// </summary>
    public class LoginTests
    {
        /// <summary>Fills the login page and calls the given check; returns its answer.</summary>
        static bool Check(string method, string server, string password, List<string> captions)
        {
            // Named invalid because both checked methods answer true when the input is rejected:
            // false for the right password, true for a wrong one.
            bool invalid = false;
            Ui.Run(() =>
            {
                var form = new MainForm();
                Ui.Get<RadTextBox>(form, "txtServer").Text = server;
                Ui.Get<RadTextBox>(form, "txtDatabase").Text = Ui.Database;
                Ui.Get<RadRadioButton>(form, "radBtnLogin2").IsChecked = true;
                Ui.Get<RadTextBox>(form, "txtUsrName").Text = Ui.User;
                Ui.Get<RadTextBox>(form, "txtPwd").Text = password;
                using (Ui.Answer("OK", captions))
                    invalid = (bool)Ui.Call(form, method);
                // Only the empty-server case checks the error provider text, since the other calls
                // are expected to reach the server.
                if (server == "")
                    Assert.Equal("SQL Server field can not be empty.", Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(Ui.Get<RadTextBox>(form, "txtServer")));
                // Dispose is used rather than Close because the form is never shown.
                form.Dispose();
            });
            return invalid;
        }

        [Fact]
        public void TheRightPasswordPassesTheConnectionTest()
        {
            var captions = new List<string>();
            Assert.False(Check("IsInvalidLogonInformation", Ui.Server, Ui.Password, captions));
            Assert.Empty(captions);
        }

        [Fact]
        public void AWrongPasswordShowsUnableToConnect()
        {
            var captions = new List<string>();
            Assert.True(Check("IsInvalidLogonInformation", Ui.Server, "wrong", captions));
            // A wrong password must produce exactly one message box, with this caption.
            Assert.Equal(new[] { "Unable to connect to SQL Server Instance" }, captions);
        }

        [Fact]
        public void AnEmptyServerIsRejectedWithoutConnecting()
        {
            var captions = new List<string>();
            // An empty server is rejected with no message box; Check asserts the error provider
            // text instead.
            Assert.True(Check("IsInvalidSqlServer", "", Ui.Password, captions));
            Assert.Empty(captions);
        }

        [Fact]
        public void SpDependsListsTheTablesThatAViewReads()
        {
            // No form is used here; the connection string is built from the same test settings the
            // wizard receives.
            var cs = new SqlConnectionStringBuilder { DataSource = Ui.Server, InitialCatalog = Ui.Database, UserID = Ui.User, Password = Ui.Password };
            using (var conn = new SqlConnection(cs.ConnectionString))
            {
                var ds = new DataSet();
                // SqlDataAdapter.Fill opens and closes the connection itself, so no Open call is
                // needed.
                new SqlDataAdapter("sp_depends 'public.order_list'", conn).Fill(ds);
                // The names are sorted before comparing, so the test does not depend on the order
                // of the returned rows.
                Assert.Equal(new[] { "customers", "orders" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(n => n));
                // An unknown object makes sp_depends raise an error rather than return an empty
                // result.
                Assert.Throws<SqlException>(() => new SqlDataAdapter("sp_depends 'public.nope'", conn).Fill(new DataSet()));
            }
        }
    }
}
