using System;
using System.IO;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// File trust and integrity checks: WinTrust's action id is a hidden string, and a certificate
    /// of another publisher fails the subject, issuer and thumbprint checks.
    /// </summary>
    public class TrustCheckTests
    {
        // A self-signed certificate, subject and issuer "CN=Another Publisher" (DER, base64).
        private const string AnotherPublisherCertificate =
                "MIICFjCCAX+gAwIBAgIUNJ2aS6UyRbGIiG4dBOSYfiVu8bwwDQYJKoZIhvcNAQELBQAwHDEaMBgGA1UEAwwRQW5vdGhlciBQ" +
                "dWJsaXNoZXIwIBcNMjYxMjEzMTEwNjE5WhgPMjEyNjExMTkxMTA2MTlaMBwxGjAYBgNVBAMMEUFub3RoZXIgUHVibGlzaGVy" +
                "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDLLD3XHtN7gGCbZ8MrllOnsiqjxJIMzgLqHEiBsjJ0KJuL4AzGagVIBnZ1" +
                "x6sfXqQcfXnUQkGcsN5r9pHogQB96qmel3VoIZqXEnhRykWgmhtDodyPq3TuSLkqHnazYMTpV36X8C15gnPRSzv0+5eLXaLD" +
                "CvpGgKFU4vrMB4bjrQIDAQABo1MwUTAdBgNVHQ4EFgQUqCAkgjIkyTWAU2vr9lMfyJg9luEwHwYDVR0jBBgwFoAUqCAkgjIk" +
                "yTWAU2vr9lMfyJg9luEwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOBgQCnAOgPfCJYkuomTQrIQH1hx+HMVhdb" +
                "cJnnd8JROzk76yyN67cUFwPq7Cy8SoOaPvQ/7TZEo4KOJK/0/gksGcwPlRXi0t4kbOD4I0IbJtjLgTbQcPDeaxWp8lOJ4Xv7" +
                "pC1pjTckT//ZecDgi99POzGNUcHEc7azrh7xuL8RViKpLw==";

        [Fact]
        public void HiddenTrustActionEndsAsForAWrongValue()
        {
            string file = typeof(TrustCheckTests).Assembly.Location;

            Assert.Throws<FormatException>(() => TrustVerifier.VerifyFile(file));
        }

        [Fact]
        public void CertificateOfAnotherPublisherIsRejected()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cer");
            File.WriteAllBytes(file, Convert.FromBase64String(AnotherPublisherCertificate));

            try
            {
                string reason = string.Empty;

                Assert.False(SignatureChecker2.IsSignedByAuthority(file, false, ref reason));
                // The thumbprint check runs last, so its message is the one left.
                Assert.Equal(StringTable.Get(22275), reason);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
