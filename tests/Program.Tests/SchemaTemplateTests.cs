using BraraVio;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The admin client's schema, licence-settings template and e-mail calls
    /// (LicenseServiceClient2) against the licence server's stand-in, which refuses each of them.
    /// </summary>
    public class SchemaTemplateTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public SchemaTemplateTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CustomersSchema_RefusedByTheStandIn_IsFalseWithTheRefusal()
        {
            LicenseServiceClient2 client = new LicenseServiceClient2();
            string schema, errorMsg;

            bool read = client.FetchLicenseData(server.ServiceUrl, out schema, out errorMsg);

            Assert.False(read);
            Assert.Equal(string.Empty, schema);
            Assert.Contains("Refused", errorMsg);
        }

        [Fact]
        public void AddSettingsTemplate_RefusedByTheStandIn_IsFalseWithTheRefusal()
        {
            LicenseServiceClient2 client = new LicenseServiceClient2();
            string errorMsg;

            bool added = client.ActivateFromAssembly(server.ServiceUrl, new LicenseData(2, "product", "settings", "notes"), out errorMsg);

            Assert.False(added);
            Assert.Contains("Refused", errorMsg);
        }

        [Fact]
        public void DownloadEmailTemplates_RefusedByTheStandIn_KeepsTheCallersTemplates()
        {
            LicenseServiceClient2 client = new LicenseServiceClient2();
            byte[] templates = { 1, 2, 3 };
            string errorMsg;

            bool refreshed = client.RefreshLicenseFile(server.ServiceUrl, ref templates, out errorMsg);

            Assert.False(refreshed);
            Assert.Equal(new byte[] { 1, 2, 3 }, templates);
            Assert.Contains("Refused", errorMsg);
        }
    }
}
