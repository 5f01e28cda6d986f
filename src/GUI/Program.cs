/*
 * Starts the application, and loads and saves its settings as a DataContract-serialized object in
 * isolated storage under the name "settings".
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;

namespace OBBETEC.GUI {
    static class Program {
        public static settings Settings;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            // Settings are loaded before MainForm is created, so forms that read Program.Settings
            // find a non-null object.
            LoadSettings();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
        public static void LoadSettings() {
            try {
                DataContractSerializer f = new DataContractSerializer(typeof(settings));
                using (IsolatedStorageFileStream file = new IsolatedStorageFileStream("settings", FileMode.OpenOrCreate)) {
                    Settings = (settings)f.ReadObject(file);
                }
            } catch {
                // On first run the OpenOrCreate stream is empty and ReadObject throws; that case
                // and any unreadable file fall back to fresh default settings.
                Settings = new settings();
            }
        }

        public static void SaveSettings() {
            try {
                DataContractSerializer f = new DataContractSerializer(typeof(settings));
                // FileMode.Create truncates the file, so each save replaces the whole serialized
                // object.
                using (IsolatedStorageFileStream file = new IsolatedStorageFileStream("settings", FileMode.Create)) {
                    f.WriteObject(file, Settings);
                }
            } catch (Exception ex) {
                // A failed write keeps the in-memory settings and shows why.
                MessageBox.Show(ex.ToString(), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
