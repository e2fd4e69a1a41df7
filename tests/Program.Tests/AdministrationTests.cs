using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The vendor and server administration jobs of QlmLicense against the licence
    /// server's stand-in, which refuses every call: each reaches it through the client and ends
    /// in the refusal, as the code's own error path reports it.
    /// </summary>
    public class AdministrationTests : IClassFixture<LicenseServerStubFixture>
    {
        /// <summary>
        /// With IClassFixture, one stub instance serves every test in this class.
        /// </summary>
        private readonly LicenseServerStubFixture server;

        public AdministrationTests(LicenseServerStubFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void KeysAndOrders_ComputerBoundTrialKeyAndOrderStatus_AreRefused()
        {
            QlmLicense license = new QlmLicense();

            // A refused key request returns an empty string, not null.
            string key = license.CreateComputerBoundTrialKey(server.ServiceUrl, "computer-id", "computer", "user@example.test", "0:1", string.Empty, string.Empty, out string response);

            Assert.Equal(string.Empty, key);
            LicenseServerStubFixture.AssertRefusal(license, response);

            Assert.False(license.UpdateOrderStatus(server.ServiceUrl, "order-1", 1, out string orderResponse));
            LicenseServerStubFixture.AssertRefusal(license, orderResponse);
        }

        [Fact]
        public void KeysAndOrders_KeyRequestOfTheFirstServiceVersions_IsRefused()
        {
            QlmLicense license = new QlmLicense();

            // The returned key is not checked; only the response text is.
            license.CreateActivationKeyWithExpiryDateEx2(server.ServiceUrl, "user@example.test", "0:1", 1, false, "6.0.00", string.Empty, string.Empty, string.Empty,
                DateTime.Today.AddDays(30), 30, out string response);

            // The old request goes through the client; its refusal is reported as the error text.
            Assert.Contains("CreateActivationKeyWithExpiryDateEx", response);
            Assert.Contains("Refused", response);
        }

        [Fact]
        public void Customers_AddUserEx2_RefusalOfTheServiceReachesTheCaller()
        {
            QlmLicense license = new QlmLicense();
            // The constructor's arguments are positional, so each value lands in the field of that
            // position.
            QlmCustomerInfo customer = new QlmCustomerInfo("Full Name", "user@example.test", "1", "2", "3", "Company",
                "Street 1", "Street 2", "State", "Country", "127.0.0.1", "1000", "City", "notes", "affiliate", "customer-1",
                true, true, 7, "login", "data", "external", "list");

            Assert.False(license.AddUserEx2(server.ServiceUrl, customer, true, out string response));
            Assert.Contains("Refused", response);
        }

        [Fact]
        public void Customers_DeleteUser_RefusalOfTheServiceReachesTheCaller()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.DeleteUser(server.ServiceUrl, "user@example.test", out string response));
            LicenseServerStubFixture.AssertRefusal(license, response);
        }

        [Fact]
        public void Organizations_AddOrganization_RefusalOfTheServiceReachesTheCaller()
        {
            QlmLicense license = new QlmLicense();
            QlmOrganizationInfo organization = new QlmOrganizationInfo { OrganizationName = "Org", Email = "org@example.test" };

            Assert.False(license.AddOrganization(server.ServiceUrl, organization, out string response));
            Assert.Contains("Refused", response);
            // The id the server would assign is not written back.
            Assert.Equal(-1, organization.OrgID);
        }

        [Fact]
        public void UserAccounts_CreateUserAccountAndMobileAppLogout_AreRefused()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.CreateUserAccount(server.ServiceUrl, "account", new UserAccount(), out string message));
            Assert.Contains("Refused", message);

            // A refusal is reported as ConnectionToServer_Failed, not as a server-side error code.
            Assert.False(license.MobileAppLogout(server.ServiceUrl, "user", "device", "session", out string logoutMessage, out EServerErrorCode errorCode));
            Assert.Contains("Refused", logoutMessage);
            Assert.Equal(EServerErrorCode.ConnectionToServer_Failed, errorCode);
        }

        [Fact]
        public void UserAccounts_CreateUserAccount_RefusesARelativeAddressBeforeAnyRequest()
        {
            QlmLicense license = new QlmLicense();

            // The relative address throws ArgumentException before any request is sent, so the
            // stub is never reached.
            Assert.Throws<ArgumentException>(() => license.CreateUserAccount("ws/qlmservice.asmx", "account", new UserAccount(), out string message));
        }

        [Fact]
        public void CatalogueData_DownloadProductsAndUploadVendors_AreRefused()
        {
            QlmLicense license = new QlmLicense();
            // Starting from Now makes the MinValue check below show that the refusal resets the
            // date.
            DateTime serverDate = DateTime.Now;
            string dataSet = string.Empty;

            license.DownloadProducts(server.ServiceUrl, ref serverDate, ref dataSet, out string response);

            LicenseServerStubFixture.AssertRefusal(license, response);
            Assert.Equal(DateTime.MinValue, serverDate);

            Assert.False(license.UploadVendors(server.ServiceUrl, "<vendors/>", DateTime.UtcNow, out string uploadResponse));
            LicenseServerStubFixture.AssertRefusal(license, uploadResponse);
        }

        [Fact]
        public void UserDataAndVersions_SetUserDataAndGetLatestVersion_AreRefused()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.SetUserData(server.ServiceUrl, "ABCD-EFGH", "<data/>", out string errorMessage));
            Assert.Contains("Refused", errorMessage);

            // On refusal both the version and the download address are empty strings.
            string version = license.GetLatestVersion(server.ServiceUrl, 1, 2, 3, out string downloadUrl, out string notes, out string response);
            Assert.Equal(string.Empty, version);
            Assert.Equal(string.Empty, downloadUrl);
            Assert.Contains("Refused", response);
        }

        [Fact]
        public void ServerInformation_FloatingLicenseLocationAndServerInfo_AreRefused()
        {
            QlmLicense license = new QlmLicense();

            Assert.False(license.GetFloatingLicenseLocation(server.ServiceUrl, "ABCD-EFGH", out string location, out string message));
            Assert.Equal(string.Empty, location);
            Assert.Contains("Refused", message);

            // The dashboard's licence record of a refused call is inactive and holds no status.
            DashboardLicenseInfo dashboard = Assert.IsType<DashboardLicenseInfo>(license.GetDashboardLicenseInfo(server.ServiceUrl, "ABCD-EFGH", "computer-key", "computer-id"));
            Assert.False(dashboard.IsActive);
            Assert.Equal(-1, dashboard.StatusCode);

            // GetServerInfoEx2 swallows every failure and reports it as false with empty values.
            Assert.False(license.GetServerInfo(server.ServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate));
            Assert.Equal(string.Empty, qlmVersion);
            Assert.Equal(DateTime.MinValue, productLastUpdate);
        }

        [Fact]
        public void ServerInformation_ServerInfoRecordIsReadFromItsXml()
        {
            DbInfo info = new DbInfo();

            // Server and Version are read from the DbInfo element under the DbInfoDocument root.
            info.LoadFromXml("<DbInfoDocument><DbInfo><Server>db1</Server><Version>6.1</Version></DbInfo></DbInfoDocument>");

            Assert.Equal("db1", info.Server);
            Assert.Equal("6.1", info.Version);
        }
    }
}
