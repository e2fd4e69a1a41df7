using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Analytics publishing (QlmLicense.PublishAnalyticsToServer) and the analytics queries of
    /// LicenseComClient, against the licence server's stand-in, which refuses every request.
    /// </summary>
    public class AnalyticsTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public AnalyticsTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        private QlmLicense NewLicense()
        {
            QlmLicense license = new QlmLicense();
            license.DefaultWebServiceUrl = server.ServiceUrl;
            return license;
        }

        [Fact]
        public void PublishAnalytics_AgainstTheStandIn_IsReportedAsRefusedAndKeepsNoKey()
        {
            QlmLicense license = NewLicense();
            license.PublishAnalytics = true;

            license.PublishAnalyticsToServer(string.Empty, string.Empty, "computer-1", "a", "b", "c");

            Assert.StartsWith("Refused", ServerErrors.LastConnectionFailure);
            Assert.Null(license.AnalyticsPublishedKey);
        }

        [Fact]
        public void PublishAnalytics_WhenOff_MakesNoCall()
        {
            QlmLicense license = new QlmLicense();
            license.PublishAnalytics = false;
            license.DefaultWebServiceUrl = "http://127.0.0.1:1/ws/qlmservice.asmx";
            string before = ServerErrors.LastConnectionFailure;

            license.PublishAnalyticsToServer(string.Empty, string.Empty, "computer-1", "a", "b", "c");

            Assert.Equal(before, ServerErrors.LastConnectionFailure);
        }

        // The refusal comes back as the client's error text, which is no reply XML, so the
        // response is the parse-failure message (its table string, under the stand-in table).
        [Fact]
        public void AnalyticsQueries_AgainstTheStandIn_ReturnNoDataAndTheRefusal()
        {
            LicenseComClient client = new LicenseComClient(NewLicense());

            string listResponse, usageResponse, historyResponse;
            Assert.Null(client.GetLicenseList("query", out listResponse));
            Assert.Null(client.GetLicenseUsage("query", "filter", out usageResponse));
            Assert.Null(client.GetLicenseHistory("query", "filter", out historyResponse));

            Assert.Equal(StringTable.ouz(17008), listResponse);
            Assert.Equal(StringTable.ouz(17008), usageResponse);
            Assert.Equal(StringTable.ouz(17008), historyResponse);
        }

        [Fact]
        public void UpdateLicenseInfo_ErrorElement_FailsAndAppendsItsText()
        {
            LicenseComClient client = new LicenseComClient(new QlmLicense());
            AnalyticsLicense record = new AnalyticsLicense();
            string response = string.Empty;
            // Element names are the string table's tokens, as the client reads them.
            string reply = "<S17153><S17184>KEY-1</S17184><S17406>refused</S17406></S17153>";

            bool ok = client.UpdateLicenseInfo(reply, record, ref response);

            Assert.False(ok);
            Assert.Equal("KEY-1", record.ActivationKey);
            Assert.Equal("refused", record.Description);
            Assert.EndsWith("refused", response);
        }
    }

    /// <summary>
    /// A reply parser of LicenseExtensions, on a reply file in the form it reads.
    /// </summary>
    public class LicenseExtensionsReplyTests
    {
        [Fact]
        public void TryReadLicenseDate_ReadsTheDateKeyAndMessage()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<Reply><Expiry>2027-03-01T00:00:00Z</Expiry><S24614>KEY-1</S24614><S24794>note</S24794></Reply>");
                DateTime date = DateTime.MinValue;
                string key = null;
                string message;

                bool read = LicenseExtensions.TryReadLicenseDate(path, "expiry", ref date, ref key, out message);

                Assert.True(read);
                Assert.Equal(new DateTime(2027, 3, 1, 0, 0, 0, DateTimeKind.Utc), date);
                Assert.Equal("KEY-1", key);
                Assert.Equal("<S24794>note</S24794>", message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TryReadLicenseDate_MissingReply_IsFalseAndLeavesTheDate()
        {
            DateTime date = new DateTime(2020, 1, 1);
            string key = "old";
            string message;

            Assert.False(LicenseExtensions.TryReadLicenseDate(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), "expiry", ref date, ref key, out message));
            Assert.Equal(new DateTime(2020, 1, 1), date);
            Assert.Equal("old", key);
        }
    }
}
