using System.Collections.Generic;

namespace OBBETEC
{
    /// <summary>
    /// A connected database and its tables, as Provider.GetSchema reads them
    /// </summary>
    public class DataBase
    {
        private IList<Table> _tables = new List<Table>();

        /// <summary>
        /// The connection's database name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Tables of this database
        /// </summary>
        public IList<Table> Tables
        {
            get { return this._tables; }
        }

        /// <summary>
        /// The name, as lists of databases show it
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
