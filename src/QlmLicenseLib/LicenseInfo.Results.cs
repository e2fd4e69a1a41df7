using System;
using System.Collections.Generic;

namespace QlmLicenseLib
{
    /// <summary>
    /// The values of a license server reply (QlmLicenseResult) that QlmLicense.ParseResults copies
    /// onto the licence information. They are kept in fields, so the licence information's xml and
    /// json forms stay as they were.
    /// </summary>
    public partial class LicenseInfo
    {
        private string keyJsonString;
        private string productGuid;
        private string statusText;
        private string statusInt;
        private string statusLabel;
        private string statusMessage;
        private Guid serverGuid;
        private bool defaultServerGuid;
        private string recipient;
        private int companyId;
        private string userPurchaseId;
        private List<MachineUidMapping> machineUIdMappings;
        private string activatedMachineUId;
        private string altPlainLine;
        private DateTime endDate;
        private string licenseTypeName;
        private LicenseDefinition licenseDefinition;
        private string sendMeAtWorkValue;
        private string sendMeIntervalValue;
        private DateTime transactionDate;
        private DateTime effectiveEndDate;
        private string replaceWith;
        private string returnsUrl;
        private string retrialsUrl;
        private string upgradeUrl;
        private string purchaseUrl;
        private string renewUrl;
        private string hotfixesXmlData;
        private string updatesXmlData;
        private int clientErrorCode;
        private long revokeAttributes;
        private long serverOfflineOk;
        private readonly Dictionary<EAttribute, long> attributes = new Dictionary<EAttribute, long>();

        public void SetKeyJsonString(string value) { keyJsonString = value; }
        public void SetWarningMessage(string value) { WarningMessage = value; }
        public void SetProductGUID(string value) { productGuid = value; }
        public void SetStatus(string value) { statusLabel = value; }
        public void SetStatus_int(string value) { statusInt = value; }
        public void SetStatusText(string value) { statusText = value; }
        public void SetStatusMessage(string value) { statusMessage = value; }
        public void SetErrorText(string value) { ErrorMessage = value; }

        /// <summary>
        /// Text that is not a whole number leaves the version as it was.
        /// </summary>
        public void SetProductMajorVersion(string value)
        {
            int version;
            if (int.TryParse(value, out version))
                MajorVersion = version;
        }

        public void SetProductMinorVersion(string value)
        {
            int version;
            if (int.TryParse(value, out version))
                MinorVersion = version;
        }

        public void SetServerGuid(Guid value) { serverGuid = value; defaultServerGuid = false; }

        /// <summary>
        /// Marks the server guid as the default one, for a reply whose guid is empty or not a guid.
        /// </summary>
        public void SetServerGuid(bool useDefault) { serverGuid = Guid.Empty; defaultServerGuid = useDefault; }

        public void SetEmail(string value) { Email = value; }
        public string GetEmail() { return Email; }
        public void SetRecipient(string value) { recipient = value; }
        public string GetRecipient() { return recipient; }
        public void SetCompanyId(int value) { companyId = value; }
        public void SetUserPurchaseId(string value) { userPurchaseId = value; }
        public string GetUserPurchaseId() { return userPurchaseId; }
        public void SetActivatedMachine(string value) { ComputerName = value; }
        public void SetMachineUIdMappings(List<MachineUidMapping> value) { machineUIdMappings = value; }
        public void SetActivatedMachineUId(string value) { activatedMachineUId = value; }
        public void SetAltPlainLine(string value) { altPlainLine = value; }
        public void SetActivationDate(DateTime value) { ActivationDate = value; }
        public void SetEndDate(DateTime value) { endDate = value; }
        public void SetLicenseType(string value) { licenseTypeName = value; }

        /// <summary>
        /// The server error code (ServerErrorCode), the reply's licenseType and its Status_int as a
        /// number (-1 when the reply gave none).
        /// </summary>
        public EServerErrorCode ErrorCode { get { return ServerErrorCode; } }
        public string LicenseType { get { return licenseTypeName; } }
        public int LicenseState { get { int state; return int.TryParse(statusInt, out state) ? state : -1; } }
        public void SetLicenseModel(ELicenseModel value) { LicenseModel = value; }
        public void SetLicenseDefinition(LicenseDefinition value) { licenseDefinition = value; }
        public void sendMeAtWork(string value) { sendMeAtWorkValue = value; }
        public void sendMeInterval(string value) { sendMeIntervalValue = value; }
        public void SetTransactionDate(DateTime value) { transactionDate = value; }
        public void SetEffectiveEndDate(DateTime value) { effectiveEndDate = value; }
        public void SetReplaceWith(string value) { replaceWith = value; }
        public void SetReturnsUrl(string value) { returnsUrl = value; }
        public void SetRetrialsUrl(string value) { retrialsUrl = value; }
        public void SetUpgradeUrl(string value) { upgradeUrl = value; }
        public void SetPurchaseUrl(string value) { purchaseUrl = value; }
        public void SetRenewUrl(string value) { renewUrl = value; }
        public void SetHotfixesXmlData(string value) { hotfixesXmlData = value; }
        public void SetUpdatesXmlData(string value) { updatesXmlData = value; }
        public void SetClientErrorCode(int value) { clientErrorCode = value; }
        public void SetRevokeAttributes(long value) { revokeAttributes = value; }
        public void SetServerOfflineOk(long value) { serverOfflineOk = value; }
        public void SetAttribute(EAttribute attribute, long value) { attributes[attribute] = value; }

        /// <summary>
        /// Clears what a reply sets, so a value missing from the next reply is not kept from this
        /// one; the status starts as Success until the reply reports otherwise.
        /// </summary>
        internal void ClearReplyFields()
        {
            Status = ReturnStatus.Success;
            ErrorMessage = string.Empty;
            WarningMessage = string.Empty;
            ServerErrorCode = EServerErrorCode.NoError;
            keyJsonString = productGuid = statusText = statusInt = statusLabel = statusMessage = null;
            serverGuid = Guid.Empty;
            defaultServerGuid = false;
            recipient = userPurchaseId = activatedMachineUId = altPlainLine = licenseTypeName = null;
            companyId = 0;
            machineUIdMappings = null;
            endDate = transactionDate = effectiveEndDate = DateTime.MinValue;
            licenseDefinition = null;
            sendMeAtWorkValue = sendMeIntervalValue = replaceWith = returnsUrl = retrialsUrl = upgradeUrl = purchaseUrl = renewUrl = null;
            hotfixesXmlData = updatesXmlData = null;
            clientErrorCode = 0;
            revokeAttributes = serverOfflineOk = 0;
            attributes.Clear();
        }
    }

    /// <summary>
    /// One entry of a reply's macAddress list: the machine the activation is tied to.
    /// </summary>
    public class MachineUidMapping
    {
        public string MachineUId { get; set; }
    }

    /// <summary>
    /// The licence definition a reply may carry, found by its element name anywhere in the reply.
    /// </summary>
    public class LicenseDefinition
    {
        public const string LICENSE_DEFINITION = "LicenseDefinition";
    }

    /// <summary>
    /// Element names of a reply's payload.
    /// </summary>
    public static class PAYLOAD
    {
        public const string TRANSACTION_DATE = "TransactionDate";
    }
}
