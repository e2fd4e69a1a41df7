/*
 * Lets the user search licence keys from an update list file, show them in a tree, and send chosen
 * keys to a remote licensing service over WCF net.tcp. Almost all state passes through static
 * SessionStorage fields and the licence details returned by CurrentStorage.GetLatestQlmDetails.
 * Tree selection and the list-type combo write back into that state. The delete flow hands the
 * selected keys to a modal VerifyKeysToDelete dialog, reads its closing status, then calls the
 * service once per key. Window size, position and state are copied into SessionStorage on every
 * move or resize.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.ServiceModel;
using BraraVio.QLMUpdateService;

namespace BraraVio
{
    public partial class MainForm : Form
    {
        public delegate void desSetMainStatusText(string status);

        /// <summary>
        /// Changes only the text of the status strip label and keeps its colours, which
        /// SetStatusLabel sets.
        /// </summary>
        public void prSetMainStatusText(string status)
        {
            toolStripStatusLabel1.Text = status;
        }
        public MainForm()
        {

            InitializeComponent();
            // This order matters: the list view, title and status fill first. LoadCurrentListFile
            // then sets FPathToListFile and calls the status and title setters again with that
            // path in place.
            spPopulateUpdateListView();
            SetApplicationTitle();
            SetStatusLabel();
            LoadCurrentListFile();
            // With no update list file name, the combo is emptied and the key buttons are
            // disabled. The constructor returns before the list types, token and web-enabled
            // labels are loaded.
            if (SessionStorage.UpdateListFileName == "")
            {
                cmbListTypes.Items.Clear();
                cmbListTypes.Text = "";
                cmbListTypes.Enabled = false;
                btnLoadLicenceKeys.Enabled = false;
                btnDeleteSelectedLicenceKeys.Enabled = false;
                return;
            }
            // Details are read again here so the list types come from this licence number. The
            // token box and the web-enabled label come from the same snapshot.
            SessionStorage.CurrentLicenseKey myLicense = CurrentStorage.GetLatestQlmDetails();
            LoadListTypes(myLicense.LicenseNo);
            UpdateTokenLabel(myLicense);
            UpdateServerLable(myLicense);

        }
        #region "STARTUP BUTTONS"

        /// <summary>
        /// List file path passed to KeyParser.FindKey. LoadCurrentListFile sets it from DbLocation,
        /// and it stays null until then.
        /// </summary>
        private string FPathToListFile;

        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            EditConfigFile();
        }

        private void btnEditUpdateListFile_Click(object sender, EventArgs e)
        {
            EditUpdateListFile();
        }
        private void btnOpenBrowser_Click(object sender, EventArgs e)
        {
            OpenLocalBrowser();
        }
        #endregion

        #region "UPDATE STRATEGY AND LISTS"

        private void MainForm_Move(object sender, EventArgs e)
        {
            SaveFormLocation();

        }
        private void MainForm_Resize(object sender, EventArgs e)
        {
            SaveFormLocation();
        }
        /// <summary>
        /// Size and location are stored only in the Normal state. Maximising or minimising
        /// therefore changes only the two flags and keeps the last normal bounds.
        /// </summary>
        private void SaveFormLocation()
        {
            if (WindowState == FormWindowState.Normal)
            {
                SessionStorage.MainFormMaximised = false;
                SessionStorage.MainFormMinimised = false;
                SessionStorage.MainFormSize = Size;
                SessionStorage.MainFormLocation = Location;
            }
            else if (WindowState == FormWindowState.Maximized)
            {
                SessionStorage.MainFormMaximised = true;
                SessionStorage.MainFormMinimised = false;
            }
            else if (WindowState == FormWindowState.Minimized)
            {
                SessionStorage.MainFormMaximised = false;
                SessionStorage.MainFormMinimised = true;
            }
        }
        private void tvLicenses_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SessionStorage.CurrentLicenseKey myCurrentLicense = CurrentStorage.GetLatestQlmDetails();
            // The selection is cleared first, so choosing the description node leaves no key
            // selected. Any other node's Name is taken as the key.
            myCurrentLicense.SelectedLicenseKey = null;
            if (e.Node.Name != SessionStorage.LicenseDescriptionNodeName )
            {
                myCurrentLicense.SelectedLicenseKey = e.Node.Name;
            }
            CurrentStorage.UpdateLatestQlmDetails(myCurrentLicense);
        }
        /// <summary>
        /// A null or empty licence number disables the combo and both key buttons. A licence with
        /// no list types leaves the old combo items in place but disabled.
        /// </summary>
        private void LoadListTypes(string _licenseKey)
        {

            if (_licenseKey == null || _licenseKey == "") 
            {
                cmbListTypes.Enabled = false;
                btnLoadLicenceKeys.Enabled = false;
                btnDeleteSelectedLicenceKeys.Enabled = false;
                return; 
            }
            List<string> myListTypes = SpGetListTypes(_licenseKey);
            if (myListTypes.Count == 0)
            {
                cmbListTypes.Enabled = false;
                btnLoadLicenceKeys.Enabled = false;
                btnDeleteSelectedLicenceKeys.Enabled = false;
            }
            else
            {
                // The previous selection index is kept across the refill if it still fits. For
                // example, index 3 with only 2 new items falls back to 0.
                int currentlyselectedindex = 0;
                if (cmbListTypes.SelectedIndex != -1)
                {
                    currentlyselectedindex = cmbListTypes.SelectedIndex;
                }
                cmbListTypes.Items.Clear();

                foreach (string li in myListTypes)
                {
                    cmbListTypes.Items.Add(li);
                }

                if (currentlyselectedindex >= cmbListTypes.Items.Count)
                {
                    currentlyselectedindex = 0;
                }
                // Items.Clear reset the index to -1, so this assignment raises
                // SelectedIndexChanged, which stores the chosen list type in SessionStorage.
                cmbListTypes.SelectedIndex = currentlyselectedindex;
                cmbListTypes.Enabled = true;
                btnLoadLicenceKeys.Enabled = true;
            }

        }
        private void cmbListTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionStorage.TreeViewListType = cmbListTypes.Items[cmbListTypes.SelectedIndex].ToString();
        }
        #endregion


        #region "TREE VIEW LOAD AND KEY SEARCH"

        private void SpSearching_Click(object sender, EventArgs e)
        {
            // The controls stay disabled and the tree is cleared while the search runs. Empty
            // search text re-enables the combo and load button, but not the delete button.
            cmbListTypes.Enabled = false;
            btnLoadLicenceKeys.Enabled = false;
            btnDeleteSelectedLicenceKeys.Enabled = false;
            tvLicenses.Nodes.Clear();
            if (txtKeySearch.Text == "")
            {
                cmbListTypes.Enabled = true;
                btnLoadLicenceKeys.Enabled = true;
                return;
            }

            string keyToFind = txtKeySearch.Text;
            SessionStorage.CurrentLicenseKey myCurrentQlmDetails = CurrentStorage.GetLatestQlmDetails();
            string Server = myCurrentQlmDetails.Server;
            string ClientCert = myCurrentQlmDetails.ClientCert;
            string serviceToken = myCurrentQlmDetails.Token;
            // The search uses the double-backslash flag, the list file path, the typed text and
            // the server, certificate and token from the current licence details.
            KeyList = KeyParser.FindKey(SessionStorage.UpdateListFileContainsDoubleBackSlashes, FPathToListFile, keyToFind, ClientCert, Server, serviceToken);
            if (KeyList != null)
            {
                // The combo is reloaded for the licence number the search returned.
                LoadListTypes(KeyList.LicenseNo);
                string myKey;
                foreach (KeyParser.KeyListLicense kl in KeyList.Licenses)
                {

                    // A node name falls back to the licence number and is replaced by each key's
                    // text before its first comma.
                    myKey = KeyList.LicenseNo;
                    string[] arrToFind = { ";", Environment.NewLine };

                    // Keys are split on semicolons and newlines, with empty pieces dropped. For
                    // "ABC,1;DEF,2" this adds nodes named "ABC" and "DEF", each showing NodeText
                    // with the tooltip "<ListType> with 2 key(s)".
                    string[] arrays = kl.LicenseKey.Split(arrToFind, StringSplitOptions.RemoveEmptyEntries);
                    if (arrays != null)
                    {
                        for (int i = 0; i < arrays.Length; i++)
                        {
                            string[] indExKeyArray = arrays[i].Split(',');
                            if (indExKeyArray.Length > 0)
                            {
                                myKey = indExKeyArray[0];
                            }
                            tvLicenses.Nodes.Add(myKey, kl.NodeText, 0, 0);
                            // The key indexer returns the first node with that name, so with
                            // duplicate names the tooltip goes on the first one.
                            tvLicenses.Nodes[myKey].ToolTipText = KeyList.ListType + " with " + arrays.Length + " key(s)";
                        }
                    }
                }
                // Deletion is enabled only when the search added at least one node.
                if (tvLicenses.Nodes.Count > 0)
                {
                    btnDeleteSelectedLicenceKeys.Enabled = true;
                }
            }
            cmbListTypes.Enabled = true;
            btnLoadLicenceKeys.Enabled = true;
        }
        #endregion

        #region "LIST FILE SETTINGS"
        private void spPopulateUpdateListView()
        {
            // SpPopulateListView fills lvUpdateListFile and returns the item collection, which is
            // kept in UpdateListItems.
            UpdateListItems = SpPopulateListView(UpdateListItems, lvUpdateListFile);
        }
        private void LoadCurrentListFile()
        {
            SessionStorage.CurrentLicenseKey myCurrentLicence = CurrentStorage.GetLatestQlmDetails();
            // Reads the list path from the current licence's DbLocation, then refreshes status and
            // title.
            FPathToListFile = myCurrentLicence.DbLocation;
            SetStatusLabel();
            SetApplicationTitle();
        }

        public static string LoadListFile(string listFileLocation)
        {
            string myReturn;
            // Matching ignores case because of ToUpper. Any other name returns an empty string,
            // and a null argument throws before the switch.
            switch (listFileLocation.ToUpper())
            {
                case "CLIENT PROGRAM FILES":
                    myReturn = @"javascript/update/update-list.xml";
                    break;
                case "CLIENT TEMPORARY DIRECTORY":
                    myReturn = @"manual/InstFiles/update-list.xml";
                    break;
                case "CLIENT PUBLIC DIRECTORY":
                    myReturn = @"java/update/update-list.xml";
                    break;
                default:
                    myReturn = "";
                    break;
            }
            return myReturn;
        }


        #endregion

        #region "LIST FILE TREE VIEW SEARCH"

        private void txtListKeySearch_TextChanged(object sender, EventArgs e)
        {
            // The tree is rebuilt from scratch on every text change, and empty text leaves it
            // empty. Each list view row whose second column contains the text, ignoring case, adds
            // a node made of both columns.
            tvUpdateListFile.Nodes.Clear();
            if (txtListKeySearch.Text != "")
            {
                bool found;
                string txtin = txtListKeySearch.Text;
                string txtToSearch;
                for (int i = 0; i <= lvUpdateListFile.Items.Count - 1; i++)
                {
                    txtToSearch = lvUpdateListFile.Items[i].SubItems[1].Text;
                    found = false;
                    // A window the length of the search text slides one character at a time. For
                    // "ab" against "xAbc", "xA" fails, the text becomes "Abc", and "Ab" matches.
                    // Text shorter than the search never matches.
                    while (txtToSearch.Length >= txtin.Length)
                    {
                        if (txtin.ToUpper() == txtToSearch.Substring(0, txtin.Length).ToUpper())
                        {
                            found = true;
                            break;
                        }
                        txtToSearch = txtToSearch.Substring(1, txtToSearch.Length - 1);
                    }
                    if (found)
                    {
                        tvUpdateListFile.Nodes.Add(lvUpdateListFile.Items[i].SubItems[0].Text + " " + lvUpdateListFile.Items[i].SubItems[1].Text);
                    }
                }
            }
        }
        #endregion


        #region "APPLICATION TITLE, STATUS, SETTINGS"
        private void SetApplicationTitle()
        {
            Text = "QLM License Update  -  Version " + SessionStorage.QlmMgrVersion;
            // The file name is appended only when one is set.
            if (SessionStorage.UpdateListFileName != "") { Text += "  -  Manage the " + SessionStorage.UpdateListFileName + " "; }
        }
        private void SetStatusLabel()
        {
            SessionStorage.CurrentLicenseKey myCurrentLicense = CurrentStorage.GetLatestQlmDetails();
            // A version conflict takes precedence, then a missing version, then the server and
            // certificate details.
            if (SessionStorage.QlmVersionConflict == true)
            {
                toolStripStatusLabel1.Text = "Warning - QLM Versions Conflict";
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                toolStripStatusLabel1.BackColor = System.Drawing.Color.OrangeRed;
            }
            else if (SessionStorage.QlmMgrVersion == "")
            {
                toolStripStatusLabel1.Text = "No version details";
                toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
                toolStripStatusLabel1.BackColor = System.Drawing.Color.OrangeRed;
            }
            else
            {
                // An empty server blanks the text but keeps whatever colours the label already
                // had.
                if (myCurrentLicense.Server == "")
                {
                    toolStripStatusLabel1.Text = "";
                }
                else

                {
                    toolStripStatusLabel1.Text = "WebServer Server: " + myCurrentLicense.Server + " / Client cert : " + myCurrentLicense.ClientCert;
                    toolStripStatusLabel1.ForeColor = System.Drawing.Color.HotPink;
                    toolStripStatusLabel1.BackColor = System.Drawing.Color.White;
                }
                // Only in this final branch is UpdateFileIsXml reset to null and SelectedWebSource
                // set to 3.
                SessionStorage.UpdateFileIsXml = null;
                SessionStorage.SelectedWebSource = 3;
            }
        }
        private void UpdateShowTokenLabel(bool _showToken)
        {
            // The checkbox is kept in step with visibility. When shown, the token is reloaded from
            // the current licence details.
            cbShowToken.Checked = _showToken;
            if (_showToken)
            {
                SessionStorage.CurrentLicenseKey myCurrentLicense = CurrentStorage.GetLatestQlmDetails();
                lblTokenName.Hide();
                txtToken.Hide();
                lblTokenName.Text = "Service Token";
                txtToken.Text = myCurrentLicense.Token;
                txtToken.Hide();
                lblTokenName.Show();
                txtToken.Show();
            }
            else
            {
                lblTokenName.Hide();
                txtToken.Hide();
            }
            return;
        }

        #endregion

        private void btnDeleteSelectedLicenceKeys_Click(object sender, EventArgs e)
        {
            // All deletion state in SessionStorage is reset before the dialog opens, because
            // ShowDialog blocks and the outcome is read back from those fields. With no selected
            // nodes nothing happens.
            SessionStorage.DeleteListItems = null;
            UpdateShowTokenLabel(false);
            List<string> _selectedLicenseKeys = GetSelectedLicenseNodes();
            if (_selectedLicenseKeys.Count > 0)
            {
                SessionStorage.ListItemDeletionReasonConfirmed = false;
                SessionStorage.ListItemDeletionVerifyFormClosedStatus = "";
                SessionStorage.LicenseKeys = _selectedLicenseKeys;
                SessionStorage.KeyDeleteStatus = "";
                var VerifyToDeleteForm = new VerifyKeysToDelete();
                VerifyToDeleteForm.ShowDialog();

                switch (SessionStorage.ListItemDeletionVerifyFormClosedStatus)
                {
                    case "Delete":
                        // Deletion goes ahead only with status "Delete" and a confirmed reason. It
                        // then uses whatever list SessionStorage.LicenseKeys holds after the
                        // dialog, not the original selection.
                        if (SessionStorage.ListItemDeletionReasonConfirmed == true)
                        {
                            _selectedLicenseKeys = SessionStorage.LicenseKeys;
                            SessionStorage.UpdateListFileChanged = false;
                            SessionStorage.ProcessedRecordCount = 0;
                            // The progress counters and the empty status text are set before the
                            // non-modal status form is shown. They are updated once per key in the
                            // loop.
                            SessionStorage.RecordsToProcess = _selectedLicenseKeys.Count;

                            var VerifyKeyDeletionStatusForm = new KeyDeletionStatus();
                            VerifyKeyDeletionStatusForm.Show();


                            foreach (string _strings in _selectedLicenseKeys)
                            {
                                // The node is looked up by key name. Any exception from removing
                                // it is caught and discarded, so the web call for that key still
                                // runs.
                                System.Windows.Forms.TreeNode key = tvLicenses.Nodes[_strings];
                                try
                                {
                                    tvLicenses.Nodes.Remove(key);
                                }
                                catch (Exception ex)
                                {
                                    string _err = ex.Message;
                                }
                                // Waits DeletionTier1SleepTime before each web call.
                                ProcessingSleepTime(SessionStorage.DeletionTier1SleepTime);
                                if (DeleteLicenceKeyonWeb(_strings) == true)
                                {
                                    // Each key adds one success or failure line to
                                    // KeyDeleteStatus.
                                    SessionStorage.KeyDeleteStatus +="Successfully processed Key \"" + _strings + "\""+ Environment.NewLine;
                                }
                                else
                                {
                                    SessionStorage.KeyDeleteStatus += "Failed to process Key \"" + _strings + "\"" + Environment.NewLine;
                                }
                                SessionStorage.ProcessedRecordCount++;

                            }
                        }
                        break;
                    // PING and WEB hide the token again. Any other status, including an empty one,
                    // shows it.
                    case "PING":
                        RestoreFocusToMainForm();
                        UpdateShowTokenLabel(false);
                        break;
                    case "WEB":
                        RestoreFocusToMainForm();
                        UpdateShowTokenLabel(false);
                        break;
                    default:
                        RestoreFocusToMainForm();
                        UpdateShowTokenLabel(true);
                        break;
                }
                return;
            }
        }
        public bool DeleteLicenceKeyonWeb(string _licenceKey)
        {
            bool _return;
            // Server, certificate and service token come from CurrentStorage. User name, password,
            // system ID and security token come from SessionStorage.myCurrentLicenseKey.
            SessionStorage.CurrentLicenseKey myCurrentQlmDetails = CurrentStorage.GetLatestQlmDetails();
            string Server = myCurrentQlmDetails.Server;
            string ClientCert = myCurrentQlmDetails.ClientCert;
            string serviceToken = myCurrentQlmDetails.Token;
            SessionStorage.CurrentLicenseKey _currentLicenseKey = SessionStorage.myCurrentLicenseKey;
            string userName = _currentLicenseKey.UserName;
            string passWord = _currentLicenseKey.Password;
            string systemId = _currentLicenseKey.SystemID;
            string securityToken = _currentLicenseKey.Token; ;
            _return = UpdateLicenseKey(Server, ClientCert, serviceToken, systemId, _licenceKey, userName, passWord, securityToken);
            return _return;
        }
        /// <summary>
        /// Connects over net.tcp to port 808 on the given server. _clientCert is passed to
        /// X509Certificate2 as a file name. The channel is opened before the call and closed after
        /// it. The key counts as processed when the service finds its licence information valid.
        /// </summary>
        public static bool UpdateLicenseKey(string _server, string _clientCert, string _token, string _systemId, string _licenceKey, string _user, string _pwd, string _secToken)
        {
            bool _return = true;
            var _NetTcpBinding = new NetTcpBinding();
            string remoteAddress = "net.tcp://" + _server + ":808/QLMWCFLicensingService";
            var _endpointAddress = new EndpointAddress(remoteAddress);
            var _client_Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(_clientCert);
            var _Client_XML_DataWebServiceClient = new CLIENT_XML_DataWebServiceClient(_NetTcpBinding, _endpointAddress);
            // The certificate must be set before Open, because WCF makes client credentials
            // read-only once the channel is opened.
            _Client_XML_DataWebServiceClient.ClientCredentials.ClientCertificate.Certificate = _client_Certificate;
            _Client_XML_DataWebServiceClient.Open();
            BraraVio.QLMUpdateService.UpdatedInfo _upd = _Client_XML_DataWebServiceClient.UpdateLicenseInfoEx(_token, _systemId, _licenceKey, null, null, null, _user, _pwd, _secToken);
            _return = _upd.LicenseInfoValid;

            _Client_XML_DataWebServiceClient.Close();
            return _return;
        }

        #region "LOG DISPLAY"
        private void btnShowResults_Click(object sender, EventArgs e)
        {
            // The file name uses today's date in dd-MMM-yyyy format, so the month abbreviation
            // follows the current culture.
            OpenTextFile(SessionStorage.evLocation + "\\" + ("Audit File " + DateTime.Now.ToString("dd-MMM-yyyy") + ".log"));
        }

        #endregion

        #region "UTILITY"

        private void UpdateTokenLabel(SessionStorage.CurrentLicenseKey _currentLicence)
        {
            txtToken.Text = _currentLicence.Token;
        }
        private void UpdateServerLable(SessionStorage.CurrentLicenseKey _currentLicence)
        {
            // A non-empty server marks the form as web-enabled with a light blue label. Server
            // must not be null, since its Length is read.
            if (_currentLicence.Server.Length > 0)
            {
                 lblWebEnabled.Text = "WEB ENABLED";
                lblWebEnabled.BackColor = System.Drawing.Color.LightBlue;
            }
            else
            {
                lblWebEnabled.Text = "WEB NOT ENABLED";
                lblWebEnabled.BackColor = System.Drawing.Color.Transparent;
            }

        }
        #endregion
    }

}
