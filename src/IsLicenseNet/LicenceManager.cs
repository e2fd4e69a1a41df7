using System;

namespace IsLicenseNet
{
    /// <summary>
    /// The licence engine QlmLicense defines its product with and validates keys through. A key is
    /// decoded and its signature checked by LicenseInfo3 (type prefix, fields, scramble, signature
    /// over the curve of CipherSettings) against PublicKey; the engine then checks the product and
    /// version the key was made for and keeps the outcome as status flags: 2 a valid permanent key,
    /// 4 a valid evaluation key, 8 | 512 a key that is malformed, foreign or wrongly signed, 32 a
    /// key whose fields are incomplete, 128 an evaluation key past its expiry date.
    /// </summary>
    public class LicenceManager
    {
        private static string qlmLogFile;

        private int productID;
        private int majorVersion;
        private int minorVersion;
        private string productName = string.Empty;
        private string encryptionKey = string.Empty;
        private string persistenceKey = string.Empty;
        private string version = string.Empty;
        private string logFile = string.Empty;
        private string privateKey = string.Empty;
        private string publicKey = string.Empty;
        private int status;
        private int[] features = new int[4];
        private ELicenseType licenseType = ELicenseType.PermanentGeneric;
        private bool evaluation;
        private int numberOfLicenses = -1;
        private int trialDays = -1;
        private DateTime expiryDate = DateTime.MinValue;
        private DateTime installationDate = DateTime.MinValue;
        private DateTime simulatedDateTime = DateTime.MinValue;

        public int maxOnline;
        public int onlineCount;
        public int offlineCountMax;

        public static string QlmLogFile
        {
            get { return qlmLogFile; }
            set { qlmLogFile = value; }
        }

        /// <summary>
        /// The version given is the calling application's, kept on the licence object.
        /// </summary>
        public static void SetVersion(QlmLicenseLib.QlmLicense license, string version)
        {
            license.ApplicationVersion = version;
        }

        public int ProductID => productID;

        public int MajorVersion => majorVersion;

        public int MinorVersion => minorVersion;

        public string Version { get { return version; } set { version = value; } }

        public string EncryptionKey { get { return encryptionKey; } set { encryptionKey = value; } }

        public string LogFile { get { return logFile; } set { logFile = value; } }

        public string PrivateKey { get { return privateKey; } set { privateKey = value; } }

        public string PublicKey { get { return publicKey; } set { publicKey = value; } }

        public bool BackwardCompatible { get; set; }

        public bool AllowGenericKeys { get; set; } = true;

        public bool EvaluationPerUser { get; set; }

        public bool ExpiryDateRoundHoursUp { get; set; }

        public int DateTamperingGracePeriod { get; set; }

        /// <summary>
        /// A set date stands in for the clock in every date check (MinValue: the real clock).
        /// </summary>
        public DateTime SimulatedDateTime { get { return simulatedDateTime; } set { simulatedDateTime = value; } }

        public DateTime Now => simulatedDateTime != DateTime.MinValue ? simulatedDateTime : DateTime.Now;

        public int[] Features => features;

        public DateTime ExpiryDate => expiryDate;

        public DateTime InstallationDate => installationDate;

        public ELicenseType LicenseType => licenseType;

        public int NumberOfLicenses => numberOfLicenses;

        public int GetQlmLicenseDuration => trialDays;

        internal int Status => status;

        /// <summary>
        /// Days to the expiry date of an evaluation key, counting a begun day as whole when
        /// ExpiryDateRoundHoursUp is set; -1 when the key carries no expiry date.
        /// </summary>
        public int DaysLeft
        {
            get
            {
                if (expiryDate == DateTime.MinValue)
                    return -1;
                TimeSpan left = expiryDate - Now;
                int days = ExpiryDateRoundHoursUp ? (int)Math.Ceiling(left.TotalDays) : (int)Math.Floor(left.TotalDays);
                return days < 0 ? 0 : days;
            }
        }

        public int GetFeatures(int featureSet)
        {
            return features[featureSet];
        }

        public int[] GetQlmLicenseFeatures()
        {
            return features;
        }

        internal void SetFeature(long featureSet, int value)
        {
            features[featureSet] = value;
        }

        public bool IsFeatureEnabled(int featureSet, int featureID)
        {
            return (features[featureSet] & featureID) != 0;
        }

        public void SetQlmLicenseStatus(int flags)
        {
            status |= flags;
        }

        /// <summary>
        /// Forgets the outcome of the last validation: status, features, type, counts and dates.
        /// </summary>
        public void ClearValidationResults()
        {
            status = 0;
            features = new int[4];
            licenseType = ELicenseType.PermanentGeneric;
            evaluation = false;
            numberOfLicenses = -1;
            trialDays = -1;
            expiryDate = DateTime.MinValue;
        }

        public bool DefineProduct(int productID, string productName, int majorVersion, int minorVersion, string encryptionKey, string persistenceKey)
        {
            this.productID = productID;
            this.productName = productName ?? string.Empty;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.encryptionKey = encryptionKey ?? string.Empty;
            this.persistenceKey = persistenceKey ?? string.Empty;
            Trace(string.Format("DefineProduct {0} '{1}' {2}.{3}", productID, productName, majorVersion, minorVersion));
            return productID > 0;
        }

        /// <summary>
        /// Validates licenseKey for the defined product. The computer ID is the value a computer-bound
        /// key was signed with. The result text tells why a key failed, or the key's type when it
        /// passed; the status flags (see the class) tell the caller the outcome.
        /// </summary>
        public bool QlmLicenseValidateEx2(string licenseKey, string computerID, bool skipWrites, bool skipExpiryValidation, ref string result)
        {
            ClearValidationResults();
            Trace(string.Format("Validate key '{0}' computer '{1}'", licenseKey, computerID));

            if (string.IsNullOrEmpty(licenseKey))
                return Fail(8 | 512, "The license key is empty.", ref result);
            if (productID <= 0)
                return Fail(8 | 512, "No product is defined.", ref result);

            LicenseInfo3 info = new LicenseInfo3();
            info.LicenceManager = this;
            info.Reset();
            info.LicenseKey = computerID ?? string.Empty;

            // LicenseInfo3 unscrambles a key of 24 characters or more by an order no file of the tree
            // sets, and reads its signature as Base32 over a StringTable alphabet: such a key throws
            // or fails here and ends as a wrongly signed one.
            bool decoded;
            try
            {
                decoded = info.VerifyActivation(licenseKey, computerID);
            }
            catch (Exception ex)
            {
                Trace("Decode failed: " + ex.Message);
                decoded = false;
            }

            if (!decoded)
                return Fail(8 | 512, "The license key is invalid.", ref result);
            if (info.ProductCode != productID || info.MajorVersion != majorVersion)
                return Fail(8 | 512, "The license key is for another product or version.", ref result);

            licenseType = info.LicenseType;
            evaluation = info.IsPerpetual;
            if (!AllowGenericKeys && licenseType == ELicenseType.PermanentGeneric)
                return Fail(8 | 512, "Generic license keys are not allowed.", ref result);

            numberOfLicenses = info.UserCount;
            trialDays = info.TrialDays;
            expiryDate = info.ExpiryDate;

            if (!info.IsActivated())
                return Fail(32, "The license key is incomplete.", ref result);

            status = evaluation ? 4 : 2;
            if (evaluation && !skipExpiryValidation && expiryDate != DateTime.MinValue && Now > expiryDate)
                return Fail(128, "The license key has expired.", ref result);

            if (!skipWrites && installationDate == DateTime.MinValue)
                installationDate = Now;

            result = licenseType.ToString();
            return true;
        }

        /// <summary>
        /// A refused key (8) leaves no features behind, though decoding it may have read them.
        /// </summary>
        private bool Fail(int flags, string reason, ref string result)
        {
            status |= flags;
            if ((flags & 8) != 0)
                features = new int[4];
            result = reason;
            Trace(reason);
            return false;
        }

        /// <summary>
        /// Appends a line to LogFile when one is set; a failed write is dropped.
        /// </summary>
        internal void Trace(string message)
        {
            if (string.IsNullOrEmpty(logFile))
                return;
            try
            {
                System.IO.File.AppendAllText(logFile, string.Concat(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss "), message, Environment.NewLine));
            }
            catch
            {
            }
        }
    }
}
