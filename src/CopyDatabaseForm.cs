/*
 * A dialog for choosing source tables and a destination database. Assigning DataBase shows the
 * source in the embedded schema explorer, DataBasesList fills the destination drop-down, and
 * CheckedTables shares one table list with the explorer. The Ok and Cancel buttons close the
 * dialog through their DialogResult values. After that, Target holds whatever the drop-down last
 * selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace OBBETEC
{
    public class CopyDatabaseForm : Form
    {
        private SchemaExplorerView ui_SchemaExplorer;
        private Label label1;
        private ComboBox ui_Destination;
        private Button button1;
        private Button ui_OkButton;
        private GroupBox groupBox1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ui_SchemaExplorer = new SchemaExplorerView();
            label1 = new Label();
            ui_Destination = new ComboBox();
            button1 = new Button();
            ui_OkButton = new Button();
            groupBox1 = new GroupBox();
            radioButton3 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // ui_SchemaExplorer
            //
            ui_SchemaExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            ui_SchemaExplorer.CheckBoxes = true;
            ui_SchemaExplorer.CheckedTables = null;
            ui_SchemaExplorer.Location = new Point(13, 13);
            ui_SchemaExplorer.Name = "ui_SchemaExplorer";
            ui_SchemaExplorer.ShowColumns = false;
            ui_SchemaExplorer.ShowTables = false;
            ui_SchemaExplorer.Size = new Size(240, 440);
            ui_SchemaExplorer.TabIndex = 0;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(259, 26);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 1;
            label1.Text = "Destination:";
            //
            // ui_Destination
            //
            ui_Destination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            ui_Destination.DropDownStyle = ComboBoxStyle.DropDownList;
            ui_Destination.FormattingEnabled = true;
            ui_Destination.Location = new Point(328, 26);
            ui_Destination.Name = "ui_Destination";
            ui_Destination.Size = new Size(181, 21);
            ui_Destination.TabIndex = 2;
            ui_Destination.SelectedIndexChanged += new EventHandler(ui_Destination_SelectedIndexChanged);
            //
            // button1
            //
            button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button1.Location = new Point(436, 430);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 3;
            button1.DialogResult = DialogResult.Cancel;
            button1.Text = "Cancel";
            button1.UseVisualStyleBackColor = true;
            //
            // ui_OkButton
            //
            ui_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ui_OkButton.Location = new Point(355, 430);
            ui_OkButton.Name = "ui_OkButton";
            ui_OkButton.Size = new Size(75, 23);
            ui_OkButton.TabIndex = 4;
            ui_OkButton.DialogResult = DialogResult.OK;
            ui_OkButton.Text = "Ok";
            ui_OkButton.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            groupBox1.Controls.Add(radioButton3);
            groupBox1.Controls.Add(radioButton2);
            groupBox1.Controls.Add(radioButton1);
            groupBox1.Location = new Point(262, 53);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(247, 92);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "Options";
            //
            // radioButton3
            //
            radioButton3.AutoSize = true;
            radioButton3.Enabled = false;
            radioButton3.Location = new Point(7, 68);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new Size(109, 17);
            radioButton3.TabIndex = 2;
            radioButton3.Text = "Schema and data";
            radioButton3.UseVisualStyleBackColor = true;
            //
            // radioButton2
            //
            radioButton2.AutoSize = true;
            radioButton2.Checked = true;
            radioButton2.Location = new Point(7, 44);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(70, 17);
            radioButton2.TabIndex = 1;
            radioButton2.TabStop = true;
            radioButton2.Text = "Only data";
            radioButton2.UseVisualStyleBackColor = true;
            //
            // radioButton1
            //
            radioButton1.AutoSize = true;
            radioButton1.Enabled = false;
            radioButton1.Location = new Point(7, 20);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(86, 17);
            radioButton1.TabIndex = 0;
            radioButton1.Text = "Only schema";
            radioButton1.UseVisualStyleBackColor = true;
            //
            // CopyDatabaseForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(523, 465);
            Controls.Add(groupBox1);
            Controls.Add(ui_OkButton);
            Controls.Add(button1);
            Controls.Add(ui_Destination);
            Controls.Add(label1);
            Controls.Add(ui_SchemaExplorer);
            Name = "CopyDatabaseForm";
            ShowIcon = false;
            Text = "Copy Database";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region userdata

        private IList<Table> _checkedTables;
        /// <summary>
        /// Gets or sets the checked tables.
        /// </summary>
        /// <value>The checked tables.</value>
        public IList<Table> CheckedTables
        {
            get { return _checkedTables; }
            set
            {
                _checkedTables = value;
                // The explorer gets the same list reference, so this property and the explorer
                // refer to one list.
                ui_SchemaExplorer.CheckedTables = _checkedTables;
            }
        }

        private IList<DataBase> _dataBasesList;
        /// <summary>
        /// Gets or sets the data bases list.
        /// </summary>
        /// <value>The data bases list.</value>
        public IList<DataBase> DataBasesList
        {
            get { return _dataBasesList; }
            set
            {
                _dataBasesList = value;
                // Items are appended without clearing the drop-down, so each assignment adds its
                // databases after any already listed.
                foreach (DataBase db in _dataBasesList)
                {
                    ui_Destination.Items.Add(db);
                }
            }
        }
        private DataBase _dataBase;

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        /// <value>The database.</value>
        public DataBase DataBase
        {
            get { return _dataBase; }
            set
            {
                _dataBase = value;
                // Shown in the dialog's own explorer, where its tables can be checked; the copy
                // reads through the caller's providers, so none is kept here.
                ui_SchemaExplorer.AddDataBase(_dataBase, null);
            }
        }
        private DataBase _target;

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public DataBase Target
        {
            get { return _target; }
            // Setting Target only stores the value; the drop-down selection is not changed, and
            // the next selection change overwrites it.
            set { _target = value; }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public CopyDatabaseForm()
        {
            InitializeComponent();
        }

        private void ui_Destination_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the drop-down selection changes; the as-cast yields null when nothing
            // is selected, so Target is null until a destination is picked.
            _target = ui_Destination.SelectedItem as DataBase;
        }
    }

}
