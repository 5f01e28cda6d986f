using System.Collections.Generic;

namespace OBBETEC
{
    /// <summary>
    /// A table of a database and its columns
    /// </summary>
    public class Table
    {
        private IList<Column> _columns = new List<Column>();

        public string Name { get; set; }

        /// <summary>
        /// The database this table belongs to
        /// </summary>
        public DataBase Database { get; set; }

        public IList<Column> Columns
        {
            get { return this._columns; }
        }

        /// <summary>
        /// The name with its database's, as lists of tables of several databases show it
        /// </summary>
        public override string ToString()
        {
            return this.Database.Name + "." + this.Name;
        }
    }
}
