using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The analytics client (LicenseComClient), created as a caller creates it, against the
    /// licence server's stand-in, which refuses every request.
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

        // The refusal comes back as the client's error text, which is no reply XML, so the
        // response is the parse-failure message: a hidden text, "S17008" under the stand-in
        // string table (README).
        [Fact]
        public void LicenseList_AgainstTheStandIn_ReturnsNoDataAndTheRefusal()
        {
            LicenseComClient client = new LicenseComClient(NewLicense());
            string response;

            Assert.Null(client.GetLicenseList("query", out response));
            Assert.Equal("S17008", response);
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
}
