[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUser", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddUserRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensevendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string LoginName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=1)]
    public string Password;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=2)]
    public string FirstName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=3)]
    public string LastName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=4)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=5)]
    public string Phone;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=6)]
    public string Address;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=7)]
    public string UserIdentifier;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=8)]
    public string City;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=9)]
    public string State;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=10)]
    public string PostalCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=11)]
    public string Country;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=12)]
    public string Department;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=13)]
    public string Title;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=14)]
    public bool IsActive;
    
    public AddUserRequest() {
    }
    
    public AddUserRequest(LoginSettings sessionHeader, string loginName, string password, string firstName, string lastName, string email, string phone, string address, string userIdentifier, string city, string state, string postalCode, string country, string department, string title, bool isActive) {
        this.SessionHeader = sessionHeader;
        this.LoginName = loginName;
        this.Password = password;
        this.FirstName = firstName;
        this.LastName = lastName;
        this.Email = email;
        this.Phone = phone;
        this.Address = address;
        this.UserIdentifier = userIdentifier;
        this.City = city;
        this.State = state;
        this.PostalCode = postalCode;
        this.Country = country;
        this.Department = department;
        this.Title = title;
        this.IsActive = isActive;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserResponse", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddUserResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string Result;
    
    public AddUserResponse() {
    }
    
    public AddUserResponse(string result) {
        this.Result = result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUser", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class DeleteUserRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensevendor.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string LoginName;
    
    public DeleteUserRequest() {
    }
    
    public DeleteUserRequest(LoginSettings sessionHeader, string loginName) {
        this.SessionHeader = sessionHeader;
        this.LoginName = loginName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserResponse", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class DeleteUserResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string Result;
    
    public DeleteUserResponse() {
    }
    
    public DeleteUserResponse(string result) {
        this.Result = result;
    }
}
