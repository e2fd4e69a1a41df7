using System;
using System.Windows.Forms;

namespace BraraVio
{
    /// <summary>
    /// The non-modal window that shows the deletion's progress: ProcessedRecordCount against
    /// RecordsToProcess, and the status text of each key.
    /// </summary>
    public class KeyDeletionStatus : Form
    {
        private ProgressBar progress;
        private TextBox txtStatus;
        private Timer refreshTimer;

        public KeyDeletionStatus()
        {
            progress = new ProgressBar { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 22), Name = "progress" };
            txtStatus = new TextBox { Location = new System.Drawing.Point(12, 42), Size = new System.Drawing.Size(360, 150), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Name = "txtStatus" };
            refreshTimer = new Timer { Interval = 100 };
            refreshTimer.Tick += new EventHandler(RefreshStatus);
            ClientSize = new System.Drawing.Size(384, 204);
            Controls.AddRange(new Control[] { progress, txtStatus });
            Name = "KeyDeletionStatus";
            Text = "Key Deletion Status";
            Shown += new EventHandler((s, e) => refreshTimer.Start());
            // The timer is started only once the window is shown and disposed when it closes, so
            // RefreshStatus never ticks against a closed form.
            FormClosed += new FormClosedEventHandler((s, e) => refreshTimer.Dispose());
        }

        private void RefreshStatus(object sender, EventArgs e)
        {
            // Maximum is set before Value and kept at least 1. With RecordsToProcess at 0 the bar
            // still has a range.
            progress.Maximum = Math.Max(SessionStorage.RecordsToProcess, 1);
            // A Value above Maximum would throw ArgumentOutOfRangeException. Clamping lets
            // ProcessedRecordCount overrun the total, for example 12 of 10 shows a full bar.
            progress.Value = Math.Min(SessionStorage.ProcessedRecordCount, progress.Maximum);
            txtStatus.Text = SessionStorage.KeyDeleteStatus;
            Text = "Key Deletion Status - " + SessionStorage.ProcessedRecordCount + " of " + SessionStorage.RecordsToProcess;
        }
    }
}
