/*
 * Decides whether a license has been used offline for too long, and stores and reads named
 * per-product "cookie" values. The offline checks compare the days offline from GetDaysOffline
 * with a limit. That limit comes from maxDaysOffline, or from the cookie days when a license
 * number exists and the cookie validates. A limit of -1 means no limit and 0 means already
 * exceeded. StoreCookie and ReadCookie share one format: a value that may be split into slots by
 * kCookieSeperator, may be AES-encrypted as a whole, and is kept in a file, the registry or a
 * common data file depending on storeKeysTo. StoreCookie calls ReadCookie first so it can rewrite
 * one slot and keep the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// Returns the time since the last fetch, taken from "CookieLastFetched" in the qlm file,
		/// or from "LastFetched" if that read throws. If both reads fail, or no file name is
		/// obtained, the span is measured from the fallback value of dtLastFetched.
		/// </summary>
		private System.TimeSpan GetOfflineSpan(out System.DateTime dtLastFetched)
		{
			System.DateTime dtNow = System.DateTime.Now;
			dtLastFetched = DateTime.MinValue;

            // With the lastFetched field unset, the fallback is now, so a missing or unreadable
            // file gives a span near zero. Otherwise the fallback stays DateTime.MinValue, which
            // gives a very large span.
            if (lastFetched == System.DateTime.MinValue)
			{
				dtLastFetched = DateTime.Now;
			}

            string qlmFile = string.Empty;
            if (GetQlmFileName(1, out qlmFile))
            {
                try
                {
                    try
                    {
                        dtLastFetched = Utils.ReadDateTime(qlmFile, "CookieLastFetched");
                        return DateTime.Now.Subtract(dtLastFetched);
                    }
                    catch
                    {
                        // This fallback value is not returned here. It falls through and is
                        // subtracted from dtNow, which was captured at entry.
                        dtLastFetched = Utils.ReadDateTime(qlmFile, "LastFetched");
                    }
                }
                catch (Exception ex)
                {
                    // A throwing read leaves dtLastFetched unassigned by that read, so it keeps
                    // its earlier fallback value.
                    Utils.WriteDebug(1, 544, Resources.Qlm, "Failed to load [" + qlmFile + "]: " + ex.ToString());
                }
            }

            return dtNow - dtLastFetched;
		}

		/// <summary>
		/// A limit of -1 never reports exceeded and 0 always does. Any other limit is compared
		/// strictly: with maxDaysOffline 7, 7 days offline passes and 8 fails. returnMsg is set
		/// only when the limit is exceeded.
		/// </summary>
		public bool ExceededOfflineDuration(ref string returnMsg)
		{
			bool returnResult = false;
			if (maxDaysOffline == -1)
			{
				return false;
			}

			if (maxDaysOffline == 0)
			{
				return true;
			}

            int lDuration = GetDaysOffline();

            returnResult = (lDuration > maxDaysOffline);
            if (returnResult)
			{
				returnMsg = string.Format(Resources.Message_ExceededDaysOffline, productName);
			}

			return returnResult;
		}

        /// <summary>
        /// Applies the same -1, 0 and strict-greater rules as ExceededOfflineDuration, but the
        /// limit can come from the cookie through GetRemainingOfflineDays.
        /// </summary>
        public bool ExceededOfflineDurationEx(string activationKey, string computerKey, ref string returnMsg)
		{
            int days = GetRemainingOfflineDays(activationKey, computerKey);
            bool noLimit = days == -1;
            if (noLimit)
            {
                return false;
            }

            bool returnResult = days == 0;
			if (returnResult)
			{
                return true;
			}

			int lDuration = GetDaysOffline();

			returnResult = (lDuration > days);
			if (returnResult)
			{
				returnMsg = string.Format(Resources.Message_ExceededDaysOffline, productName);
			}

			return returnResult;
		}

        /// <summary>
        /// The cookie overrides maxDaysOffline only when a license number is present, the cookie
        /// validates, and GetCookieDays is not -1. A cookie value of -1 therefore keeps the default
        /// limit rather than removing it.
        /// </summary>
        private int GetRemainingOfflineDays(string activationKey, string computerKey)
        {
            int days = maxDaysOffline;

            if (Utils.NonBlank(data_GetLicenseNo()))
            {
                bool cookieValid = false;
                // A non-blank computerKey is used for validation in preference to activationKey.
                if (Utils.NonBlank(computerKey))
                {
                    cookieValid = IsCookieValid(computerKey);
                }
                else
                {
                    cookieValid = IsCookieValid(activationKey);
                }

                if (cookieValid && GetCookieDays() != -1)
                {
                    days = GetCookieDays();
                }
            }

            return days;
        }

        /// <summary>
        /// Stores data in the cookie, either as a whole or at one slot of a separator-joined list.
        /// index -1 replaces the entire value; any other index keeps the other slots and pads with
        /// empty slots. For example, with a stored value "a" and index 2, the stored value becomes
        /// "a" + Find + "" + Find + data.
        /// </summary>
        public bool StoreCookie(string data, string cookieName, int index, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			bool result = true;
			string cookieValue = string.Empty;
			userLevelResult = machineLevelResult = false;
            errorMessage = string.Empty;
            string cookie = string.Empty;
			List<string> items = null;

            // In slot mode, the whole current value is read (index -1) so that the other slots
            // survive the rewrite.
            if (index != -1)
            {
                ReadCookie(cookieName, -1, out cookie);
                if (Utils.NonBlank(cookie))
                {
                    items = cookie.Split(new char[] { kCookieSeperator }, StringSplitOptions.None).ToList();
                }
                else
                {
                    items = new List<string>();
                }

                // Pads with empty slots up to index. For example, items ["a"] with index 2 becomes
                // ["a","",""], and the loop below then puts data at slot 2. With items ["a"] and
                // index 1 no padding happens; the append at the end then gives "a" + separator +
                // data.
                if (items.Count < index)
                {
                    for (int i = 0; i <= index; i++)
                    {
                        if (items.Count < i + 1)
                        {
                            items.Insert(i, string.Empty);
                        }
                    }
                }
            }

            Utils.WriteDebug(4, 160, Resources.Qlm, string.Format(Resources.Debug_CookieData_0_, items?.ToString()));

            if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (i == index)
					{
						cookieValue += data;
					}
					else
					{
                        cookieValue += items[i];
					}

					if (i < items.Count - 1)
					{
                        cookieValue += kCookieSeperator;
					}
				}

				// Covers an index equal to the slot count, including index 0 on an empty cookie.
				// There the result is just data, because no separator is added when the old value
				// was blank.
				if (index >= items.Count)
				{
					if (Utils.NonBlank(cookie))
					{
						cookieValue += kCookieSeperator;
					}

                    cookieValue += data;
				}
			}
			else
			{
				cookieValue = data;
			}

			// Encryption covers the whole joined string, not single slots, so ReadCookie must
			// decrypt before splitting. The data parameter is reused to hold the value that is
			// written.
			if (encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
			{
				data = wsUtils.Encrypt(cookieValue, wsUtils.EncryptionKey, encryptionEncoding);
			}
			else
			{
				data = cookieValue;
			}

            bool allowWriteFiles = true;
            // Registry writes need an elevated process. Without elevation the registry branch sets
            // result to false and writes nothing. The file branches do not check elevation.
            allowWriteFiles = ElevationChecker.IsElevated(ElevationInfo.GetCurrent());

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                string qlmFile2 = QlmDirectories.GetProductDataFileNamePath(productName, cookieName);
                result = IsolatedStoreHelper.TrySaveKeys(qlmFile2, data, storeKeysOption, out userLevelResult, out machineLevelResult, out errorMessage);
                Utils.WriteDebug(4, 150, Resources.Qlm, "WriteQLM [" + data + "]");
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry && allowWriteFiles)
            {
                string registryKeyData = string.Empty;
                // The hive that RegistryEx.CheckHive reports decides between the LocalMachine and
                // the LocalUser subkey path.
                if (RegistryEx.CheckHive() == RegistryEx.RegistryLocation.LocalMachine)
                {
                    registryKeyData = QlmDirectories.GetProductSubKey_LocalMachine(productName, cookieName);
                }
                else
                {
                    registryKeyData = QlmDirectories.GetProductSubKey_LocalUser(productName, cookieName);
                }

                result = RegistryKeyStore.WriteRegistryKeys(registryKeyData, data, storeKeysOption, write32bitRegistryEntries, overrideKeyStoreRegistry, ref userLevelResult, ref machineLevelResult, ref errorMessage);
                Utils.WriteDebug(4, 155, Resources.Qlm, "WriteQLM [" + data + "]");
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                result = false;
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                string qlmFile = QlmDirectories.GetProductCommonDataFileNamePath(productName);
                string qlmKey = QlmDirectories.GetProductDataKeyInCommonFile(qlmFile, cookieName);
                // The common data file has a single outcome, which is reported as both the
                // user-level and the machine-level result.
                machineLevelResult = userLevelResult = FileAccessHelper.TrySecureFolder(qlmFile, qlmKey, data, out errorMessage);
                result = userLevelResult;
            }

            // result starts as true, so a storeKeysTo value that no branch matches returns true
            // without writing anything.
            return result;
		}

        /// <summary>
        /// Loads the raw value from the current store, decrypts it when AES is selected, then picks
        /// one slot unless index is -1. It returns true only when the final text is non-empty, so
        /// an empty slot and a missing cookie look the same.
        /// </summary>
        public bool ReadCookie(string cookieName, int index, out string data)
		{
			bool hr = false;
			data = string.Empty;

            bool keyStoredInFile = storeKeysTo == EStoreKeysTo.EFile;
			if (keyStoredInFile)
			{
                string cookieFilePath = QlmDirectories.GetProductDataFileNamePath(productName, cookieName);
                Utils.WriteDebug(4, 125, Resources.Qlm, "Reading File Path : " + cookieFilePath);
                data = IsolatedStoreHelper.ReadStoredText(cookieFilePath);
			}
			else if (storeKeysTo == EStoreKeysTo.ERegistry)
			{
                // On platforms other than Windows, the registry store returns false with data left
                // empty.
                if (!OperatingSystem.IsWindows())
                {
                    return false;
                }

                string cookieFilePath = QlmDirectories.GetProductSubKey_LocalMachine(productName, cookieName);
                Utils.WriteDebug(4, 130, Resources.Qlm, "Reading Registry Path : " + cookieFilePath);
                data = RegistryLicenseStore.GetStoredLicenseKey(cookieFilePath, favorMachineLevelLicenseKey, overrideKeyStoreRegistry);
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                string qlmFile = string.Empty;
                string qlmKey = string.Empty;
                qlmFile = QlmDirectories.GetProductCommonDataFileNamePath(productName);
                qlmKey = QlmDirectories.GetProductDataKeyInCommonFile(qlmFile, cookieName);
                data = FileAccessHelper.ReadTextFile(qlmFile, qlmKey);
            }

            if (encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
            {
                Utils.WriteDebug(4, 135, Resources.Qlm, Resources.ReadKey + " [" + cookieName + "]: " + data);
                string decryptValue = string.Empty;
                string decryptError = string.Empty;
                if (wsUtils.TryDecrypt(data, wsUtils.EncryptionKey, encryptionEncoding, out decryptValue, out decryptError))
                {
                    data = decryptValue;
                    Utils.WriteDebug(4, 140, Resources.Qlm, "Decrypted [" + cookieName + "] key data [" + data + "]");
                }
                else
                {
                    Utils.WriteDebug(1, 145, Resources.Qlm, "Failed to Decrypt [" + cookieName + "]");
                    // A value that fails to decrypt is treated as absent, so a later slot write by
                    // StoreCookie starts from an empty list.
                    data = string.Empty;
                }
            }

            if (Utils.NonBlank(data) && index != -1)
            {
                string[] items = null;
                char[] sep = new char[] { kCookieSeperator };

                // Split without options keeps empty slots, so positions match the padding in
                // StoreCookie. For example, "a||x" at index 1 gives "" and at index 5 gives "".
                items = data.Split(sep);
                if (index < items.Length)
                {
                    data = items[index];
                }
                else
                {
                    data = string.Empty;
                }
            }

            hr = data.Length > 0;
			return hr;
		}

		/// <summary>
		/// Passes the same path or key that StoreCookie and ReadCookie use to the helper for the
		/// current storeKeysTo. The error-message outputs are collected but never read. A registry
		/// store on a platform other than Windows returns without calling anything.
		/// </summary>
		public virtual void DeleteCookie(string cookieName)
		{
			string userErrorMsg = default(string);
			string cookieDataKey = default(string);
			string licenseInfoFile = default(string);
			string value = default(string);

			if (storeKeysTo == EStoreKeysTo.EFile)
			{
				value = QlmDirectories.GetProductDataFileNamePath(productName, cookieName);
				IsolatedStoreHelper.TryRemoveKeys(value, storeKeysOption, out userErrorMsg);
			}
			else if (storeKeysTo == EStoreKeysTo.ERegistry)
			{
				if (!OperatingSystem.IsWindows())
				{
					return;
				}

				value = QlmDirectories.GetProductSubKey_LocalMachine(productName, cookieName);
				RegistryLicenseStore.ValidateStoreKeys(value, overrideKeyStoreRegistry, storeKeysOption, out userErrorMsg);
			}
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                licenseInfoFile = QlmDirectories.GetProductCommonDataFileNamePath(productName);
                cookieDataKey = QlmDirectories.GetProductDataKeyInCommonFile(licenseInfoFile, cookieName);
                FileAccessHelper.TryCheckFile(licenseInfoFile, cookieDataKey, out userErrorMsg);
            }
        }

		/// <summary>
		/// A blank computerID is replaced by the ID for the given binding. The code is built from
		/// the activation key, that ID, the encryption key and the current UTC time.
		/// </summary>
		public virtual string CreateDeactivationCode(string activationKey, string computerID, ELicenseBinding licenseBinding)
		{
			if (Utils.IsBlank(computerID))
			{
				computerID = GetComputerID(licenseBinding);
			}

			return QlmKeyCode.GenerateDeactivationCode(activationKey, computerID, wsUtils.EncryptionKey, DateTime.UtcNow);
		}
	}
}
