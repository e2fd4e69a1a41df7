/// <summary>
/// Result of a floating licence operation.
/// </summary>
public enum LicenseResultCode
{
    None = 0,
    Success,
    Valid,
    Ready,
    Activated,
    AlreadyActivated,
    NotActivated,
    ActivationFailed,
    NotFound,
    KeyMissing,
    InvalidLicense,
    ComputerMismatch,
    LimitReached,
    MaxActivationsReached,
    LocationMissing,
    SettingsMissing,
    SettingsMismatch,
    ConfigurationError,
    Rejected,
    Error,
}

/// <summary>
/// Bits of a method entry's flags; the code sets and tests the bits by number.
/// </summary>
[System.Flags]
internal enum LicenseFeatureFlags
{
    None = 0,
}
