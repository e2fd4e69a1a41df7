using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BraraVio
{
    public partial class MainForm
    {
        private KeyParser.KeyListResult KeyList;
        private List<ListViewItem> UpdateListItems = new List<ListViewItem>();

        /// <summary>
        /// Fills the view with one row per key entry of the update-list file: the licence number
        /// and the entry's keys. A missing file leaves the view empty.
        /// </summary>
        private List<ListViewItem> SpPopulateListView(List<ListViewItem> items, ListView listView)
        {
            listView.Items.Clear();
            items = new List<ListViewItem>();
            string path = CurrentStorage.GetLatestQlmDetails().DbLocation;
            if (!File.Exists(path)) { return items; }
            foreach (XElement license in KeyParser.LoadListFile(SessionStorage.UpdateListFileContainsDoubleBackSlashes, path).Root.Elements("License"))
            {
                foreach (XElement entry in license.Elements("Key"))
                {
                    items.Add(new ListViewItem(new[] { (string)license.Attribute("LicenseNo"), entry.Value.Trim() }));
                }
            }
            listView.Items.AddRange(items.ToArray());
            return items;
        }

        /// <summary>
        /// The list types that the update-list file names for the licence, each once.
        /// </summary>
        private List<string> SpGetListTypes(string licenseNo)
        {
            if (!File.Exists(FPathToListFile)) { return new List<string>(); }
            return KeyParser.LoadListFile(SessionStorage.UpdateListFileContainsDoubleBackSlashes, FPathToListFile).Root.Elements("License")
                .Where(l => (string)l.Attribute("LicenseNo") == licenseNo)
                .Select(l => (string)l.Attribute("ListType")).Distinct().ToList();
        }

        /// <summary>
        /// The checked key nodes, or else the selected one.
        /// </summary>
        private List<string> GetSelectedLicenseNodes()
        {
            var keys = tvLicenses.Nodes.Cast<System.Windows.Forms.TreeNode>().Where(n => n.Checked).Select(n => n.Name).ToList();
            string selected = CurrentStorage.GetLatestQlmDetails().SelectedLicenseKey;
            if (keys.Count == 0 && !string.IsNullOrEmpty(selected) && tvLicenses.Nodes.ContainsKey(selected))
            {
                keys.Add(selected);
            }
            return keys;
        }

        private void EditConfigFile()
        {
            OpenTextFile(SessionStorage.SettingsFilePath);
        }

        private void EditUpdateListFile()
        {
            OpenTextFile(CurrentStorage.GetLatestQlmDetails().DbLocation);
        }

        private void OpenLocalBrowser()
        {
            string server = CurrentStorage.GetLatestQlmDetails().Server;
            if (server == "")
            {
                prSetMainStatusText("No web server is set");
                return;
            }
            StartShell("http://" + server + "/");
        }

        /// <summary>
        /// Opens the file with the program the system gives its type, and reports on the status
        /// line when the file is missing or can't be opened.
        /// </summary>
        private void OpenTextFile(string path)
        {
            if (!File.Exists(path))
            {
                prSetMainStatusText("File not found: " + path);
                return;
            }
            StartShell(path);
        }

        private void StartShell(string target)
        {
            try
            {
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
                prSetMainStatusText("Opened " + target);
            }
            catch (Exception ex)
            {
                prSetMainStatusText("Unable to open " + target + ": " + ex.Message);
            }
        }

        private void RestoreFocusToMainForm()
        {
            Activate();
            Focus();
        }

        /// <summary>
        /// Pauses between keys while the window and the status form keep painting.
        /// </summary>
        private void ProcessingSleepTime(int milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(milliseconds);
            Application.DoEvents();
        }
    }
}
