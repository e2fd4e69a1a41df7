[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrder", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateOrderRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public int LicenseCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public int[] Features;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=5)]
    public int Duration;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=6)]
    public bool IsActive;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=7)]
    public string OrderId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=8)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=9)]
    public string CompanyName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=10)]
    public string Address;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=11)]
    public System.DateTime OrderDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=12)]
    public int Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=13)]
    public string Notes;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=14)]
    public int Priority;
    
    public CreateOrderRequest() {
    }
    
    public CreateOrderRequest(LoginSettings AuthHeader, string productName, int quantity, int seatCount, int licenseCount, int[] features, int duration, bool isActive, string orderId, string email, string companyName, string address, System.DateTime orderDate, int version, string notes, int priority) {
        this.AuthHeader = AuthHeader;
        this.ProductName = productName;
        this.Quantity = quantity;
        this.SeatCount = seatCount;
        this.LicenseCount = licenseCount;
        this.Features = features;
        this.Duration = duration;
        this.IsActive = isActive;
        this.OrderId = orderId;
        this.Email = email;
        this.CompanyName = companyName;
        this.Address = address;
        this.OrderDate = orderDate;
        this.Version = version;
        this.Notes = notes;
        this.Priority = priority;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateOrderResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateOrderResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string CreateOrderResult;
    
    public CreateOrderResponse() {
    }
    
    public CreateOrderResponse(string createOrderResult) {
        this.CreateOrderResult = createOrderResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateComputerBoundTrialKey", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateComputerBoundTrialKeyRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string LicenseHolder;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public int Days;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=5)]
    public string ComputerId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=6)]
    public string ComputerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=7)]
    public string Comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=8)]
    public string Reference;
    
    public CreateComputerBoundTrialKeyRequest() {
    }
    
    public CreateComputerBoundTrialKeyRequest(LoginSettings AuthHeader, string productName, string licenseHolder, int seatCount, int days, int quantity, string computerId, string computerName, string comment, string reference) {
        this.AuthHeader = AuthHeader;
        this.ProductName = productName;
        this.LicenseHolder = licenseHolder;
        this.SeatCount = seatCount;
        this.Days = days;
        this.Quantity = quantity;
        this.ComputerId = computerId;
        this.ComputerName = computerName;
        this.Comment = comment;
        this.Reference = reference;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateComputerBoundTrialKeyResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateComputerBoundTrialKeyResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string TrialKey;
    
    public CreateComputerBoundTrialKeyResponse() {
    }
    
    public CreateComputerBoundTrialKeyResponse(string trialKey) {
        this.TrialKey = trialKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateComputerBoundTrialKeyEx", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateComputerBoundTrialKeyExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string LicenseHolder;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public int Days;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=5)]
    public string ComputerId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=6)]
    public string ComputerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=7)]
    public string Comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=8)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=9)]
    public string Remarks;
    
    public CreateComputerBoundTrialKeyExRequest() {
    }
    
    public CreateComputerBoundTrialKeyExRequest(LoginSettings AuthHeader, string productName, string licenseHolder, int seatCount, int days, int quantity, string computerId, string computerName, string comment, string reference, string remarks) {
        this.AuthHeader = AuthHeader;
        this.ProductName = productName;
        this.LicenseHolder = licenseHolder;
        this.SeatCount = seatCount;
        this.Days = days;
        this.Quantity = quantity;
        this.ComputerId = computerId;
        this.ComputerName = computerName;
        this.Comment = comment;
        this.Reference = reference;
        this.Remarks = remarks;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateComputerBoundTrialKeyExResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateComputerBoundTrialKeyExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string TrialKey;
    
    public CreateComputerBoundTrialKeyExResponse() {
    }
    
    public CreateComputerBoundTrialKeyExResponse(string trialKey) {
        this.TrialKey = trialKey;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateActivationKeyWithExpiryDateEx4", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateActivationKeyWithExpiryDateEx4Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ProductName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int SeatCount;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public int Days;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public string ComputerId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=5)]
    public int Level;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=6)]
    public int Revision;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=7)]
    public int Edition;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=8)]
    public bool IsPerpetual;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=9)]
    public string LicenseHolder;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=10)]
    public string CompanyName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=11)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=12)]
    public string Address;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=13)]
    public System.DateTime ExpiryDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=14)]
    public int Channel;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=15)]
    public bool IsUpgrade;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=16)]
    public bool IsTrial;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=17)]
    public int MaxUsers;
    
    public CreateActivationKeyWithExpiryDateEx4Request() {
    }
    
    public CreateActivationKeyWithExpiryDateEx4Request(LoginSettings AuthHeader, string productName, int quantity, int seatCount, int days, string computerId, int level, int revision, int edition, bool isPerpetual, string licenseHolder, string companyName, string email, string address, System.DateTime expiryDate, int channel, bool isUpgrade, bool isTrial, int maxUsers) {
        this.AuthHeader = AuthHeader;
        this.ProductName = productName;
        this.Quantity = quantity;
        this.SeatCount = seatCount;
        this.Days = days;
        this.ComputerId = computerId;
        this.Level = level;
        this.Revision = revision;
        this.Edition = edition;
        this.IsPerpetual = isPerpetual;
        this.LicenseHolder = licenseHolder;
        this.CompanyName = companyName;
        this.Email = email;
        this.Address = address;
        this.ExpiryDate = expiryDate;
        this.Channel = channel;
        this.IsUpgrade = isUpgrade;
        this.IsTrial = isTrial;
        this.MaxUsers = maxUsers;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CreateActivationKeyWithExpiryDateEx4Response", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class CreateActivationKeyWithExpiryDateEx4Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ActivationKey;
    
    public CreateActivationKeyWithExpiryDateEx4Response() {
    }
    
    public CreateActivationKeyWithExpiryDateEx4Response(string activationKey) {
        this.ActivationKey = activationKey;
    }
}
