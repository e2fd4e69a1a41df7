using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Runs against the licence server's stand-in (LicenseServerStubFixture, with issue 4's
    /// service client tests), which refuses every request.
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
    }
}
