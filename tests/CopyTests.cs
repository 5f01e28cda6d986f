/*
 * Tests copying data between two new SQLite files through the copy dialogs, which WithDialog
 * drives while they are modal. Both files are connected in the main window's explorer, so the
 * explorer that IoC hands out has a Provider for the destination database.
 */
using System.Linq;
using System.Windows.Forms;
using OBBETEC;
using OBBETEC.GUI;
using Xunit;

namespace DatabaseTool.Tests
{
    [Collection("App")]
    public class CopyTests
    {
        /// <summary>
        /// The parameter only makes xUnit build the App fixture first.
        /// </summary>
        public CopyTests(App app)
        {
        }

        [Fact]
        public void CopyToPutsTheQueryResultIntoTheChosenTable()
        {
            // The id column fills itself, and the query selects only name and age.
            string source = App.NewDatabase("CREATE TABLE people (id INTEGER PRIMARY KEY, name TEXT, age INTEGER)", "INSERT INTO people (name, age) VALUES ('ann', 30)", "INSERT INTO people (name, age) VALUES ('bob', 40)");
            // The names table has no age column, so only name is copied and note stays NULL; NOT
            // NULL holds because both rows have a name.
            string target = App.NewDatabase("CREATE TABLE names (name TEXT NOT NULL, note TEXT)");
            App.Connect(source);
            DataBase targetDb = App.Connect(target);
            QueryView view = new QueryView(ProviderFactory.Create(App.Sqlite, source));
            App.Get<RichTextBox>(view, "ui_query").Text = "SELECT name, age FROM people";
            App.Click(view, "ui_ExecuteButton_Click");

            App.WithDialog<CopyResultForm>(() => App.Click(view, "ui_CopyTo_Click"), form =>
            {
                // The combo holds Table objects, so the Table itself can be selected.
                App.Get<ComboBox>(form, "ui_Tables").SelectedItem = targetDb.Tables[0];
                App.Click(form, "ui_OkButton_Click");
                // Checked inside the callback, while the dialog is still reachable.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            });
            // The ordered subquery makes group_concat give "ann,bob".
            Assert.Equal("ann,bob", App.Scalar(target, "SELECT group_concat(name) FROM (SELECT name FROM names ORDER BY name)"));
        }

        [Fact]
        public void TableCopyToCopiesTheCheckedTables()
        {
            string source = App.NewDatabase("CREATE TABLE people (name TEXT)", "INSERT INTO people VALUES ('ann')", "CREATE TABLE pets (kind TEXT)", "INSERT INTO pets VALUES ('cat')", "CREATE TABLE other (x TEXT)");
            string target = App.NewDatabase("CREATE TABLE people (name TEXT)", "CREATE TABLE pets (kind TEXT)");
            DataBase sourceDb = App.Connect(source);
            DataBase targetDb = App.Connect(target);
            SchemaExplorerView explorer = IoC.Resolve<SchemaExplorerView>();
            TreeView tree = App.Get<TreeView>(explorer, "ui_SchemaExplorer");
            // Both files report the name "main", so the source node is found by its Tag rather
            // than by its key.
            TreeNode tables = tree.Nodes["DataBases"].Nodes.Cast<TreeNode>().Single(n => n.Tag == sourceDb).Nodes["Tables"];
            tree.SelectedNode = tables.Nodes["people"];

            App.WithDialog<CopyDatabaseForm>(() => App.Click(explorer, "ui_TableCopyToMenu_Click"), form =>
            {
                // The dialog's own explorer shows the source database under "main".
                TreeNode dialogTables = App.Get<TreeView>(App.Get<SchemaExplorerView>(form, "ui_SchemaExplorer"), "ui_SchemaExplorer").Nodes["DataBases"].Nodes["main"].Nodes["Tables"];
                dialogTables.Nodes["pets"].Checked = true;
                App.Get<ComboBox>(form, "ui_Destination").SelectedItem = targetDb;
                App.Get<Button>(form, "ui_OkButton").PerformClick();
            });
            // people arrives although only pets was checked in the dialog, so the table selected
            // in the tree is copied too; other was not chosen at all.
            Assert.Equal("ann", App.Scalar(target, "SELECT name FROM people"));
            Assert.Equal("cat", App.Scalar(target, "SELECT kind FROM pets"));
        }
    }
}
