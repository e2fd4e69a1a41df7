using System;
using System.Windows.Forms;

namespace BraraVio
{
    /// <summary>
    /// The dialog that lists the keys to delete and asks for a confirmed reason. It closes with
    /// Delete, PING or WEB, and MainForm reads which from SessionStorage.
    /// </summary>
    public partial class VerifyKeysToDelete : Form
    {
        private ListBox lstKeys;
        private TextBox txtReason;
        private CheckBox chkConfirmReason;
        private Button btnDeleteKeys;
        private Button btnPing;
        private Button btnWeb;

        public VerifyKeysToDelete()
        {
            InitializeComponent();
            lstKeys.Items.AddRange(SessionStorage.LicenseKeys.ToArray());
        }

        private void InitializeComponent()
        {
            lstKeys = new ListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 120), Name = "lstKeys" };
            txtReason = new TextBox { Location = new System.Drawing.Point(12, 140), Size = new System.Drawing.Size(360, 22), Name = "txtReason" };
            chkConfirmReason = new CheckBox { Location = new System.Drawing.Point(12, 168), Size = new System.Drawing.Size(360, 22), Name = "chkConfirmReason", Text = "I confirm the reason for deleting these keys" };
            btnDeleteKeys = new Button { Location = new System.Drawing.Point(12, 200), Size = new System.Drawing.Size(110, 25), Name = "btnDeleteKeys", Text = "Delete" };
            btnPing = new Button { Location = new System.Drawing.Point(137, 200), Size = new System.Drawing.Size(110, 25), Name = "btnPing", Text = "Ping" };
            btnWeb = new Button { Location = new System.Drawing.Point(262, 200), Size = new System.Drawing.Size(110, 25), Name = "btnWeb", Text = "Web" };
            chkConfirmReason.CheckedChanged += new EventHandler(ReasonChanged);
            txtReason.TextChanged += new EventHandler(ReasonChanged);
            btnDeleteKeys.Click += new EventHandler(btnDeleteKeys_Click);
            btnPing.Click += new EventHandler(btnPing_Click);
            btnWeb.Click += new EventHandler(btnWeb_Click);
            ClientSize = new System.Drawing.Size(384, 237);
            Controls.AddRange(new Control[] { lstKeys, txtReason, chkConfirmReason, btnDeleteKeys, btnPing, btnWeb });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "VerifyKeysToDelete";
            Text = "Verify Keys To Delete";
        }

        /// <summary>
        /// The reason counts as confirmed only when one is given and the box is ticked.
        /// </summary>
        private void ReasonChanged(object sender, EventArgs e)
        {
            SessionStorage.ListItemDeletionReasonConfirmed = chkConfirmReason.Checked && txtReason.Text.Trim() != "";
        }

        private void btnPing_Click(object sender, EventArgs e)
        {
            SessionStorage.ListItemDeletionVerifyFormClosedStatus = "PING";
            Close();
        }

        private void btnWeb_Click(object sender, EventArgs e)
        {
            SessionStorage.ListItemDeletionVerifyFormClosedStatus = "WEB";
            Close();
        }
    }
}
