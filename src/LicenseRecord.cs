[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public class LicenseRecord {
    
    private string warningMessageField;
    
    private string errorMessageField;
    
    private string infoMessageField;
    
    private string activationKeyField;
    
    private string computerKeyField;
    
    private System.DateTime expiryDateField;
    
    private System.DateTime installDateField;
    
    private System.DateTime uninstallDateField;
    
    private System.DateTime lastAccessedDateField;
    
    private string swVersionField;
    
    private string osVersionField;
    
    private string computerNameField;
    
    private string computerIDField;
    
    private bool trialField;
    
    private string productNameField;
    
    private int majorVersionField;
    
    private int minorVersionField;
    
    private string customData1Field;
    
    private string customData2Field;
    
    private string customData3Field;
    
    private string installIDField;
    
    private int idleDaysField;
    
    private int daysInstalledField;
    
    private int daysUsedField;

    private LicenseResponse licenseInfoField;

    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string WarningMessage {
        get {
            return this.warningMessageField;
        }
        set {
            this.warningMessageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string ErrorMessage {
        get {
            return this.errorMessageField;
        }
        set {
            this.errorMessageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string InfoMessage {
        get {
            return this.infoMessageField;
        }
        set {
            this.infoMessageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string ActivationKey {
        get {
            return this.activationKeyField;
        }
        set {
            this.activationKeyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string ComputerKey {
        get {
            return this.computerKeyField;
        }
        set {
            this.computerKeyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public System.DateTime ExpiryDate {
        get {
            return this.expiryDateField;
        }
        set {
            this.expiryDateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public System.DateTime InstallDate {
        get {
            return this.installDateField;
        }
        set {
            this.installDateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public System.DateTime UninstallDate {
        get {
            return this.uninstallDateField;
        }
        set {
            this.uninstallDateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=8)]
    public System.DateTime LastAccessedDate {
        get {
            return this.lastAccessedDateField;
        }
        set {
            this.lastAccessedDateField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=9)]
    public string SwVersion {
        get {
            return this.swVersionField;
        }
        set {
            this.swVersionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=10)]
    public string OsVersion {
        get {
            return this.osVersionField;
        }
        set {
            this.osVersionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=11)]
    public string ComputerName {
        get {
            return this.computerNameField;
        }
        set {
            this.computerNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=12)]
    public string ComputerID {
        get {
            return this.computerIDField;
        }
        set {
            this.computerIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=13)]
    public bool Trial {
        get {
            return this.trialField;
        }
        set {
            this.trialField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=14)]
    public string ProductName {
        get {
            return this.productNameField;
        }
        set {
            this.productNameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=15)]
    public int MajorVersion {
        get {
            return this.majorVersionField;
        }
        set {
            this.majorVersionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=16)]
    public int MinorVersion {
        get {
            return this.minorVersionField;
        }
        set {
            this.minorVersionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=17)]
    public string CustomData1 {
        get {
            return this.customData1Field;
        }
        set {
            this.customData1Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=18)]
    public string CustomData2 {
        get {
            return this.customData2Field;
        }
        set {
            this.customData2Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=19)]
    public string CustomData3 {
        get {
            return this.customData3Field;
        }
        set {
            this.customData3Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=20)]
    public string InstallID {
        get {
            return this.installIDField;
        }
        set {
            this.installIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=21)]
    public int IdleDays {
        get {
            return this.idleDaysField;
        }
        set {
            this.idleDaysField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=22)]
    public int DaysInstalled {
        get {
            return this.daysInstalledField;
        }
        set {
            this.daysInstalledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=23)]
    public int DaysUsed {
        get {
            return this.daysUsedField;
        }
        set {
            this.daysUsedField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=24)]
    public LicenseResponse LicenseInfo {
        get {
            return this.licenseInfoField;
        }
        set {
            this.licenseInfoField = value;
        }
    }

    public LicenseRecord() {
    }
}
