[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrderStatus", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UpdateOrderStatusRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings RequestHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string OrderNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public int StatusCode;
    
    public UpdateOrderStatusRequest() {
    }
    
    public UpdateOrderStatusRequest(LoginSettings RequestHeader, string OrderNumber, int StatusCode) {
        this.RequestHeader = RequestHeader;
        this.OrderNumber = OrderNumber;
        this.StatusCode = StatusCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrderStatusResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UpdateOrderStatusResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UpdateOrderStatusResult;
    
    public UpdateOrderStatusResponse() {
    }
    
    public UpdateOrderStatusResponse(string UpdateOrderStatusResult) {
        this.UpdateOrderStatusResult = UpdateOrderStatusResult;
    }
}


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx5", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx5Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public CustomerRecord User;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public bool SendWelcome;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public bool NotifyByEmail;
    
    public AddUserEx5Request() {
    }
    
    public AddUserEx5Request(LoginSettings SessionHeader, CustomerRecord User, bool SendWelcome, bool NotifyByEmail) {
        this.SessionHeader = SessionHeader;
        this.User = User;
        this.SendWelcome = SendWelcome;
        this.NotifyByEmail = NotifyByEmail;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx5Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx5Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string AddUserEx5Result;
    
    public AddUserEx5Response() {
    }
    
    public AddUserEx5Response(string AddUserEx5Result) {
        this.AddUserEx5Result = AddUserEx5Result;
    }
}


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx4", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx4Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public CustomerRecord UserDetails;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public bool IsActive;
    
    public AddUserEx4Request() {
    }
    
    public AddUserEx4Request(LoginSettings AuthHeader, CustomerRecord UserDetails, bool IsActive) {
        this.AuthHeader = AuthHeader;
        this.UserDetails = UserDetails;
        this.IsActive = IsActive;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx4Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx4Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string AddUserEx4Result;
    
    public AddUserEx4Response() {
    }
    
    public AddUserEx4Response(string AddUserEx4Result) {
        this.AddUserEx4Result = AddUserEx4Result;
    }
}


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx3", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx3Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings ClientHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string TextItem01;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string TextItem02;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string TextItem03;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public string TextItem04;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public string TextItem05;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string TextItem06;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string TextItem07;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string TextItem08;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public string TextItem09;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public string TextItem10;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public string TextItem11;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public string TextItem12;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=12)]
    public string TextItem13;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=13)]
    public string TextItem14;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=14)]
    public bool IsEnabled;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=15)]
    public string TextItem15;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=16)]
    public bool IsVerified;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=17)]
    public bool IsPrimary;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=18)]
    public int Rank;
    
    public AddUserEx3Request() {
    }
    
    public AddUserEx3Request(LoginSettings ClientHeader, string TextItem01, string TextItem02, string TextItem03, string TextItem04, string TextItem05, string TextItem06, string TextItem07, string TextItem08, string TextItem09, string TextItem10, string TextItem11, string TextItem12, string TextItem13, string TextItem14, bool IsEnabled, string TextItem15, bool IsVerified, bool IsPrimary, int Rank) {
        this.ClientHeader = ClientHeader;
        this.TextItem01 = TextItem01;
        this.TextItem02 = TextItem02;
        this.TextItem03 = TextItem03;
        this.TextItem04 = TextItem04;
        this.TextItem05 = TextItem05;
        this.TextItem06 = TextItem06;
        this.TextItem07 = TextItem07;
        this.TextItem08 = TextItem08;
        this.TextItem09 = TextItem09;
        this.TextItem10 = TextItem10;
        this.TextItem11 = TextItem11;
        this.TextItem12 = TextItem12;
        this.TextItem13 = TextItem13;
        this.TextItem14 = TextItem14;
        this.IsEnabled = IsEnabled;
        this.TextItem15 = TextItem15;
        this.IsVerified = IsVerified;
        this.IsPrimary = IsPrimary;
        this.Rank = Rank;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx3Response", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx3Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string AddUserEx3Result;
    
    public AddUserEx3Response() {
    }
    
    public AddUserEx3Response(string AddUserEx3Result) {
        this.AddUserEx3Result = AddUserEx3Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx2", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings AccessHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string TextItem01;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string TextItem02;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string TextItem03;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    public string TextItem04;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=4)]
    public string TextItem05;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=5)]
    public string TextItem06;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=6)]
    public string TextItem07;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=7)]
    public string TextItem08;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=8)]
    public string TextItem09;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=9)]
    public string TextItem10;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=10)]
    public string TextItem11;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=11)]
    public string TextItem12;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=12)]
    public string TextItem13;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=13)]
    public string TextItem14;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=14)]
    public bool IsFlagA;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=15)]
    public string TextItem15;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=16)]
    public bool IsFlagB;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=17)]
    public bool IsFlagC;
    
    public AddUserEx2Request() {
    }
    
    public AddUserEx2Request(LoginSettings AccessHeader, string TextItem01, string TextItem02, string TextItem03, string TextItem04, string TextItem05, string TextItem06, string TextItem07, string TextItem08, string TextItem09, string TextItem10, string TextItem11, string TextItem12, string TextItem13, string TextItem14, bool IsFlagA, string TextItem15, bool IsFlagB, bool IsFlagC) {
        this.AccessHeader = AccessHeader;
        this.TextItem01 = TextItem01;
        this.TextItem02 = TextItem02;
        this.TextItem03 = TextItem03;
        this.TextItem04 = TextItem04;
        this.TextItem05 = TextItem05;
        this.TextItem06 = TextItem06;
        this.TextItem07 = TextItem07;
        this.TextItem08 = TextItem08;
        this.TextItem09 = TextItem09;
        this.TextItem10 = TextItem10;
        this.TextItem11 = TextItem11;
        this.TextItem12 = TextItem12;
        this.TextItem13 = TextItem13;
        this.TextItem14 = TextItem14;
        this.IsFlagA = IsFlagA;
        this.TextItem15 = TextItem15;
        this.IsFlagB = IsFlagB;
        this.IsFlagC = IsFlagC;
    }
}
