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

        // Run elevated (root counts), the integrity check asks WinVerifyTrust. Its hidden action
        // id is no Guid under the stand-in table and Mono has no wintrust.dll: both end as an
        // unknown trust provider, and the signature check refuses with its own reason.
        [Fact]
        public void IntegrityCheckRefusesWhenNoTrustProviderAnswers()
        {
            string reason = string.Empty;

            Assert.False(new QlmLicenseLib.QlmLicense().ValidateIntegrity(ref reason));
            Assert.Equal(StringTable.Get(19840), reason);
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
