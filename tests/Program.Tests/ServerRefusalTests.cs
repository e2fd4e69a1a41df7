using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Refusals of the licence server's stand-in come back through each method's own reply or
    /// message, in SOAP (CommunicationProtocolType 1) and REST (2), and no method throws on them.
    /// </summary>
    public class ServerRefusalTests : IClassFixture<LicenseServerStubFixture>
    {
        private readonly LicenseServerStubFixture server;

        public ServerRefusalTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        private static QlmLicense NewLicense(int protocol)
        {
            QlmLicense license = new QlmLicense();
            license.DefineProduct(1, "Demo", 1, 0, "demo", "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}");
            license.CommunicationProtocolType = protocol;
            return license;
        }

        // Faults of blocking SOAP calls: ReactivateLicense handles AggregateException and retries
        // the older operation; the others handle WebException only.
        [Fact]
        public void SoapFaults_ComeBackInTheMethodsReply()
        {
            QlmLicense license = NewLicense(1);

            license.ReactivateLicense(server.ServiceUrl, "ABCD-EFGH", "computer-1", out string reactivated);
            LicenseServerStubFixture.AssertRefusal(license, reactivated);

            license.GetActivationKeyFromOrderID(server.ServiceUrl, "order-1", out string order);
            LicenseServerStubFixture.AssertRefusal(license, order);

            Assert.False(NewLicense(2).Login(server.ServiceUrl, "user", "password", out string login));
            Assert.Contains("Refused", login);
        }

        // LicenseRequests2's failure, wrapping a WebException, reaches the methods' WebException
        // handlers through QlmLicense.Soap and QlmWebServiceUtils.SendAndReceive.
        [Fact]
        public void RestRefusals_ComeBackInTheMethodsMessage()
        {
            Assert.False(NewLicense(1).Login(server.ServiceUrl, "user", "password", out string login));
            Assert.Contains("Refused", login);

            Assert.Equal(string.Empty, NewLicense(2).GetProductProperties(server.ServiceUrl, "ABCD-EFGH", out string properties));
            Assert.Contains("Refused", properties);
        }

        [Fact]
        public void RestRequests_AreSentAndRefused()
        {
            QlmLicense license = NewLicense(2);
            QlmCustomerInfo customer = new QlmCustomerInfo { FullName = "Full Name", Email = "user@example.test" };

            Assert.False(license.AddUserEx3(server.ServiceUrl, customer, true, false, out string added));
            Assert.Contains("Refused", added);

            Assert.False(license.DeleteIllegalComputer(server.ServiceUrl, 1, out string deleted));
            LicenseServerStubFixture.AssertRefusal(license, deleted);

            Assert.False(license.SetProductProperties(server.ServiceUrl, "ABCD-EFGH", "Pro", out string stored));
            Assert.Contains("Refused", stored);
        }

        [Fact]
        public void RefusedLicenceInfoAndPropertiesDownload_ReportTheRefusal()
        {
            QlmLicense license = NewLicense(1);

            Assert.Null(license.GetLicenseInfoEx(server.ServiceUrl, "ABCD-EFGH", "computer-1", false, default(LicenseMode), out string dataSet, out string response));
            LicenseServerStubFixture.AssertRefusal(license, response);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            license.ProductPropertiesFilePath = path;
            Assert.False(license.DownloadProductPropertiesFromServer(server.ServiceUrl, "ABCD-EFGH", out string error));
            Assert.Contains("Refused", error);
            Assert.False(File.Exists(path));
        }
    }
}
