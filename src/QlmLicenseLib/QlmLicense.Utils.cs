/*
 * Counts or lists running processes whose name matches the current executable's file name without
 * its extension, optionally only those in the caller's session. It also requests an offline
 * checkout of an activation key from a web service and reports whether the reply parses as a
 * license, and it classifies license types. The key-deletion methods temporarily switch
 * StoreKeysLocation through file, registry and common-data storage, deleting at each location, and
 * always restore the caller's setting afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;


namespace QlmLicenseLib
{
    public partial class QlmLicense
    {               
        /// <summary>
        /// Counts matching processes across every session by delegating with perSessionOnly set to
        /// false.
        /// </summary>
        public virtual int GetNumberOfRunningInstances()
        {
            return GetNumberOfRunningInstancesEx1(perSessionOnly: false);
        }

        /// <summary>
        /// The name to match is the first command-line argument with directory and extension
        /// removed, compared case-insensitively under the current culture; for example
        /// "C:\Apps\Tool.exe" becomes "Tool" and matches a process named "tool". The count includes
        /// the calling process itself. If an exception is thrown, it is traced and the count
        /// reached so far is returned.
        /// </summary>
        public virtual int GetNumberOfRunningInstancesEx1(bool perSessionOnly)
        {
            int runningInstances = 0;

            try
            {
                string fileName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                fileName = Path.GetFileNameWithoutExtension(fileName);

                // When perSessionOnly is false this stays 0 and is never read, because the filter
                // below short-circuits on !perSessionOnly.
                int sessionID = 0;
                if (perSessionOnly)
                {
                    var me = Process.GetCurrentProcess();
                    sessionID = me.SessionId;
                }

               var processes = Process.GetProcesses();

                foreach (var process in processes)
                {
                    if (String.Compare(process.ProcessName, fileName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        if (!perSessionOnly || (sessionID == process.SessionId))
                            runningInstances++;
                    }
                }

            }
            catch (Exception ex)
            {
                Tracing.TraceError("GetNumberOfRunningInstances", ex);
            }

            return runningInstances;
        }

        /// <summary>
        /// Uses the same name rule as the counting method but returns the matching processes in
        /// enumeration order, and returns null when nothing matches. Exceptions are traced rather
        /// than thrown.
        /// </summary>
        public virtual Process[] GetRunningInstances()
        {
            Process[] instances = new Process[1];

            try
            {
                string fileName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                fileName = Path.GetFileNameWithoutExtension(fileName);

                var processes = Process.GetProcesses();

                List<Process> pList = new List<Process>();
                foreach (var process in processes)
                {
                    if (String.Compare(process.ProcessName, fileName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        pList.Add(process);
                    }
                }

                if (pList.Count() > 0)
                {
                    instances = pList.ToArray();
                    System.Array.Resize(ref instances, pList.Count());
                }
                else
                    instances = null;
            }
            catch (Exception ex)
            {
                Tracing.TraceError("GetRunningInstances", ex);
            }

            return instances;
        }

        /// <summary>
        /// Returns true only when ParseLicenseResponse accepts the reply, and errorMessage is
        /// whatever that parse reports. Only WebException is caught here, and any other exception
        /// propagates to the caller.
        /// </summary>
        public bool CheckOutForOfflineUsage(string webServiceUrl, string activationKey, string computerID, DateTime offlineExpiryDate, out string errorMessage)
        {
            string response = string.Empty;

            errorMessage = string.Empty;

            bool ret = false;

            try
            {
                InitLicenseManager();

                SetWebServiceUrl(webServiceUrl);

                // The activation key is sent encrypted with the web-service utilities' key and
                // this instance's encryptionEncoding; the computer ID and expiry date go
                // unencrypted.
                string encryptedKey = wsUtils.Encrypt(activationKey, wsUtils.EncryptionKey, encryptionEncoding);

                // When IsServiceAvailable reports true, the request goes to the endpoint derived
                // from the URL; otherwise a SOAP client is built for the same URL.
                if (IsServiceAvailable(webServiceUrl))
                {
                    response = CheckOutActivationAsOffline(GetServiceEndpoint(webServiceUrl), encryptedKey, computerID, offlineExpiryDate);
                }
                else
                {
                    LicenseServiceClient3 client = CreateSoapClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);

                    // Receive blocks the calling thread until the SOAP reply arrives.
                    response = QlmWebServiceUtils.Receive(() => client.CheckOutOfflineAsync(QlmWebServiceUtils.soapExtension, encryptedKey, computerID, offlineExpiryDate)).CheckOutResult;
                }
            }
            catch (System.Net.WebException ex)
            {
                // The network failure is turned into a message that is then parsed like an
                // ordinary reply, so the outcome still comes from ParseLicenseResponse.
                response = GetNetworkErrorMessage(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
            }

            // The parsed license details are not returned; only whether parsing succeeded decides
            // the result.
            ILicenseInfo licenseInfo = new LicenseInfo();

            if (ParseLicenseResponse(response, ref licenseInfo, ref errorMessage))
            {
                ret = true;
            }

            return ret;
        }
        #region Support Legacy


        /// <summary>
        /// True for exactly nine activation types, covering plain, subscription, trial, floating
        /// and cloud variants; every other type yields false.
        /// </summary>
        public bool IsActivationLicense(ELicenseType licenseType)
        {
            if (licenseType == ELicenseType.Activation ||
                licenseType == ELicenseType.SubscriptionActivation ||
                licenseType == ELicenseType.TrialActivation ||
                licenseType == ELicenseType.PermanentFloatingActivation ||
                licenseType == ELicenseType.TrialFloatingActivation ||
                licenseType == ELicenseType.SubscriptionFloatingActivation ||
                licenseType == ELicenseType.PermanentCloudActivation ||
                licenseType == ELicenseType.TrialCloudActivation ||
                licenseType == ELicenseType.SubscriptionCloudActivation)
                return true;
            
            return false;
        }

        /// <summary>
        /// Returns true only for PermanentGeneric and Trial.
        /// </summary>
        public bool IsGenericLicense(ELicenseType licenseType)
        {
            bool valid = false;

            if (licenseType == ELicenseType.PermanentGeneric ||
                licenseType == ELicenseType.PermanentGeneric ||
                licenseType == ELicenseType.Trial ||
                licenseType == ELicenseType.Trial)
                valid = true;

            return valid;
        }

        /// <summary>
        /// Static form of IsActivationLicense that checks the same nine types, so it can be called
        /// without an instance.
        /// </summary>
        public static bool IsAnActivationLicense(ELicenseType licenseType)
        {
            if (licenseType == ELicenseType.Activation ||
                licenseType == ELicenseType.SubscriptionActivation ||
                licenseType == ELicenseType.TrialActivation ||
                licenseType == ELicenseType.PermanentFloatingActivation ||
                licenseType == ELicenseType.TrialFloatingActivation ||
                licenseType == ELicenseType.SubscriptionFloatingActivation ||
                licenseType == ELicenseType.PermanentCloudActivation ||
                licenseType == ELicenseType.TrialCloudActivation ||
                licenseType == ELicenseType.SubscriptionCloudActivation)
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Delegates to the underlying license manager, which holds the validation results.
        /// </summary>
        public void ClearValidationResults()
        {
            netLicenseMgr.ClearValidationResults();
        }

        public void DeleteAllKeys()
        {
            // The saved location is restored in finally, so the caller's setting survives even
            // when a deletion throws.
            EStoreKeysTo backup = StoreKeysLocation;

            // DeleteKeys GetMajorVersion on the current StoreKeysTo, so the target is switched to file,
            // registry and common-data file in turn. An exception skips the remaining locations
            // and is swallowed.
            try
            {
                StoreKeysLocation = EStoreKeysTo.EFile;
                DeleteKeys();

                StoreKeysLocation = EStoreKeysTo.ERegistry;
                DeleteKeys();

                StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                DeleteKeys();
            }
            catch { }
            finally
            {
                StoreKeysLocation = backup;
            }
        }

        /// <summary>
        /// Rotates through the same three locations as DeleteAllKeys but calls DeleteKeysEx with
        /// only its second flag set. Each call overwrites privateKey, and the value is not used
        /// afterwards. An exception skips the remaining locations and is swallowed, and the
        /// original location is restored in finally.
        /// </summary>
        public void DeleteComputerKeys()
        {
            string privateKey = null;

            EStoreKeysTo backup = StoreKeysLocation;

            try
            {
                StoreKeysLocation = EStoreKeysTo.EFile;
                DeleteKeysEx(false, true, false, false, out privateKey);

                StoreKeysLocation = EStoreKeysTo.ERegistry;
                DeleteKeysEx(false, true, false, false, out privateKey);

                StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                DeleteKeysEx(false, true, false, false, out privateKey);
            }
            catch { }
            finally
            {
                StoreKeysLocation = backup;
            }
        }
    }
}
