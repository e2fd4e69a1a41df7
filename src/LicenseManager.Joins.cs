using QlmLicenseLib;

internal partial class LicenseManager
{
    /// <summary>
    /// Releases this computer's activation of the stored activation key on the server and, once
    /// the server's reply parses without an error, deletes the stored keys. With no stored key, or
    /// any failure, nothing is deleted and the result is false.
    /// </summary>
    public bool Deactivate()
    {
        string response;
        string message = string.Empty;
        ILicenseInfo info = LicenseInfoFactory.Create();

        if (license == null || StringChecker.IsEmpty(customerName))
        {
            return false;
        }

        license.ReleaseLicense(LicenseKey, customerName, GetMachineCode(), out response);
        if (!license.ParseResults(response, ref info, ref message) || info.Status == ReturnStatus.Error)
        {
            return false;
        }

        license.DeleteKeys();
        customerName = string.Empty;
        customerEmail = string.Empty;
        return true;
    }

    /// <summary>
    /// Timer callback of the machine-change check: when the stored licence no longer validates on
    /// this machine, its activation is released.
    /// </summary>
    private void DeactivateLicense(object state)
    {
        bool threadAborted = false;
        string message = string.Empty;

        if (!ValidateLicense(ref threadAborted, ref message))
        {
            Deactivate();
        }
    }
}
