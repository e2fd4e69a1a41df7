using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraraVio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// The License Update window's jobs, run through MainForm and its controls as a user runs them.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// The shipped settings file and update-list.xml are read from the test output folder.
        /// </summary>
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Loads the shipped settings (optionally edited) and runs the action on an STA thread
        /// with the window shown.
        /// </summary>
        private static void WithWindow(Action<MainForm> action, Func<string, string> editSettings = null)
        {
            string settings = Path.Combine(Output, SessionStorage.SettingsFileName);
            if (editSettings != null)
            {
                // Edits go to a copy and the shipped file is never changed. Later windows load it
                // unedited again. Every edit reuses the same copy name, which is safe only because
                // the assembly turns off parallel test runs.
                string edited = Path.Combine(Output, "edited.config");
                File.WriteAllText(edited, editSettings(File.ReadAllText(settings)));
                settings = edited;
            }
            // An exception on the window thread would not fail the test, so it is captured and
            // rethrown on the test thread.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    SessionStorage.LoadSettings(settings);
                    using (var form = new MainForm())
                    {
                        form.Show();
                        // DoEvents handles the messages queued by Show before the action runs.
                        Application.DoEvents();
                        action(form);
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            // Windows Forms controls need a single-threaded apartment, and the test runner's own
            // thread is not guaranteed to be one.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) { throw new Exception("The window failed", failure); }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The name must match exactly one control anywhere in the tree. None or several
            // throws.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string Status(MainForm form)
        {
            // The first item of the status strip holds the status text.
            return ((StatusStrip)Find<Control>(form, "statusStrip1")).Items[0].Text;
        }

        private static void Search(MainForm form, string text)
        {
            Find<TextBox>(form, "txtKeySearch").Text = text;
            Find<Button>(form, "btnLoadLicenceKeys").PerformClick();
        }

        [Fact]
        public void StartShowsTitleStatusWebTokenListTypesAndUpdateList()
        {
            WithWindow(form =>
            {
                // The title ends with a space and carries the version from the settings. The edits
                // below remove that version by replacing "1.0.0".
                Assert.Equal("QLM License Update  -  Version 1.0.0  -  Manage the update-list.xml ", form.Text);
                Assert.StartsWith("WebServer Server: 127.0.0.1 / Client cert : ", Status(form));
                Assert.Equal("WEB ENABLED", Find<Label>(form, "lblWebEnabled").Text);
                Assert.Equal("service-token", Find<TextBox>(form, "txtToken").Text);
                Assert.Equal(new[] { "Client Program Files", "Client Public Directory" }, Find<ComboBox>(form, "cmbListTypes").Items.Cast<string>());
                Assert.Equal(4, Find<ListView>(form, "lvUpdateListFile").Items.Count);
            });
        }

        [Fact]
        public void StatusLabelWarnsOfVersionConflictBeforeMissingVersion()
        {
            // The conflict flag and the missing version are set together, and the conflict warning
            // wins.
            WithWindow(form => Assert.Equal("Warning - QLM Versions Conflict", Status(form)),
                s => s.Replace("<QlmVersionConflict>false", "<QlmVersionConflict>true").Replace("1.0.0", ""));
            WithWindow(form => Assert.Equal("No version details", Status(form)),
                s => s.Replace("1.0.0", ""));
            WithWindow(form =>
            {
                Assert.Equal("WEB NOT ENABLED", Find<Label>(form, "lblWebEnabled").Text);
                Assert.False(Find<ComboBox>(form, "cmbListTypes").Enabled);
            }, s => s.Replace("<Server>127.0.0.1</Server>", "<Server></Server>").Replace("LIC-1001", ""));
        }

        [Fact]
        public void SearchFillsTreeWithOneNodePerKeyAndEmptySearchClearsIt()
        {
            WithWindow(form =>
            {
                var tree = Find<TreeView>(form, "tvLicenses");
                Search(form, "cccc");
                // Each tree node is named after its key.
                Assert.Equal(new[] { "HQ001-AAAAA-BBBBB", "HQ002-CCCCC-DDDDD" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Name));
                Assert.Equal("Client Program Files with 2 key(s)", tree.Nodes[0].ToolTipText);
                Assert.True(Find<Button>(form, "btnDeleteSelectedLicenceKeys").Enabled);

                // An empty search clears the tree and disables deleting.
                Search(form, "");
                Assert.Empty(tree.Nodes);
                Assert.False(Find<Button>(form, "btnDeleteSelectedLicenceKeys").Enabled);
            });
        }

        [Fact]
        public void TypingFiltersTheUpdateList()
        {
            WithWindow(form =>
            {
                Find<TextBox>(form, "txtListKeySearch").Text = "eeee";
                Assert.Equal(new[] { "LIC-1001 WH001-EEEEE-FFFFF,1" }, Find<TreeView>(form, "tvUpdateListFile").Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void DeletingAKeyReachesTheUpdateServiceWhichRefuses()
        {
            // The path climbs five folders from the test output to reach the UpdateService build.
            // Moving either project breaks it.
            string stub = Path.GetFullPath(Path.Combine(Output, "../../../../../stubs/UpdateService/bin/Debug/net48/UpdateService.exe"));
            using (Process service = Process.Start(new ProcessStartInfo("mono", "\"" + stub + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // Reading the first line waits until the service is listening, so the window
                    // never calls it too early.
                    Assert.StartsWith("Update service stand-in listening", service.StandardOutput.ReadLine());
                    WithWindow(form =>
                    {
                        Search(form, "WH001");
                        var tree = Find<TreeView>(form, "tvLicenses");
                        tree.Nodes[0].Checked = true;
                        // The delete button opens a modal dialog, and PerformClick does not return
                        // while it is open. A Windows Forms timer on this thread still ticks
                        // inside the modal loop. It checks every 200 ms and stops once the dialog
                        // exists, so it fills the dialog only once.
                        var answer = new System.Windows.Forms.Timer { Interval = 200 };
                        answer.Tick += (s, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<VerifyKeysToDelete>().FirstOrDefault();
                            if (dialog == null) { return; }
                            answer.Stop();
                            Find<TextBox>(dialog, "txtReason").Text = "Machine retired";
                            Find<CheckBox>(dialog, "chkConfirmReason").Checked = true;
                            Find<Button>(dialog, "btnDeleteKeys").PerformClick();
                        };
                        answer.Start();
                        Find<Button>(form, "btnDeleteSelectedLicenceKeys").PerformClick();

                        // The tree is cleared after the attempt even though the service refused
                        // the key.
                        Assert.Empty(tree.Nodes);
                        Assert.Equal(1, SessionStorage.ProcessedRecordCount);
                        Assert.Equal("Failed to process Key \"WH001-EEEEE-FFFFF\"" + Environment.NewLine, SessionStorage.KeyDeleteStatus);
                        // The status window is closed so it does not stay open into later tests.
                        Assert.Single(Application.OpenForms.OfType<KeyDeletionStatus>()).Close();
                    });
                }
                finally { service.Kill(); }
            }
        }

        [Fact]
        public void EditButtonsOpenTheSettingsAndUpdateListFilesAndTheBrowser()
        {
            WithWindow(form =>
            {
                Find<Button>(form, "btnEditConfig").PerformClick();
                // The status shows the opened path after a space.
                Assert.Contains(" " + Path.Combine(Output, SessionStorage.SettingsFileName), Status(form));
                Find<Button>(form, "btnEditUpdateListFile").PerformClick();
                Assert.Contains(" " + Path.Combine(Output, "update-list.xml"), Status(form));
                Find<Button>(form, "btnOpenBrowser").PerformClick();
                Assert.Contains(" http://127.0.0.1/", Status(form));
            });
        }

        [Fact]
        public void ShowResultsOpensTodaysAuditLog()
        {
            // The log name uses today's date in the current culture. The file is deleted first so
            // the first click finds nothing.
            string log = Path.Combine(Output, "logs", "Audit File " + DateTime.Now.ToString("dd-MMM-yyyy") + ".log");
            File.Delete(log);
            WithWindow(form =>
            {
                Find<Button>(form, "btnShowResults").PerformClick();
                Assert.StartsWith("File not found: ", Status(form));
                Directory.CreateDirectory(Path.GetDirectoryName(log));
                File.WriteAllText(log, "audit");
                Find<Button>(form, "btnShowResults").PerformClick();
                Assert.DoesNotContain("not found", Status(form));
                // The text before the first colon of the status is the log path, which ends in
                // .log.
                Assert.EndsWith(".log", Status(form).Split(':')[0]);
            });
        }

        [Fact]
        public void MovingAndResizingKeepThePlacement()
        {
            WithWindow(form =>
            {
                // Setting Location and Size runs the move and resize handlers, which store the
                // placement in SessionStorage.
                form.Location = new System.Drawing.Point(40, 50);
                form.Size = new System.Drawing.Size(800, 520);
                Assert.Equal(new System.Drawing.Point(40, 50), SessionStorage.MainFormLocation);
                Assert.Equal(new System.Drawing.Size(800, 520), SessionStorage.MainFormSize);
            });
        }
    }
}
