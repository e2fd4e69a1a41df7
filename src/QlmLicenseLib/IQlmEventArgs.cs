namespace QlmLicenseLib
{
    // Arguments the library hands to event handlers and native callbacks; each carries the values
    // its implementer holds.

    /// <summary>Cloud floating licence event (CloudFloatingLicenseEventArgs).</summary>
    public interface IQlmCloudFloatingLicenseEventArgs
    {
        string ErrorMessage { get; set; }
        LicenseErrorKind ErrorCode { get; set; }
    }

    /// <summary>Floating licence violation (QlmFloatingLicenseViolationEventArgs).</summary>
    public interface IQlmFloatingLicenseViolationEventArgs
    {
        LicenseResultCode Status { get; set; }
        string ErrorMessage { get; set; }
    }

    /// <summary>Offline period exceeded (OfflinePeriodExceededArgs).</summary>
    public interface IOfflinePeriodExceeded_EventArgs
    {
        string StatusMessage { get; set; }
        int OfflinePeriod { get; set; }
        EServerErrorCode StatusCode { get; set; }
    }
}
