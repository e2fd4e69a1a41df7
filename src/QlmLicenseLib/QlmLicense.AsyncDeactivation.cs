/*
 * Adds server-validation settings, static helpers for recognising a hosted license server URL and
 * comparing license keys, a cached check of whether the machine is physical or virtual, and an
 * asynchronous deactivation call. DeactivateAsync runs ServerPinger.Execute on a thread-pool task
 * under a timeout token. It reports timeouts, cancellation and exceptions as text in the returned
 * StatusRecord instead of letting them escape. DetermineComputerType keeps its answer in the
 * shared myComputerType field.
 */
using Guid = System.Guid;
using ComVisibleAttribute = System.Runtime.InteropServices.ComVisibleAttribute;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        public bool EnableLicenseServerRedirectCaching
        {
            // Reads and writes go straight through to wsUtils, so this class keeps no copy of the
            // flag.
            get { return wsUtils.EnableRedirectCaching; }
            set
            {
                wsUtils.EnableRedirectCaching = value;
            }
        }

        public int MaxServerSideValidationFrequency
        {
            get { return maxServerSideValidationFrequency; }
            set
            {
                maxServerSideValidationFrequency = value;
            }
        }

        public bool EnforceServerSideValidationFrequency
        {
            get { return enforceServerSideValidationFrequency; }
            set
            {
                enforceServerSideValidationFrequency = value;
            }
        }


        /// <summary>
        /// Returns true only for a non-blank URL that starts with a listed prefix, ignoring case;
        /// null or whitespace gives false.
        /// </summary>
        public static bool IsBratelorHostedServer(string serverUrl)
        {
            string[] URLPrefix = { "https://licensing.example/KeyMgr-TLS" };

            for (int idx = 0; idx < URLPrefix.Length; idx++)
            {
                if (!string.IsNullOrWhiteSpace(serverUrl) && serverUrl.StartsWith(URLPrefix[idx], StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Two blank keys (null, empty or whitespace) count as equal, and one blank with one
        /// non-blank key counts as unequal; otherwise dashes are dropped and case is ignored, so
        /// "ab-cd" and "ABCD" match.
        /// </summary>
        public static bool AreLicenseKeysEqual(string key1, string key2)
        {
            bool result = false;

            if (string.IsNullOrWhiteSpace(key1) && string.IsNullOrWhiteSpace(key2))
            {
                result = true;
            }
            else if (string.IsNullOrWhiteSpace(key1) == false && string.IsNullOrWhiteSpace(key2) == false)
            {
                //remove the dash characters in the license keys before compare
                key1 = QlmBaseUtils.removeDashFromString(key1.Replace("-", ""));
                key2 = QlmBaseUtils.removeDashFromString(key2.Replace("-", ""));

                result = string.Compare(key1, key2, true) == 0;
            }

            return result;
        }

        private EComputerType DetermineComputerType()
        {
            // The hardware probe runs only while the field is still None, so later calls reuse the
            // first answer.
            if (myComputerType == EComputerType.None)
            {
                QlmHardware qlmhardware = new QlmHardware();
                if (qlmhardware.RunningOnVM())
                {
                    myComputerType = EComputerType.Virtual;
                }
                else
                {
                    myComputerType = EComputerType.Physical;
                }
            }

            return myComputerType;
        }

        public async Task<StatusRecord> DeactivateAsync(string licenseKey, int timeout)
        {
            StatusRecord result = new StatusRecord
            {
                Title = licenseKey,
                Exception = string.Empty,
                Timestamp = DateTime.MinValue
            };
            CancellationTokenSource cts = new CancellationTokenSource();
            // The timeout is in milliseconds; because this runs before the try block, an
            // ArgumentOutOfRangeException from CancelAfter (any negative value other than -1)
            // reaches the caller.
            cts.CancelAfter(timeout);

            try
            {
                await Task.Run(() =>
                {
                    // Execute writes the outcome directly into result's Exception and Timestamp
                    // through the ref arguments.
                    ServerPinger.Execute(this, licenseKey, ref result.Exception, ref result.Timestamp);
                }, cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // A requested cancellation on this token means the timeout fired; any other
                // OperationCanceledException is reported as a plain cancellation.
                if (cts.Token.IsCancellationRequested)
                {
                    result.Exception = $"Deactivate Server License Call Timed Out after {timeout.ToString()}(ms) sec(s)";
                }
                else
                {
                    result.Exception = "Deactivate Server License Call Was Cancelled";
                }
                // Resetting to MinValue gives every failure path the same Timestamp as the initial
                // value.
                result.Timestamp = DateTime.MinValue;
            }
            catch (Exception ex)
            {
                result.Exception = $"Exception During Deactivate Server License - {QlmExceptionUtils.GetExceptionMessage(ex)}";
                result.Timestamp = DateTime.MinValue;
            }

            return result;
        }

        public delegate void OfflinePeriodExceeded_EventHandler(object sender, OfflinePeriodExceededArgs e);

        /// <summary>
        /// StdCall is declared so native code can invoke this callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void QlmOfflinePeriodExceededCallback(ref IOfflinePeriodExceeded_EventArgs e);
    }
}
