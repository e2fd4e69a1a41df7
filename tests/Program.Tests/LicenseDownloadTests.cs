using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Runs against the licence server's stand-in (LicenseServerStubFixture, shared with
    /// the service client tests), which refuses every request.
    /// </summary>
    public class LicenseDownloadTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public LicenseDownloadTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void RefusedDownloadWritesNoLicenseFile()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var license = new QlmLicense { LicenseFilePath = path };

            var downloaded = license.DownloadLicenseFileFromServer(server.ServiceUrl, "A1B2-C3D4", "computer-1", out string error);

            Assert.False(downloaded);
            Assert.Contains("Refused", error);
            Assert.False(File.Exists(path));
        }

        // Given no address, the request goes to DefaultWebServiceUrl; the refusal leaves no
        // properties, which the method reports with its own message (a resource token here).
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ProductPropertiesFileFromTheDefaultServer_IsRefusedAndNotWritten(int protocol)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var license = new QlmLicense { DefaultWebServiceUrl = server.ServiceUrl, CommunicationProtocolType = protocol };
            int before = server.RefusedAfter(-1);

            Assert.False(license.WriteProductPropertiesFile("A1B2-C3D4", path, out string error));

            Assert.True(server.RefusedAfter(before) > before);
            Assert.Equal("Encryption_Failed", error);
            Assert.False(File.Exists(path));
        }
    }
}
