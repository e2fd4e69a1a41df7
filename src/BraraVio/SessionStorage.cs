using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Linq;

namespace BraraVio
{
    /// <summary>
    /// What the License Update window keeps for its session: the settings file's values, the
    /// deletion dialog's outcome and the window placement.
    /// </summary>
    public static class SessionStorage
    {
        /// <summary>
        /// The name of the settings file that LoadSettings is given.
        /// </summary>
        public const string SettingsFileName = "LicenseUpdate.config";

        /// <summary>
        /// The fields of one licence entry. Every string starts empty except SelectedLicenseKey,
        /// which starts null.
        /// </summary>
        public class CurrentLicenseKey
        {
            public string LicenseNo = "";
            public string Server = "";
            public string ClientCert = "";
            public string Token = "";
            public string DbLocation = "";
            public string UserName = "";
            public string Password = "";
            public string SystemID = "";
            public string SelectedLicenseKey;
        }

        public static string SettingsFilePath = "";
        public static string QlmMgrVersion = "";
        public static bool QlmVersionConflict;
        public static string UpdateListFileName = "";
        public static bool UpdateListFileContainsDoubleBackSlashes;
        public static string evLocation = "";
        public static int DeletionTier1SleepTime;
        public static string LicenseDescriptionNodeName = "LicenseDescription";
        public static CurrentLicenseKey myCurrentLicenseKey = new CurrentLicenseKey();

        public static bool MainFormMaximised;
        public static bool MainFormMinimised;
        public static Size MainFormSize;
        public static Point MainFormLocation;

        public static string TreeViewListType = "";
        public static bool? UpdateFileIsXml;
        public static int SelectedWebSource;

        public static List<string> DeleteListItems;
        public static bool ListItemDeletionReasonConfirmed;
        public static string ListItemDeletionVerifyFormClosedStatus = "";
        public static List<string> LicenseKeys = new List<string>();
        public static string KeyDeleteStatus = "";
        public static bool UpdateListFileChanged;
        public static int ProcessedRecordCount;
        public static int RecordsToProcess;

        /// <summary>
        /// Reads the settings file: the versions, the update-list file, the audit-log folder, the
        /// pause between deletions, the update server's details and the user's credentials.
        /// </summary>
        public static void LoadSettings(string path)
        {
            // XDocument.Load throws on a missing or malformed file before any field is assigned,
            // so a failed load leaves all earlier settings in place.
            XElement root = XDocument.Load(path).Root;
            SettingsFilePath = Path.GetFullPath(path);
            // folder must be set before the InFolder calls below, which resolve relative paths
            // against it.
            folder = Path.GetDirectoryName(SettingsFilePath);
            QlmMgrVersion = (string)root.Element("QlmMgrVersion") ?? "";
            // The bool? cast accepts XML boolean text such as "true" or "1". A missing element
            // gives false, and other text throws FormatException.
            QlmVersionConflict = (bool?)root.Element("QlmVersionConflict") ?? false;
            UpdateListFileName = (string)root.Element("UpdateListFileName") ?? "";
            UpdateListFileContainsDoubleBackSlashes = (bool?)root.Element("UpdateListFileContainsDoubleBackSlashes") ?? false;
            evLocation = InFolder((string)root.Element("AuditLogLocation"));
            // A missing element gives 0.
            DeletionTier1SleepTime = (int?)root.Element("DeletionTier1SleepTime") ?? 0;
            // A missing UpdateServer element stores a key whose strings are all empty.
            CurrentStorage.UpdateLatestQlmDetails(ReadLicenseKey(root.Element("UpdateServer")));
            myCurrentLicenseKey = ReadLicenseKey(root.Element("User"));
        }

        private static string folder = "";

        /// <summary>
        /// A relative path in the settings file is taken from the settings file's folder.
        /// </summary>
        private static string InFolder(string path)
        {
            // A missing or empty path stays empty. A rooted path comes back unchanged from
            // Path.Combine, and "logs" becomes the settings folder plus "logs".
            return string.IsNullOrEmpty(path) ? "" : Path.Combine(folder, path);
        }

        private static CurrentLicenseKey ReadLicenseKey(XElement element)
        {
            var key = new CurrentLicenseKey();
            // A missing element gives a key with empty fields, never null.
            if (element == null) { return key; }
            key.LicenseNo = (string)element.Element("LicenseNo") ?? "";
            key.Server = (string)element.Element("Server") ?? "";
            key.ClientCert = InFolder((string)element.Element("ClientCert"));
            key.Token = (string)element.Element("Token") ?? "";
            key.DbLocation = InFolder((string)element.Element("DbLocation"));
            key.UserName = (string)element.Element("UserName") ?? "";
            key.Password = (string)element.Element("Password") ?? "";
            key.SystemID = (string)element.Element("SystemID") ?? "";
            return key;
        }
    }

    /// <summary>
    /// Holds the latest details of the update server and the licence the window works on.
    /// </summary>
    public static class CurrentStorage
    {
        private static SessionStorage.CurrentLicenseKey latest = new SessionStorage.CurrentLicenseKey();

        public static SessionStorage.CurrentLicenseKey GetLatestQlmDetails()
        {
            return latest;
        }

        public static void UpdateLatestQlmDetails(SessionStorage.CurrentLicenseKey details)
        {
            latest = details;
        }
    }
}
