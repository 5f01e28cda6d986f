/*
 * Tests of connecting and reading schemas, each on a new SQLite file made by App.NewDatabase. They
 * cover the connection wizard's provider list, its error on a missing provider, its connect step
 * and the saved history. They also cover Provider.GetSchema, the explorer tree with its checked
 * tables, and QueryView running a good and a failing query. Private fields and handlers are
 * reached by reflection through App.Get and App.Click.
 */
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using OBBETEC;
using OBBETEC.GUI;
using Xunit;

namespace DatabaseTool.Tests
{
    [Collection("App")]
    public class ConnectTests
    {
        /// <summary>
        /// The fixture is taken only so xUnit builds it first, loading settings and making the main
        /// window, and it is not used here.
        /// </summary>
        public ConnectTests(App app)
        {
        }

        [Fact]
        public void WizardListsProvidersAndConnects()
        {
            string connectionString = App.NewDatabase("CREATE TABLE people (id INTEGER, name TEXT)");
            ConnectionWizardForm wizard = new ConnectionWizardForm();
            ListView sources = App.Get<ListView>(wizard, "ui_DataSources");
            // Single fails unless exactly one listed item has this text.
            ListViewItem sqlite = sources.Items.Cast<ListViewItem>().Single(i => i.Text == "Mono Sqlite Provider");
            // The Tag holds the invariant name that DbProviderFactories.GetFactory takes.
            Assert.Equal("Mono.Data.Sqlite", sqlite.Tag);

            // Mono's ListView keeps selections only once its window exists.
            Assert.NotEqual(System.IntPtr.Zero, sources.Handle);
            // A listed provider whose assembly is not installed shows the error and selects nothing.
            App.WithDialog<Form>(() => sources.Items.Cast<ListViewItem>().Single(i => i.Text == "Mono Sqlite Data Provider").Selected = true, form => { });
            // The failed selection left no factory behind; WithDialog only closed its error box.
            Assert.Null(wizard.dbProviderFactory);
            sqlite.Selected = true;
            // The connection string goes into the wizard's builder, which the connect handler
            // reads.
            wizard.ConnectionStringBuilder.ConnectionString = connectionString;
            // The handler is invoked directly because no message loop is running to deliver a
            // click.
            App.Click(wizard, "ui_ConnectButton_Click");

            // DialogResult OK is what MainForm checks before adding the database.
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.Equal("people", wizard.DB.Tables.Single().Name);
            // The history is keyed by the factory's ToString, so the key here is
            // App.Sqlite.ToString().
            Assert.Contains(wizard.ConnectionStringBuilder.ConnectionString, Program.Settings.ConnectionHistory[App.Sqlite.ToString()]);
        }

        [Fact]
        public void GetSchemaReadsTablesAndColumns()
        {
            string connectionString = App.NewDatabase("CREATE TABLE people (id INTEGER, name TEXT)", "CREATE TABLE pets (kind TEXT)");
            DataBase db = ProviderFactory.Create(App.Sqlite, connectionString).GetSchema();
            // SQLite reports "main" as a connection's database, so the schema takes that name and
            // not the file's.
            Assert.Equal("main", db.Name);
            // The tables are expected in the order they were created.
            Assert.Equal(new[] { "people", "pets" }, db.Tables.Select(t => t.Name));
            Assert.Equal(new[] { "id", "name" }, db.Tables[0].Columns.Select(c => c.Name));
            // Every table points back to the very DataBase instance that holds it.
            Assert.All(db.Tables, t => Assert.Same(db, t.Database));
        }

        [Fact]
        public void ExplorerShowsTheDatabaseAndKeepsCheckedTables()
        {
            DataBase db = ProviderFactory.Create(App.Sqlite, App.NewDatabase("CREATE TABLE people (id INTEGER, name TEXT)", "CREATE TABLE pets (kind TEXT)")).GetSchema();
            // This explorer is made after the main window's, so it is not the one IoC hands out.
            SchemaExplorerView explorer = new SchemaExplorerView();
            explorer.CheckBoxes = true;
            explorer.AddDataBase(db, null);
            // The tree is keyed "DataBases", then the database name, then "Tables", then each
            // table name.
            TreeNode tables = App.Get<TreeView>(explorer, "ui_SchemaExplorer").Nodes["DataBases"].Nodes["main"].Nodes["Tables"];
            Assert.Equal(new[] { "id", "name" }, tables.Nodes["people"].Nodes["Columns"].Nodes.Cast<TreeNode>().Select(n => n.Text));

            explorer.CheckedTables = new System.Collections.Generic.List<Table>();
            // Assigning a list checks exactly its tables, so pets becomes checked and people stays
            // unchecked.
            explorer.CheckedTables = new System.Collections.Generic.List<Table> { db.Tables[1] };
            Assert.True(tables.Nodes["pets"].Checked);
            Assert.False(tables.Nodes["people"].Checked);
            // Checking in the tree is read back through CheckedTables.
            tables.Nodes["people"].Checked = true;
            tables.Nodes["pets"].Checked = false;
            // Reading CheckedTables follows the tree's boxes, so only people, db.Tables[0], is
            // returned.
            Assert.Equal(new[] { db.Tables[0] }, explorer.CheckedTables);
        }

        [Fact]
        public void QueryViewShowsTheRowsOfTheQuery()
        {
            string connectionString = App.NewDatabase("CREATE TABLE people (name TEXT)", "INSERT INTO people VALUES ('ann')", "INSERT INTO people VALUES ('bob')");
            QueryView view = new QueryView(ProviderFactory.Create(App.Sqlite, connectionString));
            App.Get<RichTextBox>(view, "ui_query").Text = "SELECT name FROM people ORDER BY name";
            App.Click(view, "ui_ExecuteButton_Click");
            DataGridView grid = App.Get<DataGridView>(view, "ui_QueryResult");
            // The grid's DataSource is the DataTable filled from the query.
            System.Data.DataTable result = (System.Data.DataTable)grid.DataSource;
            Assert.Equal(new object[] { "ann", "bob" }, result.Rows.Cast<System.Data.DataRow>().Select(r => r[0]));

            // A failing query shows the error and still closes its connection.
            App.Get<RichTextBox>(view, "ui_query").Text = "SELECT name FROM nosuch";
            App.WithDialog<Form>(() => App.Click(view, "ui_ExecuteButton_Click"), form => { });
            // The command is kept in the view's "query" field, and its connection is closed after
            // the error.
            Assert.Equal(System.Data.ConnectionState.Closed, App.Get<DbCommand>(view, "query").Connection.State);
        }
    }
}
