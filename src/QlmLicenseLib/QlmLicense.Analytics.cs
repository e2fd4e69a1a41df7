using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace QlmLicenseLib
{
    /// <summary>
    /// What analytics publishing (QlmLicense.AnalyticsPublishing) reads from the licence: the client it
    /// publishes through, the values it sends, and where a failure is reported.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>
        /// The install key the server returned for this licence's published use; blank until a
        /// use is published.
        /// </summary>
        internal string AnalyticsPublishedKey { get; set; }

        /// <summary>
        /// Above this many counted terminal server entries the limit is reached.
        /// </summary>
        public int MaxTerminalServerInstances { get; set; }

        private const string LogSource = THIS_MODULE;

        /// <summary>
        /// The analytics client of this licence, talking to its default web service.
        /// </summary>
        internal LicenseComClient GetWebService()
        {
            return new LicenseComClient(this);
        }

        // The values a published use carries: the product, the host and the application version.
        private string AdvancementActivationKey
        {
            get { return guid; }
        }

        private string AdvancementH
        {
            get { return Environment.OSVersion.VersionString; }
        }

        private string AdvancementU
        {
            get { return applicationVersion; }
        }

        private bool IsTerminalServerRunning()
        {
            return qlmHardware.RunningOnTerminalServer();
        }

        private static string GetExceptionMessageAndStackTrace(Exception ex)
        {
            return ex.Message + Environment.NewLine + ex.StackTrace;
        }

        /// <summary>
        /// The entries of the table whose value is set; a missing table is created empty.
        /// </summary>
        private static int CountNonNullComputers(ref Hashtable ht)
        {
            if (ht == null)
            {
                ht = new Hashtable();
            }
            int count = 0;
            foreach (DictionaryEntry entry in ht)
            {
                if (entry.Value != null)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The server's answer ("True" or "False") on whether the key's web session is current; the
        /// address used comes back in webServiceUrl.
        /// </summary>
        private string GetExpirationFromWebSession(string activationKey, string computerID, string parameters, ref string webServiceUrl)
        {
            webServiceUrl = DefaultWebServiceUrl;
            return Rest(GetEndpointUrl(webServiceUrl), "GetExpirationFromWebSession", new Dictionary<string, object> { { "activationKey", activationKey }, { "computerID", computerID }, { "parameters", parameters } });
        }
    }

    /// <summary>
    /// The expiry texts GetComputerKey hands back: today's date, or no date, in the date format of
    /// the web service helper.
    /// </summary>
    internal static class QlmFolderLocations
    {
        public static string GetDateString(QlmWebServiceUtils utils)
        {
            return DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string GetDateStringV2(QlmWebServiceUtils utils)
        {
            return DateTime.MinValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}

/// <summary>
/// Where PublishAnalyticsToServer reports a failure instead of throwing: the last message, kept
/// for the caller to read.
/// </summary>
internal static class ServerErrors
{
    internal static string LastConnectionFailure { get; private set; }

    public static void ConnectionToServerHasFailedOccurred(string message)
    {
        LastConnectionFailure = message;
    }
}

/// <summary>
/// Whether a key is an activation key rather than a computer key: the type its first character
/// stands for (LicenseInfo3.ParseLicenseType) is the activation type, trial or not.
/// </summary>
internal static class LicenseComputerIDActivationKey
{
    public static bool IsValidActivationKey(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            return false;
        }
        IsLicenseNet.ELicenseType type = default(IsLicenseNet.ELicenseType);
        bool evaluation = false;
        LicenseInfo3.ParseLicenseType(key, ref type, ref evaluation);
        return type == IsLicenseNet.ELicenseType.PermanentActivation;
    }
}
