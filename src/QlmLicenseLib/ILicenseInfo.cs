using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// A licence as the server or the local store describes it (LicenseInfo); the members callers
    /// read through the interface.
    /// </summary>
    public interface ILicenseInfo
    {
        /// <summary>
        /// Callers write ActivationKey and ComputerKey through the interface, so an implementation
        /// must keep both setters.
        /// </summary>
        string ActivationKey { get; set; }
        string ComputerKey { get; set; }
        string ComputerID { get; }
        /// <summary>
        /// Status is a ReturnStatus and LicenseStatus a plain int. They are separate members, and
        /// setting one is not required to change the other.
        /// </summary>
        ReturnStatus Status { get; set; }
        int LicenseStatus { get; set; }
        DateTime ExpiryDate { get; }
        DateTime ActivationDate { get; }
        string VendorID { get; }
        string OrderID { get; }
        int NumLicenses { get; }
        int ActivationCount { get; }
        /// <summary>
        /// ServerErrorCode is settable but ErrorCode is read-only. The interface does not tie the
        /// two together.
        /// </summary>
        EServerErrorCode ServerErrorCode { get; set; }
        EServerErrorCode ErrorCode { get; }
        string LicenseType { get; }
        int LicenseState { get; }
        string ErrorMessage { get; set; }
        string Features { get; }
        string FloatingLicenseLocation { get; }
        int OrganizationID { get; }
    }

    /// <summary>
    /// A customer (QlmCustomerInfo); the members callers read through the interface.
    /// </summary>
    public interface IQlmCustomerInfo
    {
        string FullName { get; }
        string Email { get; }
        string Phone { get; }
        string Fax { get; }
        string Mobile { get; }
        string Address1 { get; }
        string Address2 { get; }
        string City { get; }
        string State { get; }
        string Zip { get; }
        string Country { get; }
        string IpAddress { get; }
        string Notes { get; }
        string CreatedByAffiliate { get; }
        string CustomerID { get; }
        bool IncludeInMailList { get; }
        bool PrivacyConsent { get; }
        /// <summary>
        /// OrganizationInfo and OrganizationID are separate members, and the interface does not
        /// require them to refer to the same organization.
        /// </summary>
        IQlmOrganizationInfo OrganizationInfo { get; }
        int OrganizationID { get; }
        DateTime CreationDate { get; }
        DateTime ModifiedDate { get; }
        string LoginName { get; }
        string UserData1 { get; }
        string ExternalID { get; }
        string EmailDistributionList { get; }
        /// <summary>
        /// The settable members from here on are separate from the read-only ones above with
        /// similar names, such as Name and FullName or PostalCode and Zip. The interface does not
        /// require them to agree.
        /// </summary>
        string CompanyName { get; set; }
        string Organization { get; set; }
        string Name { get; set; }
        string Address { get; set; }
        string PostalCode { get; set; }
        string PhoneNumber { get; set; }
        string IP { get; set; }
        string AffiliateID { get; set; }
        string Comments { get; set; }
        string UserData { get; set; }
        DateTime CreatedDate { get; set; }
        DateTime ModifyDate { get; set; }
        DateTime DeleteDate { get; set; }
        string ContactFirstName { get; set; }
        string ContactLastName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string MiddleInitial { get; set; }
        string Title { get; set; }
        string Department { get; set; }
        string Address3 { get; set; }
        string PhoneExt { get; set; }
        string Skype { get; set; }
        string Website { get; set; }
        string Url { get; set; }
        string Reference { get; set; }
        string Referrer { get; set; }
        string Language { get; set; }
        string Culture { get; set; }
        string TimeZone { get; set; }
        string LoginPassword { get; set; }
        string AffiliateTransactionID { get; set; }
        bool Hide { get; set; }
        string Company { get; set; }
        IQlmCustomerInfo GetSettings();
        string ToXml();
        /// <summary>
        /// message is passed by ref, so the caller must assign it before the call.
        /// </summary>
        bool ParseServerResponse(string results, ref string message);
    }

    /// <summary>
    /// An organization (QlmOrganizationInfo); the members callers read through the interface.
    /// </summary>
    public interface IQlmOrganizationInfo
    {
        /// <summary>
        /// OrganizationID, OrgID and ID are three separate settable members. An implementation must
        /// provide each one.
        /// </summary>
        int OrganizationID { get; set; }
        int OrgID { get; set; }
        int ID { get; set; }
        string OrganizationName { get; set; }
        string OrgName { get; set; }
        string Organization { get; set; }
        string OrganizationNotes { get; set; }
        int PrimaryContactID { get; set; }
        int SecondaryContactID { get; set; }
        string UserGroupID { get; set; }
        string Domains { get; set; }
        bool AllowOrganizationUsersToAcquireLicenses { get; set; }
        string Name { get; set; }
        string Email { get; set; }
        string Phone { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string Country { get; set; }
        string Url { get; set; }
        string OrganizationLoginInfo { get; set; }
    }
}
