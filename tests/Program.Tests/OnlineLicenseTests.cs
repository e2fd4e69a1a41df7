using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The online jobs of QlmLicense against the licence server's stand-in, which refuses
    /// every call: each ends in the refusal, reported through the code's own error reply (status,
    /// message and server error code).
    /// </summary>
    public class OnlineLicenseTests : IClassFixture<LicenseServerStubFixture>
    {
        /// <summary>
        /// xUnit builds one fixture for the whole class, so every test here sends its calls to the
        /// same server address.
        /// </summary>
        private readonly LicenseServerStubFixture server;

        public OnlineLicenseTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ActivateLicense_StandInRefuses_ErrorReplyCarriesTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            license.ActivateLicense(server.ServiceUrl, "ABCD-EFGH", "computer-id", "computer", "6.0.00", string.Empty, out string response);

            // The reply comes back only through the out parameter, so the refusal is checked there
            // rather than on a return value.
            LicenseServerStubFixture.AssertRefusal(license, response);
        }

        [Fact]
        public void ActivateLicenseByAuthorizationCode_StandInRefuses_ErrorReplyCarriesTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            license.ActivateLicenseByAuthorizationCode(server.ServiceUrl, "code", "computer-id", "computer", "6.0.00", string.Empty, string.Empty, out string response);

            Assert.Contains("Refused", response);
            ILicenseInfo info = new LicenseInfo();
            string message = string.Empty;
            // ParseResults returns false for a refusal but still fills info, so its Status can be
            // checked afterwards.
            Assert.False(license.ParseResults(response, ref info, ref message));
            Assert.Equal(ReturnStatus.Error, info.Status);
        }

        [Fact]
        public void ValidateAndActivateLicenseOnServer_StandInRefuses_ReportsTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            // The computer key and the computer ID are separate arguments, and the two
            // string.Empty values sit between the version and the computer type.
            bool answered = license.ValidateAndActivateLicenseOnServer(server.ServiceUrl, "ABCD-EFGH", string.Empty, "computer-key", "computer-id", "computer",
                "6.0.00", string.Empty, string.Empty, EComputerType.Desktop, out string response);

            // False here means the server gave no acceptance; the refusal text is still written to
            // response.
            Assert.False(answered);
            LicenseServerStubFixture.AssertRefusal(license, response);
        }

        [Fact]
        public void IsLicenseKeyValid_EmptyKey_RepliesWithTheMissingArgument()
        {
            QlmLicense license = new QlmLicense();

            // A key of a single space counts as missing. The reply names License_MissingArgument
            // rather than the refusal.
            license.IsLicenseKeyValid(server.ServiceUrl, " ", out string response);

            ILicenseInfo info = new LicenseInfo();
            string message = string.Empty;
            Assert.False(license.ParseResults(response, ref info, ref message));
            Assert.Equal(EServerErrorCode.License_MissingArgument, info.ServerErrorCode);
        }

        [Fact]
        public void ReleaseLicense_StandInRefuses_ErrorReplyCarriesTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            license.ReleaseLicense(server.ServiceUrl, "ABCD-EFGH", "computer-id", "computer-key", out string response);

            LicenseServerStubFixture.AssertRefusal(license, response);
        }

        [Fact]
        public void DeleteAndRevoke_StandInRefuses_ReturnFalseWithTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            // A refused delete returns false and still writes the refusal to its out parameter.
            Assert.False(license.DeleteLicense(server.ServiceUrl, "ABCD-EFGH", "computer-id", "computer-key", false, false, out string deleteResponse));
            LicenseServerStubFixture.AssertRefusal(license, deleteResponse);

            Assert.False(license.RevokeLicense(server.ServiceUrl, "ABCD-EFGH", true, out string revokeResponse));
            Assert.Contains("Refused", revokeResponse);
        }

        [Fact]
        public void KeyQueries_StandInRefuses_ReportNotActivatedAndNoActivations()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.IsLicenseKeyActivated(server.ServiceUrl, "ABCD-EFGH", "computer-id", out string activatedError));
            Assert.Contains("Refused", activatedError);

            // -1 means no count could be had; it is not the same as zero remaining activations.
            Assert.Equal(-1, license.GetRemainingActivations(server.ServiceUrl, "ABCD-EFGH", out string remainingError));
            Assert.Contains("Refused", remainingError);
        }

        [Fact]
        public void CheckOutForOfflineUsageAndSubscriptionExpiry_StandInRefuses_ReportTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.CheckOutForOfflineUsage(server.ServiceUrl, "ABCD-EFGH", "computer-id", DateTime.UtcNow.AddDays(7), out string checkOutError));
            Assert.Contains("Refused", checkOutError);

            DateTime expiry = license.GetSubscriptionExpiryDate(server.ServiceUrl, "ABCD-EFGH", "computer-key", out string expiryResponse);
            // DateTime.MinValue is the "no date" result when the server gives no expiry.
            Assert.Equal(DateTime.MinValue, expiry);
            LicenseServerStubFixture.AssertRefusal(license, expiryResponse);
        }

        [Fact]
        public void Ping_StandInRefuses_ReturnsFalseWithTheRefusal()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.Ping(server.ServiceUrl, out string response, out DateTime serverDate));
            Assert.Contains("Refused", response);
        }

        [Fact]
        public void Ping_ClosedPort_ReturnsFalseNamingTheAddress()
        {
            QlmLicense license = new QlmLicense();
            // Nothing listens on this address, so Ping fails to connect instead of getting a
            // refusal. The message must name the URL it tried.
            string url = LicenseServerStubFixture.ClosedPortUrl();

            Assert.False(license.Ping(url, out string response, out DateTime serverDate));
            Assert.Contains(url, response);
        }
    }

    /// <summary>
    /// Analytics publishing (QlmLicense.PublishAnalyticsToServer) against the licence server's
    /// stand-in; the method reports a failure only to ServerErrors.
    /// </summary>
    public class PublishAnalyticsTests : IClassFixture<LicenseServerStubFixture>
    {
        /// <summary>
        /// One fixture instance is shared by both tests of this class.
        /// </summary>
        private readonly LicenseServerStubFixture server;

        public PublishAnalyticsTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PublishAnalytics_AgainstTheStandIn_IsReportedAsRefusedAndKeepsNoKey()
        {
            QlmLicense license = new QlmLicense();
            // The method takes no URL argument. It reads DefaultWebServiceUrl, and only when
            // PublishAnalytics is true.
            license.DefaultWebServiceUrl = server.ServiceUrl;
            license.PublishAnalytics = true;

            license.PublishAnalyticsToServer(string.Empty, string.Empty, "computer-1", "a", "b", "c");

            // PublishAnalyticsToServer returns nothing, so the static
            // ServerErrors.LastConnectionFailure is the only place a failure shows.
            Assert.StartsWith("Refused", ServerErrors.LastConnectionFailure);
            // A failed publish leaves AnalyticsPublishedKey null.
            Assert.Null(license.AnalyticsPublishedKey);
        }

        [Fact]
        public void PublishAnalytics_WhenOff_MakesNoCall()
        {
            QlmLicense license = new QlmLicense();
            license.PublishAnalytics = false;
            // Any call to port 1 would fail and overwrite LastConnectionFailure, so an unchanged
            // value shows that no call was made.
            license.DefaultWebServiceUrl = "http://127.0.0.1:1/ws/qlmservice.asmx";
            string before = ServerErrors.LastConnectionFailure;

            license.PublishAnalyticsToServer(string.Empty, string.Empty, "computer-1", "a", "b", "c");

            Assert.Equal(before, ServerErrors.LastConnectionFailure);
        }
    }
}
