/// <summary>
/// Messages of the XML and database floating licence managers. The arguments are filled in by
/// the callers.
/// </summary>
internal static class Messages
{
    /// <summary>{0} the file.</summary>
    public static string FileNotFound { get { return "The floating licence file {0} does not exist."; } }

    /// <summary>{0} the file.</summary>
    public static string FileReadOnly { get { return "The floating licence file {0} is read-only."; } }

    /// <summary>{0} the file.</summary>
    public static string UnsupportedDatabase { get { return "{0} is not a supported floating licence file."; } }

    /// <summary>{0} the database, {1} the provider.</summary>
    public static string DatabaseAccessError { get { return "The floating licence database {0} could not be read with the provider {1}."; } }

    /// <summary>{0} the node.</summary>
    public static string AlreadyActivated { get { return "{0} already holds a floating licence seat."; } }

    /// <summary>{0} the node.</summary>
    public static string ActivationSucceeded { get { return "{0} now holds a floating licence seat."; } }

    /// <summary>{0} the node.</summary>
    public static string ActivationRejected { get { return "{0} was refused a floating licence seat."; } }

    /// <summary>{0} the number of seats.</summary>
    public static string MaxActivationsReached { get { return "All {0} floating licence seats are taken."; } }

    /// <summary>{0} the node.</summary>
    public static string NotActivated { get { return "{0} holds no floating licence seat."; } }

    public static string CannotReleaseOffline { get { return "The seat of an offline node cannot be released before its offline period ends."; } }

    /// <summary>{0} the node.</summary>
    public static string ReleaseSucceeded { get { return "The floating licence seat of {0} was released."; } }

    /// <summary>{0} the node.</summary>
    public static string ReleaseFailed { get { return "The floating licence seat of {0} could not be released. "; } }

    /// <summary>{0} the node, {1} the error.</summary>
    public static string ReleaseError { get { return "The floating licence seat of {0} could not be released: {1}"; } }

    public static string LicenseInvalid { get { return "The floating licence is not valid."; } }

    public static string LicenseKeyMissing { get { return "No licence key is registered in the floating licence file."; } }

    /// <summary>{0} the file.</summary>
    public static string LicenseFileNotFound { get { return "The floating licence file {0} was not found."; } }

    /// <summary>{0} the file.</summary>
    public static string InvalidLicenseFile { get { return "{0} is not a valid floating licence file."; } }

    /// <summary>{0} the file.</summary>
    public static string LicenseFileReadFailed { get { return "The registration in the floating licence file {0} could not be read. "; } }

    /// <summary>{0} the file, {1} the error.</summary>
    public static string LicenseFileReadError { get { return "The floating licence file {0} could not be read: {1}"; } }

    /// <summary>{0} the file, {1} the error.</summary>
    public static string LicenseFileError { get { return "Error in the floating licence file {0}: {1}"; } }

    /// <summary>{0} the file.</summary>
    public static string SettingsFileNotFound { get { return "The floating licence file {0} registered for this licence does not exist."; } }

    /// <summary>{0} the registered file, {1} the file in use.</summary>
    public static string SettingsMismatch { get { return "The licence is registered for {0}, not for {1}."; } }

    /// <summary>{0} the file, {1} the error.</summary>
    public static string UserDataReadFailed { get { return "The user data in {0} could not be read: {1}"; } }

    /// <summary>{0} the file, {1} the error.</summary>
    public static string UserDataLoadFailed { get { return "{0} could not be loaded to read the user data: {1}"; } }
}
