public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Explicit interface implementation, so it can be reached only through a QlmServiceSoap
    /// reference. It hands the finished request to the channel that ClientBase opens for the
    /// service contract and returns that call's task unchanged.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserResponse> QlmAspService.QlmServiceSoap.AddUserAsync(AddUserRequest request) {
        return base.Channel.AddUserAsync(request);
    }
    
    /// <summary>
    /// Copies the sixteen arguments into one AddUserRequest, one property per argument. It returns
    /// the channel task without awaiting it, so any failure from the call shows up when the caller
    /// awaits the result.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserResponse> AddUser(LoginSettings sessionHeader, string loginName, string password, string firstName, string lastName, string email, string phone, string address, string userIdentifier, string city, string state, string postalCode, string country, string department, string title, bool isActive) {
        AddUserRequest inValue = new AddUserRequest();
        inValue.SessionHeader = sessionHeader;
        inValue.LoginName = loginName;
        inValue.Password = password;
        inValue.FirstName = firstName;
        inValue.LastName = lastName;
        inValue.Email = email;
        inValue.Phone = phone;
        inValue.Address = address;
        inValue.UserIdentifier = userIdentifier;
        inValue.City = city;
        inValue.State = state;
        inValue.PostalCode = postalCode;
        inValue.Country = country;
        inValue.Department = department;
        inValue.Title = title;
        inValue.IsActive = isActive;
        // The cast is needed because AddUserAsync is implemented explicitly, so without it this
        // call would not compile. Each wrapper below reaches the channel the same way, through the
        // interface method.
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteUserResponse> QlmAspService.QlmServiceSoap.DeleteUserAsync(DeleteUserRequest request) {
        return base.Channel.DeleteUserAsync(request);
    }
    
    /// <summary>
    /// Sends only the session header and the login name. DeleteUserEx below is the variant that
    /// also carries an IsPermanent flag.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteUserResponse> DeleteUser(LoginSettings sessionHeader, string loginName) {
        DeleteUserRequest inValue = new DeleteUserRequest();
        inValue.SessionHeader = sessionHeader;
        inValue.LoginName = loginName;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteUserAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteUserExResponse> QlmAspService.QlmServiceSoap.DeleteUserExAsync(DeleteUserExRequest request) {
        return base.Channel.DeleteUserExAsync(request);
    }
    
    public System.Threading.Tasks.Task<DeleteUserExResponse> DeleteUserEx(LoginSettings sessionHeader, string loginName, bool isPermanent) {
        DeleteUserExRequest inValue = new DeleteUserExRequest();
        inValue.SessionHeader = sessionHeader;
        inValue.LoginName = loginName;
        // IsPermanent is passed through exactly as given, with no check or default applied by this
        // client.
        inValue.IsPermanent = isPermanent;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteUserExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddOrganizationResponse> QlmAspService.QlmServiceSoap.AddOrganizationAsync(AddOrganizationRequest request) {
        return base.Channel.AddOrganizationAsync(request);
    }
    
    /// <summary>
    /// The caller's OrganizationProfile object becomes the request's Organization, so its state at
    /// the time the channel sends the request is what goes out.
    /// </summary>
    public System.Threading.Tasks.Task<AddOrganizationResponse> AddOrganization(LoginSettings sessionHeader, OrganizationProfile organization) {
        AddOrganizationRequest inValue = new AddOrganizationRequest();
        inValue.SessionHeader = sessionHeader;
        inValue.Organization = organization;
        return ((QlmAspService.QlmServiceSoap)(this)).AddOrganizationAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateOrganizationResponse> QlmAspService.QlmServiceSoap.UpdateOrganizationAsync(UpdateOrganizationRequest request) {
        return base.Channel.UpdateOrganizationAsync(request);
    }
    
    /// <summary>
    /// The user calls and AddOrganization fill SessionHeader, but the update, delete and
    /// privacy-consent requests put the same kind of LoginSettings value in a property named
    /// AuthHeader.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateOrganizationResponse> UpdateOrganization(LoginSettings authHeader, OrganizationProfile organization) {
        UpdateOrganizationRequest inValue = new UpdateOrganizationRequest();
        inValue.AuthHeader = authHeader;
        inValue.Organization = organization;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateOrganizationAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteOrganizationResponse> QlmAspService.QlmServiceSoap.DeleteOrganizationAsync(DeleteOrganizationRequest request) {
        return base.Channel.DeleteOrganizationAsync(request);
    }
    
    /// <summary>
    /// The whole OrganizationProfile is sent rather than a key alone, and this method does not look
    /// at which of its fields matter for the delete.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteOrganizationResponse> DeleteOrganization(LoginSettings authHeader, OrganizationProfile organization) {
        DeleteOrganizationRequest inValue = new DeleteOrganizationRequest();
        inValue.AuthHeader = authHeader;
        inValue.Organization = organization;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteOrganizationAsync(inValue);
    }
    
    /// <summary>
    /// Unlike the other service calls, this one is public and implicit rather than explicit.
    /// Callers therefore build the GetOrganizationRequest themselves and pass it straight to the
    /// channel.
    /// </summary>
    public System.Threading.Tasks.Task<GetOrganizationResponse> GetOrganizationAsync(GetOrganizationRequest request) {
        return base.Channel.GetOrganizationAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdatePrivacyConsentResponse> QlmAspService.QlmServiceSoap.UpdatePrivacyConsentAsync(UpdatePrivacyConsentRequest request) {
        return base.Channel.UpdatePrivacyConsentAsync(request);
    }
    
    /// <summary>
    /// Both consent values are copied into the request as given, and the version string is not
    /// checked before sending.
    /// </summary>
    public System.Threading.Tasks.Task<UpdatePrivacyConsentResponse> UpdatePrivacyConsent(LoginSettings authHeader, string consentVersion, bool isConsentGiven) {
        UpdatePrivacyConsentRequest inValue = new UpdatePrivacyConsentRequest();
        inValue.AuthHeader = authHeader;
        inValue.ConsentVersion = consentVersion;
        inValue.IsConsentGiven = isConsentGiven;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdatePrivacyConsentAsync(inValue);
    }
}
