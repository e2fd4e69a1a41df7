using System;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx4", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx4Request {
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int Licenses;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public int MaxUsers;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public int Duration;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public int Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
    public int Level;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
    public bool IsTrial;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
    public bool IsOffline;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
    public bool IsPermanent;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
    public string Customer;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
    public int[] ModuleIds;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
    public string Company;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
    public string Contact;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
    public System.DateTime StartDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
    public int Priority;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
    public int Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
    public string Label;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=19)]
    public int Group;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=20)]
    public string Comment;
    
    public IssueActivationKeyEx4Request() {
    }
    
    public IssueActivationKeyEx4Request(LoginSettings header, string productKey, int quantity, int licenses, int maxUsers, int duration, int region, int level, bool isTrial, bool isOffline, bool isPermanent, string customer, int[] moduleIds, string company, string contact, System.DateTime startDate, int priority, string reference, int version, string label, int group, string comment) {
        this.Header = header;
        this.ProductKey = productKey;
        this.Quantity = quantity;
        this.Licenses = licenses;
        this.MaxUsers = maxUsers;
        this.Duration = duration;
        this.Region = region;
        this.Level = level;
        this.IsTrial = isTrial;
        this.IsOffline = isOffline;
        this.IsPermanent = isPermanent;
        this.Customer = customer;
        this.ModuleIds = moduleIds;
        this.Company = company;
        this.Contact = contact;
        this.StartDate = startDate;
        this.Priority = priority;
        this.Reference = reference;
        this.Version = version;
        this.Label = label;
        this.Group = group;
        this.Comment = comment;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx4Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx4Response {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public IssueActivationKeyEx4Response() {
    }
    
    public IssueActivationKeyEx4Response(string result) {
        this.Result = result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx5", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx5Request {
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string ProductKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public int Quantity;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public int Licenses;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public int MaxUsers;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public int Duration;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public int Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
    public int Level;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
    public System.DateTime ExpiryDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
    public bool IsTrial;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
    public bool IsOffline;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
    public string Customer;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
    public int[] ModuleIds;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
    public string Company;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
    public string Contact;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
    public System.DateTime StartDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
    public int Priority;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
    public int Version;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
    public string Label;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=19)]
    public int Group;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=20)]
    public string Comment;
    
    public IssueActivationKeyEx5Request() {
    }
    
    public IssueActivationKeyEx5Request(LoginSettings header, string productKey, int quantity, int licenses, int maxUsers, int duration, int region, int level, System.DateTime expiryDate, bool isTrial, bool isOffline, string customer, int[] moduleIds, string company, string contact, System.DateTime startDate, int priority, string reference, int version, string label, int group, string comment) {
        this.Header = header;
        this.ProductKey = productKey;
        this.Quantity = quantity;
        this.Licenses = licenses;
        this.MaxUsers = maxUsers;
        this.Duration = duration;
        this.Region = region;
        this.Level = level;
        this.ExpiryDate = expiryDate;
        this.IsTrial = isTrial;
        this.IsOffline = isOffline;
        this.Customer = customer;
        this.ModuleIds = moduleIds;
        this.Company = company;
        this.Contact = contact;
        this.StartDate = startDate;
        this.Priority = priority;
        this.Reference = reference;
        this.Version = version;
        this.Label = label;
        this.Group = group;
        this.Comment = comment;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx5Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IssueActivationKeyEx5Response {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public IssueActivationKeyEx5Response() {
    }
    
    public IssueActivationKeyEx5Response(string result) {
        this.Result = result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUser", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UpdateUserRequest {
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string UserId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
    public string UserName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
    public string Password;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
    public string FirstName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
    public string LastName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
    public string Phone;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
    public string Address;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
    public string City;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
    public string Country;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
    public string PostalCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
    public string Role;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
    public string Department;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
    public string Title;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
    public string Notes;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
    public bool IsActive;
    
    public UpdateUserRequest() {
    }
    
    public UpdateUserRequest(LoginSettings header, string userId, string userName, string email, string password, string firstName, string lastName, string phone, string address, string city, string country, string postalCode, string role, string department, string title, string notes, bool isActive) {
        this.Header = header;
        this.UserId = userId;
        this.UserName = userName;
        this.Email = email;
        this.Password = password;
        this.FirstName = firstName;
        this.LastName = lastName;
        this.Phone = phone;
        this.Address = address;
        this.City = city;
        this.Country = country;
        this.PostalCode = postalCode;
        this.Role = role;
        this.Department = department;
        this.Title = title;
        this.Notes = notes;
        this.IsActive = isActive;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class UpdateUserResponse {
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public UpdateUserResponse() {
    }
    
    public UpdateUserResponse(string result) {
        this.Result = result;
    }
}
