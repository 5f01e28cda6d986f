using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace OBBETEC
{
    /// <summary>
    /// One database connection: the ADO.NET provider factory and the connection string
    /// </summary>
    public class Provider
    {
        private DbProviderFactory _factory;
        private string _connectionString;

        public Provider(DbProviderFactory factory, string connectionString)
        {
            this._factory = factory;
            this._connectionString = connectionString;
        }

        /// <summary>
        /// A new, closed connection with the connection string set
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbConnection con = this._factory.CreateConnection();
            con.ConnectionString = this._connectionString;
            return con;
        }

        public DbDataAdapter CreateDataAdapter()
        {
            return this._factory.CreateDataAdapter();
        }

        /// <summary>
        /// Reads the database with its tables and their columns
        /// </summary>
        public DataBase GetSchema()
        {
            using (DbConnection con = this.CreateConnection())
            {
                con.Open();
                DataBase db = new DataBase();
                db.Name = con.Database;
                foreach (DataRow tableRow in con.GetSchema("Tables").Rows)
                {
                    Table table = new Table();
                    table.Name = tableRow["TABLE_NAME"].ToString();
                    table.Database = db;
                    foreach (DataRow columnRow in con.GetSchema("Columns", new string[] { null, null, table.Name }).Rows)
                    {
                        Column column = new Column();
                        column.Name = columnRow["COLUMN_NAME"].ToString();
                        table.Columns.Add(column);
                    }
                    db.Tables.Add(table);
                }
                return db;
            }
        }

        /// <summary>
        /// Inserts the rows, as an adapter filled them, into a table of this database: each value
        /// goes into the column of the same name, and columns that the table lacks are left out.
        /// </summary>
        /// <param name="table">Destination table</param>
        /// <param name="rows">Rows to insert</param>
        public void Insert(Table table, DataTable rows)
        {
            List<string> columns = new List<string>();
            foreach (Column column in table.Columns)
            {
                if (rows.Columns.Contains(column.Name))
                    columns.Add(column.Name);
            }
            using (DbConnection con = this.CreateConnection())
            {
                // The command builder makes the INSERT, with parameters, for the selected columns.
                DbDataAdapter adapter = this.CreateDataAdapter();
                adapter.SelectCommand = con.CreateCommand();
                adapter.SelectCommand.CommandText = "SELECT " + string.Join(", ", columns) + " FROM " + table.Name;
                DbCommandBuilder builder = this._factory.CreateCommandBuilder();
                builder.DataAdapter = adapter;
                foreach (DataRow row in rows.Rows)
                {
                    row.SetAdded();
                }
                adapter.Update(rows);
            }
        }
    }
}
