using System;
using System.Globalization;
using System.IO;
using System.Xml;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The XML floating licence manager on licence files in a temporary folder. The licence file
    /// carries no valid licence key, so no node is ever given a seat.
    /// </summary>
    public class FloatingLicenseTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "floating-" + Guid.NewGuid().ToString("N"));

        public FloatingLicenseTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static IQlmFloatingLicenseMgr OpenManager(string nodeName, string licenceFile)
        {
            QlmLicense license = new QlmLicense();
            license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.None;
            AttributeReader manager = new AttributeReader(nodeName, licenceFile, string.Empty, license);
            manager.ValidationTimerEnabled = false;
            return manager;
        }

        /// <summary>A licence file registered for the given path, with a licence key and a seat count.</summary>
        private string WriteLicenceFile(string registeredFor, int seats)
        {
            string path = Path.Combine(folder, "floating.lic");
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("QlmLicenseFile");
            document.AppendChild(root);
            root.SetAttribute(StringTable.GetString(49816), registeredFor);
            root.SetAttribute(StringTable.GetString(49807), "floating.lic");
            root.SetAttribute(StringTable.GetString(49825), "NOT-A-VALID-KEY");
            root.SetAttribute(StringTable.GetString(49850), "NOT-A-VALID-COMPUTER-KEY");
            root.SetAttribute(StringTable.GetString(49493), "PC1");
            root.SetAttribute(StringTable.GetString(49839), seats.ToString());
            root.SetAttribute(StringTable.GetString(49478), "0");
            document.Save(path);
            return path;
        }

        /// <summary>The record of a node that went offline daysAgo days ago for maxDays days.</summary>
        private string WriteOfflineNode(string nodeName, double daysAgo, int maxDays)
        {
            string path = Path.Combine(folder, "nodes.lic");
            XmlDocument document = new XmlDocument();
            XmlElement node = document.CreateElement(StringTable.Get(59340));
            document.AppendChild(node);
            node.SetAttribute(StringTable.Get(59373), nodeName);
            node.SetAttribute(StringTable.Get(59386), "True");
            node.SetAttribute(StringTable.Get(59306), DateTime.Now.AddDays(-daysAgo).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            node.SetAttribute(StringTable.Get(59266), maxDays.ToString());
            node.SetAttribute(StringTable.Get(59376), "data of " + nodeName);
            document.Save(path);
            return path;
        }

        [Fact]
        public void SecondNodeOfAOneSeatLicenceIsRefused()
        {
            string licenceFile = Path.Combine(folder, "floating.lic");
            WriteLicenceFile(licenceFile, 1);
            IQlmFloatingLicenseMgr first = OpenManager("node1", licenceFile);
            IQlmFloatingLicenseMgr second = OpenManager("node2", licenceFile);
            string message;

            first.ActivateFloatingLicense("node1", out message);
            LicenseResultCode result = second.ActivateFloatingLicense("node2", out message);

            Assert.Equal(LicenseResultCode.ConfigurationError, result);
            Assert.Equal(LicenseResultCode.NotActivated, second.IsFloatingLicenseActivated("node2", out message));
        }

        [Fact]
        public void OfflineNodeWithinItsDayLimitStaysOffline()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node1", WriteOfflineNode("node1", 1.2, 3));
            bool offline;
            string message;

            Assert.True(manager.IsOffline(out offline, out message));
            Assert.Contains("2 day(s)", message);
        }

        [Fact]
        public void OfflineNodePastItsDayLimitIsNoLongerOffline()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node1", WriteOfflineNode("node1", 5.2, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.Equal(string.Format(BraraVio.Properties.Resources.OfflineModeExpired, 2), message);
        }

        [Fact]
        public void OfflinePeriodRoundingToZeroDaysCountsAsExpired()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node1", WriteOfflineNode("node1", 2.6, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.Equal(string.Format(BraraVio.Properties.Resources.OfflineModeExpired, 0), message);
        }

        [Fact]
        public void OtherNodesOfflineRecordDoesNotMakeThisNodeOffline()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node2", WriteOfflineNode("node1", 1.2, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.False(offline);
        }

        [Fact]
        public void UserDataIsReadFromTheNamedNodesRecordOnly()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node2", WriteOfflineNode("node1", 1.2, 3));
            string data;
            string error;

            Assert.True(manager.GetUserData1PerNode("node1", out data, out error));
            Assert.Equal("data of node1", data);
            Assert.False(manager.GetUserData1PerNode("node2", out data, out error));
            Assert.Equal(string.Empty, data);
        }

        [Fact]
        public void LicenceRegisteredForAnotherLocationIsRefused()
        {
            string elsewhere = Path.Combine(folder, "elsewhere", "floating.lic");
            string licenceFile = WriteLicenceFile(elsewhere, 1);
            IQlmFloatingLicenseMgr manager = OpenManager("node1", licenceFile);
            string message;

            LicenseResultCode result = manager.ActivateFloatingLicense("node1", out message);

            Assert.Equal(LicenseResultCode.SettingsMismatch, result);
            Assert.Contains(licenceFile, message);
        }

        [Fact]
        public void MissingLicenceFileIsReportedAsMissingSettings()
        {
            IQlmFloatingLicenseMgr manager = OpenManager("node1", Path.Combine(folder, "absent.lic"));
            string message;

            Assert.Equal(LicenseResultCode.SettingsMissing, manager.ActivateFloatingLicense("node1", out message));
        }
    }
}
