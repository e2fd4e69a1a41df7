using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Messages for status codes, and the flags that make a licence valid or invalid.
    /// </summary>
    public class QlmLicenseStatusTests
    {
        private static QlmLicense Product()
        {
            var license = new QlmLicense();
            // Product 12 is named "Demo". Some messages show the product name where others show
            // the key.
            license.DefineProduct(12, "Demo", 1, 0, "e", "p");
            return license;
        }

        [Fact]
        public void StatusCodesGiveTheirMessages()
        {
            var license = Product();

            // Status codes are bit flags, each with its own message. Flag 2 alone gives an empty
            // string.
            Assert.Equal("(QLM) License Key 'K-1' tampered.", license.GetErrorMessage("K-1", 16));
            Assert.Equal("(QLM) Incomplete license key 'K-1'.", license.GetErrorMessage("K-1", 32));
            Assert.Equal("(QLM) Invalid license key 'K-1'. License key has been revoked.", license.GetErrorMessage("K-1", 256));
            Assert.Equal("(QLM) Invalid License Key 'K-1'.", license.GetErrorMessage("K-1", 512));
            Assert.Equal("(QLM) Execution count exceeded. License key 'K-1' has reached its maximum execution count limit.", license.GetErrorMessage("K-1", 8));
            Assert.Equal("(QLM) License Key 'Demo' has md5 checksum issues. Please contact  for assistance.", license.GetErrorMessage("K-1", 1024));
            Assert.Equal(string.Empty, license.GetErrorMessage("K-1", 2));
        }

        [Fact]
        public void FirstMatchingFlagWins()
        {
            var license = Product();

            // When flags combine, the first flag checked decides the message: 16 wins over 4, 512
            // over 8, and 128 over 8.
            Assert.Equal("(QLM) License Key 'K' tampered.", license.GetErrorMessage("K", 16 | 4));
            Assert.Equal("(QLM) Invalid License Key 'K'.", license.GetErrorMessage("K", 512 | 8));
            Assert.Equal("(QLM) Invalid License Key 'Demo'. License key has expired.", license.GetErrorMessage("K", 128 | 8));
        }

        [Fact]
        public void EvaluationFlagMessages()
        {
            var license = Product();

            Assert.Equal("(QLM) License key 'Demo' not assigned to 0.", license.GetErrorMessage("K", 4));
            Assert.Equal("(QLM) Invalid License Key 'Demo'. License key has expired.", license.GetErrorMessage("K", 4 | 128));
            // ToShortDateString follows the current culture, so the expected text is built the
            // same way.
            string expired = string.Format("(QLM) Invalid License Key '{0}'. License key has expired.", DateTime.MinValue.ToShortDateString());
            Assert.Equal(expired, license.GetErrorMessage("K", 4 | 64));
        }

        /// <summary>
        /// The reply always names PC-1. The computerID argument is the computer being checked
        /// against it.
        /// </summary>
        private static LicenseInfo Reply(int status, string computerID, string expiryDate = null)
        {
            var info = new LicenseInfo();
            string expiry = expiryDate == null ? string.Empty : "<expiryDate>" + expiryDate + "</expiryDate>";
            info.LoadLicenseXml("<QuickLicenseManager><status>" + status + "</status><computerID>PC-1</computerID>" + expiry + "</QuickLicenseManager>", computerID);
            return info;
        }

        /// <summary>
        /// 2 alone, or 2 with 64, is valid. 0, 1, and 2 combined with 8, 16, 32, 128 or 256 are
        /// invalid. LicenseStatus keeps the raw value.
        /// </summary>
        [Theory]
        [InlineData(2, ReturnStatus.Success)]
        [InlineData(2 | 64, ReturnStatus.Success)]
        [InlineData(1, ReturnStatus.Error)]
        [InlineData(0, ReturnStatus.Error)]
        [InlineData(2 | 8, ReturnStatus.Error)]
        [InlineData(2 | 16, ReturnStatus.Error)]
        [InlineData(2 | 32, ReturnStatus.Error)]
        [InlineData(2 | 128, ReturnStatus.Error)]
        [InlineData(2 | 256, ReturnStatus.Error)]
        public void StatusFlagsMakeALicenceValidOrInvalid(int status, ReturnStatus expected)
        {
            LicenseInfo info = Reply(status, "PC-1");

            Assert.Equal(expected, info.Status);
            Assert.Equal(status, info.LicenseStatus);
        }

        [Fact]
        public void EvaluationFlagNeedsThisComputerAndADateToCome()
        {
            string future = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss");

            // Computer IDs match ignoring case ("pc-1" matches PC-1). A mismatch replaces the
            // status 4 with 256.
            Assert.Equal(ReturnStatus.Success, Reply(4, "pc-1", future).Status);
            LicenseInfo elsewhere = Reply(4, "PC-2", future);
            Assert.Equal(ReturnStatus.Error, elsewhere.Status);
            Assert.Equal(256, elsewhere.LicenseStatus);
        }

        [Fact]
        public void PermanentFlagSkipsTheComputerCheck()
        {
            // With status 2, a different computer is still valid.
            Assert.Equal(ReturnStatus.Success, Reply(2, "PC-2").Status);
        }
    }
}
