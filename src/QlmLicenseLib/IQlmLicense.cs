namespace QlmLicenseLib
{
    // Interfaces of the library's large COM classes. They carry the members callers use through
    // them: none for the licence object and the hardware (callers hold the classes themselves), the
    // seat and offline calls for the floating licence managers and the cloud helper.

    /// <summary>The licence object (QlmLicense).</summary>
    public interface IQlmLicense
    {
    }

    /// <summary>Computer identifiers (QlmHardware).</summary>
    public interface IQlmHardware
    {
    }

    /// <summary>Floating licence manager (FloatingLicenseManager).</summary>
    public interface IQlmFloatingLicenseMgr
    {
        string NodeName { get; set; }
        bool InitializeDb(string dbFile, string adminPassword, bool isPasswordEncrypted, out bool bCreatedNewDb, out string message);
        LicenseResultCode ActivateFloatingLicense(string licenseKey, out string activationKey);
        LicenseResultCode IsFloatingLicenseActivated(string licenseKey, out string activationKey);
        bool ReleaseFloatingLicense(string licenseKey, out string activationKey);
        bool SetOfflineModeEx(bool offline, int maxDays, out string message);
        bool IsOffline(out bool isOffline, out string message);
        bool PublishFloatingLicenseLocation(string licenseKey, string nodeName, string location, out string message);
        LicenseResultCode GetFloatingLicenseLocation(string licenseKey, out string floatingLocation, out string finalErrorMessage);
        bool ValidateLicenseLocation(string location, bool defaultResult, out LicenseResultCode result, out string message);
        bool GetUserData1PerNode(string xmlLocation, out string userData, out string error);
        bool SetUserData1PerNode(string xmlLocation, string userData, out string error);
    }

    /// <summary>Cloud floating licence helper (QlmCloudFloatingLicenseHelper).</summary>
    public interface IQlmCloudFloatingLicenseHelper
    {
        void Initalize(IQlmLicense license, string activationKey, string computerID, string computerKey);
        ILicenseInfo CheckoutLicense(out string message);
        bool CheckinLicense(out string message);
        LicenseErrorKind VerifyLicense(out string errorMessage);
        void StopTimer();
    }
}
