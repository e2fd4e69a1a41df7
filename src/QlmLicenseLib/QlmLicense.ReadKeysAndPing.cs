/*
 * Reads stored license keys, checks license settings, and pings the license web service.
 * ReadKeysEx picks a key store from storeKeysTo: an isolated-storage file, the Windows registry,
 * or a file in the common settings directory. It decrypts the stored value when configured to,
 * then splits it into activation key, computer key and email. The validation methods hand raw text
 * to ValidateKeysFileContents. The ping methods call wsUtils, and the Timeout property, which
 * forwards to wsUtils, chooses between a blocking ping and an awaited ping with a time limit.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Web;
using System.Linq;
using System.Data.OleDb;
using System.Data.Odbc;

namespace QlmLicenseLib
{
    /// <summary>
    /// Qlm License Class
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Commands

        /// <summary>
        /// Returns true when at least one of the activation or computer keys is non-empty. Email is
        /// assigned only when the stored value has a third field, so otherwise it keeps the value
        /// the caller passed in.
        /// </summary>
        public virtual bool ReadKeysEx(ref string activationKey, ref string computerKey, ref string email)
        {
            activationKey = string.Empty;
            computerKey = string.Empty;
            string keyStore = string.Empty;
            var useRegistry = true;

            if (this.storeKeysTo == EStoreKeysTo.EFile)
            {
                Audit.Log(() => $"Guid '{this.guid}'", EventType.Debug);
                // The value loaded from isolated storage goes straight to parsing. This branch has
                // no decryption step.
                keyStore = IsolatedStoreHelper.LoadStoredValue(this.guid, favorMachineLevelLicenseKey, readPreviousVersionKeys);
            }
            else if (this.storeKeysTo == EStoreKeysTo.ERegistry &&
                     useRegistry)
            {
                if (OperatingSystem.IsWindows())
                {
                    Audit.Log(() => $"Guid '{this.guid}'", EventType.Debug);
                    keyStore = RegistryLicenseStore.GetStoredLicenseKey(this.guid, favorMachineLevelLicenseKey, this.overrideKeyStoreRegistry);
                    // Registry values are decrypted when AES is configured or the encoding reports
                    // Unicode. Otherwise the registry text is parsed as stored.
                    if (this.encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes ||
                        encryptionEncoding.IsUnicode())
                    {
                        Audit.Log(() => "Decrypting stored keys", EventType.Debug);

                        string decryptedValue = string.Empty;
                        string decryptionException = string.Empty;
                        if (this.wsUtils.ReadEncryptedData(keyStore, this.wsUtils.EncryptionKey, this.encryptionEncoding, ref decryptedValue, ref decryptionException))
                        {
                            keyStore = decryptedValue;
                            Audit.Log(() => $"Guid '{this.guid}', decrypted stored keys");
                        }
                        else
                        {
                            // A failed decryption clears the store only for AES. With a non-AES
                            // Unicode encoding, the raw registry value is kept and parsed as plain
                            // text.
                            if (this.encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
                            {
                                Audit.Log(() => $"Guid '{this.guid}', could not decrypt keys '{keyStore}'", EventType.Error);
                                keyStore = string.Empty;
                            }
                        }
                    }
                }
            }
            else if (this.storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                Audit.Log(() => "Reading keys from the settings directory", EventType.Debug);

                // The file name comes from GetOriginalAppGuidFromConfig rather than this.guid,
                // inside the directory returned by GetSettingsCommonDataDirectoryPath.
                var originalAppGuid = this.GetOriginalAppGuidFromConfig();
                var commonDirectoryPath = this.wsUtils.GetSettingsCommonDataDirectoryPath();

                keyStore = FileAccessHelper.ReadTextFile(commonDirectoryPath, originalAppGuid);

                // Only AES triggers decryption here. If decryption fails, keyStore is cleared, so
                // the method returns false.
                var encryptStore = this.encryptionAlgorithm == QlmEncryptionAlgorigthm.Aes;
                if (encryptStore)
                {
                    Audit.Log(() => "Decrypting stored keys", EventType.Debug);

                    string decryptedValue = string.Empty;
                    string decryptionException = string.Empty;
                    if (this.wsUtils.ReadEncryptedData(keyStore, this.wsUtils.EncryptionKey, this.encryptionEncoding, ref decryptedValue, ref decryptionException))
                    {
                        keyStore = decryptedValue;
                        Audit.Log(() => $"Guid '{this.guid}', decrypted stored keys");
                    }
                    else
                    {
                        Audit.Log(() => $"Guid '{this.guid}', could not decrypt keys '{keyStore}'", EventType.Error);
                        keyStore = string.Empty;
                    }
                }
            }

            if (!string.IsNullOrEmpty(keyStore))
            {
                // The stored format is "activation;computer;email". For example, "AK-1 ; CK-2;a@b"
                // gives activationKey "AK-1", computerKey "CK-2" and email "a@b". A value with no
                // ';' fills only activationKey. Split returns at least one element, so the Length
                // > 0 check always passes.
                var keyEmail = keyStore.Split(new[] { ';' }, StringSplitOptions.None);
                if (keyEmail.Length > 0)
                {
                    activationKey = keyEmail[0].Trim();

                    if (keyEmail.Length > 1)
                        computerKey = keyEmail[1].Trim();

                    if (keyEmail.Length > 1 && keyEmail.Length > 2)
                        email = keyEmail[2].Trim();
                }
            }

            // An empty store or a cleared decryption result reaches this line with both keys empty
            // and returns false.
            return activationKey.Length > 0 || computerKey.Length > 0;
        }

        /// <summary>
        /// Expands environment variables in the path, such as %ProgramData%, reads the file with
        /// Encoding.Default, and validates the text against the current SettingsFile. Any
        /// exception, such as a missing file or denied access, is caught. Its message becomes
        /// errorMessage and the method returns false.
        /// </summary>
        public virtual bool ValidateSettingsFile(string settingsFile, out string errorMessage)
        {
            errorMessage = string.Empty;
            var result = false;
            try
            {
                Audit.Log(() => $"Validating file '{settingsFile}'. Current file '{this.SettingsFile}'", EventType.Debug);

                settingsFile = Environment.ExpandEnvironmentVariables(settingsFile);
                var settingsContent = File.ReadAllText(settingsFile, Encoding.Default);

                result = ValidateKeysFileContents(settingsContent, this.SettingsFile, out errorMessage);

                if (!result)
                {
                    // The out parameter is copied into a local because C# does not allow a lambda,
                    // such as the one passed to Audit.Log, to capture an out parameter.
                    var error = errorMessage;
                    Audit.Log(() => $"Validating file '{settingsFile}' failed. Current file '{this.SettingsFile}', error '{error}'", EventType.Error);
                }
            }
            catch (Exception ex)
            {
                var error = errorMessage;
                Audit.Log(() => $"Validating file '{settingsFile}' error: '{ex.Message}'. Current file '{this.SettingsFile}', error '{error}'", EventType.Error);
                errorMessage = ex.Message;
            }

            return result;
        }

        public virtual bool ValidateSettingsContent(string settingsContent, out string errorMessage)
        {
            errorMessage = string.Empty;
            var result = false;
            try
            {
                // When the content is detected as UTF-8 XML, the encoding's preamble bytes are
                // decoded with Encoding.Default. That many leading characters are then removed
                // before validation.
                if (XmlEncodingHelper.IsXmlUtf8Encoded(settingsContent, out var licenceEncoding))
                {
                    var preamble = Encoding.Default.GetString(licenceEncoding.GetPreamble());

                    settingsContent = settingsContent.Remove(0, preamble.Length);

                    Audit.Log(() => $"Validating content '{settingsContent.Substring(0, 100)}'", EventType.Debug);
                }

                // Whether or not a preamble was stripped, the text is checked against the current
                // SettingsFile. Failures are reported through errorMessage rather than thrown.
                result = ValidateKeysFileContents(settingsContent, this.SettingsFile, out errorMessage);

                if (!result)
                {
                    var error = errorMessage;
                    Audit.Log(() => $"Validating contents failed. Current file '{this.SettingsFile}', error '{error}'", EventType.Error);
                }
            }
            catch (Exception ex)
            {
                var error = errorMessage;
                Audit.Log(() => $"Validating content error: '{ex.Message}'. Current file '{this.SettingsFile}', error '{error}'", EventType.Error);
                errorMessage = ex.Message;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Reads only the registry, through ReadStoredLicense, with no favor-machine-level flag and
        /// no decryption step. It parses the first two semicolon fields the same way ReadKeysEx
        /// does, and ignores any email field.
        /// </summary>
        public bool ReadKeysV3(ref string activationKey, ref string computerKey)
        {
            activationKey = string.Empty;
            computerKey = string.Empty;

            string keys;
            keys = RegistryLicenseStore.ReadStoredLicense(this.guid, this.overrideKeyStoreRegistry);

            if (!string.IsNullOrEmpty(keys))
            {
                var keyEmail = keys.Split(new[] { ';' }, StringSplitOptions.None);
                if (keyEmail.Length > 0)
                {
                    activationKey = keyEmail[0].Trim();

                    if (keyEmail.Length > 1)
                        computerKey = keyEmail[1].Trim();
                }
            }

            return activationKey.Length > 0 || computerKey.Length > 0;
        }

        /// <summary>
        /// A value of -1 makes PingEx use the blocking wsUtils.PingEx call. Any other value goes to
        /// PingAsync as its time limit.
        /// </summary>
        public int Timeout
        {
            get
            {
                return this.wsUtils.Timeout;
            }

            set
            {
                this.wsUtils.Timeout = value;
            }
        }

        /// <summary>
        /// Ping License Software Web Service
        /// </summary>
        /// <returns></returns>
        public bool PingEx(string webServiceUrl, out string response, out DateTime serverDate)
        {
            // With no URL, the method falls back to DefaultWebServiceUrl. If that is also empty,
            // it returns false with an empty response and DateTime.MinValue.
            response = string.Empty;
            serverDate = DateTime.MinValue;

            if (string.IsNullOrEmpty(webServiceUrl))
                webServiceUrl = this.DefaultWebServiceUrl;

            if (!string.IsNullOrEmpty(webServiceUrl))
            {

                if (this.Timeout == -1)
                {
                    return this.wsUtils.PingEx(webServiceUrl, out response, out serverDate);
                }
                else
                {
                    // With a finite timeout, the async ping is waited on synchronously. Success is
                    // judged by a timestamp other than MinValue, not by the record's Result field.
                    // A null record returns false.
                    var result = this.wsUtils.PingAsync(webServiceUrl, this.Timeout).ConfigureAwait(false).GetAwaiter().GetResult();

                    if (result != null)
                    {
                        response = result.PingResponse;
                        serverDate = result.Timestamp;

                        return result.Timestamp != DateTime.MinValue;
                    }

                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// This is a BackgroundWorker handler. The StatusRecord argument carries the URL in Title.
        /// The ping writes its response and timestamp straight into the record's fields through out
        /// arguments, and the same record is handed back as e.Result.
        /// </summary>
        private void PingWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            StatusRecord ar = (StatusRecord)e.Argument;
            this.wsUtils.PingEx(ar.Title, out ar.PingResponse, out ar.Timestamp);
            e.Result = ar;
        }

        private void PingWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Ping License Software Web Service Asynchronously
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public async Task<StatusRecord> PingAsync(string webServiceUrl, int timeout)
        {
            // Mirrors PingEx but takes the timeout as a parameter and returns a StatusRecord. For
            // -1, it runs the blocking PingEx inline and sets Result from PingEx's return value.
            string response = string.Empty;
            DateTime serverDate = DateTime.MinValue;

            if (string.IsNullOrEmpty(webServiceUrl))
                webServiceUrl = this.DefaultWebServiceUrl;

            if (!string.IsNullOrEmpty(webServiceUrl))
            {
                if (timeout == -1)
                {
                    return new StatusRecord()
                    {
                        Result = this.wsUtils.PingEx(webServiceUrl, out response, out serverDate),
                        PingResponse = response,
                        Timestamp = serverDate
                    };
                }
                else
                {
                    // Any timeout other than -1 awaits wsUtils.PingAsync and returns its record
                    // unchanged, without the timestamp check that PingEx applies.
                    return await this.wsUtils.PingAsync(webServiceUrl, timeout);
                }
            }

            // Reached only when neither the argument nor DefaultWebServiceUrl supplies a URL. The
            // other fields keep their defaults.
            return new StatusRecord()
            {
                Result = false
            };
        }
    }
}
