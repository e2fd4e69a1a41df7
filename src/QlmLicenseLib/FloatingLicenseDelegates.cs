namespace QlmLicenseLib
{
    /// <summary>
    /// Raised by a floating licence manager when the periodic check finds that this node no longer
    /// holds a seat.
    /// </summary>
    public delegate void LicenseNotifyHandler(object sender, IQlmFloatingLicenseViolationEventArgs e);

    /// <summary>
    /// Raised by the cloud floating licence helper after a failed re-verification. The handler may
    /// change the arguments.
    /// </summary>
    public delegate void LicenseEventHandler(object sender, ref IQlmCloudFloatingLicenseEventArgs e);

    /// <summary>
    /// Native callback the cloud floating licence helper calls with the same arguments as its event.
    /// </summary>
    public delegate void LicenseCallback(ref IQlmCloudFloatingLicenseEventArgs e);
}
