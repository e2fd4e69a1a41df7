using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The XML floating licence manager (AttributeReader), created as a caller creates it, on
    /// licence files in a temporary folder. The licence file carries no valid licence key, so no
    /// node is ever given a seat. The files' element and attribute names are hidden texts, written
    /// here as the stand-in string table names them ("S" and the id, README).
    /// </summary>
    public class FloatingLicenseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder. The fixed
        /// names floating.lic and nodes.lic therefore never clash between tests.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "floating-" + Guid.NewGuid().ToString("N"));

        public FloatingLicenseTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The delete is recursive because the folder still holds the licence and node files
            // the test wrote.
            Directory.Delete(folder, true);
        }

        private static string Hidden(int id)
        {
            // Each id always gives the same name. A name written into a file and the same id used
            // in an assertion therefore refer to the same element or attribute.
            return "S" + id;
        }

        private static AttributeReader OpenManager(string nodeName, string licenceFile)
        {
            QlmLicense license = new QlmLicense();
            // Without encryption, the plain values the helpers below write are the values the
            // manager reads.
            license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.None;
            license.DefineProduct(1, "Demo", 1, 0, "demo", "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}");
            AttributeReader manager = new AttributeReader(nodeName, licenceFile, string.Empty, license);
            // Disabling the timer keeps background validation from touching the files while a test
            // asserts.
            manager.ValidationTimerEnabled = false;
            return manager;
        }

        /// <summary>A licence file registered for the given path, with a licence key and a seat count.</summary>
        private string WriteLicenceFile(string registeredFor, int seats)
        {
            // Every call writes to the same path, so a second call in one test overwrites the
            // first file.
            string path = Path.Combine(folder, "floating.lic");
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("QlmLicenseFile");
            document.AppendChild(root);
            // This is the location the licence is registered for. Passing any path other than the
            // file's own gives SettingsMismatch on activation.
            root.SetAttribute(Hidden(49816), registeredFor);
            root.SetAttribute(Hidden(49807), "floating.lic");
            // This key is not valid, so no activation through this file ever gives a seat.
            root.SetAttribute(Hidden(49825), "NOT-A-VALID-KEY");
            root.SetAttribute(Hidden(49850), "NOT-A-VALID-COMPUTER-KEY");
            root.SetAttribute(Hidden(49493), "PC1");
            root.SetAttribute(Hidden(49839), seats.ToString());
            root.SetAttribute(Hidden(49478), "0");
            document.Save(path);
            return path;
        }

        /// <summary>The record of a node that went offline daysAgo days ago for maxDays days.</summary>
        private string WriteOfflineNode(string nodeName, double daysAgo, int maxDays)
        {
            string path = Path.Combine(folder, "nodes.lic");
            XmlDocument document = new XmlDocument();
            XmlElement node = document.CreateElement(Hidden(59340));
            document.AppendChild(node);
            node.SetAttribute(Hidden(59373), nodeName);
            node.SetAttribute(Hidden(59386), "True");
            // The fixed format and invariant culture make the timestamp read back the same under
            // any locale. A fractional daysAgo such as 1.2 puts the start 1 day and about 4.8
            // hours back.
            node.SetAttribute(Hidden(59306), DateTime.Now.AddDays(-daysAgo).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            node.SetAttribute(Hidden(59266), maxDays.ToString());
            node.SetAttribute(Hidden(59376), "data of " + nodeName);
            document.Save(path);
            return path;
        }

        [Fact]
        public void LicenceFileJobs_EndInTheLicenceChecksRefusal()
        {
            // The licence is registered for its own path, so the location check passes and the
            // invalid key decides every result.
            AttributeReader manager = OpenManager("node1", WriteLicenceFile(Path.Combine(folder, "floating.lic"), 1));
            string message;

            Assert.Equal(LicenseResultCode.ConfigurationError, manager.ActivateFloatingLicense("node1", out message));
            Assert.Equal("The license key is invalid.", message);
            // No seat was ever given, so both the list of activated licences and the message stay
            // empty.
            Assert.Equal(string.Empty, manager.GetActivatedLicenses(out message));
            Assert.Equal(string.Empty, message);
            Assert.False(manager.ReleaseFloatingLicense("node1", out message));
            Assert.StartsWith("The floating licence seat of node1 could not be released.", message);
            Assert.False(manager.SetOfflineModeEx(true, 3, out message));
            Assert.Equal("The license key is invalid.", message);
        }

        [Fact]
        public void OfflineNodeWithinItsDayLimitStaysOffline()
        {
            // Started 1.2 days ago with a 3-day limit: 3 - 1.2 = 1.8 days remain, which the
            // message reports as 2.
            AttributeReader manager = OpenManager("node1", WriteOfflineNode("node1", 1.2, 3));
            bool offline;
            string message;

            Assert.True(manager.IsOffline(out offline, out message));
            Assert.Contains("2 day(s)", message);
        }

        [Fact]
        public void OfflineNodePastItsDayLimitIsNoLongerOffline()
        {
            // Started 5.2 days ago with a 3-day limit: the period ended 2.2 days ago, which the
            // message reports as 2.
            AttributeReader manager = OpenManager("node1", WriteOfflineNode("node1", 5.2, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.Equal("The offline period expired 2 day(s) ago.", message);
        }

        [Fact]
        public void OfflinePeriodRoundingToZeroDaysCountsAsExpired()
        {
            // Started 2.6 days ago with a 3-day limit: 0.4 days remain. That rounds to 0, counts
            // as expired, and is reported as 0 days ago.
            AttributeReader manager = OpenManager("node1", WriteOfflineNode("node1", 2.6, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.Equal("The offline period expired 0 day(s) ago.", message);
        }

        [Fact]
        public void OtherNodesOfflineRecordDoesNotMakeThisNodeOffline()
        {
            // The record belongs to node1 while the manager runs as node2.
            AttributeReader manager = OpenManager("node2", WriteOfflineNode("node1", 1.2, 3));
            bool offline;
            string message;

            Assert.False(manager.IsOffline(out offline, out message));
            Assert.False(offline);
        }

        [Fact]
        public void UserDataIsReadFromTheNamedNodesRecordOnly()
        {
            AttributeReader manager = OpenManager("node2", WriteOfflineNode("node1", 1.2, 3));
            string data;
            string error;

            Assert.True(manager.GetUserData1PerNode("node1", out data, out error));
            Assert.Equal("data of node1", data);
            // There is no record for node2, so the call fails and data is empty, not null.
            Assert.False(manager.GetUserData1PerNode("node2", out data, out error));
            Assert.Equal(string.Empty, data);
        }

        [Fact]
        public void LicenceRegisteredForAnotherLocationIsRefused()
        {
            string elsewhere = Path.Combine(folder, "elsewhere", "floating.lic");
            string licenceFile = WriteLicenceFile(elsewhere, 1);
            AttributeReader manager = OpenManager("node1", licenceFile);
            string message;

            LicenseResultCode result = manager.ActivateFloatingLicense("node1", out message);

            Assert.Equal(LicenseResultCode.SettingsMismatch, result);
            // The message names the licence file that was actually opened.
            Assert.Contains(licenceFile, message);
        }

        // InitializeDb registers a node only for a file whose extension is a hidden text, which no
        // stand-in token matches, so its registration step is called directly, with the same
        // connection.
        [Fact]
        public void RegisteringTheNodeWritesItsConnectionIntoTheLicenceFile()
        {
            string licenceFile = WriteLicenceFile(Path.Combine(folder, "floating.lic"), 1);
            AttributeReader manager = OpenManager("node1", licenceFile);
            bool activated;
            string error;
            Assert.False(manager.InitializeDb(licenceFile, string.Empty, true, out activated, out error));
            List<ConnectionInfo> connections = new List<ConnectionInfo> { new ConnectionInfo(Hidden(21776), Hidden(21959), licenceFile) };
            // The private method is looked up by name. If it is renamed, GetMethod returns null
            // and Invoke throws.
            MethodInfo register = typeof(AttributeReader).GetMethod("WriteNodesToXml", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.True((bool)register.Invoke(manager, new object[] { "node1", connections }));

            XmlDocument saved = new XmlDocument();
            saved.Load(licenceFile);
            // The connection is looked for only as a direct child of the root element.
            XmlElement connection = (XmlElement)saved.DocumentElement.SelectSingleNode(Hidden(21776));
            Assert.NotNull(connection);
            Assert.Equal(licenceFile, connection.GetAttribute(Hidden(21959)));
        }

        [Fact]
        public void MissingLicenceFileIsReportedAsMissingSettings()
        {
            // A missing file gives SettingsMissing, which is distinct from the ConfigurationError
            // of an invalid key.
            AttributeReader manager = OpenManager("node1", Path.Combine(folder, "absent.lic"));
            string message;

            Assert.Equal(LicenseResultCode.SettingsMissing, manager.ActivateFloatingLicense("node1", out message));
        }
    }

    /// <summary>
    /// The cloud floating licence helper and the database store, created as a caller creates them.
    /// </summary>
    public class CloudAndDatabaseFloatingLicenseTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public CloudAndDatabaseFloatingLicenseTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        /// <summary>A licence for the demo product that asks the licence server stand-in.</summary>
        private QlmLicense CreateLicense()
        {
            QlmLicense license = new QlmLicense();
            license.DefineProduct(1, "Demo", 1, 0, "demo", "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}");
            // Every web call goes to the fixture's local service, which refuses it.
            license.DefaultWebServiceUrl = server.ServiceUrl;
            return license;
        }

        [Fact]
        public void CloudCheckoutAndCheckin_ReportTheStandInsRefusal()
        {
            // The timer is stopped in finally so it cannot outlive the test, even when an
            // assertion fails.
            QlmCloudFloatingLicenseHelper helper = new QlmCloudFloatingLicenseHelper(CreateLicense(), "ACTIVATION-KEY", "computer-1", "COMPUTER-KEY");
            try
            {
                string message;

                ILicenseInfo info = helper.CheckoutLicense(out message);
                Assert.Equal(ReturnStatus.Error, info.Status);
                Assert.Contains("Refused", message);

                Assert.False(helper.CheckinLicense(out message));
                Assert.Contains("Refused", message);
            }
            finally
            {
                helper.StopTimer();
            }
        }

        [Fact]
        public void LostLicenceIsReportedToEveryHandler()
        {
            QlmCloudFloatingLicenseHelper helper = new QlmCloudFloatingLicenseHelper(CreateLicense(), "ACTIVATION-KEY", "computer-1", "COMPUTER-KEY");
            // With the timer stopped, only the explicit QlmTimerEvent call below raises the event,
            // so each handler runs exactly once.
            helper.StopTimer();
            int first = 0, second = 0;
            helper.OnCloudFloatingLicenseEvent += delegate (object sender, ref IQlmCloudFloatingLicenseEventArgs e) { first++; };
            helper.OnCloudFloatingLicenseEvent += delegate (object sender, ref IQlmCloudFloatingLicenseEventArgs e) { second++; };

            helper.QlmTimerEvent(helper);

            Assert.Equal(1, first);
            Assert.Equal(1, second);
        }

        // A frequency of -1 asks for the first verification only.
        [Fact]
        public void TimerWithoutRepeatStarts()
        {
            // There is no assertion; the test passes when starting and stopping with a frequency
            // of -1 throws nothing.
            QlmCloudFloatingLicenseHelper helper = new QlmCloudFloatingLicenseHelper(CreateLicense(), "ACTIVATION-KEY", "computer-1", "COMPUTER-KEY", 2, -1);
            helper.StopTimer();
            helper.StartTimer();
            helper.StopTimer();
        }

        // Off Windows the database store opens no database (OleDb), as README says.
        [Fact]
        public void DatabaseStoreOffWindows_ReturnsErrorWithoutOpeningTheDatabase()
        {
            FloatingLicenseStore store = new FloatingLicenseStore(new QlmLicense(), "node1");
            store.ValidationTimerEnabled = false;
            string message;

            Assert.Equal(LicenseResultCode.Error, store.ActivateFloatingLicense("KEY", out message));
            Assert.Equal(LicenseResultCode.Error, store.IsFloatingLicenseActivated("KEY", out message));
            // The failure comes with an empty message, not with an error text.
            Assert.Equal(string.Empty, message);
        }
    }
}
