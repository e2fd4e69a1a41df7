using System;
using System.ServiceModel;
using System.ComponentModel.Design;
using System.ServiceModel.Channels;

namespace QlmLicenseLib
{
    #region LicenseManager object
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns TRUE if a proxy server is to be used.
        /// </summary>
        public Boolean UseProxyServer
        {
            get
            {
                return this.wsUtils.UseProxyServer;
            }
            set
            {
                this.wsUtils.UseProxyServer = value;
            }
        }

        /// <summary>
        /// Returns TRUE if ProxyHost is to be used.
        /// </summary>
        public Boolean UseProxyHost
        {
            get
            {
                return this.wsUtils.UseProxyHost;
            }

            set
            {
                this.wsUtils.UseProxyHost = value;
            }
        }

        /// <summary>
        /// Returns TRUE if RedirectUrl is to be used when DR site is activated.
        /// </summary>
        public Boolean EnableRedirectUrl
        {
            get
            {
                // Backed by a field of wsUtils rather than a property, unlike the other flags
                // here; this setting only applies when the DR site is activated.
                return this.wsUtils.enableRedirectUrl;
            }

            set
            {
                this.wsUtils.enableRedirectUrl = value;
            }
        }

        /// <summary>
        /// Returns TRUE if BackupSite is to be used.
        /// </summary>
        public Boolean EnableDRSite
        {
            get
            {
                return this.wsUtils.EnableDRSite;
            }
            set
            {
                this.wsUtils.EnableDRSite = value;
            }
        }

        /// <summary>
        /// Returns the RedirectorUrl.
        /// </summary>
        public String RedirectorUrl
        {
            get
            {
                // Exposed under a shorter name than the wsUtils member it wraps; the address is
                // the DR site redirector.
                return this.wsUtils.DRSiteRedirectorUrl;
            }
            set
            {
                this.wsUtils.DRSiteRedirectorUrl = value;
            }
        }

        /// <summary>
        /// Returns the Communication Encryption Key.
        /// </summary>
        public string CommunicationEncryptionKey
        {
            get
            {
                return this.wsUtils.CommunicationEncryptionKey;
            }
            set
            {
                this.wsUtils.CommunicationEncryptionKey = value;
                // Only fills in the admin key when it is null or empty, so an admin key set
                // earlier is kept; setting this key first makes both keys the same.
                if (string.IsNullOrEmpty(AdminEncryptionKey))
                {
                    // Reads the value back from wsUtils rather than using value, so the admin key
                    // gets whatever wsUtils stored for the communication key.
                    AdminEncryptionKey = this.wsUtils.CommunicationEncryptionKey;
                }
            }
        }

        /// <summary>
        /// Returns the Admin Encryption Key.
        /// </summary>
        public string AdminEncryptionKey
        {
            get
            {
                return this.wsUtils.AdminEncryptionKey;
            }
            // Setting this after CommunicationEncryptionKey replaces the copied default; setting
            // it to null or empty lets the next CommunicationEncryptionKey assignment fill it
            // again.
            set
            {
                this.wsUtils.AdminEncryptionKey = value;
            }
        }

        /// <summary>
        /// Returns the Floating license database password.
        /// </summary>
        public string FloatingDbPassword
        {
            get
            {
                return this.wsUtils.FloatingDbPassword;
            }
            set
            {
                this.wsUtils.FloatingDbPassword = value;
            }
        }

        /// <summary>
        /// Returns the default url of the web service.
        /// </summary>
        public string DefaultWebServiceUrl
        {
            get
            {
                // Stored on this object, not in wsUtils, so it is not part of the connection
                // settings shared with wsUtils.
                return this.defaultWebServiceUrl;
            }
            set
            {
                this.defaultWebServiceUrl = value;
            }
        }

        /// <summary>
        /// Returns the GUID.
        /// </summary>
        public string GUID
        {
            get
            {
                // Kept as a plain string; the setter does no format check.
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }
        #endregion
    }
}
