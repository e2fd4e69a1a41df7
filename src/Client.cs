#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEvents", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteEventsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings RequestHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string EventIds;
    
    public DeleteEventsRequest() {
    }
    
    public DeleteEventsRequest(LoginSettings requestHeader, string eventIds) {
        this.RequestHeader = requestHeader;
        this.EventIds = eventIds;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEventsResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteEventsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteEventsResponse() {
    }
    
    public DeleteEventsResponse(string result) {
        this.Result = result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAuditTrail", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteAuditTrailRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings RequestHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string AuditTrailKey;
    
    public DeleteAuditTrailRequest() {
    }
    
    public DeleteAuditTrailRequest(LoginSettings requestHeader, string auditTrailKey) {
        this.RequestHeader = requestHeader;
        this.AuditTrailKey = auditTrailKey;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAuditTrailResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteAuditTrailResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteAuditTrailResponse() {
    }
    
    public DeleteAuditTrailResponse(string result) {
        this.Result = result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActivationAttempts", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteActivationAttemptsRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings RequestHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationAttemptIds;
    
    public DeleteActivationAttemptsRequest() {
    }
    
    public DeleteActivationAttemptsRequest(LoginSettings requestHeader, string activationAttemptIds) {
        this.RequestHeader = requestHeader;
        this.ActivationAttemptIds = activationAttemptIds;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActivationAttemptsResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteActivationAttemptsResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteActivationAttemptsResponse() {
    }
    
    public DeleteActivationAttemptsResponse(string result) {
        this.Result = result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActivationAttempt", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteActivationAttemptRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings RequestHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationAttemptId;
    
    public DeleteActivationAttemptRequest() {
    }
    
    public DeleteActivationAttemptRequest(LoginSettings requestHeader, string activationAttemptId) {
        this.RequestHeader = requestHeader;
        this.ActivationAttemptId = activationAttemptId;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteActivationAttemptResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class DeleteActivationAttemptResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteActivationAttemptResponse() {
    }
    
    public DeleteActivationAttemptResponse(string result) {
        this.Result = result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKey", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class IssueActivationKeyRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings RequestHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public int SeatCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public int ValidityDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public int Edition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int Level;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public bool AllowOffline;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public bool AutoRenew;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public int[] ModuleIds;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public string ContactEmail;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=12)]
    public System.DateTime ExpiryDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=13)]
    public int Tier;
    
    public IssueActivationKeyRequest() {
    }
    
    public IssueActivationKeyRequest(LoginSettings requestHeader, string productCode, int seatCount, int validityDays, int edition, int level, bool isTrial, bool allowOffline, bool autoRenew, string notes, int[] moduleIds, string customerName, string contactEmail, System.DateTime expiryDate, int tier) {
        this.RequestHeader = requestHeader;
        this.ProductCode = productCode;
        this.SeatCount = seatCount;
        this.ValidityDays = validityDays;
        this.Edition = edition;
        this.Level = level;
        this.IsTrial = isTrial;
        this.AllowOffline = allowOffline;
        this.AutoRenew = autoRenew;
        this.Notes = notes;
        this.ModuleIds = moduleIds;
        this.CustomerName = customerName;
        this.ContactEmail = contactEmail;
        this.ExpiryDate = expiryDate;
        this.Tier = tier;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class IssueActivationKeyResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationKey;
    
    public IssueActivationKeyResponse() {
    }
    
    public IssueActivationKeyResponse(string activationKey) {
        this.ActivationKey = activationKey;
    }
}
#pragma warning restore 1591
