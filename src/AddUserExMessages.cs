[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx2Response", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddUserEx2ResponseMessage {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string Result;
    
    public AddUserEx2ResponseMessage() {
    }
    
    public AddUserEx2ResponseMessage(string result) {
        this.Result = result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddUserExRequest {
    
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
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=15)]
    public string Notes;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=16)]
    public bool SendNotification;
    
    public AddUserExRequest() {
    }
    
    public AddUserExRequest(LoginSettings sessionHeader, string loginName, string password, string firstName, string lastName, string email, string phone, string address, string userIdentifier, string city, string state, string postalCode, string country, string department, string title, bool isActive, string notes, bool sendNotification) {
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
        this.Notes = notes;
        this.SendNotification = sendNotification;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddUserExResponse", WrapperNamespace="http://www.licensevendor.example/qlmweb", IsWrapped=true)]
public class AddUserExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensevendor.example/qlmweb", Order=0)]
    public string Result;
    
    public AddUserExResponse() {
    }
    
    public AddUserExResponse(string result) {
        this.Result = result;
    }
}
