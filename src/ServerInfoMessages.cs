[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabaseEx", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UpgradeDatabaseExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string DatabaseName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int Version;
    
    public UpgradeDatabaseExRequest() {
    }
    
    public UpgradeDatabaseExRequest(LoginSettings Header, string DatabaseName, int Version) {
        this.Header = Header;
        this.DatabaseName = DatabaseName;
        this.Version = Version;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabaseExResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UpgradeDatabaseExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerName;
    
    public UpgradeDatabaseExResponse() {
    }
    
    public UpgradeDatabaseExResponse(string ServerName) {
        this.ServerName = ServerName;
    }
}
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfo", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Key;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime EndTime;
    
    public GetServerInfoRequest() {
    }
    
    public GetServerInfoRequest(LoginSettings Header, string Key, System.DateTime StartTime, System.DateTime EndTime) {
        this.Header = Header;
        this.Key = Key;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime EndTime;
    
    public GetServerInfoResponse() {
    }
    
    public GetServerInfoResponse(string ServerName, System.DateTime StartTime, System.DateTime EndTime) {
        this.ServerName = ServerName;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Category;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime EndTime;
    
    public GetServerInfoExRequest() {
    }
    
    public GetServerInfoExRequest(LoginSettings Header, string Name, string Category, System.DateTime StartTime, System.DateTime EndTime) {
        this.Header = Header;
        this.Name = Name;
        this.Category = Category;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoExResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Category;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime EndTime;
    
    public GetServerInfoExResponse() {
    }
    
    public GetServerInfoExResponse(string ServerName, string Category, System.DateTime StartTime, System.DateTime EndTime) {
        this.ServerName = ServerName;
        this.Category = Category;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx2", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Key;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Label;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Tag;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public System.DateTime EndTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string Owner;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string Version;
    
    public GetServerInfoEx2Request() {
    }
    
    public GetServerInfoEx2Request(LoginSettings Header, string Key, string Label, string Tag, System.DateTime StartTime, System.DateTime EndTime, string Region, string Owner, string Version) {
        this.Header = Header;
        this.Key = Key;
        this.Label = Label;
        this.Tag = Tag;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
        this.Region = Region;
        this.Owner = Owner;
        this.Version = Version;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx2Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string ServerName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime EndTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public string Label;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Tag;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string Owner;
    
    public GetServerInfoEx2Response() {
    }
    
    public GetServerInfoEx2Response(string ServerName, string Name, System.DateTime StartTime, System.DateTime EndTime, string Label, string Tag, string Owner) {
        this.ServerName = ServerName;
        this.Name = Name;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
        this.Label = Label;
        this.Tag = Tag;
        this.Owner = Owner;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx3", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetServerInfoEx3Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Name;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Kind;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Label;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public System.DateTime StartTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public System.DateTime EndTime;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string Owner;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public string Tag;
    
    public GetServerInfoEx3Request() {
    }
    
    public GetServerInfoEx3Request(LoginSettings Header, string Name, string Kind, string Label, System.DateTime StartTime, System.DateTime EndTime, string Region, string Owner, string Version, string Tag) {
        this.Header = Header;
        this.Name = Name;
        this.Kind = Kind;
        this.Label = Label;
        this.StartTime = StartTime;
        this.EndTime = EndTime;
        this.Region = Region;
        this.Owner = Owner;
        this.Version = Version;
        this.Tag = Tag;
    }
}
