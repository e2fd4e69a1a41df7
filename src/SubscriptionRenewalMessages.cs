using System;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ValidateLicenseHttp", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class LicenseValidationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings LicenseHeader;
    
    public LicenseValidationRequest() {
    }
    
    public LicenseValidationRequest(LoginSettings licenseHeader) {
        this.LicenseHeader = licenseHeader;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ValidateLicenseHttpResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class LicenseValidationResponse {
    
    public LicenseValidationResponse() {
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscription", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RenewHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string SubscriptionId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public System.DateTime RequestedExpiry;
    
    public RenewSubscriptionRequest() {
    }
    
    public RenewSubscriptionRequest(LoginSettings renewHeader, string subscriptionId, System.DateTime requestedExpiry) {
        this.RenewHeader = renewHeader;
        this.SubscriptionId = subscriptionId;
        this.RequestedExpiry = requestedExpiry;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string RenewResult;
    
    public RenewSubscriptionResponse() {
    }
    
    public RenewSubscriptionResponse(string renewResult) {
        this.RenewResult = renewResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RenewExHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string SubscriptionKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public System.DateTime ExpiresAt;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int Sequence;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public bool AutoRenew;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public string Note;
    
    public RenewSubscriptionExRequest() {
    }
    
    public RenewSubscriptionExRequest(LoginSettings renewExHeader, string subscriptionKey, System.DateTime expiresAt, int sequence, bool autoRenew, string note) {
        this.RenewExHeader = renewExHeader;
        this.SubscriptionKey = subscriptionKey;
        this.ExpiresAt = expiresAt;
        this.Sequence = sequence;
        this.AutoRenew = autoRenew;
        this.Note = note;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionExResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string RenewExResult;
    
    public RenewSubscriptionExResponse() {
    }
    
    public RenewSubscriptionExResponse(string renewExResult) {
        this.RenewExResult = renewExResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx2", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings Ex2Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Ex2SubscriptionKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public System.DateTime Ex2ExpiresAt;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int Ex2Sequence;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public bool Ex2AutoRenew;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public string Ex2Note;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=5)]
    public string Ex2Tag;
    
    public RenewSubscriptionEx2Request() {
    }
    
    public RenewSubscriptionEx2Request(LoginSettings ex2Header, string ex2SubscriptionKey, System.DateTime ex2ExpiresAt, int ex2Sequence, bool ex2AutoRenew, string ex2Note, string ex2Tag) {
        this.Ex2Header = ex2Header;
        this.Ex2SubscriptionKey = ex2SubscriptionKey;
        this.Ex2ExpiresAt = ex2ExpiresAt;
        this.Ex2Sequence = ex2Sequence;
        this.Ex2AutoRenew = ex2AutoRenew;
        this.Ex2Note = ex2Note;
        this.Ex2Tag = ex2Tag;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx2Response", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class RenewSubscriptionEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Ex2Result;
    
    public RenewSubscriptionEx2Response() {
    }
    
    public RenewSubscriptionEx2Response(string ex2Result) {
        this.Ex2Result = ex2Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLog", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class GetActivationLogRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings ActivationLogHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string SystemFilter;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string LogFilter;
    
    public GetActivationLogRequest() {
    }
    
    public GetActivationLogRequest(LoginSettings activationLogHeader, string systemFilter, string logFilter) {
        this.ActivationLogHeader = activationLogHeader;
        this.SystemFilter = systemFilter;
        this.LogFilter = logFilter;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class GetActivationLogResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ActivationLog;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string ActivationLogCursor;
    
    public GetActivationLogResponse() {
    }
    
    public GetActivationLogResponse(string activationLog, string activationLogCursor) {
        this.ActivationLog = activationLog;
        this.ActivationLogCursor = activationLogCursor;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivatedSystems", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class GetActivatedSystemsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings ActivatedSystemsHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ActivatedSystemsFilter;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string ActivatedSystemsCursor;
    
    public GetActivatedSystemsRequest() {
    }
    
    public GetActivatedSystemsRequest(LoginSettings activatedSystemsHeader, string activatedSystemsFilter, string activatedSystemsCursor) {
        this.ActivatedSystemsHeader = activatedSystemsHeader;
        this.ActivatedSystemsFilter = activatedSystemsFilter;
        this.ActivatedSystemsCursor = activatedSystemsCursor;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivatedSystemsResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class GetActivatedSystemsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ActivatedSystems;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string ActivatedSystemsNext;
    
    public GetActivatedSystemsResponse() {
    }
    
    public GetActivatedSystemsResponse(string activatedSystems, string activatedSystemsNext) {
        this.ActivatedSystems = activatedSystems;
        this.ActivatedSystemsNext = activatedSystemsNext;
    }
}
