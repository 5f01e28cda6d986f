/*
 * Shows a tree of databases added at run time, with a Tables node under each database, a node per
 * table, and a Columns node under each table. Each database's Provider is kept in a dictionary
 * keyed by the DataBase. Nodes carry their model object in Tag and are named after it, so they can
 * be found both by key and by Tag. Checking table nodes keeps CheckedTables in step, and setting
 * CheckedTables checks the matching nodes. A right click on a table opens a menu whose Copy To
 * shows a CopyDatabaseForm. For each chosen table it then reads all rows through the source
 * provider and inserts them through the target database's provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace OBBETEC
{
    /// <summary>
    /// Holds all databases of a connection
    /// </summary>
    public class SchemaExplorerView : UserControl
    {
        // The desired tables to use eg to copy to
        private IList<Table> _checkedTables = null;
        /// <summary>
        /// Keyed by the DataBase instance, so adding the same database twice throws before it is
        /// listed in _dataBases again.
        /// </summary>
        private Dictionary<DataBase, Provider> _DBProviders = new Dictionary<DataBase, Provider>();
        /// <summary>
        /// Keeps the order of addition; DataBases wraps this same list read-only, so later
        /// additions show through an earlier returned wrapper.
        /// </summary>
        private IList<DataBase> _dataBases = new List<DataBase>();

        private System.ComponentModel.IContainer components = null;
        private Label label_Schema;
        private TreeView ui_SchemaExplorer;
        private ContextMenuStrip ui_TableMenu;
        private ToolStripMenuItem dataToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem ui_TableCopyToMenu;

        /// <summary>
        /// Returns the live dictionary, so callers change the database-to-provider map directly.
        /// </summary>
        public Dictionary<DataBase, Provider> DBProviders
        {
            get { return this._DBProviders; }
        }

        #region Properties

        /// <summary>
        /// The tables which are checked (lowest level of a tree)
        /// </summary>
        public IList<Table> CheckedTables
        {
            get { return this._checkedTables; }
            set
            {
                // Nodes already checked in the tree but absent from the new list stay checked,
                // since the loop below only sets Checked to true.
                this._checkedTables = value;
                // check the needed elements
                if (this._checkedTables != null && this._checkedTables.Count > 0)
                {
                    // go to the DB of the first table
                    TreeNode DBs = this.ui_SchemaExplorer.Nodes["DataBases"];
                    // Only the first table's database is searched, so all checked tables are
                    // expected to belong to one database; an empty list checks nothing.
                    TreeNode dbNode = DBs.Nodes[value[0].Database.Name];

                    // go to its tables
                    foreach (TreeNode t in dbNode.Nodes["Tables"].Nodes)
                    {
                        foreach (Table table in this._checkedTables)
                        {
                            // Tag is typed object, so this compares references: another Table
                            // instance with the same name does not match.
                            if (table == t.Tag)
                            {
                                // Setting Checked raises AfterCheck, which finds the table already
                                // in the list and adds nothing.
                                t.Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Databases existing in this view
        /// </summary>
        public IList<DataBase> DataBases
        {
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<DataBase>(this._dataBases); }
        }

        /// <summary>
        /// Shows check box for lowes level of elements (tables) in the tree view
        /// </summary>
        public bool CheckBoxes
        {
            get { return this.ui_SchemaExplorer.CheckBoxes; }
            set { this.ui_SchemaExplorer.CheckBoxes = value; }
        }

       
        public bool ShowColumns { get; set; }

        public bool ShowTables { get; set; }

        #endregion

        public SchemaExplorerView()
        {
            this.InitializeComponent();
            // Registers a factory returning this instance, which QueryView resolves to list copy
            // destinations.
            IoC.Register<SchemaExplorerView>(delegate() { return this; });
        }

        /// <summary>
        /// Adds a database to show in the tree view
        /// </summary>
        /// <param name="db">Database to show</param>
        public void AddDataBase(DataBase db, Provider prov)
        {
            // The dictionary add comes before the list add, so a duplicate database throws before
            // it is listed twice.
            this._DBProviders.Add(db, prov);
            this._dataBases.Add(db);

            // Node names equal the database, table and column names; a lookup by key returns the
            // first node with that name.
            TreeNode dbNode = new TreeNode(db.Name);
            dbNode.Tag = db;
            dbNode.Name = db.Name;
            this.ui_SchemaExplorer.Nodes["DataBases"].Nodes.Add(dbNode);
            this.ui_SchemaExplorer.Nodes["DataBases"].Expand();


            TreeNode tables = new TreeNode("Tables");
            tables.Name = "Tables";
            dbNode.Nodes.Add(tables);
            // The Tables node holds the table collection in Tag, each table node its Table, and
            // each column node its Column. The click and check handlers pick out table nodes by
            // this Tag type.
            tables.Tag = db.Tables;

            foreach (Table t in db.Tables)
            {
                TreeNode columns = new TreeNode("Columns");
                columns.Name = "Columns";
                columns.Tag = t.Columns;
                TreeNode table = new TreeNode(t.Name);
                table.Nodes.Add(columns);
                table.Tag = t;
                table.Name = t.Name;
                tables.Nodes.Add(table);

                foreach (Column col in t.Columns)
                {
                    TreeNode column = new TreeNode(col.Name);
                    column.Name = col.Name;
                    column.Tag = col;
                    columns.Nodes.Add(column);
                }
            }
            dbNode.Expand();
            tables.Expand();
        }

        /// <summary>
        /// Removes a database from the list of databases
        /// </summary>
        /// <param name="db">Database to remove</param>
        private void RemoveDataBase(DataBase db)
        {
            this._dataBases.Remove(db);
        }

        #region Events


        private void ui_TableCopyToMenu_Click(object sender, EventArgs e)
        {
            CopyDatabaseForm copyForm = new CopyDatabaseForm();
            // The cast depends on the menu being shown only for table nodes.
            Table selectedTable = (Table)this.ui_SchemaExplorer.SelectedNode.Tag;
            copyForm.DataBase = selectedTable.Database;
            copyForm.CheckedTables = new List<Table> { selectedTable };
            copyForm.DataBasesList = this.DataBases;
            if (copyForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A failure stops the loop, so tables copied before the failing one stay
                    // copied and the later ones are skipped.
                    foreach (Table table in copyForm.CheckedTables)
                    {
                        this.CopyTable(table, copyForm.Target);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Runs after either dialog result, since ShowDialog does not dispose the form.
            copyForm.Dispose();
        }

        /// <summary>
        /// Copies the rows of a table into the table of the same name in the target database
        /// </summary>
        private void CopyTable(Table table, DataBase target)
        {
            Table destination = null;
            foreach (Table t in target.Tables)
            {
                // Every target table is scanned, and the last exact, case-sensitive name match
                // wins.
                if (t.Name == table.Name)
                    destination = t;
            }
            if (destination == null)
                throw new InvalidOperationException("No table " + table.Name + " in " + target.Name);

            // This lookup and the target lookup below throw KeyNotFoundException for a database
            // not added through AddDataBase; the menu handler's message box then shows it.
            Provider source = this._DBProviders[table.Database];
            DbDataAdapter adapter = source.CreateDataAdapter();
            // The connection is not opened here; Fill opens a closed connection itself and closes
            // it again afterwards.
            adapter.SelectCommand = source.CreateConnection().CreateCommand();
            // E.g. a table named Orders gives SELECT * FROM Orders, and every row is read into
            // memory before the insert.
            adapter.SelectCommand.CommandText = "SELECT * FROM " + table.Name;
            DataTable rows = new DataTable();
            adapter.Fill(rows);
            this._DBProviders[target].Insert(destination, rows);
        }

        private void ui_SchemaExplorer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click on a table selects it, since the table menu reads SelectedNode.
            if (e.Button == MouseButtons.Right && e.Node.Tag is Table)
            {
                this.ui_SchemaExplorer.SelectedNode = e.Node;
                // e.Location is relative to the tree view, which is the control passed to Show.
                this.ui_TableMenu.Show(this.ui_SchemaExplorer, e.Location);
            }
        }

        private void ui_SchemaExplorer_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Keeps CheckedTables equal to the checked table nodes.
            Table table = e.Node.Tag as Table;
            if (table != null)
            {
                if (this._checkedTables == null)
                    this._checkedTables = new List<Table>();
                // Unchecking removes the table and checking adds it only when absent, so the list
                // never holds a table twice.
                if (!e.Node.Checked)
                    this._checkedTables.Remove(table);
                else if (!this._checkedTables.Contains(table))
                    this._checkedTables.Add(table);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The root node's key is DataBases, and AddDataBase and the CheckedTables setter look it
        /// up by that key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TreeNode dataBasesNode = new TreeNode("DataBases");
            this.label_Schema = new Label();
            this.ui_SchemaExplorer = new TreeView();
            this.ui_TableMenu = new ContextMenuStrip(this.components);
            this.dataToolStripMenuItem = new ToolStripMenuItem();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.importToolStripMenuItem = new ToolStripMenuItem();
            this.ui_TableCopyToMenu = new ToolStripMenuItem();
            this.ui_TableMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Schema
            // 
            this.label_Schema.AutoSize = true;
            this.label_Schema.Dock = DockStyle.Top;
            this.label_Schema.Location = new Point(0, 0);
            this.label_Schema.Name = "label_Schema";
            this.label_Schema.Size = new Size(49, 13);
            this.label_Schema.TabIndex = 2;
            this.label_Schema.Text = "Schema:";
            // 
            // ui_SchemaExplorer
            // 
            this.ui_SchemaExplorer.Dock = DockStyle.Fill;
            this.ui_SchemaExplorer.Location = new Point(0, 13);
            this.ui_SchemaExplorer.Name = "ui_SchemaExplorer";
            dataBasesNode.Name = "DataBases";
            dataBasesNode.NodeFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            dataBasesNode.Text = "DataBases";
            this.ui_SchemaExplorer.Nodes.AddRange(new TreeNode[] {
            dataBasesNode});
            this.ui_SchemaExplorer.Size = new Size(167, 537);
            this.ui_SchemaExplorer.TabIndex = 3;
            this.ui_SchemaExplorer.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.ui_SchemaExplorer_NodeMouseClick);
            this.ui_SchemaExplorer.AfterCheck += new TreeViewEventHandler(this.ui_SchemaExplorer_AfterCheck);
            // 
            // ui_TableMenu
            // 
            this.ui_TableMenu.Items.AddRange(new ToolStripItem[] {
            this.dataToolStripMenuItem});
            this.ui_TableMenu.Name = "ui_TableMenu";
            this.ui_TableMenu.Size = new Size(104, 26);
            // 
            // dataToolStripMenuItem
            // 
            this.dataToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.ui_TableCopyToMenu});
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Size = new Size(103, 22);
            this.dataToolStripMenuItem.Text = "Table";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new Size(125, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new Size(125, 22);
            this.importToolStripMenuItem.Text = "Import";
            // 
            // ui_TableCopyToMenu
            // 
            this.ui_TableCopyToMenu.Name = "ui_TableCopyToMenu";
            this.ui_TableCopyToMenu.Size = new Size(125, 22);
            this.ui_TableCopyToMenu.Text = "Copy To..";
            this.ui_TableCopyToMenu.Click += new EventHandler(this.ui_TableCopyToMenu_Click);
            // 
            // SchemaExplorerView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ui_SchemaExplorer);
            this.Controls.Add(this.label_Schema);
            this.Name = "SchemaExplorerView";
            this.Size = new Size(167, 550);
            this.ui_TableMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
