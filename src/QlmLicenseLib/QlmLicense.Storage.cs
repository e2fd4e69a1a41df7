using System;

namespace QlmLicenseLib
{
    // Members of the key, cookie and offline-day storage that the storage parts use and
    // no other part defines.
    public partial class QlmLicense
    {
        /// <summary>
        /// Separates the slots of a cookie value (see StoreCookie and ReadCookie).
        /// </summary>
        private const char kCookieSeperator = ';';

        /// <summary>
        /// UTC time of the last server-side validation that succeeded; DateTime.MinValue when none
        /// has.
        /// </summary>
        public DateTime LastSuccessfulServerSideValidation
        {
            get
            {
                return lastSuccessfulServerSideValidation;
            }
        }

        /// <summary>
        /// When the keys were last fetched from the server; DateTime.MinValue until then.
        /// </summary>
        private DateTime lastFetched = DateTime.MinValue;

        /// <summary>
        /// The common-data folder that holds this product's dated values (see Utils.ReadDateTime).
        /// </summary>
        private bool GetQlmFileName(int kind, out string qlmFile)
        {
            qlmFile = QlmDirectories.GetProductCommonDataFileNamePath(productName);
            return Utils.NonBlank(qlmFile);
        }

        /// <summary>
        /// The guid under which the common-data file store keeps the keys.
        /// </summary>
        private string GetOriginalAppGuidFromConfig()
        {
            return guid;
        }

        /// <summary>
        /// Name of the floating settings file beside the keys, as the file store names it
        /// ("guid-FloatingSettings").
        /// </summary>
        private string GetFilenameFloatingSettings(string extension)
        {
            return $"{guid}-FloatingSettings{extension}";
        }

        /// <summary>
        /// The number (activation key) of the licence an online activation last returned (see
        /// SaveOfflineLicenseInfo); empty when none has.
        /// </summary>
        private string data_GetLicenseNo()
        {
            return offlineLicenseInfo == null ? string.Empty : offlineLicenseInfo.ActivationKey ?? string.Empty;
        }

        /// <summary>
        /// Whether the offline allowance returned with that licence belongs to key, its activation
        /// key or its computer key.
        /// </summary>
        private bool IsCookieValid(string key)
        {
            return offlineLicenseInfo != null && Utils.NonBlank(key)
                && (string.Equals(key, offlineLicenseInfo.ActivationKey, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(key, offlineLicenseInfo.ComputerKey, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The whole days left until the offline expiry date returned with that licence, 0 once it
        /// has passed; -1 when it came with none.
        /// </summary>
        private int GetCookieDays()
        {
            LicenseInfo info = offlineLicenseInfo as LicenseInfo;
            if (info == null || info.OfflineExpiryDate == DateTime.MinValue)
            {
                return -1;
            }
            return Math.Max(0, (int)(info.OfflineExpiryDate - DateTime.Now).TotalDays);
        }

        /// <summary>
        /// Whether this assembly may open its isolated storage.
        /// </summary>
        private bool HasCreateIsolatedStoragePermissions()
        {
            try
            {
                using (System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForAssembly())
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
