using System;
using System.IO;
using System.Windows.Forms;

namespace BraraVio
{
    internal static class Startup
    {
        /// <summary>
        /// Loads the settings file beside the program (or the one named on the command line) and
        /// opens the License Update window.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SessionStorage.LoadSettings(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SessionStorage.SettingsFileName));
            Application.Run(new MainForm());
        }
    }
}
