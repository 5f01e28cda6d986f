using System.Collections.Generic;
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
            Assert.Same(App.Get<SchemaExplorerView>(this.app.Main, "ui_SchemaExplorer"), IoC.Resolve<SchemaExplorerView>());
            // A dialog's own explorer does not replace it.
            new CopyDatabaseForm();
            Assert.Same(App.Get<SchemaExplorerView>(this.app.Main, "ui_SchemaExplorer"), IoC.Resolve<SchemaExplorerView>());
        }

        [Fact]
        public void HistorySurvivesSaveAndLoad()
        {
            Program.Settings.ConnectionHistory["test provider"] = new List<string> { "Data Source=kept.db" };
            Program.SaveSettings();
            Program.Settings = null;
            Program.LoadSettings();
            Assert.Contains("Data Source=kept.db", Program.Settings.ConnectionHistory["test provider"]);
        }
    }
}
