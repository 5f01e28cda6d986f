using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OBBETEC;
using OBBETEC.GUI;
using Xunit;

namespace DatabaseTool.Tests
{
    /// <summary>
    /// The program as Main starts it: settings loaded, then the main window, whose explorer is the
    /// first one made and so the one that IoC hands out. Every test runs in this one collection.
    /// </summary>
    public class App
    {
        public MainForm Main { get; private set; }

        public App()
        {
            Program.LoadSettings();
            this.Main = new MainForm();
        }

        public static DbProviderFactory Sqlite
        {
            get { return DbProviderFactories.GetFactory("Mono.Data.Sqlite"); }
        }

        /// <summary>
        /// A new SQLite file made with the given statements; returns its connection string.
        /// </summary>
        public static string NewDatabase(params string[] statements)
        {
            string connectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (DbConnection con = Sqlite.CreateConnection())
            {
                con.ConnectionString = connectionString;
                con.Open();
                foreach (string sql in statements)
                {
                    DbCommand command = con.CreateCommand();
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            return connectionString;
        }

        /// <summary>
        /// Reads one value from a SQLite file.
        /// </summary>
        public static object Scalar(string connectionString, string sql)
        {
            using (DbConnection con = Sqlite.CreateConnection())
            {
                con.ConnectionString = connectionString;
                con.Open();
                DbCommand command = con.CreateCommand();
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Connects a SQLite file in the main window's explorer, as the Connect menu does.
        /// </summary>
        public static DataBase Connect(string connectionString)
        {
            Provider provider = ProviderFactory.Create(Sqlite, connectionString);
            DataBase db = provider.GetSchema();
            IoC.Resolve<SchemaExplorerView>().AddDataBase(db, provider);
            return db;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs a private event handler of a control, as its click does.
        /// </summary>
        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Opens a modal dialog with open; once it shows, act gets the dialog.
        /// </summary>
        public static void WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        Application.Idle -= idle;
                        try { act((T)form); }
                        finally { if (form.Visible) form.Close(); }
                        return;
                    }
                }
            };
            Application.Idle += idle;
            try { open(); }
            finally { Application.Idle -= idle; }
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App>
    {
    }
}
