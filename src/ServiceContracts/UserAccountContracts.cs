[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateUserAccount", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class CreateUserAccountRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AccountName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public UserAccount UserAccount;

    public CreateUserAccountRequest()
    {
    }

    public CreateUserAccountRequest(LoginSettings sessionHeader, string accountName, UserAccount userAccount)
    {
        this.SessionHeader = sessionHeader;
        this.AccountName = accountName;
        this.UserAccount = userAccount;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "CreateUserAccountResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class CreateUserAccountResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string CreateUserAccountResult;

    public CreateUserAccountResponse()
    {
    }

    public CreateUserAccountResponse(string createUserAccountResult)
    {
        this.CreateUserAccountResult = createUserAccountResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteUserAccount", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteUserAccountRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AccountName;

    public DeleteUserAccountRequest()
    {
    }

    public DeleteUserAccountRequest(LoginSettings sessionHeader, string accountName)
    {
        this.SessionHeader = sessionHeader;
        this.AccountName = accountName;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteUserAccountResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class DeleteUserAccountResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string DeleteUserAccountResult;

    public DeleteUserAccountResponse()
    {
    }

    public DeleteUserAccountResponse(string deleteUserAccountResult)
    {
        this.DeleteUserAccountResult = deleteUserAccountResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UnlockUserAccount", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UnlockUserAccountRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AccountName;

    public UnlockUserAccountRequest()
    {
    }

    public UnlockUserAccountRequest(LoginSettings sessionHeader, string accountName)
    {
        this.SessionHeader = sessionHeader;
        this.AccountName = accountName;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UnlockUserAccountResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UnlockUserAccountResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UnlockUserAccountResult;

    public UnlockUserAccountResponse()
    {
    }

    public UnlockUserAccountResponse(string unlockUserAccountResult)
    {
        this.UnlockUserAccountResult = unlockUserAccountResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateUserAccount", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateUserAccountRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string AccountName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 1)]
    public UserAccount UserAccount;

    public UpdateUserAccountRequest()
    {
    }

    public UpdateUserAccountRequest(LoginSettings sessionHeader, string accountName, UserAccount userAccount)
    {
        this.SessionHeader = sessionHeader;
        this.AccountName = accountName;
        this.UserAccount = userAccount;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateUserAccountResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateUserAccountResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UpdateUserAccountResult;

    public UpdateUserAccountResponse()
    {
    }

    public UpdateUserAccountResponse(string updateUserAccountResult)
    {
        this.UpdateUserAccountResult = updateUserAccountResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadUserAccounts", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadUserAccountsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.license-vendor.example/qlmweb")]
    public LoginSettings SessionHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UserAccounts;

    public UploadUserAccountsRequest()
    {
    }

    public UploadUserAccountsRequest(LoginSettings sessionHeader, string userAccounts)
    {
        this.SessionHeader = sessionHeader;
        this.UserAccounts = userAccounts;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UploadUserAccountsResponse", WrapperNamespace = "http://www.license-vendor.example/qlmweb", IsWrapped = true)]
public class UploadUserAccountsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.license-vendor.example/qlmweb", Order = 0)]
    public string UploadUserAccountsResult;

    public UploadUserAccountsResponse()
    {
    }

    public UploadUserAccountsResponse(string uploadUserAccountsResult)
    {
        this.UploadUserAccountsResult = uploadUserAccountsResult;
    }
}
