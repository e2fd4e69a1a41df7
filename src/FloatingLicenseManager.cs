/*
 * Manages a floating license seat on top of a LicenseValidator, whose License object does the
 * storage, location lookups and validation; this class holds the keys, the computer id and the
 * timer state, and exposes them through getters and settings. ValidateLicenseLocation joins a date
 * check, the stored location from GetFloatingLicenseLocation and, for non-SQL databases on local
 * paths, a computer-binding check. Offline mode lives in indexed cookie slots (0 location, 1
 * offline flag, 2 start time, 3 max days, 4 computer id). SetOfflineModeEx writes those slots and
 * VerifyDatabaseConnection reads them back. Most members dereference licenseSettings without a
 * null check, so it must be set first.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using QlmLicenseLib;
using BraraVio.Properties;
using Resources = BraraVio.Properties.Resources;

[ComVisible(true),
 System.ComponentModel.DesignTimeVisible(false),
 System.ComponentModel.ToolboxItem(false),
 ProgId("Bratelor.QlmFloatingBase"),
    Guid("4BE11A35-F988-46FF-A3CE-D77B28AC463D")]
public partial class FloatingLicenseManager : IQlmFloatingLicenseMgr
{
    /// <summary>
    /// Backing event that RaiseLicenseEvent invokes; OnFloatingLicenseViolation subscribes and
    /// unsubscribes through it.
    /// </summary>
    public event LicenseNotifyHandler LicenseStatusChanged;

    /// <summary>
    /// Through this accessor a handler is added only while LicenseStatusChanged has no subscribers;
    /// once one is attached, the inner null check is false and later adds leave the event
    /// unchanged.
    /// </summary>
    public event LicenseNotifyHandler OnFloatingLicenseViolation
    {
        add
        {
            if (LicenseStatusChanged == null)
            {
                LicenseStatusChanged += value;
            }
            else
            {
                lock (LicenseStatusChanged)
                {
                    if (LicenseStatusChanged == null)
                        LicenseStatusChanged += value;
                }
            }
        }
        // Removal is attempted only when a handler exists, under a lock on the current delegate
        // instance.
        remove
        {
            if (LicenseStatusChanged != null)
            {
                lock (LicenseStatusChanged)
                {
                    LicenseStatusChanged -= value;
                }
            }
        }
    }

    /// <summary>
    /// Created and started by the constructor, and wired to OnValidationTimerElapsed;
    /// ValidationTimerEnabled and ValidationTimerInterval control it.
    /// </summary>
    System.Timers.Timer _validationTimer = null;
    int _concurentRetries = 5;
    bool _enableAutomaticRegistraion = true;
    /// <summary>
    /// Timer state saved when going offline, so that SetOfflineModeEx(false) can restore it; it
    /// starts as true, so returning online without a prior offline call enables the timer.
    /// </summary>
    bool _timerWasEnabled = true;
    int _nodeLimit = 50;
    int _floatRemoveNodeTimeout = -1;
    string _floatingDbProvider = string.Empty;

    QlmWebServiceUtils _wsUtils = new QlmWebServiceUtils();

    private const string ProgIdName = "QlmFloatingBase";

    const int _validationCodeNodeLockedUsingActivationKeys = 0;
    const int _validationCodeNodeLockedUsingLicenses = 1;
    const int _validationCodeNodeLockedUsingLicenseObject = 2;
    const int _validationCodeNodeLockedUsingFile = 3;
    const int _validationCodeFloating = 4;

    private const string _licensingGuid = "<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
    private const string _licensingGuidPublicKey = "<RSAKeyValue><Modulus>upjybG5w9jD/gbfuQhXUXuQD8MsuJPadj+cpa6QM6TL8+Li0Ew+iJvIq8o2h5UCYRlg9kZoorHLJ3HItz1YSLTfoXk1aUOHJPY7O4GlMJYsaGAQ83kyE/+7jp37qr0bevgpC8g813GdK4oleUOKZoUNcuEbw3++B1GO4RCOsvi0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    protected const string KeySeparator = "::";
    protected const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
    protected const string PreciseDateTimeFormat = "yyyy/MM/dd hh:mm:ss.fff tt";

    #region Properties

    /// <summary>
    /// Key and identity state returned by the getters below; computerId is also overwritten from
    /// cookie slot 4 by VerifyDatabaseConnection and compared in ValidateLicenseLocation.
    /// </summary>
    protected string activationKey = string.Empty;
    protected string computerKey = string.Empty;
    protected string computerId = string.Empty;
    /// <summary>
    /// -1 marks an unknown count; GetDbData resets both fields to -1.
    /// </summary>
    protected int maxActivations = -1;
    protected int currentActivations = -1;
    protected string settingsPath = string.Empty;
    protected string dataLocation = string.Empty;
    protected string floatingNodeName = string.Empty;
    /// <summary>
    /// Holds the License object that nearly every operation goes through; only
    /// AllowDifferentVersions, ConnectLicenseDb, PublishFloatingLicenseLocation and
    /// GetFloatingLicenseLocation tolerate it being null.
    /// </summary>
    private protected LicenseValidator licenseSettings = null;

    /// <summary>
    /// The timer is enabled at construction with 20 * 1000 = 20000 ms, so OnValidationTimerElapsed
    /// runs every 20 seconds unless the properties below change it.
    /// </summary>
    internal FloatingLicenseManager()
    {
        _validationTimer = new System.Timers.Timer();
        _validationTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnValidationTimerElapsed);
        _validationTimer.Interval = 20 * 1000;
        _validationTimer.Enabled = true;
    }

    /// <summary>
    /// Raises a new args object that copies Status and ErrorMessage from e, so e must not be null;
    /// nothing is raised when there are no subscribers.
    /// </summary>
    protected virtual void RaiseLicenseEvent(QlmFloatingLicenseViolationEventArgs e)
    {
        if (LicenseStatusChanged != null)
        {
            LicenseStatusChanged(this, new QlmFloatingLicenseViolationEventArgs(e.Status, e.ErrorMessage));
        }
    }

    public virtual string GetActivationKey()
    {
        return activationKey;
    }

    public virtual string GetComputerKey()
    {
        return computerKey;
    }

    public virtual string GetComputerID()
    {
        return computerId;
    }

    public int GetMaxActivations()
    {
        return maxActivations;
    }

    public int GetCurrentActivations()
    {
        return currentActivations;
    }

    /// <summary>
    /// The setter casts to QlmLicense, so an IQlmLicense of another type throws
    /// InvalidCastException; both accessors need licenseSettings to be set.
    /// </summary>
    public virtual IQlmLicense QlmLicenseObject
    {
        set
        {
            licenseSettings.License = (QlmLicense)value;
        }
        get
        {
            return licenseSettings.License;
        }
    }

    public virtual string SettingsFile
    {
        set { }
    }

    public virtual string NodeName
    {
        get { return floatingNodeName; }
        set { floatingNodeName = value; }
    }

    public virtual string GetFloatingNodeName()
    {
        return floatingNodeName;
    }

    public virtual void SetFloatingNodeName(string nodeName)
    {
        floatingNodeName = nodeName;
    }

    /// <summary>
    /// Setting false calls Stop and returns; setting true calls Start, which also enables the
    /// timer.
    /// </summary>
    public bool ValidationTimerEnabled
    {
        get
        {
            return _validationTimer.Enabled;
        }
        set
        {
            if (value == false)
            {
                _validationTimer.Stop();
                return;
            }

            _validationTimer.Start();
            _validationTimer.Enabled = value;
        }
    }

    /// <summary>
    /// Converts between seconds and the timer's milliseconds: the default 20000 ms reads as 20.0,
    /// and setting 30 stores 30000. System.Timers.Timer rejects an interval of zero or less with
    /// ArgumentException.
    /// </summary>
    public double ValidationTimerInterval
    {
        get
        {
            return (_validationTimer.Interval / 1000.0d);
        }
        set
        {
            _validationTimer.Interval = (value * 1000);
        }
    }

    public int ConcurrentAccessRetries
    {
        get { return _concurentRetries; }
        set { _concurentRetries = value; }
    }

    public bool EnableAutomaticRegistration
    {
        get { return _enableAutomaticRegistraion; }
        set { _enableAutomaticRegistraion = value; }
    }

    public int NodeLimit
    {
        get { return _nodeLimit; }
        set { _nodeLimit = value; }
    }

    public int RemoveNodeTimeout
    {
        get { return _floatRemoveNodeTimeout; }
        set { _floatRemoveNodeTimeout = value; }
    }

    public string DbProvider
    {
        get { return _floatingDbProvider; }
        set { _floatingDbProvider = value; }
    }

    public string GetFloatingDBProvider()
    {
        return _floatingDbProvider;
    }

    public void SetFloatingDbProvider(string provider)
    {
        _floatingDbProvider = provider;
    }

    /// <summary>
    /// Maps onto licenseSettings.IsTrial; reads false and ignores writes while licenseSettings is
    /// null.
    /// </summary>
    public bool AllowDifferentVersions
    {
        get
        {
            return (licenseSettings == null ? false : licenseSettings.IsTrial);
        }
        set
        {
            if (licenseSettings != null)
                licenseSettings.IsTrial = value;
        }
    }

    /// <summary>
    /// Reports the XML type here; ValidateLicenseLocation runs its computer-binding check for every
    /// type except DbSql.
    /// </summary>
    public virtual FloatingDbType FloatingDatabaseType
    {
        get
        {
            return FloatingDbType.DbXml;
        }
    }

    /// <summary>
    /// DbMsAccess32 and DbMsAccess share one string-table entry; DbXml and any unlisted value give
    /// an empty string.
    /// </summary>
    public static string GetDbTypeName(FloatingDbType dbType)
    {
        string provider = string.Empty;
        switch (dbType)
        {
            case FloatingDbType.DbSql:
                provider = StringTable.GetString(18286);
                break;
            case FloatingDbType.DbMsAccess32:
            case FloatingDbType.DbMsAccess:
                provider = StringTable.GetString(18297);
                break;
            case FloatingDbType.DbMsAccess64:
                provider = StringTable.GetString(18203);
                break;
        }
        return provider;
    }

    #endregion

    #region Main Floating Licensing Methods

    /// <summary>
    /// In this class it returns false, reports no new database and leaves message empty; the method
    /// is virtual so derived managers can supply their own behavior.
    /// </summary>
    public virtual bool InitializeDb(string dbFile, string adminPassword, bool isPasswordEncrypted, out bool bCreatedNewDb, out string message)
    {
        bool bRet = false;
        bCreatedNewDb = false;
        message = string.Empty;
        return bRet;
    }

    public virtual bool RegisterLicense(string licenseKey, string policy, string dbFile)
    {
        return false;
    }

    public virtual bool UnregisterLicense()
    {
        return false;
    }

    public virtual LicenseResultCode ActivateFloatingLicense(string licenseKey, out string activationKey)
    {
        activationKey = string.Empty;
        return LicenseResultCode.None;
    }

    public virtual bool ReleaseFloatingLicense(string licenseKey, out string activationKey)
    {
        bool bReleaseFloatLicense = false;
        activationKey = string.Empty;
        return bReleaseFloatLicense;
    }

    public virtual LicenseResultCode IsFloatingLicenseActivated(string licenseKey, out string activationKey)
    {
        activationKey = string.Empty;
        return LicenseResultCode.None;
    }

    /// <summary>
    /// -1 here means no validation result is available.
    /// </summary>
    public virtual int GetValidationResult()
    {
        return -1;
    }

    public virtual string GetActivatedLicenses(out string activatedLicenses)
    {
        string fileConteiner = string.Empty;
        activatedLicenses = string.Empty;
        return fileConteiner;
    }

    public virtual bool IsDbFileValid(string dbFile)
    {
        return false;
    }

    /// <summary>
    /// Passes straight to License.SetFloatingLicenseLocation and discards the response text;
    /// returns false when there is no settings or License object.
    /// </summary>
    public bool ConnectLicenseDb(string licenseKey, string nodeName, string location)
    {
        bool bRet = false;
        if (licenseSettings != null && licenseSettings.License != null)
        {
            string response = string.Empty;
            bRet = licenseSettings.License.SetFloatingLicenseLocation(licenseKey, nodeName, location, out response);
        }
        return bRet;
    }

    /// <summary>
    /// Makes the same call as ConnectLicenseDb, then passes the response to LicenseFileReader with
    /// a fresh license info object. The reader runs even when the call failed, and its outcome
    /// surfaces only through message; the return value comes from the set call alone.
    /// </summary>
    public bool PublishFloatingLicenseLocation(string licenseKey, string nodeName, string location, out string message)
    {
        bool bRet = false;
        message = string.Empty;
        if (licenseSettings != null && licenseSettings.License != null)
        {
            string response = string.Empty;
            bRet = licenseSettings.License.SetFloatingLicenseLocation(licenseKey, nodeName, location, out response);
            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            LicenseFileReader.Read(licenseSettings.License, response, ref licenseInfo, out message);
        }
        return bRet;
    }

    /// <summary>
    /// Gives None when there is no settings or License object, and LocationMissing with the
    /// NodeNameNotSet text when NodeName is empty. Otherwise it gives Success or NotFound from the
    /// License lookup. The location is trimmed in both of those last cases.
    /// </summary>
    public LicenseResultCode GetFloatingLicenseLocation(string licenseKey, out string floatingLocation, out string finalErrorMessage)
    {
        LicenseResultCode result = LicenseResultCode.None;
        floatingLocation = string.Empty;
        finalErrorMessage = string.Empty;
        if (licenseSettings != null && licenseSettings.License != null)
        {
            string nodeName = NodeName;
            if (string.IsNullOrEmpty(nodeName))
            {
                finalErrorMessage = Resources.NodeNameNotSet;
                result = LicenseResultCode.LocationMissing;
            }
            else
            {
                bool ok = licenseSettings.License.GetFloatingLicenseLocation(licenseKey, nodeName, out floatingLocation, out finalErrorMessage);
                if (ok)
                    result = LicenseResultCode.Success;
                else
                    result = LicenseResultCode.NotFound;

                floatingLocation = floatingLocation.Trim();
            }
        }
        return result;
    }

    /// <summary>
    /// Besides filling the out values with empty strings and a provider name from the string table,
    /// it resets maxActivations and currentActivations to -1 and returns false.
    /// </summary>
    public virtual bool GetDbData(out string dbServer, out string dbCatalog, out string dbUser, out string dbPassword, out string dbFile, out string dbProvider)
    {
        bool bRet = false;
        dbServer = string.Empty;
        dbCatalog = string.Empty;
        dbUser = string.Empty;
        dbPassword = string.Empty;
        dbFile = string.Empty;
        dbProvider = StringTable.GetString(18097);
        maxActivations = -1;
        currentActivations = -1;
        return bRet;
    }

    public virtual bool GetDbDataEx(out string dbServer, out string dbCatalog, out string dbUser, out string dbPassword, out string dbFile, out int maxUsers, out int currentUsers, out string dbProvider)
    {
        bool bRet = false;
        dbServer = string.Empty;
        dbCatalog = string.Empty;
        dbUser = string.Empty;
        dbPassword = string.Empty;
        dbFile = string.Empty;
        maxUsers = -1;
        currentUsers = -1;
        dbProvider = StringTable.GetString(17692);
        return bRet;
    }

    /// <summary>
    /// Returns the location verdict; result and message explain it. LicenseDateChecker.Check is run
    /// first and dereferences licenseSettings.License directly, so licenseSettings must be set
    /// here.
    /// </summary>
    public bool ValidateLicenseLocation(string location, bool defaultResult, out LicenseResultCode result, out string message)
    {
        bool bRet = false;
        result = LicenseResultCode.None;
        message = string.Empty;

        string dateError;
        DateTime expiryDate;
        // When the date check fails, the stored location is not consulted and bRet takes
        // defaultResult, with result left at None; the computer-binding check below still runs and
        // can turn it false.
        if (LicenseDateChecker.Check(licenseSettings.License, string.Empty, out dateError, out expiryDate))
        {
            string storedLocation;
            // Looked up with an empty license key, using the current NodeName.
            result = GetFloatingLicenseLocation(string.Empty, out storedLocation, out message);
            // A missing node name returns at once, so the computer-binding check is skipped;
            // message already holds the NodeNameNotSet text.
            if (result == LicenseResultCode.LocationMissing)
                return false;

            if (result == LicenseResultCode.Success)
            {
                // A stored location that is empty or trims to empty counts as a failure even
                // though the lookup succeeded.
                if (string.IsNullOrEmpty(storedLocation))
                {
                    message = Resources.LicenseLocationEmpty;
                    bRet = false;
                }
                else if (string.Compare(storedLocation, location, true) != 0)
                {
                    string storedPath = ArgumentQuoteFormatter.ExpandEnvironmentVariables(storedLocation);
                    string requestedPath = ArgumentQuoteFormatter.ExpandEnvironmentVariables(location);
                    if (string.Compare(storedPath, requestedPath, true) != 0)
                    {
                        // The mismatch text comes before any message returned by the lookup.
                        message = string.Concat(string.Format(Resources.LicenseLocationMismatch, storedLocation, location), message);
                        bRet = false;
                    }
                    else
                    {
                        bRet = true;
                    }
                }
                else
                {
                    bRet = true;
                }
            }
            else if (result == LicenseResultCode.NotFound)
            {
                // For NotFound, a string-table text is placed before the lookup's own message.
                message = string.Concat(StringTable.GetString(17813), message);
                bRet = false;
            }
        }
        else
        {
            bRet = defaultResult;
        }

        // For non-SQL databases on a path that is not remote, the license must be bound to this
        // computer. A mismatch overrides any earlier true result and sets result to
        // ComputerMismatch.
        if (FloatingDatabaseType != FloatingDbType.DbSql)
        {
            if (!IsNetworkLocation(location))
            {
                // Derives the computer id bound to the trimmed computer key, then compares it with
                // computerId case-sensitively.
                string boundComputerId = BindingKeyProvider.GetComputerId(licenseSettings.License, GetComputerKey().Trim());
                if (string.Compare(boundComputerId, computerId, false) != 0)
                {
                    bRet = false;
                    result = LicenseResultCode.ComputerMismatch;
                    message = string.Format(StringTable.GetString(17493), computerId, boundComputerId);
                }
            }
        }
        return bRet;
    }

    #region GetLicenseFloatingLocation related ..

    /// <summary>
    /// Writes to cookie slot 0, the same slot that ReadFloatingLicenseLocation reads.
    /// </summary>
    public virtual bool StoreFloatingLicenseLocation(string licenseKeyToStore, out bool bStoredLocally, out bool bStoredPerUser, out string message)
    {
        return StoreLocationValue(licenseKeyToStore, 0, out bStoredLocally, out bStoredPerUser, out message);
    }

    /// <summary>
    /// dbFile must not be null. It is lowercased and trimmed first. A substring match on one
    /// string-table entry means SQL; an extension equal to either of two other entries means
    /// Access; anything else falls back to XML.
    /// </summary>
    public FloatingDbType GuessFloatingDbType(string dbFile)
    {
        dbFile = dbFile.ToLower().Trim();
        if (dbFile.Contains(StringTable.GetString(24115)))
        {
            return FloatingDbType.DbSql;
        }

        string ext = Path.GetExtension(dbFile);
        if (string.Equals(ext, StringTable.GetString(24126)) || string.Equals(ext, StringTable.GetString(24195)))
        {
            return FloatingDbType.DbMsAccess;
        }

        return FloatingDbType.DbXml;
    }

    /// <summary>
    /// Empty or null gives false. Any other value must parse as an absolute URI, because new Uri
    /// throws UriFormatException on relative strings. UNC paths and mapped network drives are then
    /// tested for pointing back at this machine.
    /// </summary>
    internal static bool IsNetworkLocation(string location)
    {
        if (string.IsNullOrEmpty(location))
            return false;

        Uri uri = new Uri(location);
        if (uri.IsUnc)
        {
            return IsRemoteUri(uri);
        }

        // A network drive with a root is judged by a URI built from that root; if it has no root
        // it counts as remote.
        DriveInfo drive = new DriveInfo(location);
        if (drive.DriveType == DriveType.Network)
        {
            string root = Path.GetPathRoot(location);
            if (!string.IsNullOrEmpty(root))
            {
                return IsRemoteUri(new Uri(root));
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false only when the host equals a string-table entry or Environment.MachineName,
    /// ignoring case, and logs that case. Any exception is logged and the URI is treated as remote.
    /// </summary>
    private static bool IsRemoteUri(Uri uri)
    {
        try
        {
            if (string.Compare(uri.Host, StringTable.GetString(17320), true) == 0 ||
                string.Compare(uri.Host, Environment.MachineName, true) == 0)
            {
                EventLogger.Log(4, 180, StringTable.GetString(16908), string.Format(StringTable.GetString(16754), uri.ToString()));
                return false;
            }
        }
        catch (System.Exception e)
        {
            EventLogger.Log(4, 185, StringTable.GetString(16908), string.Format(StringTable.GetString(16698), uri.ToString(), e.Message));
        }
        return true;
    }

    /// <summary>
    /// Uses the license's MaxDaysOffline as the requested number of days, so the clamp in
    /// SetOfflineModeEx leaves it unchanged.
    /// </summary>
    public virtual bool SetOfflineMode(bool offline, out string message)
    {
        return SetOfflineModeEx(offline, licenseSettings.License.MaxDaysOffline, out message);
    }

    public virtual bool SetOfflineModeEx(bool offline, int maxDays, out string message)
    {
        bool storedLocally = false;
        bool storedPerUser = false;
        bool bRet = true;

        // A seat must be held before the offline state changes in either direction; an
        // already-activated or newly taken seat is accepted too. On failure nothing is stored and
        // message holds the activation text.
        LicenseResultCode result = ActivateFloatingLicense(floatingNodeName, out message);
        if (result != LicenseResultCode.Success && result != LicenseResultCode.AlreadyActivated && result != LicenseResultCode.Activated)
            return false;

        // Example: with maxDays 30 and a license maximum of 14, 14 is stored in slot 3. The timer
        // state is saved before the timer stops, so the online branch can restore it.
        if (offline)
        {
            if (maxDays > licenseSettings.License.MaxDaysOffline)
                maxDays = licenseSettings.License.MaxDaysOffline;

            _timerWasEnabled = ValidationTimerEnabled;
            ValidationTimerEnabled = false;

            // The &= operator still runs every store after a failure, and each call overwrites
            // message. The result is false if any store fails, and message then holds whatever the
            // last call wrote; full success clears it.
            bRet &= StoreLocationValue(offline.ToString(), 1, out storedLocally, out storedPerUser, out message);
            // The timestamp in slot 2 is parsed back with ParseExact in VerifyDatabaseConnection,
            // so the format written here must be one that the format there accepts.
            bRet &= StoreLocationValue(DateTime.Now.ToString(StringTable.GetString(23902), CultureInfo.InvariantCulture), 2, out storedLocally, out storedPerUser, out message);
            bRet &= StoreLocationValue(maxDays.ToString(), 3, out storedLocally, out storedPerUser, out message);
            bRet &= StoreLocationValue(computerId.ToString(), 4, out storedLocally, out storedPerUser, out message);
            bRet &= licenseSettings.License.StoreKeysEx(activationKey, computerKey, out storedLocally, out storedPerUser, out message);

            if (bRet)
                message = string.Empty;
        }
        else
        {
            // Restores the timer state saved when going offline, then writes "False" to slot 1 and
            // empties slots 2 to 4. ReadLocationValue treats an empty slot as absent.
            ValidationTimerEnabled = _timerWasEnabled;

            bRet &= StoreLocationValue(offline.ToString(), 1, out storedLocally, out storedPerUser, out message);
            bRet &= StoreLocationValue(string.Empty, 2, out storedLocally, out storedPerUser, out message);
            bRet &= StoreLocationValue(string.Empty, 3, out storedLocally, out storedPerUser, out message);
            bRet &= StoreLocationValue(string.Empty, 4, out storedLocally, out storedPerUser, out message);

            if (bRet)
                message = string.Empty;
        }
        return bRet;
    }

    /// <summary>
    /// IsOffline and IsOfflineNode both return VerifyDatabaseConnection's result unchanged.
    /// </summary>
    public virtual bool IsOffline(out bool isOffline, out string message)
    {
        return VerifyDatabaseConnection(out isOffline, out message);
    }

    public virtual bool IsOfflineNode(out bool isOffline, out string message)
    {
        return VerifyDatabaseConnection(out isOffline, out message);
    }

    /// <summary>
    /// Returns true only when slot 1 parses as true, slot 2 holds a readable start time and the
    /// offline period has not expired. Example: slot 1 "True", a start time 10 days ago and slot 3
    /// "14" give 4 days left, so the result is true. A slot 1 of "False", an empty slot or a parse
    /// error gives false.
    /// </summary>
    public bool VerifyDatabaseConnection(out bool isOffline, out string message)
    {
        bool bRet = false;
        string value = string.Empty;
        isOffline = false;
        message = string.Empty;

        bool hasValue = ReadLocationValue(out value, 1);
        if (hasValue)
        {
            try
            {
                bRet = bool.Parse(value);
                if (bRet)
                {
                    // isOffline becomes true as soon as the flag reads true, even when the period
                    // later proves expired or slot 2 is unreadable.
                    isOffline = true;
                    if (ReadLocationValue(out value, 2))
                    {
                        try
                        {
                            DateTime offlineDate = DateTime.ParseExact(value, StringTable.GetString(21146), CultureInfo.InvariantCulture);
                            // If slot 3 is empty or not a number, int.Parse throws and the catch
                            // keeps the license's MaxDaysOffline.
                            ReadLocationValue(out value, 3);
                            int maxDays = licenseSettings.License.MaxDaysOffline;
                            try
                            {
                                maxDays = int.Parse(value);
                            }
                            catch
                            {
                            }

                            int daysLeft = 0;
                            bRet = !ComputeExpiryDays(offlineDate, maxDays, out daysLeft, out message);
                            // computerId is reloaded from slot 4 whenever the start time parsed,
                            // whether or not the period expired.
                            ReadLocationValue(out computerId, 4);
                        }
                        catch (System.Exception el)
                        {
                            bRet = false;
                            EventLogger.Log(1, 10, StringTable.GetString(20831), el.Message);
                        }
                    }
                    else
                    {
                        bRet = false;
                    }
                }
            }
            catch (System.Exception el)
            {
                bRet = false;
                EventLogger.Log(1, 5, StringTable.GetString(20831), el.Message);
            }
        }

        if (bRet)
        {
            bool valid = false;
            string error = string.Empty;
            // The validation outcome is discarded; only the offline check decides the return
            // value.
            licenseSettings.TryValidate(computerId, ref valid, ref error);
        }
        return bRet;
    }

    /// <summary>
    /// Returns true when expired; daysLeft is maxDays minus the elapsed days, rounded with decimal
    /// Math.Round, which rounds halves to even. Example: 14 days with 10.6 elapsed gives 3.4, so 3
    /// days are left. With 14.5 elapsed it gives -0.5, which rounds to 0, so the period is expired.
    /// A maxDays of -1 takes the license default. On an exception the period counts as not expired.
    /// </summary>
    protected bool ComputeExpiryDays(DateTime offlineDate, int maxDays, out int daysLeft, out string message)
    {
        bool expired = false;
        daysLeft = -1;
        message = string.Empty;
        try
        {
            if (maxDays == -1)
                maxDays = licenseSettings.License.MaxDaysOffline;

            TimeSpan elapsed = DateTime.Now - offlineDate;
            decimal remaining = (decimal)(maxDays - elapsed.TotalDays);
            daysLeft = (int)Math.Round(remaining);

            expired = daysLeft <= 0;
            if (expired)
                message = string.Format(Resources.OfflineModeExpired, Math.Abs(daysLeft));
            else
                message = string.Format(Resources.OfflineDaysRemaining, daysLeft);
        }
        catch (System.Exception el)
        {
            expired = false;
            EventLogger.Log(1, 20, StringTable.GetString(20587), el.Message);
        }
        return expired;
    }

    /// <summary>
    /// Resets the outputs, then stores the value under a string-table cookie name at the given slot
    /// index.
    /// </summary>
    private bool StoreLocationValue(string value, int index, out bool storedLocally, out bool storedPerUser, out string message)
    {
        QlmLicense license = licenseSettings.License;
        message = string.Empty;
        storedLocally = storedPerUser = false;
        return license.StoreCookie(value, StringTable.GetString(28518), index, out storedLocally, out storedPerUser, out message);
    }

    public virtual bool ReadFloatingLicenseLocation(ref string location)
    {
        return ReadLocationValue(out location, 0);
    }

    /// <summary>
    /// Returns true only for a non-empty value, so a slot written with an empty string reads as
    /// absent.
    /// </summary>
    private bool ReadLocationValue(out string value, int index)
    {
        value = string.Empty;
        QlmLicense license = licenseSettings.License;
        license.ReadCookie(StringTable.GetString(28638), index, out value);
        return value.Length > 0;
    }

    /// <summary>
    /// The four UserData1 members report failure in this class, filling their error or value
    /// outputs from string-table entries.
    /// </summary>
    public virtual bool GetUserData1(out string userData1, out string userData1AllNodes)
    {
        bool bRead = false;
        userData1 = string.Empty;
        userData1AllNodes = StringTable.GetString(28261);
        return bRead;
    }

    public virtual bool SetUserData1(string xmlLocation, out string error)
    {
        bool bWrite = false;
        error = StringTable.GetString(28376);
        return bWrite;
    }

    public virtual bool GetUserData1PerNode(string xmlLocation, out string userData, out string error)
    {
        bool ret = false;
        error = StringTable.GetString(28331);
        userData = string.Empty;
        return ret;
    }

    public virtual bool SetUserData1PerNode(string xmlLocation, string userData, out string error)
    {
        bool bWrite = false;
        error = StringTable.GetString(27933);
        return bWrite;
    }

    #endregion

    #region Settings encrypt/decrypt floating locaiton settings

    /// <summary>
    /// When the license uses Aes, the value goes through EncryptValue.Encrypt with the license's
    /// public key; otherwise it is returned unchanged.
    /// </summary>
    internal string DecryptForStorage(string value)
    {
        string result;
        if (licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
        {
            result = EncryptValue.Encrypt(value, QlmPublicKey.GetPublicKeyFromLicense(licenseSettings.License), Encoding.UTF8);
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// When the license uses Aes, the value goes through DecryptValue.Decrypt with the license's
    /// public key; otherwise it is returned unchanged.
    /// </summary>
    internal string EncryptForStorage(string value)
    {
        string result;
        if (licenseSettings.License.EncryptionAlgorithm == QlmEncryptionAlgorigthm.Aes)
        {
            result = DecryptValue.Decrypt(value, QlmPublicKey.GetPublicKeyFromLicense(licenseSettings.License), Encoding.UTF8);
        }
        else
        {
            result = value;
        }
        return result;
    }

    /// <summary>
    /// Stores settingsPath in slot 0. It throws ArgumentException only when the store reports
    /// success but says the value was stored neither locally nor per user; a failed store returns
    /// without error.
    /// </summary>
    protected void EnsureSettingsLoaded()
    {
        bool storedLocally = false;
        bool storedPerUser = false;
        string message = null;
        if (StoreFloatingLicenseLocation(settingsPath, out storedLocally, out storedPerUser, out message))
        {
            if (!storedLocally && !storedPerUser)
            {
                throw new ArgumentException(string.Format(Resources.SettingsNotStored, settingsPath, message));
            }
        }
    }

    #endregion

    /// <summary>
    /// Reports no validation in this class: it returns false with -1 for the hours and demo outputs
    /// and an empty message.
    /// </summary>
    public virtual bool ValidateLicense(out int iHoursToExpire, out int isDemo, out string finalErrorMessage)
    {
        bool result = false;
        iHoursToExpire = -1;
        isDemo = -1;
        finalErrorMessage = string.Empty;
        return result;
    }

    #endregion
}
