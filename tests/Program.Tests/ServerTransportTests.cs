using System;
using System.Threading.Tasks;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Reaching the licence server through the transport QlmLicense uses: the
    /// stand-in refuses every call, a closed port answers nothing.
    /// </summary>
    public class ServerTransportTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public ServerTransportTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PingEx_StandIn_ReportsTheRefusal()
        {
            QlmWebServiceUtils utils = new QlmWebServiceUtils();

            bool answered = utils.PingEx(server.ServiceUrl, out string response, out DateTime serverDate);

            Assert.False(answered);
            Assert.Contains("Refused", response);
            Assert.Equal(DateTime.MinValue, serverDate);
        }

        [Fact]
        public async Task PingAsync_StandIn_ReportsTheRefusal()
        {
            QlmWebServiceUtils utils = new QlmWebServiceUtils();

            StatusRecord status = await utils.PingAsync(server.ServiceUrl, 30000);

            Assert.False(status.Result);
            Assert.Contains("Refused", status.PingResponse);
        }

        [Fact]
        public void GetServerProperty_StandIn_ReportsTheRefusal()
        {
            string value = QlmWebServiceUtils.GetServerProperty(null, server.ServiceUrl, string.Empty, "property", out string response);

            Assert.Equal(string.Empty, value);
            Assert.Contains("Refused", response);
        }

        [Fact]
        public async Task CheckServerAsync_StandInAndClosedPort_NoRestServer()
        {
            Assert.False(await LicenseRequests2.CheckServerAsync("http://127.0.0.1:" + server.Port + "/", null));
            Assert.False(await LicenseRequests2.CheckServerAsync(LicenseServerStubFixture.ClosedPortUrl(), null));
        }

        [Fact]
        public void UseSOAPCalls_ChoosesSoapForAsmxAddressesOnly()
        {
            QlmWebServiceUtils utils = new QlmWebServiceUtils();

            Assert.True(utils.UseSOAPCalls(server.ServiceUrl));
            Assert.False(utils.UseSOAPCalls("http://127.0.0.1:" + server.Port + "/api/license"));
        }
    }
}
