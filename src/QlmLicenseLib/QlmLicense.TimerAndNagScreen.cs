/*
 * Re-checks the license from a timer callback, turns validation status flags into readable
 * messages, and tests the runtime environment for the nag screen. QlmTimerEvent uses the shared
 * inTimerCallback field to keep one check running at a time. When online, it fetches keys from the
 * server, gets a status from GetLicenseStatus, and then checks the license type. A failed check is
 * handled according to offlinePeriodExceededAction. GetErrorMessage reads a status as bit flags,
 * and the first matching flag decides the message.
 */
using IsLicenseNet;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace QlmLicenseLib {
    public partial class QlmLicense : IQlmLicense, IDisposable {

        /// <summary>
        /// Passes the message and, when an exception is given, its invariant-culture text through
        /// WebUtility.HtmlEncode, so characters such as &lt; and &amp; become entities. A null
        /// exception leaves that part out. The 128 is only the builder's starting capacity.
        /// </summary>
        internal static string BuildErrorReport(string message, Exception exception) {
            StringBuilder report = new StringBuilder(128);
            report.Append("");
            report.Append("");
            string encodedMessage = WebUtility.HtmlEncode(message);
            report.Append(encodedMessage);
            if (exception != null) {
                string encodedException = WebUtility.HtmlEncode(exception.ToInvariantString());
                report.Append(encodedException);
            }
            report.Append("");
            return report.ToString();
        }

        /// <summary>
        /// Always IntPtr.Zero.
        /// </summary>
        private IntPtr EmptyHandle {
            get {
                return IntPtr.Zero;
            }
        }

        private void ApplyFlagState(bool licChecked, bool licValid, bool licOnline, bool licOfflineGrace) {
        }

        #region QLicense
        /// <summary>
        /// Takes the object-state signature of a timer callback; stateInfo is not read.
        /// </summary>
        public void QlmTimerEvent(object stateInfo) {
            bool keepCallbackFlag = false;
            bool inCallback;

            try {
                QlmLicenseLib.QlmLicense.Log.DebugFormat("--> Timer Event Start. {0} {1} {2}", 
                                                         ProductID, computerID, offlinePeriodExceededAction.ToString());

                // If an earlier invocation is still running, this one returns at once.
                // keepCallbackFlag makes the finally block leave the flag set, so the running call
                // still owns it.
                inCallback = inTimerCallback;
                if (inCallback) {
                    keepCallbackFlag = true;
                    QlmLicenseLib.QlmLicense.Log.Debug("");
                    return;
                }

                // Set before any work; the finally block clears it on every other exit path,
                // including the early returns and exceptions.
                inTimerCallback = true;

                string licenseKey = string.Empty, activationKey = string.Empty;

                // When offline nothing is validated, and the method ends with the flag cleared.
                if (IsOnline) {
                    ActualGetKeysFromTheServer(out licenseKey, out activationKey);

                    // With both keys empty there is nothing to validate.
                    if (string.IsNullOrEmpty(licenseKey) && string.IsNullOrEmpty(activationKey)) {
                        QlmLicenseLib.QlmLicense.Log.Debug("Online. License and Activation keys are empty. Exiting.");
                        return;
                    }

                    //license status update
                    if (!string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerID)) {
                        // When computerID is empty the activation key is cleared, so
                        // GetLicenseStatus and IsLicenseTypeValid work on the license key alone.
                        activationKey = string.Empty;
                        QlmLicenseLib.QlmLicense.Log.Debug("Warning, ComputerID is empty and will be ignored when validating.");
                    }

                    int status = GetLicenseStatus(licenseKey, activationKey);
                    // DoNothing turns off the license-type check entirely; any other action
                    // enables it.
                    bool checkNagConditions = !(offlinePeriodExceededAction == EOfflinePeriodExceededAction.DoNothing);

                    // Both conditions are needed: with status -1 the type check is skipped even
                    // when the action is ExitApp.
                    if ((status != -1) && checkNagConditions) {
                        // The server error code and message from this call feed the exception text
                        // and the event arguments below.
                        if (!(this.IsLicenseTypeValid(string.Empty, licenseKey, activationKey, computerID, out EServerErrorCode serverErrorCode, out string serverErrorMessage))) {
                            QlmLicenseLib.QlmLicense.Log.DebugFormat(
                                "License Type has expired. WARNING: Your application license type has expired. {0}",
                                offlinePeriodExceededAction.ToString());

                            if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.ExitApp) {
                                QlmLicenseLib.QlmLicense.Log.Debug("");
                                // Exit code 4 ends the process here, so the later branches never
                                // run for ExitApp.
                                Environment.Exit(4);
                            }

                            if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.ThrowException) {                        
                                QlmLicenseLib.QlmLicense.Log.Debug("Throwing an exception.");
                                // Raised inside the try, so the catch below logs it.
                                throw new QlmOfflinePeriodExceededException(serverErrorMessage);
                            }

                            // The event handler takes precedence. The ref callback is used only
                            // when no handler is attached, so at most one of them is called.
                            if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.FireEvent) {
                                QlmLicenseLib.QlmLicense.Log.Debug("");
                                OfflinePeriodExceededArgs offlinePeriodExceededEventArgs = new OfflinePeriodExceededArgs();
                                offlinePeriodExceededEventArgs.StatusCode = serverErrorCode;
                                offlinePeriodExceededEventArgs.StatusMessage = serverErrorMessage;

                                if (offlinePeriodExceededHandler != null)
                                    offlinePeriodExceededHandler(this, offlinePeriodExceededEventArgs);
                                else if (offlinePeriodExceededCallack != null) {
                                    // Copied into an interface-typed local because the callback
                                    // takes its argument by ref.
                                    IOfflinePeriodExceeded_EventArgs callbackArgs = offlinePeriodExceededEventArgs;
                                    offlinePeriodExceededCallack(ref callbackArgs);
                                }
                            }
                        } else {
                            QlmLicenseLib.QlmLicense.Log.Debug("");
                        }
                    }
                }
            } catch (Exception ex) {
                // Any exception from the server call, the status checks or the handlers is logged
                // here instead of leaving the timer callback.
                QlmLicenseLib.QlmLicense.Log.ErrorFormat("<--- Error. {0}", ex.ToInvariantString());
            } finally {
                // False on a normal pass, which frees the next timer tick. True only when this
                // call found another one running.
                inTimerCallback = keepCallbackFlag;
            }
        }
        #endregion

        #region License Checking

        /// <summary>
        /// GetErrorMessage the licensing status after a license key has been
        /// validated.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string GetErrorMessage(string licenseKey, int status) {
            // Flags are tested in a fixed order: 16, 32, 256, 512, 4, 128, 8, 1024. The first
            // match sets the message, so status 16|512 = 528 reports tampering. A status with none
            // of these bits returns an empty string.
            string errMsg = string.Empty;

            if (Convert.ToBoolean(status & 16)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) License Key '{0}' tampered.", licenseKey);
            } else if (Convert.ToBoolean(status & 32)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Incomplete license key '{0}'.", licenseKey);
            } else if (Convert.ToBoolean(status & 256)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Invalid license key '{0}'. License key has been revoked.", licenseKey);
            } else if (Convert.ToBoolean(status & 512)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Invalid License Key '{0}'.", licenseKey);
            } else if (Convert.ToBoolean(status & 4)) {
                // Under bit 4, bit 64 chooses between the expiry messages and the not-assigned
                // message. Bit 128 then replaces whichever was chosen, so status 4|64|128 = 196
                // ends with the expired-key message.
                if (Convert.ToBoolean(status & 64)) {
                    // The evaluation wording needs EvaluationRemainingDays other than -1 and an
                    // ExpiryDate that has passed, either by HasExpired or against
                    // netLicenseMgr.Now.
                    if (EvaluationRemainingDays != -1 && (HasExpired(ExpiryDate) || netLicenseMgr.Now > ExpiryDate)) {
                        // Remaining minus elapsed days, for example 30 - 12 = 18.
                        int daysLeft = EvaluationRemainingDays - EvaluationElapsedDays;
                        errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) {0} feature in {1} expired on {2}.", EvaluationRemainingDays, productName, daysLeft);
                    } else {
                        DateTime expiryDate = ExpiryDate;
                        errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Invalid License Key '{0}'. License key has expired.", expiryDate.ToShortDateString());
                    }
                } else {
                    errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) License key '{0}' not assigned to {1}.", productName, EvaluationElapsedDays);
                }

                if (Convert.ToBoolean(status & 128)) {
                    errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Invalid License Key '{0}'. License key has expired.", productName, productName);
                }
            } else if (Convert.ToBoolean(status & 128)) {
                // Bit 128 without bit 4 gives the same expired-key message.
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Invalid License Key '{0}'. License key has expired.", productName, productName);
            } else if (Convert.ToBoolean(status & 8)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) Execution count exceeded. License key '{0}' has reached its maximum execution count limit.", licenseKey);
            } else if (Convert.ToBoolean(status & 1024)) {
                errMsg = string.Format(QlmLicense.CultureInfo, "(QLM) License Key '{0}' has md5 checksum issues. Please contact {1} for assistance.", productName, productCompany, productName);
            }

            return (errMsg);
        }
        #endregion

        #region Nag Screen

        /// <summary>
        /// Determines if this is a context if typically recognized as an IDE for license nagging purposes
        /// </summary>
        /// <returns></returns>
        private bool IsRunningInIdeProcess() {
            // Compares the current process name, ignoring case, against each IDE_ENVIRONMENTS
            // entry and stops at the first match. Any exception while reading the process yields
            // false.
            bool result = false;
            try {
                Process proc = Process.GetCurrentProcess();
                if (proc != null) {
                    string procNameLower = proc.ProcessName.ToLower();
                    int i = 0;
                    while (i < this.IDE_ENVIRONMENTS.Length && !result) {
                        string idnev = this.IDE_ENVIRONMENTS[i];
                        result = string.Compare(idnev, procNameLower, true) == 0;
                        i++;
                    }
                }
            } catch {
            }
            return result;
        }

        private bool IsSpecialAssembly() {
            // Assembly.GetEntryAssembly can return null, for example when called from unmanaged
            // code; then no file name is taken.
            string assemblyName = string.Empty;
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly != null && entryAssembly.Location != null) {
                assemblyName = Path.GetFileName(entryAssembly.Location);
                assemblyName = assemblyName.ToLower();
            }

            string[] specialAssemblies = new string[] { "", "", "", "", "", "", "", "", "", "" };
            foreach (string specialAssembly in specialAssemblies) {
                // Plain == is case-sensitive, and the name was lowercased above, so entries here
                // must be lowercase file names including their extension.
                if (assemblyName == specialAssembly) {
                    return true;
                }
            }
            return false;
        }

        protected void DisplayNagDialog() {
        }
        #endregion
    }
}
