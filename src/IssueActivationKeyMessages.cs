using System;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int LicenseCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public int TrialDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public int ValidityDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public int ProductType;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public int EditionCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public bool IsOffline;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public bool IsTrial;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public bool AutoRenew;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public string CustomerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public int[] ModuleIds;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=12)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=13)]
    public string Company;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=14)]
    public System.DateTime ExpiryDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=15)]
    public int Priority;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=16)]
    public string Notes;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=17)]
    public int Flags;
    
    public IssueActivationKeyExRequest() {
    }
    
    public IssueActivationKeyExRequest(LoginSettings header, string activationKey, int licenseCount, int seatCount, int trialDays, int validityDays, int productType, int editionCode, bool isOffline, bool isTrial, bool autoRenew, string customerName, int[] moduleIds, string email, string company, System.DateTime expiryDate, int priority, string notes, int flags) {
        this.Header = header;
        this.ActivationKey = activationKey;
        this.LicenseCount = licenseCount;
        this.SeatCount = seatCount;
        this.TrialDays = trialDays;
        this.ValidityDays = validityDays;
        this.ProductType = productType;
        this.EditionCode = editionCode;
        this.IsOffline = isOffline;
        this.IsTrial = isTrial;
        this.AutoRenew = autoRenew;
        this.CustomerName = customerName;
        this.ModuleIds = moduleIds;
        this.Email = email;
        this.Company = company;
        this.ExpiryDate = expiryDate;
        this.Priority = priority;
        this.Notes = notes;
        this.Flags = flags;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyExResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKeyResult;
    
    public IssueActivationKeyExResponse() {
    }
    
    public IssueActivationKeyExResponse(string activationKeyResult) {
        this.ActivationKeyResult = activationKeyResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx2", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int SeatLimit;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public int UserLimit;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public int RenewalDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public int GraceDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public int ProductCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public int ModuleLevel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public bool IsLicensed;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public bool IsEvaluation;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public bool AllowTransfer;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public string CustomerCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public int[] FeatureIds;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=12)]
    public string ContactName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=13)]
    public string ContactCompany;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=14)]
    public System.DateTime IssuedOn;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=15)]
    public int Revision;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=16)]
    public string Remarks;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=17)]
    public int Tier;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=18)]
    public string Reference;
    
    public IssueActivationKeyEx2Request() {
    }
    
    public IssueActivationKeyEx2Request(LoginSettings header, string activationKey, int seatLimit, int userLimit, int renewalDays, int graceDays, int productCode, int moduleLevel, bool isLicensed, bool isEvaluation, bool allowTransfer, string customerCode, int[] featureIds, string contactName, string contactCompany, System.DateTime issuedOn, int revision, string remarks, int tier, string reference) {
        this.Header = header;
        this.ActivationKey = activationKey;
        this.SeatLimit = seatLimit;
        this.UserLimit = userLimit;
        this.RenewalDays = renewalDays;
        this.GraceDays = graceDays;
        this.ProductCode = productCode;
        this.ModuleLevel = moduleLevel;
        this.IsLicensed = isLicensed;
        this.IsEvaluation = isEvaluation;
        this.AllowTransfer = allowTransfer;
        this.CustomerCode = customerCode;
        this.FeatureIds = featureIds;
        this.ContactName = contactName;
        this.ContactCompany = contactCompany;
        this.IssuedOn = issuedOn;
        this.Revision = revision;
        this.Remarks = remarks;
        this.Tier = tier;
        this.Reference = reference;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx2Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKeyResult;
    
    public IssueActivationKeyEx2Response() {
    }
    
    public IssueActivationKeyEx2Response(string activationKeyResult) {
        this.ActivationKeyResult = activationKeyResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx3", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx3Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int SeatLimit;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public int UserLimit;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public int RenewalDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public int GraceDays;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public int ProductCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public int ModuleLevel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public bool IsLicensed;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public bool IsEvaluation;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public bool AllowTransfer;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public string CustomerCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public int[] FeatureIds;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=12)]
    public string ContactName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=13)]
    public string ContactCompany;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=14)]
    public System.DateTime IssuedOn;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=15)]
    public int Revision;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=16)]
    public string Remarks;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=17)]
    public int Tier;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=18)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=19)]
    public int Channel;
    
    public IssueActivationKeyEx3Request() {
    }
    
    public IssueActivationKeyEx3Request(LoginSettings header, string activationKey, int seatLimit, int userLimit, int renewalDays, int graceDays, int productCode, int moduleLevel, bool isLicensed, bool isEvaluation, bool allowTransfer, string customerCode, int[] featureIds, string contactName, string contactCompany, System.DateTime issuedOn, int revision, string remarks, int tier, string reference, int channel) {
        this.Header = header;
        this.ActivationKey = activationKey;
        this.SeatLimit = seatLimit;
        this.UserLimit = userLimit;
        this.RenewalDays = renewalDays;
        this.GraceDays = graceDays;
        this.ProductCode = productCode;
        this.ModuleLevel = moduleLevel;
        this.IsLicensed = isLicensed;
        this.IsEvaluation = isEvaluation;
        this.AllowTransfer = allowTransfer;
        this.CustomerCode = customerCode;
        this.FeatureIds = featureIds;
        this.ContactName = contactName;
        this.ContactCompany = contactCompany;
        this.IssuedOn = issuedOn;
        this.Revision = revision;
        this.Remarks = remarks;
        this.Tier = tier;
        this.Reference = reference;
        this.Channel = channel;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx3Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx3Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ActivationKeyResult;
    
    public IssueActivationKeyEx3Response() {
    }
    
    public IssueActivationKeyEx3Response(string activationKeyResult) {
        this.ActivationKeyResult = activationKeyResult;
    }
}
