[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetUserData", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetUserDataRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string AuthData;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string UserData;

    public SetUserDataRequest() {
    }

    public SetUserDataRequest(LoginSettings Credentials, string jsonAuthData, string jsonData) {
        this.AuthHeader = Credentials;
        this.AuthData = jsonAuthData;
        this.UserData = jsonData;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetUserDataResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UserDataResult;

    public SetUserDataResponse() {
    }

    public SetUserDataResponse(string SetUserDataResult) {
        this.UserDataResult = SetUserDataResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataInActivationLog", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetUserDataInActivationLogRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UserId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string UserData;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string ActivationLog;

    public SetUserDataInActivationLogRequest() {
    }

    public SetUserDataInActivationLogRequest(LoginSettings Credentials, string activationLogID, string jsonAuthData, string jsonData) {
        this.AuthHeader = Credentials;
        this.UserId = activationLogID;
        this.UserData = jsonAuthData;
        this.ActivationLog = jsonData;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataInActivationLogResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetUserDataInActivationLogResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ActivationLogResult;

    public SetUserDataInActivationLogResponse() {
    }

    public SetUserDataInActivationLogResponse(string SetUserDataInActivationLogResult) {
        this.ActivationLogResult = SetUserDataInActivationLogResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetProductProperties", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class GetProductPropertiesRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductId;

    public GetProductPropertiesRequest() {
    }

    public GetProductPropertiesRequest(LoginSettings Credentials, string upgradeCode) {
        this.AuthHeader = Credentials;
        this.ProductId = upgradeCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetProductPropertiesResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class GetProductPropertiesResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Properties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Message;

    public GetProductPropertiesResponse() {
    }

    public GetProductPropertiesResponse(string actPro, string modPro) {
        this.Properties = actPro;
        this.Message = modPro;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetProductProperties", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetProductPropertiesRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Properties;

    public SetProductPropertiesRequest() {
    }

    public SetProductPropertiesRequest(LoginSettings Credentials, string upgradeCode, string properties) {
        this.AuthHeader = Credentials;
        this.ProductId = upgradeCode;
        this.Properties = properties;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SetProductPropertiesResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class SetProductPropertiesResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductPropertiesResult;

    public SetProductPropertiesResponse() {
    }

    public SetProductPropertiesResponse(string SetProductPropertiesResult) {
        this.ProductPropertiesResult = SetProductPropertiesResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeProductProperties", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpgradeProductPropertiesRequest {

    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string ProductId;

    public UpgradeProductPropertiesRequest() {
    }

    public UpgradeProductPropertiesRequest(LoginSettings Credentials, string upgradeCode) {
        this.AuthHeader = Credentials;
        this.ProductId = upgradeCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeProductPropertiesResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpgradeProductPropertiesResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UpgradeResult;

    public UpgradeProductPropertiesResponse() {
    }

    public UpgradeProductPropertiesResponse(string UpgradeProductPropertiesResult) {
        this.UpgradeResult = UpgradeProductPropertiesResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrder", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class GetOrderRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string OrderId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string CustomerId;

    public GetOrderRequest() {
    }

    public GetOrderRequest(string webSite, string orderNo) {
        this.OrderId = webSite;
        this.CustomerId = orderNo;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class GetOrderResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string OrderResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string OrderStatus;

    public GetOrderResponse() {
    }

    public GetOrderResponse(string OrderData, string vResult) {
        this.OrderResult = OrderData;
        this.OrderStatus = vResult;
    }
}
