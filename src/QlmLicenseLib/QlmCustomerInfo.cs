/*
 * Holds one customer record for the licensing library, exposed to COM and serializable to XML. A
 * record can be built from plain arguments, from a database DataRow, or by copying another
 * IQlmCustomerInfo. The organization ID has no field of its own: it is read and written through
 * the held organization object. ParseServerResponse first looks for a /QlmLicenseResult/error
 * reply and otherwise hands the text to ParseResults. ParseResults reads a /QhubWS reply and
 * stores its Message or TotalCount text in FullName. The alias properties near the end forward to
 * the primary properties, so both names share the same storage.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using System.Data;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// Customer data container implementing IQlmCustomerInfo; the public parameterless constructor
    /// is what XmlSerializer in ToXml needs to handle this type.
    /// </summary>
    [Serializable]
    [Guid("D8F5EE33-ADC1-4191-8346-3360AB1B2FF5")]
    [ProgId("Bratelor.QlmCustomerInfo")]
    [ComVisible(true)]
    [ToolboxItem(false)]
    public class QlmCustomerInfo : IQlmCustomerInfo
    {
        #region data

        private string fullName;
        private string email;
        private string phone;
        private string fax;
        private string mobile;
        private string company;
        private string address1;
        private string address2;
        private string state;
        private string country;
        private string ipAddress;
        private string zip;
        private string city;
        private string notes;
        private string createdByAffiliate;
        private string customerID;
        private bool includeInMailList;
        private bool privacyConsent;
        private DateTime privacyConsentLastUpdate;
        private DateTime creationDate;
        private DateTime modifiedDate;
        private string loginName;

        //passthrough data
        private string transientData;
        private string userData1;
        private string externalID;
        private string emailDistributionList;

        /// <summary>
        /// Set only through the CustomerEvent property; none of the constructors assign it.
        /// </summary>
        private ECustomerEvent customerEvent;

        /// <summary>
        /// Created by the field initializer before any constructor body runs, so the constructors
        /// can assign OrganizationID right away. OrganizationID dereferences this object, so it
        /// must be non-null whenever OrganizationID is read or written.
        /// </summary>
        private IQlmOrganizationInfo organizationInfo = new QlmOrganizationInfo(0);
        #endregion

        #region constructors

        /// <summary>
        /// constructors
        /// </summary>
        public QlmCustomerInfo() { }

        public QlmCustomerInfo(string fullName, string email, string phone, string fax, string mobile, string company,
            string address1, string address2, string state, string country, string ipAddress,
            string zip, string city, string notes, string createdByAffiliate, string customerID,
            bool includeInMailList, bool privacyConsent, int organizationID, string loginName, string userData1, string externalID, string emailDistributionList)
        {
            this.fullName = fullName;
            this.email = MiscFunctions.IsStringNullOrEmpty(email) ? null : email.Trim();
            this.phone = phone;
            this.fax = fax;
            this.mobile = mobile;
            this.company = company;
            this.address1 = address1;
            this.address2 = address2;
            this.state = state;
            this.country = country;
            this.ipAddress = ipAddress;
            this.zip = zip;
            this.city = city;
            this.notes = notes;
            this.createdByAffiliate = createdByAffiliate;
            this.customerID = customerID;
            this.includeInMailList = includeInMailList;
            this.privacyConsent = privacyConsent;
            // Goes through the property, so the ID lands in the organization object built by the
            // field initializer.
            this.OrganizationID = organizationID;
            this.loginName = loginName;
            this.userData1 = userData1;
            this.externalID = externalID;
            this.emailDistributionList = emailDistributionList;
        }

        /// <summary>
        /// Reads a row whose table uses "legalname" for the full name. DataRow.IsNull(string)
        /// throws when the column does not exist, so every column checked this way must be present.
        /// Only externalID and emailDistributionList (via GetColumnSafeVal) and the two dates
        /// (checked against Table.Columns) may be absent. ipAddress, includeInMailList and
        /// privacyConsent are not read from the row. A database null leaves the field at its
        /// default.
        /// </summary>
        public QlmCustomerInfo(DataRow dr)
        {
            if (!dr.IsNull("legalname")) fullName = MiscFunctions.SafeTrim(dr["legalname"]);
            if (!dr.IsNull("email")) email = MiscFunctions.SafeTrim(dr["email"]);
            if (!dr.IsNull("phone")) phone = MiscFunctions.SafeTrim(dr["phone"]);
            if (!dr.IsNull("fax")) fax = MiscFunctions.SafeTrim(dr["fax"]);
            if (!dr.IsNull("mobile")) mobile = MiscFunctions.SafeTrim(dr["mobile"]);
            if (!dr.IsNull("company")) company = MiscFunctions.SafeTrim(dr["company"]);
            if (!dr.IsNull("address1")) address1 = MiscFunctions.SafeTrim(dr["address1"]);
            if (!dr.IsNull("address2")) address2 = MiscFunctions.SafeTrim(dr["address2"]);
            if (!dr.IsNull("state")) state = MiscFunctions.SafeTrim(dr["state"]);
            if (!dr.IsNull("country")) country = MiscFunctions.SafeTrim(dr["country"]);
            if (!dr.IsNull("zip")) zip = MiscFunctions.SafeTrim(dr["zip"]);
            if (!dr.IsNull("city")) city = MiscFunctions.SafeTrim(dr["city"]);
            if (!dr.IsNull("notes")) notes = MiscFunctions.SafeTrim(dr["notes"]);
            if (!dr.IsNull("createdByAffiliate")) createdByAffiliate = MiscFunctions.SafeTrim(dr["createdByAffiliate"]);
            if (!dr.IsNull("customerID")) customerID = MiscFunctions.SafeTrim(dr["customerID"]);
            //this is a redundant statement. it does not do anything.  just a reminder to include when inserting
            if (!dr.IsNull("createdByAffiliate")) createdByAffiliate = MiscFunctions.SafeTrim(dr["createdByAffiliate"]);
            // A direct unboxing cast, so the column must hold an Int32; a long or decimal value
            // throws InvalidCastException, which LoadDataSet turns into a message.
            if (!dr.IsNull("organizationID")) this.OrganizationID = (int)dr["organizationID"];
            if (!dr.IsNull("loginName")) loginName = MiscFunctions.SafeTrim(dr["loginName"]);
            if (!dr.IsNull("userData1")) this.UserData1 = MiscFunctions.SafeTrim(dr["userData1"]);

            //for backwards compatibility with older servers
            this.ExternalID = GetColumnSafeVal(dr, "externalID");

            // When the column is missing or null this becomes an empty string rather than null,
            // unlike the fields read with IsNull above.
            this.EmailDistributionList = GetColumnSafeVal(dr, "emailDistributionList");

            // No column check here, so a table without privacyConsentLastUpdate throws, unlike
            // creationDate and modifiedDate below.
            if (!dr.IsNull("privacyConsentLastUpdate")) PrivacyConsentLastUpdate = (DateTime)dr["privacyConsentLastUpdate"];
 
            if (dr.Table.Columns["creationDate"] != null)
            {
                if (!dr.IsNull("creationDate")) creationDate = (DateTime)dr["creationDate"];
            }
            if (dr.Table.Columns["modifiedDate"] != null)
            {
                if (!dr.IsNull("modifiedDate")) modifiedDate = (DateTime)dr["modifiedDate"];
            }
        }

        /// <summary>
        /// Returns the trimmed value of the column, or string.Empty when the value is null or any
        /// exception occurs, such as the column not existing.
        /// </summary>
        private string GetColumnSafeVal(System.Data.DataRow e, string key)
        {
            string ret = string.Empty;
            try
            {
                if (!e.IsNull(key))
                {
                    ret = MiscFunctions.SafeTrim(e[key]);
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Copies field by field from any IQlmCustomerInfo implementation and throws on a null
        /// argument. transientData, privacyConsentLastUpdate, customerEvent and the auto-properties
        /// (FirstName, Website, Hide and the rest) are not copied. Only the organization ID is
        /// copied, into this instance's own organization object, so the two records do not share
        /// one.
        /// </summary>
        public QlmCustomerInfo(IQlmCustomerInfo ci)
        {
            fullName                = ci.FullName;
            address1                = ci.Address1;
            customerID              = ci.CustomerID;
            email                   = ci.Email;
            phone                   = ci.Phone;
            fax                     = ci.Fax;
            mobile                  = ci.Mobile;
            company                 = ci.Company;
            address2                = ci.Address2;
            state                   = ci.State;
            country                 = ci.Country;
            ipAddress               = ci.IpAddress;
            zip                     = ci.Zip;
            city                    = ci.City;
            notes                   = ci.Notes;
            createdByAffiliate      = ci.CreatedByAffiliate;
            includeInMailList       = ci.IncludeInMailList;
            privacyConsent          = ci.PrivacyConsent;
            OrganizationID          = ci.OrganizationID;
            creationDate            = ci.CreationDate;
            modifiedDate            = ci.ModifiedDate;
            loginName               = ci.LoginName;
            userData1               = ci.UserData1;
            externalID              = ci.ExternalID;
            emailDistributionList   = ci.EmailDistributionList;
        }
        #endregion

        #region REST request functions

        /// <summary>
        /// Returns false with an empty message for null or empty input. Returns true when the root
        /// element is not QhubWS, because no node is found. FullName is used to carry reply data:
        /// for &lt;QhubWS&gt;&lt;Message&gt;ok&lt;/Message&gt;&lt;/QhubWS&gt; the result is true,
        /// with both message and FullName set to "ok".
        /// </summary>
        public bool ParseResults(string results, ref string message)
        {
            bool retVal = true;
            message = string.Empty;
            if (MiscFunctions.IsStringNullOrEmpty(results))
            {
                retVal = false;
                return retVal;
            }
            try
            {
                System.Xml.XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities named
                // in the reply.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(results);
                System.Xml.XmlNode node = xmlDoc.SelectSingleNode("/QhubWS");

                if (node != null)
                {
                    System.Xml.XmlNode msgNode = node.SelectSingleNode("Message");
                    if (msgNode != null)
                    {
                        message = MiscFunctions.SafeTrim(msgNode);
                        FullName = MiscFunctions.SafeTrim(msgNode);
                    }

                    // Any CustomerID element in the reply is treated as an error. Its text is
                    // appended after "Error: " to whatever Message text was read, and the result
                    // is false.
                    System.Xml.XmlNode customerIDNode = node.SelectSingleNode("CustomerID");
                    if (customerIDNode != null)
                    {
                        message = MiscFunctions.SafeAppend(message, "Error: ");
                        message = MiscFunctions.SafeAppend(message, MiscFunctions.SafeTrim(customerIDNode));
                        retVal = false;
                    }

                    // Checked after Message, so when both elements appear FullName ends up with
                    // the TotalCount text.
                    System.Xml.XmlNode totalCountNode = node.SelectSingleNode("TotalCount");
                    if (totalCountNode != null)
                    {
                        FullName = MiscFunctions.SafeTrim(totalCountNode);
                    }
                }
            }
            catch (Exception e)
            {
                retVal = false;
                // The whole input text is appended after the exception text, so the message can be
                // as long as the reply.
                message = MiscFunctions.SafeAppend(message, $"XML Parser error: {MiscFunctions.GetExceptionMessage(e)}|Input file:{results}");
            }

            return retVal;
        }

        #endregion

        #region Static function
        /// <summary>
        /// Wraps the DataRow constructor. On any exception it returns null with the error text in
        /// message, so callers must check for null rather than catching.
        /// </summary>
        public static IQlmCustomerInfo LoadDataSet(DataRow dr, out string message)
        {
            message = string.Empty;
            IQlmCustomerInfo data = null;
            try
            {
                data = new QlmCustomerInfo(dr);
            }
            catch (Exception e) { message = MiscFunctions.SafeAppend(message, $"Loading dataset error: {MiscFunctions.GetExceptionMessage(e)}"); }
            return data;
        }
        #endregion

        #region Properties        
        /// <summary>
        /// Plain property over its field. Besides the customer's name, it is overwritten by
        /// ParseResults with reply text.
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }

        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public string CreatedByAffiliate
        {
            get { return createdByAffiliate; }
            set { createdByAffiliate = value; }
        }

        public string CustomerID
        {
            get { return customerID; }
            set { customerID = value; }
        }

        public bool IncludeInMailList
        {
            get { return includeInMailList; }
            set { includeInMailList = value; }
        }

        public bool PrivacyConsent
        {
            get { return privacyConsent; }
            set { privacyConsent = value; }
        }

        public DateTime PrivacyConsentLastUpdate
        {
            get { return privacyConsentLastUpdate; }
            set { privacyConsentLastUpdate = value; }
        }

        public ECustomerEvent CustomerEvent
        {
            get { return customerEvent; }
            set { customerEvent = value; }
        }

        /// <summary>
        /// Excluded from XML and JSON output. The organization ID is still written through
        /// OrganizationID, and on reading it is stored in the default organization object.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public IQlmOrganizationInfo OrganizationInfo
        {
            get { return organizationInfo; }
            set { organizationInfo = value; }
        }

        /// <summary>
        /// Reads and writes organizationInfo.ID. Replacing OrganizationInfo changes what this
        /// returns, and setting OrganizationInfo to null makes both accessors throw.
        /// </summary>
        public int OrganizationID
        {
            get { return organizationInfo.ID; }
            set { organizationInfo.ID = value; }
        }

        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        public DateTime ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }

        public string LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        public string TransientData
        {
            get { return transientData; }
            set { transientData = value; }
        }

        public string UserData1
        {
            get { return userData1; }
            set { userData1 = value; }
        }

        public string ExternalID
        {
            get { return externalID; }
            set { externalID = value; }
        }

        public string EmailDistributionList
        {
            get { return emailDistributionList; }
            set { emailDistributionList = value; }
        }

        #endregion

        #region Names callers use

        /// <summary>
        /// Each alias in this region forwards to a primary property. For example, setting
        /// Organization to "X" also makes Company and CompanyName return "X".
        /// </summary>
        public string CompanyName
        {
            get { return Company; }
            set { Company = value; }
        }

        public string Organization
        {
            get { return Company; }
            set { Company = value; }
        }

        public string Name
        {
            get { return FullName; }
            set { FullName = value; }
        }

        public string Address
        {
            get { return Address1; }
            set { Address1 = value; }
        }

        public string PostalCode
        {
            get { return Zip; }
            set { Zip = value; }
        }

        public string PhoneNumber
        {
            get { return Phone; }
            set { Phone = value; }
        }

        public string IP
        {
            get { return IpAddress; }
            set { IpAddress = value; }
        }

        public string AffiliateID
        {
            get { return CreatedByAffiliate; }
            set { CreatedByAffiliate = value; }
        }

        public string Comments
        {
            get { return Notes; }
            set { Notes = value; }
        }

        public string UserData
        {
            get { return UserData1; }
            set { UserData1 = value; }
        }

        public DateTime CreatedDate
        {
            get { return CreationDate; }
            set { CreationDate = value; }
        }

        public DateTime ModifyDate
        {
            get { return ModifiedDate; }
            set { ModifiedDate = value; }
        }

        /// <summary>
        /// Forwards to the auto-property FirstName, which no constructor fills, so it starts as
        /// null.
        /// </summary>
        public string ContactFirstName
        {
            get { return FirstName; }
            set { FirstName = value; }
        }

        public string ContactLastName
        {
            get { return LastName; }
            set { LastName = value; }
        }

        /// <summary>
        /// Forwards to Website, which is an auto-property like FirstName and LastName.
        /// </summary>
        public string Url
        {
            get { return Website; }
            set { Website = value; }
        }

        /// <summary>
        /// None of these auto-properties is set by a constructor or copied by the copy constructor.
        /// They change only through their setters or deserialization.
        /// </summary>
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleInitial { get; set; }
        public string Title { get; set; }
        public string Department { get; set; }
        public string Address3 { get; set; }
        public string PhoneExt { get; set; }
        public string Skype { get; set; }
        public string Website { get; set; }
        public string Reference { get; set; }
        public string Referrer { get; set; }
        public string Language { get; set; }
        public string Culture { get; set; }
        public string TimeZone { get; set; }
        public string LoginPassword { get; set; }
        public string AffiliateTransactionID { get; set; }
        public bool Hide { get; set; }

        /// <summary>
        /// The email as sent to the server, encrypted.
        /// </summary>
        public string EncryptedEmail { get; set; }
        public DateTime DeleteDate { get; set; }

        /// <summary>
        /// The settings of the customer (language, company, ...) are kept on the record itself.
        /// </summary>
        public IQlmCustomerInfo GetSettings()
        {
            // Returns this same instance, so changes made through the result change this record.
            return this;
        }

        /// <summary>
        /// The record as XML (XmlSerializer), as it is sent to the server.
        /// </summary>
        public string ToXml()
        {
            // XmlSerializer writes every public read/write property that is not marked XmlIgnore.
            // The alias properties are written too, so one value such as Company appears under
            // several element names.
            var serializer = new XmlSerializer(typeof(QlmCustomerInfo));
            using (var writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Reads a reply of the server: one that carries an error (QlmLicenseResult with an error
        /// element, as the error handlers build) is a failure with the error text as its message;
        /// any other goes to ParseResults.
        /// </summary>
        public bool ParseServerResponse(string results, ref string message)
        {
            // Malformed XML raised as XmlException is ignored here and still passed to
            // ParseResults, which reports the parser error. Null or empty input skips the check,
            // and ParseResults returns false.
            if (!MiscFunctions.IsStringNullOrEmpty(results))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(results);
                    // Matches only when the root element is QlmLicenseResult with a direct error
                    // child. Its inner text becomes the message and the result is false, without
                    // calling ParseResults.
                    XmlNode errorNode = xmlDoc.SelectSingleNode("/QlmLicenseResult/error");
                    if (errorNode != null)
                    {
                        message = errorNode.InnerText;
                        return false;
                    }
                }
                catch (XmlException)
                {
                }
            }
            return ParseResults(results, ref message);
        }

        #endregion
    }
}
