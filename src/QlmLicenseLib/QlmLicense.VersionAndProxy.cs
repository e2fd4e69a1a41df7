/*
 * Exposes the license engine's version, license type and license count, plus proxy settings, by
 * forwarding to two held helpers: netLicenseMgr for license data and wsUtils for proxy credentials
 * and endpoint. Setting Version first checks the value against the qlmVersions list and may
 * substitute a fallback before passing it on.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Null or empty counts as supported. Otherwise the string is parsed with System.Version,
        /// which throws on malformed input, and compared for equality with each qlmVersions entry,
        /// so "2.0" does not match "2.0.0" because their build fields differ (-1 versus 0).
        /// </summary>
        private bool IsVersionSupported(string version)
        {
            if (String.IsNullOrEmpty(version))
                return true;

            System.Version requestedVersion = new System.Version(version);

            foreach (string s in qlmVersions)
            {
                if (requestedVersion == new System.Version(s))
                    return true;
            }

            return false;
        }

        public string Version
        {
            // The getter reads back from netLicenseMgr, not from engineVersion.
            [System.Security.SecuritySafeCritical]
            get { return this.netLicenseMgr.Version; }
            [System.Security.SecuritySafeCritical]
            set
            {
                if (IsVersionSupported(value))
                {
                    engineVersion = value;
                }
                else
                {
                    // An unsupported version is replaced with a string-table entry rather than
                    // rejected, and the replacement is what reaches netLicenseMgr.
                    engineVersion = StringTable.Get(59866);
                }
                this.netLicenseMgr.Version = engineVersion;
            }
        }

        public ELicenseType LicenseType
        {
            [System.Security.SecuritySafeCritical]
            get { return netLicenseMgr.LicenseType; }
        }

        public int NumberOfLicenses
        {
            [System.Security.SecuritySafeCritical]
            get { return netLicenseMgr.NumberOfLicenses; }
        }

        public string ProxyUser
        {
            // Proxy settings are read from and written to wsUtils only; this class keeps no copy
            // of them.
            get { return wsUtils.ProxyUser; }
            set
            {
                wsUtils.ProxyUser = value;
            }
        }

        public string ProxyPassword
        {
            get { return wsUtils.ProxyPassword; }
            set
            {
                wsUtils.ProxyPassword = value;
            }
        }

        public string ProxyDomain
        {
            get { return wsUtils.ProxyDomain; }
            set
            {
                wsUtils.ProxyDomain = value;
            }
        }

        public string ProxyHost
        {
            get { return wsUtils.ProxyHost; }
            set
            {
                wsUtils.ProxyHost = value;
            }
        }

        public int ProxyPort
        {
            get { return wsUtils.ProxyPort; }
            set
            {
                wsUtils.ProxyPort = value;
            }
        }
    }
}
