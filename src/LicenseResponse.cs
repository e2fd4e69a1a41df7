#pragma warning disable 1591

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public class LicenseResponse {
    
    private string errorField;
    
    private string warningField;
    
    private string resultField;
    
    private string avkeyField;
    
    private string computerKeyField;
    
    private string registeredComputerNameField;
    
    private string registeredComputerKeyField;
    
    private string registeredComputerIDField;
    
    private string userFullNameField;
    
    private string userCompanyField;
    
    private string countryField;
    
    private string affiliateIDField;
    
    private string userEmailField;
    
    private string latestVersionField;
    
    private string eligibleVersionField;
    
    private string latestVersionUrlField;
    
    private string latestVersionNotesField;
    
    private ActivationStatus statusField;
    
    private int licenseStatusField;
    
    private int durationField;
    
    private string vendorIDField;
    
    private bool usesAdminEncryptionField;
    
    private string floatingLicenseLocationField;
    
    private int licenseIDField;
    
    private string featuresField;
    
    private string orderIDField;
    
    private string receiptIDField;
    
    private string subscriptionIDField;
    
    private LicenseModelCode licenseModelField;
    
    private int productIDField;
    
    private int majorVersionField;
    
    private int minorVersionField;
    
    private int numLicensesField;
    
    private int floatingSeatsField;
    
    private string authorizationCodeField;
    
    private LicenseEventType licenseEventField;
    
    private string userDataField;
    
    private ComputerClass computerTypeField;
    
    private string newFeaturesField;
    
    private int newFloatingSeatsField;
    
    private string computerIDField;
    
    private string computerNameField;
    
    private OrderState orderStatusField;
    
    private string commentField;
    
    private string legacyKeyField;
    
    private bool genericLicenseField;
    
    private int availableLicensesField;
    
    private bool disabledField;
    
    private int activationCountField;
    
    private string productPropertiesField;
    
    private string bundleIDField;
    
    private string productNameField;
    
    private int maxReleaseCountField;
    
    private int maxReleasePeriodInDaysField;
    
    private int organizationIDField;
    
    private string userOrganizationNameField;
    
    private string userAccountPwdField;
    
    private int userIDField;
    
    private int nonInstalledOrdersCountField;
    
    private string clientVersionField;
    
    private string ip_addressField;
    
    private int remainingDeactivationsField;
    
    private bool enableMaintenancePlanField;
    
    private string emailDistributionListField;
    
    private string serverDateField;
    
    private string expiryDateField;
    
    private string releaseDateField;
    
    private string activationDateField;
    
    private string maintenanceRenewalDateField;
    
    private int errorCodeField;
    
    private int resultCodeField;
    
    private string newExpiryDateField;
    
    private string orderDateField;
    
    private string offlineExpiryDateField;
    
    private string lastAccessedDateField;
    
    private string serverVersionField;
    
    private string keysField;
    
    private string pckeyField;
    
    private string activationEmailField;
    
    private string activationFullNameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string warning {
        get {
            return this.warningField;
        }
        set {
            this.warningField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string error {
        get {
            return this.errorField;
        }
        set {
            this.errorField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string avkey {
        get {
            return this.avkeyField;
        }
        set {
            this.avkeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string computerKey {
        get {
            return this.computerKeyField;
        }
        set {
            this.computerKeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public string registeredComputerName {
        get {
            return this.registeredComputerNameField;
        }
        set {
            this.registeredComputerNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public string registeredComputerKey {
        get {
            return this.registeredComputerKeyField;
        }
        set {
            this.registeredComputerKeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public string registeredComputerID {
        get {
            return this.registeredComputerIDField;
        }
        set {
            this.registeredComputerIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=8)]
    public string userFullName {
        get {
            return this.userFullNameField;
        }
        set {
            this.userFullNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=9)]
    public string userCompany {
        get {
            return this.userCompanyField;
        }
        set {
            this.userCompanyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=10)]
    public string country {
        get {
            return this.countryField;
        }
        set {
            this.countryField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=11)]
    public string affiliateID {
        get {
            return this.affiliateIDField;
        }
        set {
            this.affiliateIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=12)]
    public string userEmail {
        get {
            return this.userEmailField;
        }
        set {
            this.userEmailField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=13)]
    public string latestVersion {
        get {
            return this.latestVersionField;
        }
        set {
            this.latestVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=14)]
    public string eligibleVersion {
        get {
            return this.eligibleVersionField;
        }
        set {
            this.eligibleVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=15)]
    public string latestVersionUrl {
        get {
            return this.latestVersionUrlField;
        }
        set {
            this.latestVersionUrlField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=16)]
    public string latestVersionNotes {
        get {
            return this.latestVersionNotesField;
        }
        set {
            this.latestVersionNotesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=17)]
    public ActivationStatus status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=18)]
    public int licenseStatus {
        get {
            return this.licenseStatusField;
        }
        set {
            this.licenseStatusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=19)]
    public int duration {
        get {
            return this.durationField;
        }
        set {
            this.durationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=20)]
    public string vendorID {
        get {
            return this.vendorIDField;
        }
        set {
            this.vendorIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=21)]
    public bool usesAdminEncryption {
        get {
            return this.usesAdminEncryptionField;
        }
        set {
            this.usesAdminEncryptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=22)]
    public string floatingLicenseLocation {
        get {
            return this.floatingLicenseLocationField;
        }
        set {
            this.floatingLicenseLocationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=23)]
    public int licenseID {
        get {
            return this.licenseIDField;
        }
        set {
            this.licenseIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=24)]
    public string features {
        get {
            return this.featuresField;
        }
        set {
            this.featuresField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=25)]
    public string orderID {
        get {
            return this.orderIDField;
        }
        set {
            this.orderIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=26)]
    public string receiptID {
        get {
            return this.receiptIDField;
        }
        set {
            this.receiptIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=27)]
    public string subscriptionID {
        get {
            return this.subscriptionIDField;
        }
        set {
            this.subscriptionIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=28)]
    public LicenseModelCode licenseModel {
        get {
            return this.licenseModelField;
        }
        set {
            this.licenseModelField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=29)]
    public int productID {
        get {
            return this.productIDField;
        }
        set {
            this.productIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=30)]
    public int majorVersion {
        get {
            return this.majorVersionField;
        }
        set {
            this.majorVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=31)]
    public int minorVersion {
        get {
            return this.minorVersionField;
        }
        set {
            this.minorVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=32)]
    public int numLicenses {
        get {
            return this.numLicensesField;
        }
        set {
            this.numLicensesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=33)]
    public int floatingSeats {
        get {
            return this.floatingSeatsField;
        }
        set {
            this.floatingSeatsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=34)]
    public string authorizationCode {
        get {
            return this.authorizationCodeField;
        }
        set {
            this.authorizationCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=35)]
    public LicenseEventType licenseEvent {
        get {
            return this.licenseEventField;
        }
        set {
            this.licenseEventField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=36)]
    public string userData {
        get {
            return this.userDataField;
        }
        set {
            this.userDataField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=37)]
    public ComputerClass computerType {
        get {
            return this.computerTypeField;
        }
        set {
            this.computerTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=38)]
    public string newFeatures {
        get {
            return this.newFeaturesField;
        }
        set {
            this.newFeaturesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=39)]
    public int newFloatingSeats {
        get {
            return this.newFloatingSeatsField;
        }
        set {
            this.newFloatingSeatsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=40)]
    public string computerID {
        get {
            return this.computerIDField;
        }
        set {
            this.computerIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=41)]
    public string computerName {
        get {
            return this.computerNameField;
        }
        set {
            this.computerNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=42)]
    public OrderState orderStatus {
        get {
            return this.orderStatusField;
        }
        set {
            this.orderStatusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=43)]
    public string comment {
        get {
            return this.commentField;
        }
        set {
            this.commentField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=44)]
    public string legacyKey {
        get {
            return this.legacyKeyField;
        }
        set {
            this.legacyKeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=45)]
    public bool genericLicense {
        get {
            return this.genericLicenseField;
        }
        set {
            this.genericLicenseField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=46)]
    public int availableLicenses {
        get {
            return this.availableLicensesField;
        }
        set {
            this.availableLicensesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=47)]
    public bool disabled {
        get {
            return this.disabledField;
        }
        set {
            this.disabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=48)]
    public int activationCount {
        get {
            return this.activationCountField;
        }
        set {
            this.activationCountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=49)]
    public string productProperties {
        get {
            return this.productPropertiesField;
        }
        set {
            this.productPropertiesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=50)]
    public string bundleID {
        get {
            return this.bundleIDField;
        }
        set {
            this.bundleIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=51)]
    public string productName {
        get {
            return this.productNameField;
        }
        set {
            this.productNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=52)]
    public int maxReleaseCount {
        get {
            return this.maxReleaseCountField;
        }
        set {
            this.maxReleaseCountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=53)]
    public int maxReleasePeriodInDays {
        get {
            return this.maxReleasePeriodInDaysField;
        }
        set {
            this.maxReleasePeriodInDaysField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=54)]
    public int organizationID {
        get {
            return this.organizationIDField;
        }
        set {
            this.organizationIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=55)]
    public string userOrganizationName {
        get {
            return this.userOrganizationNameField;
        }
        set {
            this.userOrganizationNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=56)]
    public string userAccountPwd {
        get {
            return this.userAccountPwdField;
        }
        set {
            this.userAccountPwdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=57)]
    public int userID {
        get {
            return this.userIDField;
        }
        set {
            this.userIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=58)]
    public int nonInstalledOrdersCount {
        get {
            return this.nonInstalledOrdersCountField;
        }
        set {
            this.nonInstalledOrdersCountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=59)]
    public string clientVersion {
        get {
            return this.clientVersionField;
        }
        set {
            this.clientVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=60)]
    public string ip_address {
        get {
            return this.ip_addressField;
        }
        set {
            this.ip_addressField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=61)]
    public int remainingDeactivations {
        get {
            return this.remainingDeactivationsField;
        }
        set {
            this.remainingDeactivationsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=62)]
    public bool enableMaintenancePlan {
        get {
            return this.enableMaintenancePlanField;
        }
        set {
            this.enableMaintenancePlanField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=63)]
    public string emailDistributionList {
        get {
            return this.emailDistributionListField;
        }
        set {
            this.emailDistributionListField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=64)]
    public string serverDate {
        get {
            return this.serverDateField;
        }
        set {
            this.serverDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=65)]
    public string expiryDate {
        get {
            return this.expiryDateField;
        }
        set {
            this.expiryDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=66)]
    public string releaseDate {
        get {
            return this.releaseDateField;
        }
        set {
            this.releaseDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=67)]
    public string activationDate {
        get {
            return this.activationDateField;
        }
        set {
            this.activationDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=68)]
    public string maintenanceRenewalDate {
        get {
            return this.maintenanceRenewalDateField;
        }
        set {
            this.maintenanceRenewalDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=69)]
    public int errorCode {
        get {
            return this.errorCodeField;
        }
        set {
            this.errorCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=70)]
    public int resultCode {
        get {
            return this.resultCodeField;
        }
        set {
            this.resultCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=71)]
    public string newExpiryDate {
        get {
            return this.newExpiryDateField;
        }
        set {
            this.newExpiryDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=72)]
    public string orderDate {
        get {
            return this.orderDateField;
        }
        set {
            this.orderDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=73)]
    public string offlineExpiryDate {
        get {
            return this.offlineExpiryDateField;
        }
        set {
            this.offlineExpiryDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=74)]
    public string lastAccessedDate {
        get {
            return this.lastAccessedDateField;
        }
        set {
            this.lastAccessedDateField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=75)]
    public string serverVersion {
        get {
            return this.serverVersionField;
        }
        set {
            this.serverVersionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=76)]
    public string keys {
        get {
            return this.keysField;
        }
        set {
            this.keysField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=77)]
    public string pckey {
        get {
            return this.pckeyField;
        }
        set {
            this.pckeyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=78)]
    public string ActivationEmail {
        get {
            return this.activationEmailField;
        }
        set {
            this.activationEmailField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=79)]
    public string ActivationFullName {
        get {
            return this.activationFullNameField;
        }
        set {
            this.activationFullNameField = value;
        }
    }
}

#pragma warning restore 1591
