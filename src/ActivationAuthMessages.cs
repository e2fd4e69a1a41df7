#pragma warning disable 1591

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByAuthorizationCodeEx2", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByAuthorizationCodeEx2Request {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string AuthorizationCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=2)]
    public string ContactEmail;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=3)]
    public int ProductId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=4)]
    public int LicenseCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=5)]
    public int LicenseType;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=6)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=7)]
    public string SessionId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=8)]
    public string ClientAddress;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=9)]
    public int ExpiryDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=10)]
    public string Culture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=11)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=12)]
    public bool IsTrial;

    public ActivateKeyByAuthorizationCodeEx2Request() {
    }

    public ActivateKeyByAuthorizationCodeEx2Request(LoginSettings header, string authorizationCode, string productName, string contactEmail, int productId, int licenseCount, int licenseType, string machineId, string sessionId, string clientAddress, int expiryDays, string culture, string notes, bool isTrial) {
        this.Header = header;
        this.AuthorizationCode = authorizationCode;
        this.ProductName = productName;
        this.ContactEmail = contactEmail;
        this.ProductId = productId;
        this.LicenseCount = licenseCount;
        this.LicenseType = licenseType;
        this.MachineId = machineId;
        this.SessionId = sessionId;
        this.ClientAddress = clientAddress;
        this.ExpiryDays = expiryDays;
        this.Culture = culture;
        this.Notes = notes;
        this.IsTrial = isTrial;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByAuthorizationCodeEx2Response", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByAuthorizationCodeEx2Response {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string ResultKey;

    public ActivateKeyByAuthorizationCodeEx2Response() {
    }

    public ActivateKeyByAuthorizationCodeEx2Response(string resultKey) {
        this.ResultKey = resultKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByBasicAuthentication", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByBasicAuthenticationRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string Password;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=2)]
    public string ApplicationName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=3)]
    public string Edition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=4)]
    public int ProductId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=5)]
    public int LicenseCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=6)]
    public int LicenseType;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=7)]
    public string SessionId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=8)]
    public string ClientAddress;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=9)]
    public string Culture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=10)]
    public int ExpiryDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=11)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=12)]
    public bool IsTrial;

    public ActivateKeyByBasicAuthenticationRequest() {
    }

    public ActivateKeyByBasicAuthenticationRequest(LoginSettings header, string userName, string password, string applicationName, string edition, int productId, int licenseCount, int licenseType, string sessionId, string clientAddress, string culture, int expiryDays, string notes, bool isTrial) {
        this.Header = header;
        this.UserName = userName;
        this.Password = password;
        this.ApplicationName = applicationName;
        this.Edition = edition;
        this.ProductId = productId;
        this.LicenseCount = licenseCount;
        this.LicenseType = licenseType;
        this.SessionId = sessionId;
        this.ClientAddress = clientAddress;
        this.Culture = culture;
        this.ExpiryDays = expiryDays;
        this.Notes = notes;
        this.IsTrial = isTrial;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyByBasicAuthenticationResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class ActivateKeyByBasicAuthenticationResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string ResultKey;

    public ActivateKeyByBasicAuthenticationResponse() {
    }

    public ActivateKeyByBasicAuthenticationResponse(string resultKey) {
        this.ResultKey = resultKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AuthenticateUser", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class AuthenticateUserRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string Password;

    public AuthenticateUserRequest() {
    }

    public AuthenticateUserRequest(LoginSettings header, string userName, string password) {
        this.Header = header;
        this.UserName = userName;
        this.Password = password;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AuthenticateUserResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class AuthenticateUserResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string ResultKey;

    public AuthenticateUserResponse() {
    }

    public AuthenticateUserResponse(string resultKey) {
        this.ResultKey = resultKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsLicenseKeyValid", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IsLicenseKeyValidRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    public IsLicenseKeyValidRequest() {
    }

    public IsLicenseKeyValidRequest(LoginSettings header, string licenseKey) {
        this.Header = header;
        this.LicenseKey = licenseKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsLicenseKeyValidResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IsLicenseKeyValidResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string ResultKey;

    public IsLicenseKeyValidResponse() {
    }

    public IsLicenseKeyValidResponse(string resultKey) {
        this.ResultKey = resultKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsLicenseKeyActivated", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IsLicenseKeyActivatedRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string ProductCode;

    public IsLicenseKeyActivatedRequest() {
    }

    public IsLicenseKeyActivatedRequest(LoginSettings header, string licenseKey, string productCode) {
        this.Header = header;
        this.LicenseKey = licenseKey;
        this.ProductCode = productCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsLicenseKeyActivatedResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IsLicenseKeyActivatedResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string ResultKey;

    public IsLicenseKeyActivatedResponse() {
    }

    public IsLicenseKeyActivatedResponse(string resultKey) {
        this.ResultKey = resultKey;
    }
}

#pragma warning restore 1591
