[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UserName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Password;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string Email;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Address;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public string City;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public string PostalCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Country;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Phone;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Mobile;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public string Fax;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public string Website;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=12)]
    public string Nickname;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=13)]
    public string Gender;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=14)]
    public string Notes;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=15)]
    public bool IsActive;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=16)]
    public string Comment;
    
    public UpdateUserExRequest() {
    }
    
    public UpdateUserExRequest(LoginSettings AuthHeader, string UserName, string Password, string Email, string Address, string City, string Region, string PostalCode, string Country, string Phone, string Mobile, string Fax, string Website, string Nickname, string Gender, string Notes, bool IsActive, string Comment) {
        this.AuthHeader = AuthHeader;
        this.UserName = UserName;
        this.Password = Password;
        this.Email = Email;
        this.Address = Address;
        this.City = City;
        this.Region = Region;
        this.PostalCode = PostalCode;
        this.Country = Country;
        this.Phone = Phone;
        this.Mobile = Mobile;
        this.Fax = Fax;
        this.Website = Website;
        this.Nickname = Nickname;
        this.Gender = Gender;
        this.Notes = Notes;
        this.IsActive = IsActive;
        this.Comment = Comment;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserExResponse", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public UpdateUserExResponse() {
    }
    
    public UpdateUserExResponse(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx2", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx2Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string FirstName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string LastName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string MiddleName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Street;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public string Suburb;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public string ZipCode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public string Company;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string Department;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Title;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Occupation;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public string Language;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public string TimeZone;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=12)]
    public string Salutation;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=13)]
    public string Extension;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=14)]
    public string Mobile2;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=15)]
    public bool IsVerified;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=16)]
    public string Remarks;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=17)]
    public bool IsSubscribed;
    
    public UpdateUserEx2Request() {
    }
    
    public UpdateUserEx2Request(LoginSettings AuthHeader, string FirstName, string LastName, string MiddleName, string Street, string Suburb, string ZipCode, string Company, string Department, string Title, string Occupation, string Language, string TimeZone, string Salutation, string Extension, string Mobile2, bool IsVerified, string Remarks, bool IsSubscribed) {
        this.AuthHeader = AuthHeader;
        this.FirstName = FirstName;
        this.LastName = LastName;
        this.MiddleName = MiddleName;
        this.Street = Street;
        this.Suburb = Suburb;
        this.ZipCode = ZipCode;
        this.Company = Company;
        this.Department = Department;
        this.Title = Title;
        this.Occupation = Occupation;
        this.Language = Language;
        this.TimeZone = TimeZone;
        this.Salutation = Salutation;
        this.Extension = Extension;
        this.Mobile2 = Mobile2;
        this.IsVerified = IsVerified;
        this.Remarks = Remarks;
        this.IsSubscribed = IsSubscribed;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx2Response", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public UpdateUserEx2Response() {
    }
    
    public UpdateUserEx2Response(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx3", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx3Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Prefix;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public string Suffix;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=2)]
    public string Nationality;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=3)]
    public string Birthplace;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=4)]
    public string BirthDate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=5)]
    public string MaritalStatus;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=6)]
    public string Employer;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=7)]
    public string JobTitle;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=8)]
    public string Hobby;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=9)]
    public string Interest;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=10)]
    public string Education;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=11)]
    public string Skill;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=12)]
    public string Certificate;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=13)]
    public string Award;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=14)]
    public string Reference;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=15)]
    public bool IsPublic;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=16)]
    public string Tag;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=17)]
    public bool IsLocked;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=18)]
    public int Score;
    
    public UpdateUserEx3Request() {
    }
    
    public UpdateUserEx3Request(LoginSettings AuthHeader, string Prefix, string Suffix, string Nationality, string Birthplace, string BirthDate, string MaritalStatus, string Employer, string JobTitle, string Hobby, string Interest, string Education, string Skill, string Certificate, string Award, string Reference, bool IsPublic, string Tag, bool IsLocked, int Score) {
        this.AuthHeader = AuthHeader;
        this.Prefix = Prefix;
        this.Suffix = Suffix;
        this.Nationality = Nationality;
        this.Birthplace = Birthplace;
        this.BirthDate = BirthDate;
        this.MaritalStatus = MaritalStatus;
        this.Employer = Employer;
        this.JobTitle = JobTitle;
        this.Hobby = Hobby;
        this.Interest = Interest;
        this.Education = Education;
        this.Skill = Skill;
        this.Certificate = Certificate;
        this.Award = Award;
        this.Reference = Reference;
        this.IsPublic = IsPublic;
        this.Tag = Tag;
        this.IsLocked = IsLocked;
        this.Score = Score;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx3Response", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx3Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public UpdateUserEx3Response() {
    }
    
    public UpdateUserEx3Response(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx4", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx4Request {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.bramenex.net/qlmweb")]
    public LoginSettings AuthHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string UserId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=1)]
    public CustomerRecord Profile;
    
    public UpdateUserEx4Request() {
    }
    
    public UpdateUserEx4Request(LoginSettings AuthHeader, string UserId, CustomerRecord Profile) {
        this.AuthHeader = AuthHeader;
        this.UserId = UserId;
        this.Profile = Profile;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx4Response", WrapperNamespace="http://www.bramenex.net/qlmweb", IsWrapped=true)]
public class UpdateUserEx4Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.bramenex.net/qlmweb", Order=0)]
    public string Result;
    
    public UpdateUserEx4Response() {
    }
    
    public UpdateUserEx4Response(string Result) {
        this.Result = Result;
    }
}
