/*
 * Reactivates and revalidates licenses against a license web service, and starts external
 * processes with optional elevation. ValidateLicense2 pings the server, asks it to validate the
 * key for a computer, parses the reply into a license object, and passes the computer key from
 * that license to CheckLicenseFlags. CheckLicenseFlags validates that key locally and then reads
 * the status bits and expiry date that this validation leaves on this instance. The two
 * reactivation methods encrypt the activation key and call the JSON endpoint when the URL is
 * recognised as one; otherwise they use a SOAP client with a fallback call. When the reply parses,
 * they call UpdateLicenseKeys. LaunchProcess and LaunchProcessEx wrap StartProcessWithOptions and
 * turn failures into negative results.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Principal;
using System.Security.Permissions;
using Microsoft.Win32;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region IQlmLicense Members

        /// <summary>
        /// Returns true only when the server answers the ping, its validation reply parses, and the
        /// local flag check of the resulting key passes. On success, cached data for this license
        /// key and computer key is cleared; every earlier failure returns false and leaves the
        /// cache untouched.
        /// </summary>
        private bool ValidateLicense2(string webServiceUrl, string licenseKey, string computerID)
        {
            bool result = false;
            string computerKey = string.Empty;
            string response = string.Empty;
            DateTime serverDate = default(DateTime);
            ILicenseInfo lic;
            string message;
            bool expired;
            string validationResult;
            bool needsActivation;
            int status;

            // An unreachable server ends validation at once with false; the ping's reply and
            // server date are not used afterwards.
            if (!Ping(webServiceUrl, out response, out serverDate))
            {
                return false;
            }

            // The ping output is discarded so that response holds only the validation reply parsed
            // below.
            response = string.Empty;
            ValidateLicenseOnServer(webServiceUrl, licenseKey, string.Empty, computerID, out _, out response);

            // Parsing starts from an empty license so the parser has an object to fill; message
            // receives the parser's text but is not read here.
            lic = LicenseInfoFactory.GetEmptyLicense();
            message = string.Empty;

            if (LicenseResponseParser.ReadLicenseResponse(this, response, ref lic, ref message))
            {
                // If this computer key comes back empty, CheckLicenseFlags falls back to
                // licenseKey.
                computerKey = LicenseCountReader.GetComputerKey(lic);

                expired = false;
                validationResult = string.Empty;

                // UserDefined binding makes the check use the caller's computerID instead of
                // computing one for the machine.
                result = CheckLicenseFlags(licenseKey, computerKey, ref computerID, ELicenseBinding.UserDefined, ref expired, ref validationResult, out needsActivation, out status);

                if (result)
                {
                    LicenseCacheCleaner.ClearCache(this, licenseKey, computerKey);
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the computer key, or the license key when that is empty, and sorts the
        /// resulting status bit mask into valid, needs activation or invalid. A license that is
        /// otherwise valid but expired is then demoted to invalid. GetStatus and GetExpiryDate are
        /// read after the validation call, because they reflect the state that call sets on this
        /// instance.
        /// </summary>
        private bool CheckLicenseFlags(string licenseKey, string computerKey, ref string computerID, ELicenseBinding licenseBinding, ref bool expired, ref string validationResult, out bool needsActivation, out int status)
        {
            bool valid = false;
            string key;

            expired = false;
            needsActivation = false;
            // These defaults are what the caller gets when both keys are empty and the method
            // returns false early: not expired, no activation needed, status 1.
            status = 1;

            key = computerKey;

            if (string.IsNullOrEmpty(key))
            {
                key = licenseKey;

                if (string.IsNullOrEmpty(key))
                {
                    return false;
                }
            }

            // With UserDefined, the supplied computerID is used as is. Any other binding validates
            // by that binding and then overwrites computerID with the ID computed for it, so the
            // caller sees the ID actually used.
            if (licenseBinding == ELicenseBinding.UserDefined)
            {
                validationResult = ValidateLicenseEx(key, computerID);
            }
            else
            {
                validationResult = ValidateLicenseEx3(key, licenseBinding, false, false);
                computerID = GetComputerID(licenseBinding);
            }

            status = (int)GetStatus();

            // Bits are tested in priority order: any of 8, 16, 128, 256 or 1024 rejects the
            // license before the activation and validity bits are looked at. For example, status
            // 12 (bits 8 and 4) is invalid even though bit 4 is set.
            if ((status & 8) != 0 || (status & 16) != 0 || (status & 256) != 0 || (status & 1024) != 0 || (status & 128) != 0)
            {
                valid = false;
            }
            else if ((status & 32) != 0)
            {
                // Bit 32 without any rejecting bit marks the license as needing activation; for
                // example, status 34 gives needsActivation true and valid false.
                valid = false;
                needsActivation = true;
            }
            else if ((status & 4) != 0)
            {
                // Even with bit 4 set, bit 64 still forces activation: status 68 gives
                // needsActivation, while status 4 or 6 is valid.
                if ((status & 64) != 0)
                {
                    valid = false;
                    needsActivation = true;
                }
                else
                {
                    valid = true;
                }
            }
            else if ((status & 2) != 0)
            {
                // Bit 2 alone also counts as valid; a status with none of the checked bits, such
                // as 1, stays invalid.
                valid = true;
            }

            // Expiry is checked only for licenses that passed the bit checks, so expired becomes
            // true only for an otherwise valid license that is past its expiry date.
            if (valid && HasExpired(GetExpiryDate()))
            {
                expired = true;
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Same as LaunchProcessEx with an empty working directory, so the default working
        /// directory applies.
        /// </summary>
        public int LaunchProcess(string exeFilename, string args, bool bWait, bool elevatedPrivileges)
        {
            return LaunchProcessEx(exeFilename, args, bWait, elevatedPrivileges, string.Empty);
        }

        /// <summary>
        /// Returns the child's exit code when bWait is true, -1 when the process was started
        /// without waiting, and -2 when starting failed.
        /// </summary>
        public int LaunchProcessEx(string exeFilename, string args, bool bWait, bool elevatedPrivileges, string workingDirectory)
        {
            int pid = -1;

            try
            {
                pid = StartProcessWithOptions(exeFilename, args, bWait, elevatedPrivileges, workingDirectory);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // A Win32 error with native code 1223 while elevation was requested leads to one
                // retry without elevation. Any other Win32 error gives -2 without logging.
                if (1223 == e.NativeErrorCode && elevatedPrivileges)
                {
                    pid = StartProcessWithOptions(exeFilename, args, bWait, false, workingDirectory);
                }
                else
                {
                    pid = -2;
                }
            }
            catch (Exception e)
            {
                // Failures that are not Win32 errors are logged before -2 is returned.
                ExceptionLogger.LogException(ExceptionMessageFormatter.GetMessage(e));
                pid = -2;
            }

            return pid;
        }

        /// <summary>
        /// Builds the start info and starts the process. When bWait is true, it blocks until the
        /// process exits and returns the exit code; otherwise it returns -1 right after starting.
        /// Exceptions from Start propagate to LaunchProcessEx, which maps them to results.
        /// </summary>
        private int StartProcessWithOptions(string exeFilename, string args, bool bWait, bool elevatedPrivileges, string workingDirectory)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            Process process;

            startInfo.FileName = ArgumentQuoteFormatter.Win32QuoteString(exeFilename);
            startInfo.Arguments = ArgumentQuoteFormatter.Win32QuoteString(args);
            startInfo.WindowStyle = ProcessWindowStyle.Normal;

            if (!string.IsNullOrEmpty(workingDirectory))
            {
                startInfo.WorkingDirectory = workingDirectory;
            }

            // Elevation sets a verb from the string table and turns on shell execution, because
            // ProcessStartInfo.Verb only takes effect through the shell. The non-elevated path
            // sets a different verb and leaves UseShellExecute at its default.
            if (elevatedPrivileges)
            {
                startInfo.Verb = StringTable.GetString(64817);
                startInfo.UseShellExecute = true;
            }
            else
            {
                startInfo.Verb = StringTable.GetString(64962);
            }

            process = new Process();
            process.StartInfo = startInfo;
            process.Start();

            if (bWait)
            {
                process.WaitForExit();
                // ExitCode is only available after the process has exited, so it is read only on
                // the waiting path.
                return process.ExitCode;
            }

            return -1;
        }

        /// <summary>
        /// Runs the server check and the local check when each is enabled, appending each failing
        /// check's error message to response and tracing it. The result is empty when both checks
        /// pass or are disabled, and holds both messages in order when both fail.
        /// </summary>
        private void BuildActivationResponse(string webServiceUrl, string licenseKey, string computerID, out string response)
        {
            string errorMessage = string.Empty;
            string localErrorMessage = string.Empty;

            response = string.Empty;

            if (IsServerCheckEnabled())
            {
                if (!RunServerCheck(webServiceUrl, licenseKey, computerID, ref errorMessage))
                {
                    response = response + errorMessage;
                    EventLogger.TraceXml(1, 710, StringTable.GetString(63085), MessageFormatter.Format(StringTable.GetString(62982), errorMessage));
                }
            }

            if (IsLocalCheckEnabled())
            {
                if (!RunLocalCheck(webServiceUrl, licenseKey, ref localErrorMessage))
                {
                    response = response + localErrorMessage;
                    EventLogger.TraceXml(1, 715, StringTable.GetString(63085), MessageFormatter.Format(StringTable.GetString(63196), localErrorMessage));
                }
            }
        }

        /// <summary>
        /// Sends the encrypted activation key and computer ID to the service's reactivation call
        /// and returns the raw reply in response. When that reply parses as a license,
        /// UpdateLicenseKeys is called with the plain key and the same computer. A WebException
        /// replaces response with server information built from the exception; other exceptions
        /// propagate.
        /// </summary>
        public void ReactivateLicense(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            response = String.Empty;

            ClientResetter.LogBeginOfMethod(this);
            ServiceUrlSetter.SetProxy(this, webServiceUrl);

            try
            {
                // The key is encrypted with the provider's key and this instance's encoding before
                // it is sent; the unencrypted activationKey is what UpdateLicenseKeys receives
                // later.
                string encActivationKey = Encryptor.Encrypt(wsUtils, activationKey, EncryptionKeyProvider.GetEncryptionKey(wsUtils), this.encryptionEncoding);

                EventLogger.TraceXml(4, 795, StringTable.GetString(63152), $"IWS REQUEST: ReactivateLicense(string AK={activationKey}, string computerid={computerID}{StringTable.GetString(62844)}{ComputerIdProvider2.Calculate_Verify_H()}");

                // A URL recognised as the JSON activation service is converted to that endpoint
                // and called directly; any other URL goes through the SOAP client.
                if (ServiceAvailability.IsLicenseActivationJsonServicesUrl(this, webServiceUrl))
                {
                    var url = EndpointResolver.ToLicenseActivationJsonServicesUrl(this, webServiceUrl);
                    response = JsonReactivateLicense(url, encActivationKey, computerID, ComputerIdProvider2.Calculate_Verify_H(), GetProductId(), GetMajorVersion(), GetMinorVersion(), GetServicePackVersion(), GetRequestOriginator());
                }
                else
                {
                    var client = SoapClientFactory.GetWebServiceClient(this, webServiceUrl, SoapExtensionFactory.GetAuthHeader(this), enableSoapExtension);

                    try
                    {
                        // The SOAP path first tries the newer call, which also sends the
                        // Calculate_Verify_H value and the request originator.
                        response = QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReactivateLicenseEx2Async(new ReactivateLicenseEx2Request(QlmWebServiceUtils.soapExtension, encActivationKey, computerID, ComputerIdProvider2.Calculate_Verify_H(), GetProductId(), GetMajorVersion(), GetMinorVersion(), GetServicePackVersion(), GetRequestOriginator()))).Result.ReactivateLicenseEx2Result;
                    }
                    catch (AggregateException e1)
                    {
                        int eCode = ExceptionHelper.GetHResultFromAggregateException(e1);

                        // Only an aggregate failure with this HResult falls back to the older
                        // call, which omits those two values. Any other aggregate failure leaves
                        // response empty, so the parse below fails and no keys are updated.
                        if (eCode == -2146233088)
                        {
                            response = QlmWebServiceUtils.Receive(() => client.ReactivateLicenseEx(QlmWebServiceUtils.soapExtension, encActivationKey, computerID, GetProductId(), GetMajorVersion(), GetMinorVersion(), GetServicePackVersion())).ReactivateLicenseExResult;
                        }
                    }
                }

                ILicenseInfo lic = LicenseInfoFactory.GetEmptyLicense();
                string xmlWebResponse = string.Empty;
                string updateResult = null;

                // Keys are updated only when the reply parses; xmlWebResponse receives the
                // parser's text, which the closing trace records.
                if (LicenseResponseParser.ReadLicenseResponse(this, response, ref lic, ref xmlWebResponse))
                {
                    UpdateLicenseKeys(webServiceUrl, activationKey, computerID, ref updateResult);
                }

                EventLogger.TraceXml(4, 796, StringTable.GetString(63152), $"IWS REQUEST: ReactivateLicense(string AK={activationKey}, string computerid={computerID}, ref string xmlstring Response={xmlWebResponse}");
            }
            catch (System.Net.WebException e2)
            {
                response = ErrorMessageBuilder.GetServerInformationFromWebException(this, ErrorContextProvider.GetEncryptor(), e2, webServiceUrl);
            }
        }

        /// <summary>
        /// Follows the same flow as ReactivateLicense, except that the JSON call also sends
        /// computerName and writes no request or response trace. The SOAP calls do not send
        /// computerName.
        /// </summary>
        public void ReactivateLicenseEx(string webServiceUrl, string activationKey, string computerID, string computerName, out string response)
        {
            response = String.Empty;

            ClientResetter.LogBeginOfMethod(this);
            ServiceUrlSetter.SetProxy(this, webServiceUrl);

            try
            {
                String encActivationKey = Encryptor.Encrypt(wsUtils, activationKey, EncryptionKeyProvider.GetEncryptionKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsLicenseActivationJsonServicesUrl(this, webServiceUrl))
                {
                    var url = EndpointResolver.ToLicenseActivationJsonServicesUrl(this, webServiceUrl);
                    int productId = GetProductId();
                    int majorVersion = GetMajorVersion();
                    int minorVersion = GetMinorVersion();
                    string servicePackVersion = GetServicePackVersion();

                    // A null service pack version becomes an empty string before the JSON call;
                    // the SOAP calls below pass GetServicePackVersion unchanged.
                    if (servicePackVersion == null)
                    {
                        servicePackVersion = string.Empty;
                    }

                    response = JsonReactivateLicenseEx(url, encActivationKey, computerID, computerName, productId, majorVersion, minorVersion, servicePackVersion);
                }
                else
                {
                    var client = SoapClientFactory.GetWebServiceClient(this, webServiceUrl, SoapExtensionFactory.GetAuthHeader(this), enableSoapExtension);

                    try
                    {
                        response = QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).ReactivateLicenseEx2Async(new ReactivateLicenseEx2Request(QlmWebServiceUtils.soapExtension, encActivationKey, computerID, ComputerIdProvider2.Calculate_Verify_H(), GetProductId(), GetMajorVersion(), GetMinorVersion(), GetServicePackVersion(), GetRequestOriginator()))).Result.ReactivateLicenseEx2Result;
                    }
                    catch (AggregateException e1)
                    {
                        int eCode = ExceptionHelper.GetHResultFromAggregateException(e1);

                        // Same HResult fallback to the older SOAP call as in ReactivateLicense.
                        if (eCode == -2146233088)
                        {
                            response = QlmWebServiceUtils.Receive(() => client.ReactivateLicenseEx(QlmWebServiceUtils.soapExtension, encActivationKey, computerID, GetProductId(), GetMajorVersion(), GetMinorVersion(), GetServicePackVersion())).ReactivateLicenseExResult;
                        }
                    }
                }

                ILicenseInfo lic = LicenseInfoFactory.GetEmptyLicense();
                string xmlWebResponse = string.Empty;
                string updateResult = null;

                if (LicenseResponseParser.ReadLicenseResponse(this, response, ref lic, ref xmlWebResponse))
                {
                    UpdateLicenseKeys(webServiceUrl, activationKey, computerID, ref updateResult);
                }
            }
            catch (System.Net.WebException e2)
            {
                response = ErrorMessageBuilder.GetServerInformationFromWebException(this, ErrorContextProvider.GetEncryptor(), e2, webServiceUrl);
            }
        }

        #endregion
    }
}
