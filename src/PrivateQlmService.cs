[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyFromArgs", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyFromArgsRequest
{
    public CreateActivationKeyFromArgsRequest()
    {
    }

    public CreateActivationKeyFromArgsRequest(LoginSettings header, string activationKey, ArgumentEnvelope options)
    {
        (this.Header, this.ActivationKey, this.Options) = (header, activationKey, options);
    }

    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string ActivationKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public ArgumentEnvelope Options;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyFromArgsResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyFromArgsResponse
{
    public CreateActivationKeyFromArgsResponse()
    {
    }

    public CreateActivationKeyFromArgsResponse(string keyResult)
    {
        this.KeyResult = keyResult;
    }

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string KeyResult;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDateEx3", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateEx3Request
{
    public CreateActivationKeyWithExpiryDateEx3Request()
    {
    }

    public CreateActivationKeyWithExpiryDateEx3Request(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, string productCode, int edition, int seats, int copies, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers, bool activate, bool isLocked)
    {
        (this.Header, this.ActivationKey, this.ValidDays, this.ValidMonths, this.ValidYears, this.ProductCode, this.Edition, this.Seats, this.Copies, this.IsTrial, this.CustomerName, this.CustomerEmail, this.CompanyName, this.Notes, this.ExpiryDate, this.MaxUsers, this.Activate, this.IsLocked) = (header, activationKey, validDays, validMonths, validYears, productCode, edition, seats, copies, isTrial, customerName, customerEmail, companyName, notes, expiryDate, maxUsers, activate, isLocked);
    }

    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string ActivationKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public int ValidDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public int ValidMonths;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public int ValidYears;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 4)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 5)]
    public int Edition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 6)]
    public int Seats;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 7)]
    public int Copies;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 8)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 9)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 10)]
    public string CustomerEmail;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 11)]
    public string CompanyName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 12)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 13)]
    public System.DateTime ExpiryDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 14)]
    public int MaxUsers;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 15)]
    public bool Activate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 16)]
    public bool IsLocked;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDateEx3Response", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateEx3Response
{
    public CreateActivationKeyWithExpiryDateEx3Response()
    {
    }

    public CreateActivationKeyWithExpiryDateEx3Response(string ex3KeyResult)
    {
        this.Ex3KeyResult = ex3KeyResult;
    }

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string Ex3KeyResult;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDateEx2", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateEx2Request
{
    public CreateActivationKeyWithExpiryDateEx2Request()
    {
    }

    public CreateActivationKeyWithExpiryDateEx2Request(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, string productCode, int seats, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers)
    {
        (this.Header, this.ActivationKey, this.ValidDays, this.ValidMonths, this.ValidYears, this.ProductCode, this.Seats, this.IsTrial, this.CustomerName, this.CustomerEmail, this.CompanyName, this.Notes, this.ExpiryDate, this.MaxUsers) = (header, activationKey, validDays, validMonths, validYears, productCode, seats, isTrial, customerName, customerEmail, companyName, notes, expiryDate, maxUsers);
    }

    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string ActivationKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public int ValidDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public int ValidMonths;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public int ValidYears;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 4)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 5)]
    public int Seats;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 6)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 7)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 8)]
    public string CustomerEmail;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 9)]
    public string CompanyName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 10)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 11)]
    public System.DateTime ExpiryDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 12)]
    public int MaxUsers;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDateEx2Response", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateEx2Response
{
    public CreateActivationKeyWithExpiryDateEx2Response()
    {
    }

    public CreateActivationKeyWithExpiryDateEx2Response(string ex2KeyResult)
    {
        this.Ex2KeyResult = ex2KeyResult;
    }

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string Ex2KeyResult;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDate", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateRequest
{
    public CreateActivationKeyWithExpiryDateRequest()
    {
    }

    public CreateActivationKeyWithExpiryDateRequest(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, int[] modules, int edition, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers)
    {
        (this.Header, this.ActivationKey, this.ValidDays, this.ValidMonths, this.ValidYears, this.Modules, this.Edition, this.IsTrial, this.CustomerName, this.CustomerEmail, this.CompanyName, this.Notes, this.ExpiryDate, this.MaxUsers) = (header, activationKey, validDays, validMonths, validYears, modules, edition, isTrial, customerName, customerEmail, companyName, notes, expiryDate, maxUsers);
    }

    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings Header;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string ActivationKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public int ValidDays;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public int ValidMonths;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public int ValidYears;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 4)]
    public int[] Modules;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 5)]
    public int Edition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 6)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 7)]
    public string CustomerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 8)]
    public string CustomerEmail;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 9)]
    public string CompanyName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 10)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 11)]
    public System.DateTime ExpiryDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 12)]
    public int MaxUsers;
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateActivationKeyWithExpiryDateResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class CreateActivationKeyWithExpiryDateResponse
{
    public CreateActivationKeyWithExpiryDateResponse()
    {
    }

    public CreateActivationKeyWithExpiryDateResponse(string expiryKeyResult)
    {
        this.ExpiryKeyResult = expiryKeyResult;
    }

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string ExpiryKeyResult;
}
