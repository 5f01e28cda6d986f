/*
 * A dialog that lists ADO.NET provider factories, OLE DB providers found in the registry and ODBC
 * drivers, and lets the user edit a connection string in a property grid. Selecting a list item
 * resolves a factory from the item's Tag, shows a connection string builder in the grid and fills
 * the history drop-down. Picking a history entry loads that string into the builder. Connect tests
 * the string, records it in Program.Settings, then sets Provider and DB and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Common;
using Microsoft.Win32;

namespace OBBETEC.GUI {
    public class ConnectionWizardForm : Form {
        private string _connectionString;

        /// <summary>
        /// Set only after a successful Connect, from the provider's GetSchema; it stays null if the
        /// dialog closes any other way.
        /// </summary>
        public DataBase DB { get; private set; } 

        /// <summary>
        /// Gets or  sets the connectionstring.
        /// </summary>
        /// <value>The connection string.</value>
        public string ConnectionString {
            get {
                return _connectionString;
            }
            set {
                _connectionString = value;
            }
        }
        private DbConnection _connection;
        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public DbConnection Connection {
            get {
                return _connection;
            }
            set {
                _connection = value;
            }
        }
        private DbConnectionStringBuilder _ConnectionStringBuilder;
        /// <summary>
        /// Gets or sets the connectionstring builder.
        /// </summary>
        /// <value>The connection string builder.</value>
        public DbConnectionStringBuilder ConnectionStringBuilder {
            get {
                return _ConnectionStringBuilder;
            }
            set {
                _ConnectionStringBuilder = value;
            }
        }
        /// <summary>
        /// Null until a list item resolves to a factory, and reset to null when resolving fails;
        /// Connect checks it before using the builder.
        /// </summary>
        private DbProviderFactory _ProviderFactory;
        /// <summary>
        /// Gets or sets the DB provider factory.
        /// </summary>
        /// <value>The db provider factory.</value>
        public DbProviderFactory dbProviderFactory {
            get {
                return _ProviderFactory;
            }
            set {
                _ProviderFactory = value;
            }
        }

        private Provider _Provider;
        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public Provider Provider {
            get {
                return _Provider;
            }
            set {
                _Provider = value;
            }
        }

        private ListView ui_DataSources;

        private Label label1;
        private Button ui_ConnectButton;
        private ColumnHeader cName;
        private PropertyGrid ui_PropertyGrid;
        private ErrorProvider ui_error;
        private ComboBox ui_History;
        private Label label2; 

        private System.ComponentModel.IContainer components = null;

        public ConnectionWizardForm() {
            // Initialize Components
            InitializeComponent();
            // init listview gropus
            ui_DataSources.Groups.Add("adonet", "ADO.NET Providers");
            ui_DataSources.Groups.Add("oledb", "OLE DB Providers");
            ui_DataSources.Groups.Add("odbc", "ODBC Providers");

            ListViewItem item;
            // Add all .NET Providers
            foreach (DataRow rw in DbProviderFactories.GetFactoryClasses().Rows) {
                // Each item goes into its group by key and carries the provider's invariant name
                // in Tag, which the selection handler passes to DbProviderFactories.GetFactory.
                item = new ListViewItem(ui_DataSources.Groups["adonet"]);
                item.Text = rw["Name"].ToString();
                item.Tag = rw["InvariantName"].ToString();
                ui_DataSources.Items.Add(item);
            }
            // Add all OLEDBProviders
            // search trough registry
            List<string> OLEDBProvider = new List<string>();
            // Every CLSID whose key has an "OLE DB Provider" subkey is taken as an OLE DB
            // provider; each opened key is closed after its names are read.
            RegistryKey CLSID = Registry.ClassesRoot.OpenSubKey("CLSID");
            foreach (string s in CLSID.GetSubKeyNames()) {
                RegistryKey clsid = CLSID.OpenSubKey(s);
                foreach (string tmp in clsid.GetSubKeyNames()) {
                    if (tmp == "OLE DB Provider") {
                        RegistryKey provider = clsid.OpenSubKey(tmp);
                        // The unnamed default value of that subkey holds the provider's display
                        // name; without one the CLSID stands for it.
                        OLEDBProvider.Add(provider.GetValue("", s).ToString());
                        provider.Close();
                    }
                }
                clsid.Close();
            }
            CLSID.Close();
            // add listviewitems
            foreach (string p in OLEDBProvider) {
                item = new ListViewItem(ui_DataSources.Groups["oledb"]);
                item.Text = p;
                // All OLE DB entries carry the same invariant name, so any of them resolves to the
                // one OleDb factory; the entry's own name is only display text.
                item.Tag = "System.Data.OleDb";
                ui_DataSources.Items.Add(item);
            }
            // add all ODBC Providers
            RegistryKey ODBCDrivers = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers");
            // Driver names are the value names under this key; ODBC entries likewise all resolve
            // to the Odbc factory.
            foreach (string s in ODBCDrivers.GetValueNames()) {
                item = new ListViewItem(ui_DataSources.Groups["odbc"]);
                item.Text = s;
                item.Tag = "System.Data.Odbc";
                ui_DataSources.Items.Add(item);
            }
            ODBCDrivers.Close();
        }
        /// <summary>
        /// Handles the Click event of the ui_ConnectButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ui_ConnectButton_Click(object sender, EventArgs e) {
            // check for selected provider
            if (dbProviderFactory != null) {
                // set connectionstring
                ConnectionString = ConnectionStringBuilder.ConnectionString;
                // A fresh connection is created on each click, replacing the previous Connection.
                Connection = dbProviderFactory.CreateConnection();
                // set Connectionstring
                Connection.ConnectionString = ConnectionString;
                try {
                    // connect to database
                    Connection.Open();
                    // Opening and closing at once only checks that the string connects; the schema
                    // is read afterwards through a provider built from the same factory and
                    // string.
                    Connection.Close();
                    // add to history
                    AddHistory(dbProviderFactory.ToString(), ConnectionString);
                    // History is saved before the provider is built, so a string that connects is
                    // kept even if reading the schema then throws.
                    Provider = ProviderFactory.Create(dbProviderFactory, ConnectionString);
                    DB = Provider.GetSchema();
                    // Close Dialog
                    DialogResult = DialogResult.OK;
                } catch (Exception ex) {
                    // Any failure, from opening to reading the schema, is shown and leaves
                    // DialogResult unchanged, so the dialog stays open for another try.
                    MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } else MessageBox.Show("No Provider Selected");
        }

        /// <summary>
        /// Adds the history.
        /// </summary>
        /// <param name="Provider">The provider.</param>
        /// <param name="ConnectionString">The connection string.</param>
        private void AddHistory(string Provider, string ConnectionString) {
            // The caller passes dbProviderFactory.ToString() as Provider, so the check and the
            // inserts use the same key. A new key gets a one-entry list, and an existing list
            // gains the string only if it is not already there. Settings are saved only when
            // something was added.
            if (!Program.Settings.ConnectionHistory.ContainsKey(dbProviderFactory.ToString())) {
                Program.Settings.ConnectionHistory.Add(Provider,new List<string>());
                Program.Settings.ConnectionHistory[Provider].Add(ConnectionString);
                Program.SaveSettings();
            } else {
                if (!Program.Settings.ConnectionHistory[Provider].Contains(ConnectionString)) {
                    Program.Settings.ConnectionHistory[Provider].Add(ConnectionString);
                    Program.SaveSettings();
                }
            }


        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the ui_DataSources control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ui_DataSources_SelectedIndexChanged(object sender, EventArgs e) {
            // Nothing happens while the selection is empty, which also occurs when a ListView
            // deselects the old item before selecting the new one.
            if (ui_DataSources.SelectedItems.Count != 0) {
                ListViewItem item = ui_DataSources.SelectedItems[0];
                try {
                    dbProviderFactory = DbProviderFactories.GetFactory((string)item.Tag);
                } catch (Exception ex) {
                    // A registered provider whose assembly is missing can't be selected.
                    dbProviderFactory = null;
                    MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here leaves the grid and history showing the previous provider's
                    // builder and entries, while Connect now reports no provider.
                    return;
                }
                try {
                    // A factory may return null or throw NotSupportedException when it has no
                    // builder of its own; both cases end at the generic builder below.
                    ConnectionStringBuilder = dbProviderFactory.CreateConnectionStringBuilder();
                } catch (NotSupportedException) {
                    ConnectionStringBuilder = null;
                }
                if (ConnectionStringBuilder == null) {
                    ui_error.SetError(label1, "Selected Provider doesn't provide DBConnectionStringBuilder, enter ConnectionString manualy");
                    // The generic builder holds arbitrary keyword/value pairs, so a connection
                    // string can still be built; the error icon beside label1 explains this and is
                    // cleared in the else branch.
                    ConnectionStringBuilder = new DbConnectionStringBuilder();
                } else ui_error.SetError(label1, null);
                // set property grid
                ui_PropertyGrid.SelectedObject = ConnectionStringBuilder;
                ui_History.Items.Clear();
                // History is looked up by the same factory ToString key that AddHistory writes, so
                // all entries of one group, such as every OLE DB provider, share one list.
                if (Program.Settings.ConnectionHistory.ContainsKey(dbProviderFactory.ToString())) {
                    foreach (string s in Program.Settings.ConnectionHistory[dbProviderFactory.ToString()]) {
                        ui_History.Items.Add(s);
                    }
                }

            }
        }

        private void ui_History_SelectedIndexChanged(object sender, EventArgs e) {
            if (ui_History.SelectedItem != null) {
                // Assigning ConnectionString makes the builder parse the saved string into its
                // keys; Refresh makes the grid show the parsed values.
                ConnectionStringBuilder.ConnectionString = (string)ui_History.SelectedItem;                
                ui_PropertyGrid.Refresh();
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ui_DataSources = new System.Windows.Forms.ListView();
            this.cName = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.ui_ConnectButton = new System.Windows.Forms.Button();
            this.ui_PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.ui_error = new System.Windows.Forms.ErrorProvider(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.ui_History = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ui_error)).BeginInit();
            this.SuspendLayout();
            // 
            // ui_DataSources
            // 
            this.ui_DataSources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ui_DataSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cName});
            this.ui_DataSources.FullRowSelect = true;
            this.ui_DataSources.Location = new System.Drawing.Point(13, 25);
            this.ui_DataSources.MultiSelect = false;
            this.ui_DataSources.Name = "ui_DataSources";
            this.ui_DataSources.Size = new System.Drawing.Size(301, 490);
            this.ui_DataSources.TabIndex = 0;
            this.ui_DataSources.UseCompatibleStateImageBehavior = false;
            this.ui_DataSources.View = System.Windows.Forms.View.Details;
            this.ui_DataSources.SelectedIndexChanged += new System.EventHandler(this.ui_DataSources_SelectedIndexChanged);
            // 
            // cName
            // 
            this.cName.Text = "Name";
            this.cName.Width = 280;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Available Data sources:";
            // 
            // ui_ConnectButton
            // 
            this.ui_ConnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ui_ConnectButton.Location = new System.Drawing.Point(733, 521);
            this.ui_ConnectButton.Name = "ui_ConnectButton";
            this.ui_ConnectButton.Size = new System.Drawing.Size(75, 23);
            this.ui_ConnectButton.TabIndex = 2;
            this.ui_ConnectButton.Text = "Connect";
            this.ui_ConnectButton.UseVisualStyleBackColor = true;
            this.ui_ConnectButton.Click += new System.EventHandler(this.ui_ConnectButton_Click);
            // 
            // ui_PropertyGrid
            // 
            this.ui_PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ui_PropertyGrid.Location = new System.Drawing.Point(320, 25);
            this.ui_PropertyGrid.Name = "ui_PropertyGrid";
            this.ui_PropertyGrid.Size = new System.Drawing.Size(488, 490);
            this.ui_PropertyGrid.TabIndex = 5;
            // 
            // ui_error
            // 
            this.ui_error.ContainerControl = this;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 526);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Connection History:";
            // 
            // ui_History
            // 
            this.ui_History.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ui_History.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ui_History.FormattingEnabled = true;
            this.ui_History.Location = new System.Drawing.Point(117, 523);
            this.ui_History.Name = "ui_History";
            this.ui_History.Size = new System.Drawing.Size(610, 21);
            this.ui_History.TabIndex = 7;
            this.ui_History.SelectedIndexChanged += new System.EventHandler(this.ui_History_SelectedIndexChanged);
            // 
            // ConnectionWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 556);
            this.Controls.Add(this.ui_History);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ui_PropertyGrid);
            this.Controls.Add(this.ui_ConnectButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ui_DataSources);
            this.Name = "ConnectionWizardForm";
            this.ShowIcon = false;
            this.Text = "Connection Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.ui_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }



}
