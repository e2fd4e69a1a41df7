using System;
using System.Threading.Tasks;
using QlmLicenseLib;

/// <summary>
/// The analytics use record PublishAnalyticsToServer keeps on the server through the client:
/// it adds the install (AnalyticsAddInstallEx), updates it (AnalyticsUpdateInstallEx)
/// or removes it (AnalyticsRemoveInstall), at the license's default web service. The key the
/// server returns for the install is kept by the license. A failed call throws to the caller.
/// </summary>
internal static class LicenseComClientAnalytics
{
    /// <summary>
    /// Returns the login settings held by QlmWebServiceUtils; the client argument is never read.
    /// </summary>
    public static LoginSettings GetUserAuthentication(this LicenseComClient client)
    {
        return QlmWebServiceUtils.soapExtension;
    }

    /// <summary>
    /// The key comes from the license object itself, and response is left as the caller passed it.
    /// </summary>
    public static string Applicationserver_GetPublishedKey(this LicenseComClient client, ref string response)
    {
        return ((QlmLicense)client.License).AnalyticsPublishedKey;
    }

    /// <summary>
    /// Replaces whatever key the license held. Null is stored as given, and response is left
    /// untouched.
    /// </summary>
    public static void Applicationserver_SavePublishedKey(this LicenseComClient client, string publishedKey, ref string response)
    {
        ((QlmLicense)client.License).AnalyticsPublishedKey = publishedKey;
    }

    /// <summary>
    /// True when the server accepted the install; its key comes back in publishedKey.
    /// </summary>
    public static bool Applicationserver_PublishUseCount(this LicenseComClient client, string productKey, LoginSettings authentication, string machineName, string computerID,
        string activationKey, string computerKey, bool isActivationKey, bool isTerminalServer, string host, string applicationVersion,
        string customData1, string customData2, string customData3, ref string publishedKey)
    {
        // Connect resets the license's service client first, so this call never reuses the client
        // of an earlier call.
        LicenseServiceClient3 service = Connect(client);
        // The terminal-server flag travels as 1 or 0, and the argument after it is always 0.
        AnalyticsAddInstallExResponse reply = QlmWebServiceUtils.Receive(service.AddInstallExAsync(authentication, machineName, applicationVersion, productKey, computerID, host,
            activationKey, isActivationKey, computerKey, isTerminalServer ? 1 : 0, 0, customData1, customData2, customData3));
        string response = string.Empty;
        // The reply must pass UpdateLicenseInfo before anything is kept; on false, publishedKey
        // keeps the value the caller passed in.
        if (!client.UpdateLicenseInfo(reply.InstallResult, null, ref response))
        {
            return false;
        }
        publishedKey = reply.InstallResult;
        // publishedKey is overwritten even when the result is blank, but a blank or whitespace key
        // still reports failure.
        return !string.IsNullOrWhiteSpace(publishedKey);
    }

    public static bool Applicationserver_UpdateUseCount(this LicenseComClient client, string publishedKey, string productKey, LoginSettings authentication, string machineName, string computerID,
        string activationKey, string computerKey, bool isActivationKey, bool isTerminalServer, string host, string applicationVersion,
        string customData1, string customData2, string customData3)
    {
        LicenseServiceClient3 service = Connect(client);
        AnalyticsUpdateInstallExResponse reply = QlmWebServiceUtils.Receive(service.UpdateInstallExAsync(authentication, publishedKey, productKey, host, applicationVersion, computerID,
            machineName, computerKey, isActivationKey, activationKey, isTerminalServer ? 1 : 0, 0, customData1, customData2, customData3));
        string response = string.Empty;
        // Unlike publishing, this leaves the key kept by the license unchanged.
        return client.UpdateLicenseInfo(reply.UpdateResult, null, ref response);
    }

    public static bool Applicationserver_UnpublishUseCount(this LicenseComClient client, string publishedKey, ref string response)
    {
        LicenseServiceClient3 service = Connect(client);
        // Removal sends the shared settings from QlmWebServiceUtils, not settings chosen by the
        // caller.
        AnalyticsRemoveInstallResponse reply = QlmWebServiceUtils.Receive(service.RemoveAnalyticsInstallAsync(QlmWebServiceUtils.soapExtension, publishedKey));
        // The license's key is cleared only after the reply is accepted; on false it still holds
        // the old key.
        if (!client.UpdateLicenseInfo(reply.RemoveInstallResult, null, ref response))
        {
            return false;
        }
        ((QlmLicense)client.License).AnalyticsPublishedKey = null;
        return true;
    }

    private static LicenseServiceClient3 Connect(LicenseComClient client)
    {
        QlmLicense license = (QlmLicense)client.License;
        // This must run before CreateCallClient, so the new client is built on the reset license
        // at the default address.
        ComWebServicePreparer.PrepareWebService(license, license.DefaultWebServiceUrl);
        return ComServiceClientFactory.CreateCallClient(license, license.DefaultWebServiceUrl, RequestHeaderReader.GetRequestHeader(license));
    }
}
