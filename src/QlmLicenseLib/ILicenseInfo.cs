using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// A licence as the server or the local store describes it (LicenseInfo); the members callers
    /// read through the interface.
    /// </summary>
    public interface ILicenseInfo
    {
        string ActivationKey { get; set; }
        string ComputerKey { get; set; }
        string ComputerID { get; }
        ReturnStatus Status { get; set; }
        int LicenseStatus { get; }
        DateTime ExpiryDate { get; }
        DateTime ActivationDate { get; }
        string VendorID { get; }
        string OrderID { get; }
        int NumLicenses { get; }
        int ActivationCount { get; }
        EServerErrorCode ServerErrorCode { get; }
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
        string Company { get; }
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
        IQlmOrganizationInfo OrganizationInfo { get; }
        int OrganizationID { get; }
        DateTime CreationDate { get; }
        DateTime ModifiedDate { get; }
        string LoginName { get; }
        string UserData1 { get; }
        string ExternalID { get; }
        string EmailDistributionList { get; }
    }

    /// <summary>
    /// An organization (QlmOrganizationInfo); the members callers read through the interface.
    /// </summary>
    public interface IQlmOrganizationInfo
    {
        int OrganizationID { get; }
        string OrganizationName { get; }
        string OrganizationNotes { get; }
        int PrimaryContactID { get; }
        int SecondaryContactID { get; }
        string UserGroupID { get; }
        string Domains { get; }
        bool AllowOrganizationUsersToAcquireLicenses { get; }
    }
}
