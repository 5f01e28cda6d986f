/*
 * A dialog that copies the rows of a query result into a table chosen from a drop-down. The caller
 * sets SourceProvider, SelectQuery, SourceColumns, ResultCount and Tables before showing it:
 * setting Tables fills the drop-down, and setting ResultCount updates the row label. On Ok the
 * query runs again through an adapter from SourceProvider to fill a DataTable. The Provider
 * registered for the chosen table's database in the IoC schema explorer then inserts those rows.
 * Cancel closes the dialog through the form's CancelButton.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace OBBETEC.GUI
{
    /// <summary>
    /// Dialog that copies the rows of a query result into a table chosen from Tables; Ok does the
    /// copy and closes only when it succeeded.
    /// </summary>
    public class CopyResultForm : Form
    {
        private Label label1;
        private ComboBox ui_Tables;
        private Label ui_RowCount;
        private Button ui_OkButton;
        private Button ui_CancelButton;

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
            label1 = new Label();
            ui_Tables = new ComboBox();
            ui_RowCount = new Label();
            ui_OkButton = new Button();
            ui_CancelButton = new Button();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 0;
            label1.Text = "Destination:";
            //
            // ui_Tables
            //
            ui_Tables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            ui_Tables.DropDownStyle = ComboBoxStyle.DropDownList;
            ui_Tables.FormattingEnabled = true;
            ui_Tables.Location = new Point(81, 12);
            ui_Tables.Name = "ui_Tables";
            ui_Tables.Size = new Size(280, 21);
            ui_Tables.TabIndex = 1;
            //
            // ui_RowCount
            //
            ui_RowCount.AutoSize = true;
            ui_RowCount.Location = new Point(12, 45);
            ui_RowCount.Name = "ui_RowCount";
            ui_RowCount.Size = new Size(80, 13);
            ui_RowCount.TabIndex = 2;
            //
            // ui_OkButton
            //
            ui_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ui_OkButton.Location = new Point(205, 75);
            ui_OkButton.Name = "ui_OkButton";
            ui_OkButton.Size = new Size(75, 23);
            ui_OkButton.TabIndex = 3;
            ui_OkButton.Text = "Ok";
            ui_OkButton.UseVisualStyleBackColor = true;
            ui_OkButton.Click += new EventHandler(ui_OkButton_Click);
            //
            // ui_CancelButton
            //
            ui_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ui_CancelButton.DialogResult = DialogResult.Cancel;
            ui_CancelButton.Location = new Point(286, 75);
            ui_CancelButton.Name = "ui_CancelButton";
            ui_CancelButton.Size = new Size(75, 23);
            ui_CancelButton.TabIndex = 4;
            ui_CancelButton.Text = "Cancel";
            ui_CancelButton.UseVisualStyleBackColor = true;
            //
            // CopyResultForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = ui_CancelButton;
            ClientSize = new Size(373, 110);
            Controls.Add(ui_CancelButton);
            Controls.Add(ui_OkButton);
            Controls.Add(ui_RowCount);
            Controls.Add(ui_Tables);
            Controls.Add(label1);
            Name = "CopyResultForm";
            ShowIcon = false;
            Text = "Copy Result";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region userdata

        /// <summary>
        /// Gets or sets the columns of the result.
        /// </summary>
        public List<Column> SourceColumns { get; set; }

        /// <summary>
        /// Gets or sets the provider that ran the query.
        /// </summary>
        public Provider SourceProvider { get; set; }

        /// <summary>
        /// Gets or sets the query, which is run again to read the rows.
        /// </summary>
        public DbCommand SelectQuery { get; set; }

        private int _resultCount;
        /// <summary>
        /// Gets or sets the number of rows of the result.
        /// </summary>
        public int ResultCount
        {
            get { return _resultCount; }
            set
            {
                _resultCount = value;
                // The label is rebuilt on every set, so setting 2 shows "Rows to copy: 2".
                ui_RowCount.Text = "Rows to copy: " + _resultCount;
            }
        }

        private List<Table> _tables;
        /// <summary>
        /// Gets or sets the tables to choose the destination from.
        /// </summary>
        public List<Table> Tables
        {
            get { return _tables; }
            set
            {
                _tables = value;
                // Clearing first means a new list replaces the choices instead of adding to them.
                ui_Tables.Items.Clear();
                // The items are the Table objects themselves, shown through Table.ToString as
                // database.table, so SelectedItem can be cast back to Table.
                ui_Tables.Items.AddRange(_tables.ToArray());
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public CopyResultForm()
        {
            InitializeComponent();
        }

        private void ui_OkButton_Click(object sender, EventArgs e)
        {
            // With no selection the cast gives null, and only a message is shown.
            Table table = ui_Tables.SelectedItem as Table;
            if (table != null)
            {
                try
                {
                    // The adapter opens the query's closed connection again and closes it after.
                    DataTable rows = new DataTable();
                    DbDataAdapter adapter = SourceProvider.CreateDataAdapter();
                    adapter.SelectCommand = SelectQuery;
                    adapter.Fill(rows);
                    // The destination Provider is found by the table's DataBase object, so it can
                    // be another database than the one the query ran on.
                    IoC.Resolve<SchemaExplorerView>().DBProviders[table.Database].Insert(table, rows);
                    // DialogResult is set only after Insert returns, so a failed copy leaves the
                    // dialog open for another try.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // The caption is the short message, and the body is the full exception text
                    // with its stack trace.
                    MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else MessageBox.Show("No Table Selected");
        }
    }
}
