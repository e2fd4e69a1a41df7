/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeLicenseExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpgradeLicenseExResponse {
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UpgradedLicense;
    
    /// <remarks/>
    public UpgradeLicenseExResponse() {
    }
    
    /// <remarks/>
    public UpgradeLicenseExResponse(string UpgradedLicense) {
        this.UpgradedLicense = UpgradedLicense;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyExRequest {
    
    /// <remarks/>
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings SessionHeader;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductKey;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string ComputerName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string MachineId;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public int Quantity;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int Mode;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int Edition;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public string Email;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Company;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Notes;
    
    /// <remarks/>
    public ActivateKeyExRequest() {
    }
    
    /// <remarks/>
    public ActivateKeyExRequest(LoginSettings SessionHeader, string ProductKey, string ComputerName, string MachineId, int Quantity, int Mode, int Edition, string Email, string Company, string Notes) {
        this.SessionHeader = SessionHeader;
        this.ProductKey = ProductKey;
        this.ComputerName = ComputerName;
        this.MachineId = MachineId;
        this.Quantity = Quantity;
        this.Mode = Mode;
        this.Edition = Edition;
        this.Email = Email;
        this.Company = Company;
        this.Notes = Notes;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyExResponse {
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationResult;
    
    /// <remarks/>
    public ActivateKeyExResponse() {
    }
    
    /// <remarks/>
    public ActivateKeyExResponse(string ActivationResult) {
        this.ActivationResult = ActivationResult;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUser", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserRequest {
    
    /// <remarks/>
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductKey;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string ComputerName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string UserName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Email;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int Quantity;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int Edition;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public int Flags;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Company;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Notes;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Region;
    
    /// <remarks/>
    public ActivateKeyForUserRequest() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserRequest(LoginSettings AuthHeader, string ProductKey, string ComputerName, string UserName, string Email, int Quantity, int Edition, int Flags, string Company, string Notes, string Region) {
        this.AuthHeader = AuthHeader;
        this.ProductKey = ProductKey;
        this.ComputerName = ComputerName;
        this.UserName = UserName;
        this.Email = Email;
        this.Quantity = Quantity;
        this.Edition = Edition;
        this.Flags = Flags;
        this.Company = Company;
        this.Notes = Notes;
        this.Region = Region;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUserResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserResponse {
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationResult;
    
    /// <remarks/>
    public ActivateKeyForUserResponse() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserResponse(string ActivationResult) {
        this.ActivationResult = ActivationResult;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUserEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserExRequest {
    
    /// <remarks/>
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductKey;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string ComputerName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string UserName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Email;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int Quantity;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int Edition;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public int Flags;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Company;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Notes;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Region;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public int Level;
    
    /// <remarks/>
    public ActivateKeyForUserExRequest() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserExRequest(LoginSettings AuthHeader, string ProductKey, string ComputerName, string UserName, string Email, int Quantity, int Edition, int Flags, string Company, string Notes, string Region, int Level) {
        this.AuthHeader = AuthHeader;
        this.ProductKey = ProductKey;
        this.ComputerName = ComputerName;
        this.UserName = UserName;
        this.Email = Email;
        this.Quantity = Quantity;
        this.Edition = Edition;
        this.Flags = Flags;
        this.Company = Company;
        this.Notes = Notes;
        this.Region = Region;
        this.Level = Level;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUserExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserExResponse {
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationResult;
    
    /// <remarks/>
    public ActivateKeyForUserExResponse() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserExResponse(string ActivationResult) {
        this.ActivationResult = ActivationResult;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUserEx2", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserEx2Request {
    
    /// <remarks/>
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductKey;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string ComputerName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string UserName;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Email;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public int Quantity;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public int Edition;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public int Flags;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Company;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Notes;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Region;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public int Level;
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public bool Trial;
    
    /// <remarks/>
    public ActivateKeyForUserEx2Request() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserEx2Request(LoginSettings AuthHeader, string ProductKey, string ComputerName, string UserName, string Email, int Quantity, int Edition, int Flags, string Company, string Notes, string Region, int Level, bool Trial) {
        this.AuthHeader = AuthHeader;
        this.ProductKey = ProductKey;
        this.ComputerName = ComputerName;
        this.UserName = UserName;
        this.Email = Email;
        this.Quantity = Quantity;
        this.Edition = Edition;
        this.Flags = Flags;
        this.Company = Company;
        this.Notes = Notes;
        this.Region = Region;
        this.Level = Level;
        this.Trial = Trial;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="ActivateKeyForUserEx2Response", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class ActivateKeyForUserEx2Response {
    
    /// <remarks/>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationResult;
    
    /// <remarks/>
    public ActivateKeyForUserEx2Response() {
    }
    
    /// <remarks/>
    public ActivateKeyForUserEx2Response(string ActivationResult) {
        this.ActivationResult = ActivationResult;
    }
}
