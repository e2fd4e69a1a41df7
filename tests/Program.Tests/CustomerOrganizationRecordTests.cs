using System.Data;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The customer and organization records read from XML in the forms the code reads: a
    /// customer row of a data set reply, a QhubWS reply, and an OrganizationProfile record.
    /// </summary>
    public class CustomerOrganizationRecordTests
    {
        /// <summary>
        /// The padded legalname checks that values are trimmed.
        /// </summary>
        private const string CustomerDataSet =
            "<NewDataSet><Table>" +
            "<legalname> Jane Doe </legalname><email>jane@example.test</email><phone>1</phone><fax>2</fax><mobile>3</mobile>" +
            "<company>Example</company><address1>Street 1</address1><address2>Street 2</address2><state>ST</state>" +
            "<country>Country</country><zip>1000</zip><city>City</city><notes>note</notes><createdByAffiliate>aff</createdByAffiliate>" +
            "<customerID>42</customerID><loginName>jane</loginName><userData1>ud</userData1><externalID>x-1</externalID>" +
            "</Table></NewDataSet>";

        private static DataRow ReadCustomerRow()
        {
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(new StringReader(CustomerDataSet));
            DataTable table = dataSet.Tables[0];
            // The columns the reply leaves empty; organizationID holds an int as the record expects.
            table.Columns.Add("organizationID", typeof(int));
            // Left DBNull to show that an empty date column does not break the constructor.
            table.Columns.Add("privacyConsentLastUpdate", typeof(System.DateTime));
            table.Rows[0]["organizationID"] = 5;
            return table.Rows[0];
        }

        [Fact]
        public void CustomerRecord_FromDataSetRow_TrimsValuesAndJoinsTheCallersNames()
        {
            QlmCustomerInfo customer = new QlmCustomerInfo(ReadCustomerRow());

            Assert.Equal("Jane Doe", customer.FullName);
            // Name repeats FullName.
            Assert.Equal("Jane Doe", customer.Name);
            Assert.Equal("Example", customer.CompanyName);
            Assert.Equal("1000", customer.PostalCode);
            Assert.Equal("Street 1", customer.Address);
            Assert.Equal(5, customer.OrganizationID);
            // OrganizationInfo is built with the same id as OrganizationID.
            Assert.Equal(5, customer.OrganizationInfo.OrgID);
            Assert.Equal("x-1", customer.ExternalID);
            // A column the reply does not have reads as empty.
            Assert.Equal(string.Empty, customer.EmailDistributionList);
        }

        [Fact]
        public void CustomerReply_WithCustomerID_IsAnErrorWithItsText()
        {
            QlmCustomerInfo customer = new QlmCustomerInfo();
            string message = string.Empty;

            // A reply that carries a CustomerID counts as an error. The message becomes the
            // Message text followed by "Error: " and the id, with no space between them, and
            // FullName takes the Message text.
            bool accepted = customer.ParseResults("<QhubWS><Message>Customer exists</Message><CustomerID>42</CustomerID></QhubWS>", ref message);

            Assert.False(accepted);
            Assert.Equal("Customer existsError: 42", message);
            Assert.Equal("Customer exists", customer.FullName);
        }

        [Fact]
        public void OrganizationRecord_FromOrganizationProfileXml_KeepsNameContactAndLogin()
        {
            // The default namespace on the root does not stop the values from being read.
            const string xml =
                "<OrganizationProfile xmlns=\"http://www.license-vendor.example/qlmweb\">" +
                "<Organization>Example Org</Organization><Name>Contact</Name><Email>org@example.test</Email>" +
                "<Phone>1</Phone><Address>Street</Address><City>City</City><Country>Country</Country>" +
                "<Url>http://example.test</Url><OrganizationLoginInfo>login</OrganizationLoginInfo>" +
                "</OrganizationProfile>";

            IQlmOrganizationInfo organization = QlmOrganizationInfo.Parse(xml);

            Assert.NotNull(organization);
            Assert.Equal("Example Org", organization.OrganizationName);
            // OrgName mirrors OrganizationName.
            Assert.Equal("Example Org", organization.OrgName);
            Assert.Equal("Contact", organization.Name);
            Assert.Equal("org@example.test", organization.Email);
            Assert.Equal("http://example.test", organization.Url);
            Assert.Equal("login", organization.OrganizationLoginInfo);
            // The record of the service carries no database id.
            Assert.Equal(-1, organization.OrgID);
        }

        [Fact]
        public void OrganizationRecord_FromTextThatIsNoRecord_IsNull()
        {
            // A different root element and an empty string both give null rather than throwing.
            Assert.Null(QlmOrganizationInfo.Parse("<license/>"));
            Assert.Null(QlmOrganizationInfo.Parse(string.Empty));
        }
    }
}
