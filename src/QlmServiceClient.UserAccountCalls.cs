/*
 * Wraps a SOAP service contract for server settings, user accounts and affiliates on top of a WCF
 * ClientBase. Each operation pairs an explicit interface member with a public wrapper. The
 * interface member forwards a finished request to the channel from
 * ChannelProvider.GetChannel(this). The wrapper gets a fresh request from a factory, copies its
 * parameters into it and passes it, with the client itself, to the same caller class. Because the
 * class implements the contract it wraps, both the client and its channel fit the caller's first
 * argument.
 */
using System;
using System.Threading.Tasks;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
{
    /// <summary>
    /// Unlike the other wrappers, this one fills SetPropertiesSession rather than SessionHeader and
    /// goes through SetServerPropertiesCaller, whose request type has no explicit contract member
    /// in this file.
    /// </summary>
    public Task<SetServerPropertiesResponse> SetServerPropertyAsync2(LoginSettings session, string properties)
    {
        SetServerPropertiesRequest inValue = SetServerPropertyRequestFactory.Create();
        inValue.SetPropertiesSession = session;
        inValue.Properties = properties;
        return SetServerPropertiesCaller.Invoke(this, inValue);
    }

    /// <summary>
    /// This explicit implementation is reachable only through a QlmServiceSoap reference, and the
    /// EditorBrowsable attribute hides it from default member lists. The request is passed on
    /// unchanged, so whoever builds it must already have filled its session and property fields.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<SetServerPropertyResponse> QlmAspService.QlmServiceSoap.SetServerPropertyAsync(SetServerPropertyRequest request)
    {
        return SetServerPropertyBodyCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// All four values are copied as given, with no null or empty checks here.
    /// </summary>
    public Task<SetServerPropertyResponse> SetServerPropertyFullAsync(LoginSettings session, string propertyName, string propertyValue, string serverName)
    {
        SetServerPropertyRequest inValue = SetServerPropertyBodyFactory.Create();
        inValue.SessionHeader = session;
        inValue.PropertyName = propertyName;
        inValue.PropertyValue = propertyValue;
        inValue.ServerName = serverName;
        return SetServerPropertyBodyCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UploadUserAccountsResponse> QlmAspService.QlmServiceSoap.UploadUserAccountsAsync(UploadUserAccountsRequest request)
    {
        return UploadUserAccountsCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// The accounts travel as one string, so any list format inside it is left to the caller and
    /// the service.
    /// </summary>
    public Task<UploadUserAccountsResponse> SubmitUserAccountsAsync(LoginSettings session, string userAccounts)
    {
        UploadUserAccountsRequest inValue = UploadUserAccountsFactory.Create();
        inValue.SessionHeader = session;
        inValue.UserAccounts = userAccounts;
        return UploadUserAccountsCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UnlockUserAccountResponse> QlmAspService.QlmServiceSoap.UnlockUserAccountAsync(UnlockUserAccountRequest request)
    {
        return UnlockUserAccountCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    public Task<UnlockUserAccountResponse> UnlockAccountAsync(LoginSettings session, string accountName)
    {
        UnlockUserAccountRequest inValue = UnlockUserAccountFactory.Create();
        inValue.SessionHeader = session;
        inValue.AccountName = accountName;
        return UnlockUserAccountCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<CreateUserAccountResponse> QlmAspService.QlmServiceSoap.CreateUserAccountAsync(CreateUserAccountRequest request)
    {
        return CreateUserAccountCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// The account name is set as its own field beside the UserAccount object rather than read from
    /// it, so both are sent exactly as passed; the update wrapper below works the same way.
    /// </summary>
    public Task<CreateUserAccountResponse> CreateUserAccountWithRoleAsync(LoginSettings session, string accountName, UserAccount userAccount)
    {
        CreateUserAccountRequest inValue = CreateUserAccountFactory.Create();
        inValue.SessionHeader = session;
        inValue.AccountName = accountName;
        inValue.UserAccount = userAccount;
        return CreateUserAccountCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UpdateUserAccountResponse> QlmAspService.QlmServiceSoap.UpdateUserAccountAsync(UpdateUserAccountRequest request)
    {
        return UpdateUserAccountCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    public Task<UpdateUserAccountResponse> UpdateUserAccountWithRoleAsync(LoginSettings session, string accountName, UserAccount userAccount)
    {
        UpdateUserAccountRequest inValue = UpdateUserAccountFactory.Create();
        inValue.SessionHeader = session;
        inValue.AccountName = accountName;
        inValue.UserAccount = userAccount;
        return UpdateUserAccountCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<DeleteUserAccountResponse> QlmAspService.QlmServiceSoap.DeleteUserAccountAsync(DeleteUserAccountRequest request)
    {
        return DeleteUserAccountCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Only the session and account name are set; any other fields keep whatever
    /// DeleteUserAccountFactory.Create gives them.
    /// </summary>
    public Task<DeleteUserAccountResponse> RemoveUserAccountAsync(LoginSettings session, string accountName)
    {
        DeleteUserAccountRequest inValue = DeleteUserAccountFactory.Create();
        inValue.SessionHeader = session;
        inValue.AccountName = accountName;
        return DeleteUserAccountCaller.Invoke(this, inValue);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UploadAffiliatesResponse> QlmAspService.QlmServiceSoap.UploadAffiliatesAsync(UploadAffiliatesRequest request)
    {
        return UploadAffiliatesCaller.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// The session goes into AffiliatesAuthHeader instead of SessionHeader, so this request carries
    /// its credentials in a differently named field than the account calls.
    /// </summary>
    public Task<UploadAffiliatesResponse> UploadAffiliatesSinceAsync(LoginSettings session, string affiliatesData, DateTime timestamp)
    {
        UploadAffiliatesRequest inValue = UploadAffiliatesFactory.Create();
        inValue.AffiliatesAuthHeader = session;
        inValue.AffiliatesData = affiliatesData;
        // DateTime is a struct, so the timestamp is always present and is copied with its Kind
        // unchanged.
        inValue.AffiliatesTimestamp = timestamp;
        return UploadAffiliatesCaller.Invoke(this, inValue);
    }
}
