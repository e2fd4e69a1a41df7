/*
 * Checks a license key against a license server, falling back to an offline grace period when the
 * server can't be reached. ValidateLicenseOnServerEx3 wraps ValidateLicenseOnServerEx2, which runs
 * a chain of early exits (validation disabled, not yet due, key rejected locally, missing URL or
 * key, license type skipped or unsupported). It then uses CheckOfflineGracePeriod to ping the
 * server before sending the request and parses the reply into an ILicenseInfo. A failed reply can
 * trigger the grace-period check again, DisableLicense or HandleLicenseExpired. StoreDaysOffline
 * persists the offline day count and last validation time that the grace-period logic depends on,
 * and Ex2 swaps DefaultWebServiceUrl for the caller's URL until it returns.
 */
using System;
using System.Globalization;
using System.Text;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region ValidateLicenseOnServerEx3
        /// <summary>
        /// Validates the specified product key (activation key) against the license server. This method returns an object that implements ILicenseInfo that will update the current QlmLicense object.
        /// </summary>
        /// <param name="webServiceUrl">Optional. The URL of the holding license server web service or WCF service, e.g. https://licenseserver.example/Release/LicenseServerService.svc</param>
        /// <param name="activationKey">The activation key/product key, e.g. XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX</param>
        /// <param name="computerKey">Optional. 16 character string uniquely identifying this computer. Empty string is accepted. <see cref="Computer.GenerateKey()"/></param>
        /// <param name="computerID">Optional. Legacy 12 character string uniquely identifying computer. Empty string is accepted. <see cref="Computer.GetComputerID"/></param>
        /// <param name="computerName">Optional. Description of this machine, e.g. DELL-INSPIRON-1520. Empty string is accepted.</param>
        /// <param name="autoReactivate">Optional. When true and the computer key is different to the one used when the license was activated, the license will be reactivated with the new computer key. You can alternatively handle the request to update the computer key within the OnPostLicenseValidation delegate method by calling 'UpdateComputerKey' on IServerLicenseResponse.</param>
        /// <param name="errorCode">Returns the error code when the method returns false</param>
        /// <param name="returnMsg">Returns the return message when the method returns false. This message is ready for customer display but you should handle errors based on the properties of the returned ILicenseInfo.</param> 
        /// <param name="result">Returns whether validation was successful or not. Returns true even if validation failed but QLM server could not be reached and the allowed number of offline days has not been exceeded.</param>
        public ILicenseInfo ValidateLicenseOnServerEx3(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, out EServerErrorCode errorCode, out string returnMsg, out bool result)
        {
            // Starting from null makes Ex2 allocate a fresh LicenseInfo, so the caller gets an
            // object back even when Ex2 exits early; in that case it carries no server data.
            ILicenseInfo liTemp = null;
            result = ValidateLicenseOnServerEx2(webServiceUrl, activationKey, computerKey, computerID, computerName, autoReactivate, ref liTemp, out errorCode, out returnMsg);
            return liTemp;
        }
        #endregion

        /// <summary>
        /// Persists the offline day count together with the time of the last successful server
        /// validation. Both are written under the same StringTable.ouz(90605) name, at slots 0 and
        /// 1. Any exception is logged and swallowed, so callers on the offline path are never
        /// interrupted by a storage failure.
        /// </summary>
        public void StoreDaysOffline(int daysOffline)
        {
            try
            {
                DateTime lastValidation;
                // DateTime.MinValue means no successful validation has been recorded yet, so the
                // current UTC time is stored instead. This gives later offline-day counting a real
                // starting point.
                if (LastSuccessfulServerSideValidation != DateTime.MinValue)
                {
                    lastValidation = LastSuccessfulServerSideValidation;
                }
                else
                {
                    lastValidation = DateTime.UtcNow;
                }

                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 560, "StoreDaysOffline", string.Format("Last successful server validation: {0}", lastValidation.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));

                bool stored;
                bool exists;
                string errorMsg;
                // The count goes into slot 0 and the timestamp into slot 1 of the same name.
                // Readers must use the same slot numbers to get the two values back.
                StoreCookie(daysOffline.ToString(), StringTable.ouz(90605), 0, out stored, out exists, out errorMsg);
                StoreCookie(lastValidation.ToString("yyyy-MM-dd HH:mm:ss"), StringTable.ouz(90605), 1, out stored, out exists, out errorMsg);

                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 565, "StoreDaysOffline", string.Format("Stored days offline: {0}, last validation: {1}", daysOffline, lastValidation.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
            }
            catch (Exception ex)
            {
                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 535, "StoreDaysOffline", string.Format("Failed to store days offline: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns true when the app may keep running: a confirmed license, a skipped or throttled
        /// check, or a server outage still inside the offline allowance. It returns false for a
        /// rejected key, a missing URL or key, an exceeded offline allowance, a clock mismatch or
        /// an exception. li is filled from the server reply, and errorCode and returnMsg explain
        /// the outcome.
        /// </summary>
        public bool ValidateLicenseOnServerEx2(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, ref ILicenseInfo li, out EServerErrorCode errorCode, out string returnMsg)
        {
            // Starts as true so that paths that never reach the server request report success
            // unless a check sets it otherwise.
            bool result = true;
            returnMsg = string.Empty;
            errorCode = EServerErrorCode.NoError;

            // Allocating here means every later path, early returns included, can dereference li.
            if (li == null)
            {
                li = new LicenseInfo();
            }

            // Holds the DefaultWebServiceUrl value displaced below. The finally block restores it
            // only when this string is non-empty.
            string previousUrl = string.Empty;

            try
            {
                try
                {
                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 170, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - webServiceUrl={0}, activationKey={1}, computerKey={2}, computerID={3}", webServiceUrl, activationKey, computerKey, computerID));

                    // Server checks disabled count as success. No URL, key or server is looked at.
                    if (!ValidateOnServer)
                    {
                        returnMsg = BuildReturnMessage("Server-side validation is disabled.", null, webServiceUrl);
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 175, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Server-side validation is disabled."));
                        return true;
                    }

                    if (string.IsNullOrEmpty(webServiceUrl))
                    {
                        webServiceUrl = defaultWebServiceUrl;
                    }

                    // Hosted servers raise the stored minimum interval to their own floor. For
                    // example, a configured 0 days is lifted to
                    // maxServerSideValidationFrequencyHostedServers and stays raised after this
                    // call.
                    if (IsBratelorHostedServer(webServiceUrl) && maxServerSideValidationFrequency < maxServerSideValidationFrequencyHostedServers)
                    {
                        MaxServerSideValidationFrequency = maxServerSideValidationFrequencyHostedServers;
                    }

                    // A value of -1 turns throttling off. Otherwise, if the last validation was
                    // 2.5 days ago and the interval is 3, then 2.5 < 3 and the method returns true
                    // without any network call.
                    if (enforceServerSideValidationFrequency && maxServerSideValidationFrequency != -1)
                    {
                        DateTime lastValidation;
                        TimeSpan sinceLastValidation = GetElapsedSinceLastValidation(out lastValidation);
                        if (sinceLastValidation.TotalDays < maxServerSideValidationFrequency)
                        {
                            returnMsg = BuildReturnMessage("Server-side validation is not due yet.", null, webServiceUrl);
                            QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 177, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Server-side validation frequency has not been reached."));
                            return true;
                        }
                    }

                    if (string.IsNullOrEmpty(webServiceUrl))
                    {
                        webServiceUrl = defaultWebServiceUrl;
                    }
                    else
                    {
                        // Temporarily makes the caller's URL the default so helpers that read
                        // DefaultWebServiceUrl use it. The finally block puts the old value back
                        // on every exit from the try, including the early returns.
                        previousUrl = DefaultWebServiceUrl;
                        DefaultWebServiceUrl = webServiceUrl;
                    }

                    ELicenseType licenseType = LicenseType;

                    if (!string.IsNullOrEmpty(activationKey))
                    {
                        // The key is checked on a separate feature-license instance with server
                        // validation turned off. The local check therefore cannot start another
                        // server round-trip or alter this object's state.
                        QlmLicense license = GetFeatureLicense();
                        license.validateOnServer = false;
                        license.LicenseEngineLibrary = ELicenseEngineLibrary.DotNet;

                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 180, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Validating activation key {0} locally.", activationKey));

                        // With an empty key here, the method has already returned false at the
                        // empty-key check further down, so this branch only runs for a supplied
                        // key.
                        returnMsg = license.ValidateLicenseEx4(activationKey, string.Empty, ELicenseBinding.None, true, true, true);
                        int status = (int)license.GetStatus();

                        // If any of these four status flags is set, the key is refused before
                        // contacting the server and License_NotValid is reported.
                        if (QlmConstants.CheckLicenseFlag(status, 8) || QlmConstants.CheckLicenseFlag(status, 16) || QlmConstants.CheckLicenseFlag(status, 256) || QlmConstants.CheckLicenseFlag(status, 128))
                        {
                            returnMsg = string.Format(Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_LicenseNotValid, activationKey);
                            errorCode = EServerErrorCode.License_NotValid;
                            QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 184, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Activation key {0} is not valid. Status={1}. returnMsg={2}", activationKey, status, returnMsg));
                            return false;
                        }

                        // The locally decoded type replaces this instance's type for the skip and
                        // support checks that follow.
                        licenseType = license.LicenseType;
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 185, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Activation key {0} has license type {1}. returnMsg={2}", activationKey, licenseType.ToString(), returnMsg));
                    }

                    if (string.IsNullOrEmpty(webServiceUrl))
                    {
                        returnMsg = Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_NoWebServiceUrl;
                        errorCode = EServerErrorCode.ConnectionToServer_Error;
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 190, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer Failed. returnMsg={0}", returnMsg));
                        return false;
                    }

                    // An empty key returns false but leaves errorCode at NoError, so callers must
                    // check the return value, not only the code.
                    if (string.IsNullOrEmpty(activationKey))
                    {
                        returnMsg = Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_NoActivationKey;
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 195, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer Failed. returnMsg={0}", returnMsg));
                        return false;
                    }

                    if (IsServerValidationSkipped(licenseType))
                    {
                        returnMsg = "Server-side validation is not required for this license type.";
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 176, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Skipped. returnMsg={0}", returnMsg));
                        return true;
                    }

                    if (!IsLicenseTypeSupported(licenseType))
                    {
                        returnMsg = string.Format("Activation key {0} with license type {1} cannot be validated on the server.", activationKey, licenseType.ToString());
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 195, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer Failed. returnMsg={0}", returnMsg));
                        return false;
                    }

                    // Pings the server before sending the real request. If the ping fails but the
                    // offline allowance holds, this returns true with errorCode set to
                    // ConnectionToServer_Failed. If the clock drift is too large or the allowance
                    // is used up, it returns false.
                    if (!CheckOfflineGracePeriod(webServiceUrl, activationKey, computerKey, out returnMsg, out errorCode))
                    {
                        return false;
                    }

                    // Any non-NoError code here comes from a grace-period pass while the server is
                    // unreachable. The app keeps running and the request is not sent.
                    if (errorCode != EServerErrorCode.NoError)
                    {
                        return true;
                    }

                    if (publishAnalytics)
                    {
                        PublishAnalyticsToServer(activationKey, computerKey, computerID, null, null, null);
                    }

                    // Fills in the machine name so the server always receives a computer
                    // description.
                    if (string.IsNullOrEmpty(computerName))
                    {
                        computerName = Environment.MachineName;
                    }

                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 780, "ValidateLicenseOnServerEx2", "ValidateLicenseOnServer - Sending validation request to the server.");

                    string response;
                    // The empty strings and EComputerType.None leave those request fields unset.
                    // The raw reply comes back in response, which ParseResults turns into li and
                    // returnMsg.
                    ValidateAndActivateLicenseOnServer(webServiceUrl, activationKey, string.Empty, computerKey, computerID, computerName, Version, CustomData, string.Empty, EComputerType.None, out response);

                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 785, "ValidateLicenseOnServerEx2", "ValidateLicenseOnServer - Server response: " + response);

                    result = ParseResults(response, ref li, ref returnMsg);

                    if (!result)
                    {
                        // Surfaces the server's own error code to the caller before any special
                        // handling below.
                        errorCode = li.ErrorCode;

                        // For transport-type errors, the server is pinged again. Only if that ping
                        // also fails does the offline grace period decide the result; if the ping
                        // succeeds, the failure stands.
                        if (errorCode == EServerErrorCode.Exception || errorCode == EServerErrorCode.ConnectionToServer_Error || errorCode == EServerErrorCode.ConnectionToServer_Failed)
                        {
                            string serverResponse;
                            DateTime serverTime;
                            if (!Ping(webServiceUrl, out serverResponse, out serverTime))
                            {
                                result = CheckOfflineGracePeriod(webServiceUrl, activationKey, computerKey, out returnMsg, out errorCode);
                            }
                        }
                        else if (li.ErrorCode == EServerErrorCode.License_Illegal || li.ErrorCode == EServerErrorCode.License_Revoked || li.ErrorCode == EServerErrorCode.RequestBlocked_ComputerIDRestriction || li.ErrorCode == EServerErrorCode.RequestBlocked_IpRestriction || li.ErrorCode == EServerErrorCode.RequestBlocked_OperationDisabled || li.ErrorCode == EServerErrorCode.RequestBlocked_CountryRestriction || li.ErrorCode == EServerErrorCode.License_NotFound || li.ErrorCode == EServerErrorCode.License_NoProduct)
                        {
                            QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 210, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - License is no longer valid and will be disabled. returnMsg={0}, errorCode={1}", returnMsg, li.ErrorCode));
                            // These codes mean the server has rejected the license outright, so
                            // the local license is disabled rather than left running.
                            DisableLicense();
                        }
                        else if (li.ErrorCode == EServerErrorCode.License_Expired)
                        {
                            HandleLicenseExpired();
                        }

                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 215, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer Failed. returnMsg={0}", returnMsg));
                    }
                    else
                    {
                        returnMsg = Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_Success;
                        QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 220, "ValidateLicenseOnServerEx2", string.Format("ValidateLicenseOnServer - Server validation completed. errorCode={0}", li.ErrorCode));

                        // Details are logged only for a clean reply. A warning code on a
                        // successful parse leaves the return value true but skips this block.
                        if (li.ErrorCode == EServerErrorCode.NoError)
                        {
                            try
                            {
                                StringBuilder sb = new StringBuilder();

                                // DateTime.MinValue, an empty type and a state of -1 mark fields
                                // the server did not supply, and those fields are left out of the
                                // log line.
                                if (li.ExpiryDate != DateTime.MinValue)
                                {
                                    DateTime expiryDate = li.ExpiryDate;
                                    sb.AppendFormat("Activation key {0} expires on {1}. ", activationKey, expiryDate.ToString("yyyy-MM-dd"));
                                }

                                if (!string.IsNullOrEmpty(li.LicenseType))
                                {
                                    sb.AppendFormat("Activation key {0} has license type {1}. ", activationKey, li.LicenseType);
                                }

                                if (li.LicenseState != -1)
                                {
                                    sb.AppendFormat("Activation key {0} has license state {1}. ", activationKey, li.LicenseState);
                                }

                                if (sb.Length > 0)
                                {
                                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 221, "ValidateLicenseOnServerEx2", sb.ToString());
                                }
                                else
                                {
                                    // The last-validation time is updated only when none of the
                                    // three details were present. For example, a reply with an
                                    // expiry date logs it and leaves
                                    // lastSuccessfulServerSideValidation unchanged, which affects
                                    // throttling and offline counting.
                                    lastSuccessfulServerSideValidation = DateTime.UtcNow;
                                }
                            }
                            catch (Exception ex)
                            {
                                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 790, "ValidateLicenseOnServerEx2", string.Concat("ValidateLicenseOnServer - Exception: ", ex.Message, " (license details)"));
                            }
                        }
                    }
                }
                catch (LicenseException ex)
                {
                    // License library errors get their own code so callers can tell them apart
                    // from general failures.
                    errorCode = EServerErrorCode.Qlm_License_Error;
                    returnMsg = ex.Message;
                    result = false;
                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 460, "ValidateLicenseOnServerEx2", string.Concat("ValidateLicenseOnServer - Exception: ", ex.Message, " (license error)"));
                }
                catch (Exception ex)
                {
                    // Any other exception is turned into a false result with
                    // EServerErrorCode.Exception instead of propagating to the caller.
                    errorCode = EServerErrorCode.Exception;
                    returnMsg = ex.Message;
                    result = false;
                    QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 461, "ValidateLicenseOnServerEx2", string.Concat("ValidateLicenseOnServer - Exception: ", ex.Message, " Stack trace: ", ex.StackTrace));
                }
            }
            finally
            {
                // Runs after the early returns too, so a caller-supplied URL never stays as the
                // default after the call.
                if (!string.IsNullOrEmpty(previousUrl))
                {
                    DefaultWebServiceUrl = previousUrl;
                }
            }

            return result;
        }

        /// <summary>
        /// Decides whether the app may run without a server answer. It pings the server and, on
        /// failure, compares the stored offline days against the allowed remaining days. On
        /// success, it checks that the local clock is not far ahead of the server's and resets the
        /// offline count. The parameter named defaultWebServiceUrl is the URL passed in, not the
        /// field of the same name.
        /// </summary>
        private bool CheckOfflineGracePeriod(string defaultWebServiceUrl, string activationKey, string computerKey, out string returnMsg, out EServerErrorCode errorCode)
        {
            returnMsg = string.Empty;
            errorCode = EServerErrorCode.NoError;

            var now = DateTime.UtcNow;
            // -1 means no offline limit and 0 means no offline use allowed. Any positive value is
            // the number of days permitted.
            int maxDaysOffline = GetRemainingOfflineDays(activationKey, computerKey);

            string code;
            DateTime serverTime;

            if (Ping(defaultWebServiceUrl, out code, out serverTime) == false)
            {
                //unable to connect
                returnMsg = Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_UnableToConnectToServer + code;
                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 200, "ValidateLicenseOnServer", string.Format("ValidateLicenseOnServer Failed. Failed to connect to QLM server. {0}", code));

                // With no limit, an unreachable server still lets the app run, and only the error
                // code records the outage.
                if (maxDaysOffline == -1)
                {
                    errorCode = EServerErrorCode.ConnectionToServer_Failed;
                    return true; //the app still runs
                }

                bool offline = false;
                // The count is saved only when GetDaysOffline reports offline, keeping the stored
                // value in step with the current outage.
                int daysOffline = GetDaysOffline(out offline);
                if (offline)
                {
                    StoreDaysOffline(daysOffline);
                }

                // The limit is inclusive. With maxDaysOffline 7, day 7 still runs and day 8 fails.
                // A limit of 0 fails on any outage.
                if (maxDaysOffline == 0 || daysOffline > maxDaysOffline)
                {
                    errorCode = EServerErrorCode.ConnectionToServer_MaxDaysOfflineExceeded;
                    returnMsg = string.Concat(String.Format(Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_OfflineForTooLong, productName), Environment.NewLine, returnMsg);
                    return false;
                }

                // Still inside the allowance: returning true with ConnectionToServer_Failed tells
                // the caller to skip the request but keep running.
                errorCode = EServerErrorCode.ConnectionToServer_Failed;
                return true; //the app still runs
            }

            //double-check that the datetime is correctly synced to handle clock changes
            TimeSpan difference = now.Subtract(serverTime);
            // The difference is local UTC time minus server time, so only a local clock ahead of
            // the server counts. For example, 30 hours ahead gives 30 > 24 and fails, while a
            // local clock 30 hours behind gives -30 and passes.
            double totalHours = difference.TotalHours;

            if (totalHours > 24)
            {
                returnMsg = String.Format(Properties.QlmLicenseLibStrings.ValidateLicenseOnServer_SystemClockHasBeenManipulated, totalHours);

                QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Error, 205, "ValidateLicenseOnServer", "ValidateLicenseOnServer - Time difference with the QLM server exceeds threshold. returnMsg=" + returnMsg);
                errorCode = EServerErrorCode.ConnectionToServer_TimeDifferenceExceedsThreshold;

                return false;
            }

            // A reachable server with a matching clock resets the stored offline count to zero.
            // This only happens when an offline limit is in force.
            if (maxDaysOffline != -1)
                StoreDaysOffline(0);

            QlmLicenseHelper.WriteEventLog(EEventLogEntryType.Information, 455, "ValidateLicenseOnServer", @"Failed to contact the QLM server to validate. However, the time on the server and this local machine are believed to be in sync - meaning that your local system clock has not been changed. Therefore, this product is allowed to run.");

            return true; //the app still runs
        }

    }
}
