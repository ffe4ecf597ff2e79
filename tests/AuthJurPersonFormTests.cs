using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CfgAssistant.CALDEVIK;
using CfgAssistentContract;
using CfgAuthJurPersonsExt;
using Dapper;
using Xunit;

namespace CfgAssistant.Tests
{
    /// <summary>
    /// CfgAuthJurPersonsExt through its real form, against the database stand-in, under Xvfb.
    /// </summary>
    public class AuthJurPersonFormTests : IDisposable
    {
        private readonly string _startingConnection = AuthJurPersonForm._connectionString;

        public void Dispose()
        {
            // ToList copies the forms first, since closing a form removes it from
            // Application.OpenForms while the loop would still be walking it.
            foreach (var form in Application.OpenForms.OfType<AuthJurPersonForm>().ToList()) form.Close();
            AuthJurPersonForm._connectionString = _startingConnection;
        }

        private static AuthJurPersonForm ShowForm(out DataGridView grid)
        {
            var form = new AuthJurPersonForm();
            form.Show();
            grid = form.Controls.OfType<DataGridView>().Single();
            return form;
        }

        [Fact]
        public void WindowListsTheAccountsFromTheDatabase()
        {
            var form = ShowForm(out var grid);

            // Comparing in ID order checks both the row order and that the grid adds no empty row
            // for new entries, which would put an extra null in the sequence.
            Assert.Equal(SybaseAdapter.Conn.Query<string>("select USERLOGIN from INTERFACE_JURIDICAL_AUTH order by ID"),
                grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["UserLogin"].Value));
            // Only the five visible headers are compared, in column index order, while
            // AuthJuridicalPersParams has seven properties.
            Assert.Equal(new[] { "ID Юр. лица", "Краткое наименование Юр.лица", "Имя пользователя (Api Key)", "Пароль пользователя (Secret Key)", "Краткое описание" },
                grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            Assert.Equal("ООО \"Отель-Сервис\"", grid["JuridicalShortName", 1].Value);

            var password = grid["UserPsw", 0];
            // The mask keeps the length, so a six-letter password formats as six asterisks while
            // Value still holds the text.
            Assert.Equal(new string('*', ((string)password.Value).Length), password.FormattedValue);
            Assert.Equal(AuthJurPersonForm.WinObjFunctions.CountGridWidth(grid), form.ClientSize.Width);
            Assert.Equal(AuthJurPersonForm.WinObjFunctions.CountGridHeight(grid), form.ClientSize.Height);
        }

        [Fact]
        public void SaveWritesTheEditedRowsBack()
        {
            var form = ShowForm(out var grid);
            var password = (string)grid["UserPsw", 1].Value;
            grid["UserLogin", 1].Value = "edited-login";
            grid["Title", 1].Value = "Изменено";

            // A password typed on in its cell: the editor starts from the secret, not from its mask.
            var secret = (string)grid["UserPsw", 0].Value;
            grid.CurrentCell = grid["UserPsw", 0];
            grid.BeginEdit(false);
            // If the editor had started from the mask, the saved value would be asterisks followed
            // by -2, and the last assertion would fail.
            grid.EditingControl.Text += "-2";
            grid.EndEdit();
            Assert.Equal(new string('*', secret.Length + 2), grid["UserPsw", 0].FormattedValue);

            form.Controls.OfType<Button>().Single().PerformClick();

            Assert.Equal(("edited-login", password, "Изменено"),
                SybaseAdapter.Conn.QuerySingle<(string, string, string)>("select USERLOGIN, USERPSW, TITLE from INTERFACE_JURIDICAL_AUTH where ID = ?", new { id = grid["ID", 1].Value }));
            Assert.Equal(secret + "-2", SybaseAdapter.Conn.ExecuteScalar<string>("select USERPSW from INTERFACE_JURIDICAL_AUTH where ID = ?", new { id = grid["ID", 0].Value }));
        }

        [Fact]
        public void PluginIsFoundByMefAndOpensOneWindowOnTheGivenConnection()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(AuthJurPersonForm).Assembly));
            var plugin = container.GetExportedValue<ICfgAssistantExtension>();

            Assert.Equal(("CfgAuthJurPersonsExt", new Version(1, 0, 0, 0), "Плагин для настройки учетных записей юр.лиц", "Teltatix"),
                (plugin.Title, plugin.Version, plugin.Description, plugin.AuthorName));
            Assert.Same(plugin, plugin.GetUI());

            const string given = "data source=Galtedor32;UID=dba;PWD=sql";
            plugin.Applay(given);
            // A second Applay with the same string must not open a second window, as the Single
            // below checks.
            plugin.Applay(given);

            Assert.Equal(given, AuthJurPersonForm._connectionString);
            var window = Application.OpenForms.OfType<AuthJurPersonForm>().Single();
            Assert.True(window.Visible);
            Assert.NotEqual(0, window.Controls.OfType<DataGridView>().Single().Rows.Count);
        }

        [Fact]
        public void ApplayWithAValueThatIsNotAStringKeepsTheConnection()
        {
            AuthJurPersonForm._connectionString = "Data Source = Galtedor32";
            new AuthJurPersonForm().Applay(42);

            Assert.Equal("Data Source = Galtedor32", AuthJurPersonForm._connectionString);
            Assert.Single(Application.OpenForms.OfType<AuthJurPersonForm>());
        }

        [Fact]
        public void MaskingLeavesTheHeaderAndTheBoundValueAlone()
        {
            ShowForm(out var grid);
            var column = grid.Columns["UserPsw"];

            // Raised as the framework raises it for a header cell, with row index -1.
            var header = new DataGridViewCellFormattingEventArgs(column.Index, -1, column.HeaderText, typeof(string), column.HeaderCell.Style);
            typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { header });

            // The handler must leave row -1 alone, or the header would show asterisks.
            Assert.Equal("Пароль пользователя (Secret Key)", header.Value);
            Assert.Equal(SybaseAdapter.Conn.ExecuteScalar<string>("select USERPSW from INTERFACE_JURIDICAL_AUTH order by ID limit 1"), grid[column.Index, 0].Value);
        }

        [Fact]
        public void AnEmptyGridSavesNothing()
        {
            // The real table is moved aside and an empty copy with the same columns takes its
            // name, so the form loads no rows. The finally block puts the real table back even
            // when an assertion fails.
            SybaseAdapter.Conn.Execute("rename table INTERFACE_JURIDICAL_AUTH to SAVED_JURIDICAL_AUTH");
            try
            {
                SybaseAdapter.Conn.Execute("create table INTERFACE_JURIDICAL_AUTH like SAVED_JURIDICAL_AUTH");
                var form = ShowForm(out var grid);
                Assert.Equal(0, grid.Rows.Count);

                // A save that reached the database would fail on this connection.
                AuthJurPersonForm._connectionString = "Data Source = NoSuchDatabase";
                // The test passes only if this click throws nothing on a connection to a database
                // that does not exist.
                form.Controls.OfType<Button>().Single().PerformClick();
            }
            finally
            {
                SybaseAdapter.Conn.Execute("drop table if exists INTERFACE_JURIDICAL_AUTH");
                SybaseAdapter.Conn.Execute("rename table SAVED_JURIDICAL_AUTH to INTERFACE_JURIDICAL_AUTH");
            }
        }

        [Fact]
        public void GridSizeCountsVisibleColumnsAndRows()
        {
            // AllowUserToAddRows is off, so Rows holds just the four rows added below and no row
            // for new entries.
            using (var grid = new DataGridView { AllowUserToAddRows = false, ColumnCount = 4 })
            {
                foreach (DataGridViewColumn column in grid.Columns) column.Width = 100;
                grid.Columns[3].Visible = false;
                grid.Rows.Add(4);
                foreach (DataGridViewRow row in grid.Rows) row.Height = 22;

                // Three visible columns of 100 make 300, and the hidden fourth adds nothing, so 43
                // of the expected 343 comes on top of the columns.
                Assert.Equal(343, AuthJurPersonForm.WinObjFunctions.CountGridWidth(grid));
                // Four rows of 22 make 88, so 50 of the expected 138 comes on top of the rows.
                Assert.Equal(138, AuthJurPersonForm.WinObjFunctions.CountGridHeight(grid));
            }
        }
    }
}
