using System;
using System.Windows.Forms;

namespace OBBETEC.GUI {
    /// <summary>
    /// The main window: connects through the wizard, shows the connected databases in the schema
    /// explorer and opens a query tab for each.
    /// </summary>
    public class MainForm : Form {
        private MenuStrip ui_Menu;
        private ToolStripMenuItem ui_ConnectMenu;
        private SchemaExplorerView ui_SchemaExplorer;
        private TabControl ui_QueryTabs;

        private System.ComponentModel.IContainer components = null;

        public MainForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the ui_ConnectMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ui_ConnectMenu_Click(object sender, EventArgs e) {
            ConnectionWizardForm wizard = new ConnectionWizardForm();
            if (wizard.ShowDialog() == DialogResult.OK) {
                this.ui_SchemaExplorer.AddDataBase(wizard.DB, wizard.Provider);
                QueryView view = new QueryView(wizard.Provider);
                view.Dock = DockStyle.Fill;
                TabPage page = new TabPage(wizard.DB.Name);
                page.Controls.Add(view);
                this.ui_QueryTabs.TabPages.Add(page);
                this.ui_QueryTabs.SelectedTab = page;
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
            this.ui_Menu = new System.Windows.Forms.MenuStrip();
            this.ui_ConnectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ui_SchemaExplorer = new OBBETEC.SchemaExplorerView();
            this.ui_QueryTabs = new System.Windows.Forms.TabControl();
            this.ui_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ui_Menu
            // 
            this.ui_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ui_ConnectMenu});
            this.ui_Menu.Location = new System.Drawing.Point(0, 0);
            this.ui_Menu.Name = "ui_Menu";
            this.ui_Menu.Size = new System.Drawing.Size(1000, 24);
            this.ui_Menu.TabIndex = 0;
            // 
            // ui_ConnectMenu
            // 
            this.ui_ConnectMenu.Name = "ui_ConnectMenu";
            this.ui_ConnectMenu.Size = new System.Drawing.Size(73, 20);
            this.ui_ConnectMenu.Text = "Connect...";
            this.ui_ConnectMenu.Click += new System.EventHandler(this.ui_ConnectMenu_Click);
            // 
            // ui_SchemaExplorer
            // 
            this.ui_SchemaExplorer.CheckBoxes = false;
            this.ui_SchemaExplorer.Dock = System.Windows.Forms.DockStyle.Left;
            this.ui_SchemaExplorer.Location = new System.Drawing.Point(0, 24);
            this.ui_SchemaExplorer.Name = "ui_SchemaExplorer";
            this.ui_SchemaExplorer.Size = new System.Drawing.Size(200, 676);
            this.ui_SchemaExplorer.TabIndex = 1;
            // 
            // ui_QueryTabs
            // 
            this.ui_QueryTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ui_QueryTabs.Location = new System.Drawing.Point(200, 24);
            this.ui_QueryTabs.Name = "ui_QueryTabs";
            this.ui_QueryTabs.Size = new System.Drawing.Size(800, 676);
            this.ui_QueryTabs.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.ui_QueryTabs);
            this.Controls.Add(this.ui_SchemaExplorer);
            this.Controls.Add(this.ui_Menu);
            this.MainMenuStrip = this.ui_Menu;
            this.Name = "MainForm";
            this.Text = "Databases";
            this.ui_Menu.ResumeLayout(false);
            this.ui_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
