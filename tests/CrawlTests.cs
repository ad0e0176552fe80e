// Tests the wizard's reading of the database through the SMO stand-in (stubs/Smo) and the SQL
// Server stand-in, on the shop database of tests/shop.sql.
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Xunit;

namespace SqlSrvDoc.Tests
{
    /// <summary>
    /// Each test gets its own MainForm through Connected, so no connection or log is shared between
    /// tests.
    /// </summary>
    public class CrawlTests
    {
        /// <summary>
        /// Connects the wizard as the login page would and hands it and its database to the check.
        /// </summary>
        static void Connected(Action<MainForm, Database> check)
        {
            Ui.Run(() =>
            {
                // The form is disposed when the check returns, so a check must copy out anything
                // it asserts on later, as the last test does.
                using (var form = new MainForm())
                {
                    form.SimpleLogClear();
                    var profile = Ui.Get<Profile>(form, "profile");
                    profile.SqlServer = Ui.Server;
                    profile.Database = Ui.Database;
                    // The profile fields are set directly instead of typing into the login page,
                    // so ConnectToDB connects with SQL authentication and the test account.
                    profile.IntegratedSecurity = false;
                    profile.UserID = Ui.User;
                    profile.Password = Ui.Password;
                    bool connected = (bool)Ui.Call(form, "ConnectToDB");
                    // On failure, the assertion message is the joined error list, so a refused
                    // connection shows its cause.
                    Assert.True(connected, string.Join(" ", Ui.Get<List<string>>(form, "lstErrors")));
                    check(form, Ui.Get<Database>(form, "DB"));
                }
            });
        }

        [Fact]
        public void CountsLeaveOutPostgresOwnObjects()
        {
            Connected((form, db) =>
            {
                // The next assertion shows catalog tables are present in db.Tables, so a table
                // count of 2 only holds if system objects are left out of these counts.
                Assert.Equal(2, (int)Ui.Call(form, "GetNrOfTables"));
                Assert.Equal(1, (int)Ui.Call(form, "GetNrOfViews"));
                Assert.Equal(1, (int)Ui.Call(form, "GetNrOfSPs"));
                Assert.Equal(1, (int)Ui.Call(form, "GetNrOfUDFs"));
                // The catalog's own tables are there, marked as system objects.
                Assert.Contains(db.Tables, t => t.Name == "pg_class" && t.IsSystemObject);
                // Membership is checked both ways: clerk is in staff and doc is not. An IsMember
                // that answered true for every role would fail here.
                Assert.Contains(db.Users, u => u.Name == "clerk" && u.IsMember("staff"));
                Assert.DoesNotContain(db.Users, u => u.Name == "doc" && u.IsMember("staff"));
            });
        }

        [Fact]
        public void ColumnGridFacts()
        {
            Connected((form, db) =>
            {
                // The Is FK cell, built as CreateDocumentation builds it.
                var fk = db.Tables["orders"].ForeignKeys[0];
                // The first FK column is pinned down first, so the cell below is known to describe
                // orders.customer_id.
                Assert.Equal("customer_id", fk.Columns[0].Name);
                string cell = "[" + fk.ReferencedTable + "].["
                    + Ui.Call(form, "GetColumNameOfReferencedKey", fk.ReferencedTable, fk.ReferencedKey) + "]";
                // For the cell to equal [customers].[id], ReferencedTable must be customers and
                // GetColumNameOfReferencedKey must turn the referenced key into the column name
                // id.
                Assert.Equal("[customers].[id]", cell);

                var customers = db.Tables["customers"];
                var id = customers.Columns["id"];
                // id must be an identity primary key that is neither nullable nor a foreign key.
                // order_no is in the key but has no identity, so the PK and identity flags are
                // tested separately.
                Assert.True(id.Identity && id.InPrimaryKey && !id.Nullable && !id.IsForeignKey);
                var orderNo = db.Tables["orders"].Columns["order_no"];
                Assert.True(orderNo.InPrimaryKey && !orderNo.Identity);
                Assert.True(db.Tables["orders"].Columns["customer_id"].IsForeignKey);
                Assert.True(customers.Columns["country"].Nullable);
                Assert.False(customers.Columns["name"].Nullable);
                Assert.Contains("'DE'", customers.Columns["country"].Default);
                // Descriptions come from two property names: MS_Description on columns and
                // Description on the table.
                Assert.Equal("Full name of the customer", customers.Columns["name"].ExtendedProperties["MS_Description"].Value);
                Assert.Equal("People who order", customers.ExtendedProperties["Description"].Value);
                // MainForm relies on a missing property throwing.
                Assert.ThrowsAny<Exception>(() => customers.Columns["id"].ExtendedProperties["MS_Description"].Value);
            });
        }

        [Fact]
        public void AConnectionLostDuringTheCrawlIsReportedAndWordClosed()
        {
            var captions = new List<string>();
            List<string> log = null;
            Connected((form, db) =>
            {
                // A Word template is set so generation has one to use. The last assertion then
                // checks that no Word document was left open.
                Ui.Get<Profile>(form, "profile").WordDocTemplateName = WordTests.Template;
                // The server stops answering once the wizard has connected.
                var conn = Ui.Get<ServerConnection>(form, "SrvCon").SqlConnectionObject;
                // The connection string can only be changed while the connection is closed.
                // Pointing it at port 1 on localhost with a two-second timeout makes later queries
                // fail quickly.
                conn.Close();
                conn.ConnectionString = "Data Source=localhost,1;Connect Timeout=2;User ID=" + Ui.User + ";Password=" + Ui.Password;
                using (Ui.Answer("OK", captions))
                    Ui.Call(form, "CreateDocumentation");
                // The list is taken inside the callback because the form is disposed once
                // Connected returns.
                log = Ui.Get<List<string>>(form, "lstErrors");
            });
            // Exactly one message box is expected for the lost connection. The log must also hold
            // an entry starting with the program's "Error occured" text.
            Assert.Single(captions);
            Assert.Contains(log, l => l.StartsWith("Error occured"));
            // Zero documents in the running Word instance means the partly written document was
            // not left open.
            Assert.Equal(0, WordTests.RunningWord().Documents.Count);
        }
    }
}
