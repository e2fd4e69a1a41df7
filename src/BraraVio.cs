#pragma warning disable 1591

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public IllegalComputerResponse() {
    }
    
    public IllegalComputerResponse(string Message) {
        this.Message = Message;
    }
}


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerEx", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Key;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=2)]
    public string Value;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=3)]
    public string Code;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=4)]
    public string Path;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=5)]
    public bool Enabled;
    
    public IllegalComputerExRequest() {
    }
    
    public IllegalComputerExRequest(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled) {
        this.Session = Session;
        this.Key = Key;
        this.Name = Name;
        this.Value = Value;
        this.Code = Code;
        this.Path = Path;
        this.Enabled = Enabled;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerExResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public IllegalComputerExResponse() {
    }
    
    public IllegalComputerExResponse(string Message) {
        this.Message = Message;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerEx2", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Key;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=2)]
    public string Value;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=3)]
    public string Code;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=4)]
    public string Path;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=5)]
    public bool Enabled;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=6)]
    public int Count;
    
    public IllegalComputerEx2Request() {
    }
    
    public IllegalComputerEx2Request(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled, int Count) {
        this.Session = Session;
        this.Key = Key;
        this.Name = Name;
        this.Value = Value;
        this.Code = Code;
        this.Path = Path;
        this.Enabled = Enabled;
        this.Count = Count;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerEx2Response", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public IllegalComputerEx2Response() {
    }
    
    public IllegalComputerEx2Response(string Message) {
        this.Message = Message;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerEx3", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerEx3Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Key;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=1)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=2)]
    public string Value;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=3)]
    public string Code;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=4)]
    public string Path;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=5)]
    public bool Enabled;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=6)]
    public int Count;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=7)]
    public string Id;
    
    public IllegalComputerEx3Request() {
    }
    
    public IllegalComputerEx3Request(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled, int Count, string Id) {
        this.Session = Session;
        this.Key = Key;
        this.Name = Name;
        this.Value = Value;
        this.Code = Code;
        this.Path = Path;
        this.Enabled = Enabled;
        this.Count = Count;
        this.Id = Id;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IsIllegalComputerEx3Response", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputerEx3Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public IllegalComputerEx3Response() {
    }
    
    public IllegalComputerEx3Response(string Message) {
        this.Message = Message;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UsesAdminEncryption", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class UsesAdminEncryptionRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Key;
    
    public UsesAdminEncryptionRequest() {
    }
    
    public UsesAdminEncryptionRequest(LoginSettings Session, string Key) {
        this.Session = Session;
        this.Key = Key;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UsesAdminEncryptionResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class UsesAdminEncryptionResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public UsesAdminEncryptionResponse() {
    }
    
    public UsesAdminEncryptionResponse(string Message) {
        this.Message = Message;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFloatingLicenseLocation", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class GetFloatingLicenseLocationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
    public LoginSettings Session;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Key;
    
    public GetFloatingLicenseLocationRequest() {
    }
    
    public GetFloatingLicenseLocationRequest(LoginSettings Session, string Key) {
        this.Session = Session;
        this.Key = Key;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetFloatingLicenseLocationResponse", WrapperNamespace="http://www.license-vendor.example/qlmweb", IsWrapped=true)]
public class GetFloatingLicenseLocationResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.license-vendor.example/qlmweb", Order=0)]
    public string Message;
    
    public GetFloatingLicenseLocationResponse() {
    }
    
    public GetFloatingLicenseLocationResponse(string Message) {
        this.Message = Message;
    }
}

#pragma warning restore 1591
