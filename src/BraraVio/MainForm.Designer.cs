namespace BraraVio
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnEditConfig = new System.Windows.Forms.Button();
            this.btnEditUpdateListFile = new System.Windows.Forms.Button();
            this.btnOpenBrowser = new System.Windows.Forms.Button();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.lblWebEnabled = new System.Windows.Forms.Label();
            this.cbShowToken = new System.Windows.Forms.CheckBox();
            this.lblTokenName = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.cmbListTypes = new System.Windows.Forms.ComboBox();
            this.txtKeySearch = new System.Windows.Forms.TextBox();
            this.btnLoadLicenceKeys = new System.Windows.Forms.Button();
            this.btnDeleteSelectedLicenceKeys = new System.Windows.Forms.Button();
            this.tvLicenses = new System.Windows.Forms.TreeView();
            this.lvUpdateListFile = new System.Windows.Forms.ListView();
            this.colLicenseNo = new System.Windows.Forms.ColumnHeader();
            this.colKeys = new System.Windows.Forms.ColumnHeader();
            this.txtListKeySearch = new System.Windows.Forms.TextBox();
            this.tvUpdateListFile = new System.Windows.Forms.TreeView();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // startup buttons
            // 
            this.btnEditConfig.Location = new System.Drawing.Point(12, 12);
            this.btnEditConfig.Name = "btnEditConfig";
            this.btnEditConfig.Size = new System.Drawing.Size(130, 25);
            this.btnEditConfig.Text = "Edit Settings";
            this.btnEditConfig.Click += new System.EventHandler(this.btnEditConfig_Click);
            this.btnEditUpdateListFile.Location = new System.Drawing.Point(148, 12);
            this.btnEditUpdateListFile.Name = "btnEditUpdateListFile";
            this.btnEditUpdateListFile.Size = new System.Drawing.Size(130, 25);
            this.btnEditUpdateListFile.Text = "Edit Update List";
            this.btnEditUpdateListFile.Click += new System.EventHandler(this.btnEditUpdateListFile_Click);
            this.btnOpenBrowser.Location = new System.Drawing.Point(284, 12);
            this.btnOpenBrowser.Name = "btnOpenBrowser";
            this.btnOpenBrowser.Size = new System.Drawing.Size(130, 25);
            this.btnOpenBrowser.Text = "Open Browser";
            this.btnOpenBrowser.Click += new System.EventHandler(this.btnOpenBrowser_Click);
            this.btnShowResults.Location = new System.Drawing.Point(420, 12);
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.Size = new System.Drawing.Size(130, 25);
            this.btnShowResults.Text = "Show Audit Log";
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // web and token
            // 
            this.lblWebEnabled.Location = new System.Drawing.Point(580, 12);
            this.lblWebEnabled.Name = "lblWebEnabled";
            this.lblWebEnabled.Size = new System.Drawing.Size(150, 25);
            this.lblWebEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbShowToken.Location = new System.Drawing.Point(12, 45);
            this.cbShowToken.Name = "cbShowToken";
            this.cbShowToken.Size = new System.Drawing.Size(110, 22);
            this.cbShowToken.Text = "Show Token";
            this.lblTokenName.Location = new System.Drawing.Point(130, 48);
            this.lblTokenName.Name = "lblTokenName";
            this.lblTokenName.Size = new System.Drawing.Size(90, 20);
            this.lblTokenName.Text = "Service Token";
            this.txtToken.Location = new System.Drawing.Point(222, 45);
            this.txtToken.Name = "txtToken";
            this.txtToken.ReadOnly = true;
            this.txtToken.Size = new System.Drawing.Size(508, 22);
            // 
            // key search and licence tree
            // 
            this.cmbListTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListTypes.Location = new System.Drawing.Point(12, 80);
            this.cmbListTypes.Name = "cmbListTypes";
            this.cmbListTypes.Size = new System.Drawing.Size(200, 24);
            this.cmbListTypes.SelectedIndexChanged += new System.EventHandler(this.cmbListTypes_SelectedIndexChanged);
            this.txtKeySearch.Location = new System.Drawing.Point(12, 110);
            this.txtKeySearch.Name = "txtKeySearch";
            this.txtKeySearch.Size = new System.Drawing.Size(200, 22);
            this.btnLoadLicenceKeys.Location = new System.Drawing.Point(218, 108);
            this.btnLoadLicenceKeys.Name = "btnLoadLicenceKeys";
            this.btnLoadLicenceKeys.Size = new System.Drawing.Size(90, 25);
            this.btnLoadLicenceKeys.Text = "Search";
            this.btnLoadLicenceKeys.Click += new System.EventHandler(this.SpSearching_Click);
            this.btnDeleteSelectedLicenceKeys.Enabled = false;
            this.btnDeleteSelectedLicenceKeys.Location = new System.Drawing.Point(218, 80);
            this.btnDeleteSelectedLicenceKeys.Name = "btnDeleteSelectedLicenceKeys";
            this.btnDeleteSelectedLicenceKeys.Size = new System.Drawing.Size(90, 25);
            this.btnDeleteSelectedLicenceKeys.Text = "Delete";
            this.btnDeleteSelectedLicenceKeys.Click += new System.EventHandler(this.btnDeleteSelectedLicenceKeys_Click);
            this.tvLicenses.CheckBoxes = true;
            this.tvLicenses.Location = new System.Drawing.Point(12, 140);
            this.tvLicenses.Name = "tvLicenses";
            this.tvLicenses.ShowNodeToolTips = true;
            this.tvLicenses.Size = new System.Drawing.Size(296, 300);
            this.tvLicenses.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvLicenses_AfterSelect);
            // 
            // update-list view and its search
            // 
            this.lvUpdateListFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colLicenseNo, this.colKeys });
            this.lvUpdateListFile.FullRowSelect = true;
            this.lvUpdateListFile.Location = new System.Drawing.Point(320, 80);
            this.lvUpdateListFile.Name = "lvUpdateListFile";
            this.lvUpdateListFile.Size = new System.Drawing.Size(410, 200);
            this.lvUpdateListFile.View = System.Windows.Forms.View.Details;
            this.colLicenseNo.Text = "License";
            this.colLicenseNo.Width = 100;
            this.colKeys.Text = "Keys";
            this.colKeys.Width = 300;
            this.txtListKeySearch.Location = new System.Drawing.Point(320, 290);
            this.txtListKeySearch.Name = "txtListKeySearch";
            this.txtListKeySearch.Size = new System.Drawing.Size(410, 22);
            this.txtListKeySearch.TextChanged += new System.EventHandler(this.txtListKeySearch_TextChanged);
            this.tvUpdateListFile.Location = new System.Drawing.Point(320, 318);
            this.tvUpdateListFile.Name = "tvUpdateListFile";
            this.tvUpdateListFile.Size = new System.Drawing.Size(410, 122);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(744, 478);
            this.Controls.Add(this.btnEditConfig);
            this.Controls.Add(this.btnEditUpdateListFile);
            this.Controls.Add(this.btnOpenBrowser);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.lblWebEnabled);
            this.Controls.Add(this.cbShowToken);
            this.Controls.Add(this.lblTokenName);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.cmbListTypes);
            this.Controls.Add(this.txtKeySearch);
            this.Controls.Add(this.btnLoadLicenceKeys);
            this.Controls.Add(this.btnDeleteSelectedLicenceKeys);
            this.Controls.Add(this.tvLicenses);
            this.Controls.Add(this.lvUpdateListFile);
            this.Controls.Add(this.txtListKeySearch);
            this.Controls.Add(this.tvUpdateListFile);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button btnEditConfig;
        private System.Windows.Forms.Button btnEditUpdateListFile;
        private System.Windows.Forms.Button btnOpenBrowser;
        private System.Windows.Forms.Button btnShowResults;
        private System.Windows.Forms.Label lblWebEnabled;
        private System.Windows.Forms.CheckBox cbShowToken;
        private System.Windows.Forms.Label lblTokenName;
        private System.Windows.Forms.TextBox txtToken;
        private System.Windows.Forms.ComboBox cmbListTypes;
        private System.Windows.Forms.TextBox txtKeySearch;
        private System.Windows.Forms.Button btnLoadLicenceKeys;
        private System.Windows.Forms.Button btnDeleteSelectedLicenceKeys;
        private System.Windows.Forms.TreeView tvLicenses;
        private System.Windows.Forms.ListView lvUpdateListFile;
        private System.Windows.Forms.ColumnHeader colLicenseNo;
        private System.Windows.Forms.ColumnHeader colKeys;
        private System.Windows.Forms.TextBox txtListKeySearch;
        private System.Windows.Forms.TreeView tvUpdateListFile;
    }
}
