[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddOrganizationResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class AddOrganizationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string AddOrganizationResult;
    
    public AddOrganizationResponse() {
    }
    
    public AddOrganizationResponse(string addOrganizationResult) {
        this.AddOrganizationResult = addOrganizationResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganization", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdateOrganizationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public OrganizationProfile Organization;
    
    public UpdateOrganizationRequest() {
    }
    
    public UpdateOrganizationRequest(LoginSettings authHeader, OrganizationProfile organization) {
        this.AuthHeader = authHeader;
        this.Organization = organization;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganizationResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdateOrganizationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string UpdateOrganizationResult;
    
    public UpdateOrganizationResponse() {
    }
    
    public UpdateOrganizationResponse(string updateOrganizationResult) {
        this.UpdateOrganizationResult = updateOrganizationResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteOrganization", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class DeleteOrganizationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public OrganizationProfile Organization;
    
    public DeleteOrganizationRequest() {
    }
    
    public DeleteOrganizationRequest(LoginSettings authHeader, OrganizationProfile organization) {
        this.AuthHeader = authHeader;
        this.Organization = organization;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteOrganizationResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class DeleteOrganizationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string DeleteOrganizationResult;
    
    public DeleteOrganizationResponse() {
    }
    
    public DeleteOrganizationResponse(string deleteOrganizationResult) {
        this.DeleteOrganizationResult = deleteOrganizationResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganization", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class GetOrganizationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public int OrganizationId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=1)]
    public string Culture;
    
    public GetOrganizationRequest() {
    }
    
    public GetOrganizationRequest(LoginSettings authHeader, int organizationId, string culture) {
        this.AuthHeader = authHeader;
        this.OrganizationId = organizationId;
        this.Culture = culture;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class GetOrganizationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public OrganizationProfile Organization;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=1)]
    public string StatusMessage;
    
    public GetOrganizationResponse() {
    }
    
    public GetOrganizationResponse(OrganizationProfile organization, string statusMessage) {
        this.Organization = organization;
        this.StatusMessage = statusMessage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePrivacyConsent", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdatePrivacyConsentRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string ConsentVersion;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=1)]
    public bool IsConsentGiven;
    
    public UpdatePrivacyConsentRequest() {
    }
    
    public UpdatePrivacyConsentRequest(LoginSettings authHeader, string consentVersion, bool isConsentGiven) {
        this.AuthHeader = authHeader;
        this.ConsentVersion = consentVersion;
        this.IsConsentGiven = isConsentGiven;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePrivacyConsentResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdatePrivacyConsentResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string UpdatePrivacyConsentResult;
    
    public UpdatePrivacyConsentResponse() {
    }
    
    public UpdatePrivacyConsentResponse(string updatePrivacyConsentResult) {
        this.UpdatePrivacyConsentResult = updatePrivacyConsentResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePrivacyConsentHttp", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdatePrivacyConsentHttpRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    public UpdatePrivacyConsentHttpRequest() {
    }
    
    public UpdatePrivacyConsentHttpRequest(LoginSettings authHeader) {
        this.AuthHeader = authHeader;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePrivacyConsentHttpResponse", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpdatePrivacyConsentHttpResponse {
    
    public UpdatePrivacyConsentHttpResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeLicenseEx", WrapperNamespace="http://www.vendor.example/licenseweb", IsWrapped=true)]
public class UpgradeLicenseExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/licenseweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=1)]
    public int LicenseType;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=3)]
    public int TermMonths;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=4)]
    public string LicenseNote;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=5)]
    public int[] FeatureFlags;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=6)]
    public System.DateTime ExpiryDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=7)]
    public int ProductId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/licenseweb", Order=8)]
    public string Reference;
    
    public UpgradeLicenseExRequest() {
    }
    
    public UpgradeLicenseExRequest(LoginSettings authHeader, string licenseKey, int licenseType, int seatCount, int termMonths, string licenseNote, int[] featureFlags, System.DateTime expiryDate, int productId, string reference) {
        this.AuthHeader = authHeader;
        this.LicenseKey = licenseKey;
        this.LicenseType = licenseType;
        this.SeatCount = seatCount;
        this.TermMonths = termMonths;
        this.LicenseNote = licenseNote;
        this.FeatureFlags = featureFlags;
        this.ExpiryDate = expiryDate;
        this.ProductId = productId;
        this.Reference = reference;
    }
}
