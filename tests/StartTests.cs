/*
 * Tests of startup wiring and settings storage, run on the shared App fixture, which is kept here
 * to reach the main window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using System.Windows.Forms;
using OBBETEC;
using OBBETEC.GUI;
using Xunit;

namespace DatabaseTool.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private App app;

        public StartTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void MainWindowExplorerIsTheOneQueryViewResolves()
        {
            // The main window's explorer must be the one that IoC resolves.
            Assert.Same(App.Get<SchemaExplorerView>(this.app.Main, "ui_SchemaExplorer"), IoC.Resolve<SchemaExplorerView>());
            // A dialog's own explorer does not replace it.
            new CopyDatabaseForm();
            // The dialog's own explorer, made later, leaves the first registration in place.
            Assert.Same(App.Get<SchemaExplorerView>(this.app.Main, "ui_SchemaExplorer"), IoC.Resolve<SchemaExplorerView>());
        }

        [Fact]
        public void HistorySurvivesSaveAndLoad()
        {
            Program.Settings.ConnectionHistory["test provider"] = new List<string> { "Data Source=kept.db" };
            Program.SaveSettings();
            // Clearing Settings before loading shows that the value comes back from storage and
            // not from memory.
            Program.Settings = null;
            Program.LoadSettings();
            Assert.Contains("Data Source=kept.db", Program.Settings.ConnectionHistory["test provider"]);

            // A failed save shows the error and keeps the settings in memory.
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly, AppDomain.CurrentDomain.Evidence, typeof(Url), typeof(Program).Assembly.Evidence, typeof(Url));
            // Holding the settings file open with FileShare.None makes SaveSettings fail until
            // this block ends.
            using (new IsolatedStorageFileStream("settings", FileMode.Open, FileAccess.Read, FileShare.None, store))
            {
                // WithDialog closes the error box that the failed save shows.
                App.WithDialog<Form>(() => Program.SaveSettings(), form => { });
            }
            // The settings in memory still hold the entry after the failed save.
            Assert.Contains("Data Source=kept.db", Program.Settings.ConnectionHistory["test provider"]);
        }
    }
}
