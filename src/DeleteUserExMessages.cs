[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserEx", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class DeleteUserExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensevendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string LoginName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=1)]
    public bool IsPermanent;
    
    public DeleteUserExRequest() {
    }
    
    public DeleteUserExRequest(LoginSettings sessionHeader, string loginName, bool isPermanent) {
        this.SessionHeader = sessionHeader;
        this.LoginName = loginName;
        this.IsPermanent = isPermanent;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserExResponse", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class DeleteUserExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string Result;
    
    public DeleteUserExResponse() {
    }
    
    public DeleteUserExResponse(string result) {
        this.Result = result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddOrganization", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddOrganizationRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensevendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public OrganizationProfile Organization;
    
    public AddOrganizationRequest() {
    }
    
    public AddOrganizationRequest(LoginSettings sessionHeader, OrganizationProfile organization) {
        this.SessionHeader = sessionHeader;
        this.Organization = organization;
    }
}
