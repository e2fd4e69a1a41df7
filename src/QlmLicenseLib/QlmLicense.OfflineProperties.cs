using IsLicenseNet;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, System.IDisposable
    {
        /// <summary>
        /// With multibyte on, a string whose encoded byte count equals Measure.Length(str) passes
        /// through unchanged. Otherwise its bytes are Base32-encoded. For example, "abc" giving
        /// three bytes stays "abc", while a string with a character taking two bytes yields more
        /// bytes than characters and comes back as Base32.
        /// </summary>
        private string ResolveMultibyte(string str)
        {
            if (!this.enableMultibyte)
            {
                return str;
            }

            byte[] bytes = TextByteEncoder.GetBytes(DefaultEncodingProvider.GetDefault(), str);
            bool isBytes = (bytes.Length == Measure.Length(str));
            string result;
            if (isBytes)
            {
                result = str;
            }
            else
            {
                result = Base32TextEncoder.EncodeBase32(bytes);
            }
            return result;
        }

        private bool IsTrialActive
        {
            get
            {
                return true;
            }
        }

        private bool IsExpired
        {
            get
            {
                return true;
            }
        }

        private bool CheckOnline()
        {
            return true;
        }

        private bool Validate()
        {
            return true;
        }

        private bool IsOfflineAllowed
        {
            get
            {
                // Offline use is refused while the status read from netLicenseMgr has the 8 flag
                // set.
                bool flagSet = BitFlagChecker.HasAnyFlag(Status.GetStatus(netLicenseMgr), 8);
                return !flagSet;
            }
        }

        public ELicenseEngineLibrary LicenseEngineLibrary
        {
            get
            {
                return licenseEngineLibrary;
            }
            set
            {
                licenseEngineLibrary = ELicenseEngineLibrary.DotNet;
            }
        }

        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public string SdkLicense
        {
            set
            {
                if (!StringChecker.IsNullOrEmpty(value))
                {
                    // A non-empty value has a fixed text removed before it is stored; null or
                    // empty is stored as given.
                    sdkLicense = StringReplacer.Replace(value, StringTable.ouz(94351), "");
                }
                else
                {
                    sdkLicense = value;
                }
            }
        }

        public string ComputerIdentifier
        {
            get
            {
                return computerID;
            }
            set
            {
                computerID = value;
            }
        }

        public int MaxDaysOffline
        {
            get
            {
                return maxDaysOffline;
            }
            set
            {
                maxDaysOffline = value;
            }
        }

        public int MaxDaysOfflineDuringTrial
        {
            get
            {
                return maxDaysOfflineDuringTrial;
            }
            set
            {
                maxDaysOfflineDuringTrial = value;
            }
        }

        public bool MaxDaysOfflineTimerEnabled
        {
            get
            {
                return maxDaysOfflineTimerEnabled;
            }
            set
            {
                maxDaysOfflineTimerEnabled = value;
            }
        }

        public EOfflinePeriodExceededAction OfflinePeriodExceededAction
        {
            get
            {
                return offlinePeriodExceededAction;
            }
            set
            {
                offlinePeriodExceededAction = value;
            }
        }

        public bool ValidateOnServer
        {
            get
            {
                return validateOnServer;
            }
            set
            {
                // Only a real change stores the value and notifies, so assigning the same value
                // does not fire the timer-settings notification again.
                if (validateOnServer != value)
                {
                    validateOnServer = value;
                    Notifier.NotifyTimerSettingsChanged(this);
                }
            }
        }
    }
}
