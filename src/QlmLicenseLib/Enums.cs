// The licence type the library reads from a key's first character is the engine's own
// IsLicenseNet.ELicenseType, so the name is joined to it for every file.
global using ELicenseType = IsLicenseNet.ELicenseType;

namespace QlmLicenseLib
{
    /// <summary>
    /// Error codes a licence server reports. Servers send the code as a number, so NoError is 0;
    /// the other numbers follow the order of this list.
    /// </summary>
    public enum EServerErrorCode
    {
        NoError = 0,
        UnknownError,
        Exception,
        Qlm_License_Error,
        ConnectionToServer_Error,
        ConnectionToServer_Failed,
        ConnectionToServer_MaxDaysOfflineExceeded,
        ConnectionToServer_TimeDifferenceExceedsThreshold,
        License_NotFound,
        License_NotValid,
        License_Expired,
        License_Illegal,
        License_Revoked,
        License_NoProduct,
        License_MissingArgument,
        License_ComputerKeyMismatch,
        License_NotActivatedOnServer,
        License_Release_NotActivated,
        RequestBlocked_ComputerIDRestriction,
        RequestBlocked_IpRestriction,
        RequestBlocked_CountryRestriction,
        RequestBlocked_OperationDisabled,
    }

    /// <summary>
    /// What a licence is bound to; stored and read back by name.
    /// </summary>
    public enum ELicenseBinding
    {
        None = 0,
        UserDefined,
        ComputerName,
        MacAddress,
        VolumeSerialNumber,
        MotherBoardSerialNumber,
        SystemManagementBiosUuid,
        LoggedInUser,
        ActiveDirectoryComputerDomain,
        ActiveDirectoryAppDomain,
        USBKey,
        DockerContainer,
        PerFeature,
        QlmUniqueSystemIdentifier1,
        QlmUniqueSystemIdentifier2,
    }

    /// <summary>
    /// Parts of the combined computer identifier, tested bit by bit; All sets every bit.
    /// </summary>
    [System.Flags]
    public enum ECombinedLicenseBinding
    {
        ComputerName = 1,
        FirstMACAddress = 2,
        FirstVolumeSerialNumber = 4,
        MotherboardSerialNumber = 8,
        BIOSSerialNumber = 16,
        ComputerSystemSerialNumber = 32,
        SystemEnclosureSerialNumber = 64,
        BiosUuid = 128,
        DockerContainer = 256,
        All = 1023,
    }

    /// <summary>
    /// Licence models; read back by name from server replies, and cast by number to and from the
    /// service's LicenseModelCode, which keeps the same order.
    /// </summary>
    public enum ELicenseModel
    {
        none = 0,
        trial,
        permanent,
        subscription,
        trial_floating,
        permanent_floating,
        subscription_floating,
        trial_cloud,
        permanent_cloud,
        subscription_cloud,
    }

    public enum ELicenseStatus
    {
        EKeyNotSet = 0,
        EKeyInvalid,
        eLicenseStatus_NotSet,
        eLicenseStatus_LicenseIsForAnotherComputer,
        eLicenseStatus_LicenseVersionIsInvalid,
        eLicenseStatus_LicenseHasBeenRevoked,
        eLicenseStatus_LicenseIsExpiredOrHasReachedMaximumVersionNumber,
        eLicenseStatus_LicenseHasReachedActivationLimit,
    }

    public enum ReturnStatus
    {
        NotSet = 0,
        Success,
        Warning,
        Error,
        Illegal,
    }

    /// <summary>
    /// Where keys are stored; read back by name from the settings file.
    /// </summary>
    public enum EStoreKeysTo
    {
        EFile = 0,
        EFileCommonData,
        ERegistry,
        WindowsRegistry,
    }

    /// <summary>
    /// Per-user and per-machine storage, tested as bits and read back by name.
    /// </summary>
    [System.Flags]
    public enum EStoreKeysOptions
    {
        EStoreKeysPerUser = 1,
        EStoreKeysPerMachine = 2,
    }

    public enum EOfflinePeriodExceededAction
    {
        DoNothing = 0,
        FireEvent,
        ThrowException,
        ExitApp,
    }

    public enum QlmEncryptionAlgorigthm
    {
        None = 0,
        QlmEncryptionTripleDES,
        QlmEncryptionAESCrypto,
        Aes,
    }

    public enum FloatingDbType
    {
        DbXml = 0,
        DbMsAccess,
        DbMsAccess32,
        DbMsAccess64,
        DbSql,
    }

    /// <summary>
    /// Kind of computer; read back by name.
    /// </summary>
    public enum EComputerType
    {
        None = 0,
        Physical,
        Virtual,
        Desktop,
    }

    public enum ELicenseEngineLibrary
    {
        DotNet = 0,
        IsLicense,
    }

    public enum EAttribute
    {
        Attributes1 = 0,
        Attributes2,
        LicRegistryDataServerSynced,
        ServerPollInterval,
        ServerRequestCode,
        ServiceCode,
        WebHookKey,
        WebToolCode,
        DALeaseNextHBLeaseTime,
        DALeaseNextHBLeases,
    }

    public enum EQlmLocalizeString
    {
        LID_Missing_ComputerID_parameter = 0,
        LID_Missing_ComputerKey_parameter,
        LID_GetActivationLogLicenseInfo_SoapException,
        LID_GetMaintenancePlanRenewalDate_SoapException,
        LID_GetMaintenancePlanRenewalDateByComputerKey_SoapException,
        LID_SetMaintenancePlanRenewalDate_SoapException,
        LID_RenewMaintenancePlan_SoapException,
        LID_RenewSubscriptionEx_SoapException,
        LID_IsIllegalComputer_SoapException,
    }

    public enum EErrorLevel
    {
        Release = 0,
        LDNotFound,
        TransactionDateNotFound,
        TransactionDateExc,
        EffEndDateExc,
        GetResultException,
    }

    public enum EProductPropertyOperation
    {
        None = 0,
        Replace,
        Increment,
        Decrement,
    }

    public enum EProductPropertyEnforce
    {
        None = 0,
    }

    /// <summary>
    /// Event log entry types; the numbers are those of the event log (1 error, 4 information).
    /// </summary>
    public enum EEventLogEntryType
    {
        Error = 1,
        Information = 4,
    }

    public enum EWebAuthentication
    {
        EForms = 0,
    }

    public enum EVersionPath
    {
        EV30 = 0,
    }

    public enum EOrderStatus
    {
        ENone = 0,
    }

    /// <summary>
    /// Order status under its names without the E prefix; the values match EOrderStatus.
    /// </summary>
    public enum OrderStatus
    {
        None = 0,
    }

    public enum ELicenseEvent
    {
        license_none = 0,
    }

    public enum EErrorLocation
    {
        QlmSoapClient = 0,
    }

    /// <summary>
    /// Customer event kept with a customer record (QlmCustomerInfo.CustomerEvent).
    /// </summary>
    public enum ECustomerEvent
    {
        customer_none = 0,
    }

    /// <summary>
    /// Identity provider whose access token authorizes an activation.
    /// </summary>
    public enum EAuthProvider
    {
    }

    /// <summary>
    /// Repair to make on a licence; sent to the server as a number.
    /// </summary>
    public enum ERepairOptions
    {
    }

    /// <summary>
    /// Result of a cloud floating licence check.
    /// </summary>
    public enum LicenseErrorKind
    {
        Success = 0,
        StatusSuccess,
        LicenseLost,
        LicenseLostGoingOnline,
        LicenseLostAfterOnlineTest,
        TimeBackwards,
        TimeOfflineExceeded,
    }

    /// <summary>
    /// Type of an event logged on the license server; the values match LogSeverity.
    /// </summary>
    public enum QlmEventType
    {
        Information,
        Warning,
        Error,
    }

    /// <summary>
    /// Flags selecting the extra information GetLicenseInfoEx asks for.
    /// </summary>
    public enum LicenseMode
    {
    }

    /// <summary>
    /// Error codes of the replies the library makes itself for failed requests.
    /// </summary>
    public enum eQlmErrorCodes
    {
        qeWebExceptionOccured = EServerErrorCode.ConnectionToServer_Failed,
    }
}
