/*
 * Runs the text typed in the upper pane as one command through the provider given at construction
 * and shows the returned rows in the read-only grid below. Each run fills a new DataTable and
 * keeps it, with the command used, so Copy To can pass the column names, row count, command and
 * provider to a CopyResultForm. Destination tables for that copy come from the SchemaExplorerView
 * resolved through IoC, so such a view must have been constructed before Copy To is used. F9 in
 * the query box takes the same path as the Execute button.
 */
using OBBETEC;

using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace OBBETEC.GUI
{
    public partial class QueryView : UserControl
    {
        private Provider _Provider;
        /// <summary>
        /// Command of the latest run; it stays set after its connection is closed and is handed to
        /// the copy form as its select query.
        /// </summary>
        private DbCommand query;
        /// <summary>
        /// Null until a run reaches the point of creating it, and Copy To only shows a message
        /// while it is null.
        /// </summary>
        private DataTable _ResultTable;

        public Provider Provider
        {
            get { return this._Provider; }
        }

        public QueryView(Provider prov)
        {
            this.InitializeComponent();
            this._Provider = prov;
        }

        #region Events

        private void ui_ExecuteButton_Click(object sender, System.EventArgs e)
        {
            DbConnection con = null;
            try
            {
                // A new connection is opened on each run and closed in finally, also when the
                // query fails.
                DbDataAdapter adapter = this._Provider.CreateDataAdapter();
                con = this._Provider.CreateConnection();
                this.query = con.CreateCommand();
                con.Open();
                
                // The whole box text becomes the command text, with no trimming or splitting.
                this.query.CommandText = ui_query.Text;
                adapter.SelectCommand = this.query;

                this._ResultTable = new DataTable();

                adapter.Fill(this._ResultTable);

                ui_QueryResult.DataSource = this._ResultTable;
            }
            catch (System.Exception ex)
            {
                // The full exception text goes in the body and its message in the caption; the
                // grid keeps its earlier result when the failure comes before the binding.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }


        private void ui_ExportCSV_Click(object sender, System.EventArgs e)
        {
        }

        private void ui_CopyTo_Click(object sender, System.EventArgs e)
        {
            if (this._ResultTable != null)
            {
                CopyResultForm copyForm = new CopyResultForm();
                // Only the column name is carried over into each Column.
                List<Column> sourceColumns = new List<Column>();
                Column col;
                foreach (DataColumn column in this._ResultTable.Columns)
                {
                	col = new Column();
                	col.Name = column.ColumnName;
                	
                	sourceColumns.Add(col);
                }
                copyForm.SourceColumns = sourceColumns;
                copyForm.SourceProvider = this.Provider;
                copyForm.SelectQuery = this.query;
                // The count is taken from the table in memory, e.g. 0 for a query that returned no
                // rows, which still opens the form.
                copyForm.ResultCount = this._ResultTable.Rows.Count;
                // Get tables for destination selection
                List<Table> tables = new List<Table>();
                // Tables of every database added to the explorer are offered, in the order the
                // databases were added.
                foreach (DataBase db in IoC.Resolve<SchemaExplorerView>().DataBases)
                {
                    tables.AddRange(db.Tables);
                }
                copyForm.Tables = tables;
                if (copyForm.ShowDialog() == DialogResult.OK)
                {
                }
            }
            else
                System.Windows.Forms.MessageBox.Show("No results to export");
        }

        #endregion

        private void ui_query_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Execute query with F9
            if (e.KeyCode == Keys.F9)
                this.ui_ExecuteButton.PerformClick();
        }
    }
}
