#pragma warning disable 1591

public partial class QlmServiceClient : global::System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Despite its name, this sends a create-activation-key-with-expiry-date request and returns
    /// that operation's response, not a user query. All fourteen arguments are copied unchanged
    /// with no validation, so null strings and a null modules array go to the service as they are,
    /// and the modules array reference is shared rather than cloned.
    /// </summary>
    public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateResponse> QueryUsersAsync(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, int[] modules, int edition, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers) {
        CreateActivationKeyWithExpiryDateRequest inValue = new CreateActivationKeyWithExpiryDateRequest();
        inValue.Header = header;
        inValue.ActivationKey = activationKey;
        inValue.ValidDays = validDays;
        inValue.ValidMonths = validMonths;
        inValue.ValidYears = validYears;
        inValue.Modules = modules;
        inValue.Edition = edition;
        inValue.IsTrial = isTrial;
        inValue.CustomerName = customerName;
        inValue.CustomerEmail = customerEmail;
        inValue.CompanyName = companyName;
        inValue.Notes = notes;
        inValue.ExpiryDate = expiryDate;
        inValue.MaxUsers = maxUsers;
        // Casting this to the service interface routes the call through the explicit interface
        // implementation of CreateActivationKeyWithExpiryDateAsync, which takes the request object; without the cast,
        // overload resolution would look only at the public methods of this class.
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateAsync(inValue);
    }
    
    /// <summary>
    /// The attribute hides this member from ordinary editor completion. It forwards the request
    /// object straight to the channel proxy that ClientBase supplies for the contract, and the
    /// returned task completes when the service replies or faults.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateOrderStatusResponse> QlmAspService.QlmServiceSoap.UpdateOrderStatusAsync(UpdateOrderStatusRequest request) {
        return base.Channel.UpdateOrderStatusAsync(request);
    }
    
    /// <summary>
    /// Although it lacks an Async suffix, this returns a task, so callers must await it to observe
    /// the result or any fault. The status code is passed as a raw integer, and the service decides
    /// what each value means.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateOrderStatusResponse> UpdateOrderStatus(LoginSettings requestHeader, string orderNumber, int statusCode) {
        UpdateOrderStatusRequest inValue = new UpdateOrderStatusRequest();
        inValue.RequestHeader = requestHeader;
        inValue.OrderNumber = orderNumber;
        inValue.StatusCode = statusCode;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateOrderStatusAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the request unchanged to the channel, the same pattern as the other explicit
    /// implementations in this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserEx5Response> QlmAspService.QlmServiceSoap.AddUserEx5Async(AddUserEx5Request request) {
        return base.Channel.AddUserEx5Async(request);
    }
    
    /// <summary>
    /// Unlike the older AddUser variants, this one takes a whole CustomerRecord instead of separate
    /// fields, plus two flags. The record reference is placed in the request as is.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserEx5Response> AddUserEx5(LoginSettings sessionHeader, CustomerRecord user, bool sendWelcome, bool notifyByEmail) {
        AddUserEx5Request inValue = new AddUserEx5Request();
        inValue.SessionHeader = sessionHeader;
        inValue.User = user;
        inValue.SendWelcome = sendWelcome;
        inValue.NotifyByEmail = notifyByEmail;
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserEx5Async(inValue);
    }
    
    /// <summary>
    /// Forwards the request unchanged to the channel proxy.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserEx4Response> QlmAspService.QlmServiceSoap.AddUserEx4Async(AddUserEx4Request request) {
        return base.Channel.AddUserEx4Async(request);
    }
    
    /// <summary>
    /// This takes a CustomerRecord and a single active flag and packs both into the request under
    /// the header.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserEx4Response> AddUserEx4(LoginSettings authHeader, CustomerRecord userDetails, bool isActive) {
        AddUserEx4Request inValue = new AddUserEx4Request();
        inValue.AuthHeader = authHeader;
        inValue.UserDetails = userDetails;
        inValue.IsActive = isActive;
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserEx4Async(inValue);
    }
    
    /// <summary>
    /// Forwards the request unchanged to the channel proxy.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserEx3Response> QlmAspService.QlmServiceSoap.AddUserEx3Async(AddUserEx3Request request) {
        return base.Channel.AddUserEx3Async(request);
    }
    
    /// <summary>
    /// Arguments bind by position, and isEnabled sits between textItem14 and textItem15, so a
    /// caller who shifts one string by a slot still compiles but sends every later value to the
    /// wrong field. The assignment order below does not matter, because each value goes to a named
    /// property.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserEx3Response> AddUserEx3(LoginSettings clientHeader, string textItem01, string textItem02, string textItem03, string textItem04, string textItem05, string textItem06, string textItem07, string textItem08, string textItem09, string textItem10, string textItem11, string textItem12, string textItem13, string textItem14, bool isEnabled, string textItem15, bool isVerified, bool isPrimary, int rank) {
        AddUserEx3Request inValue = new AddUserEx3Request();
        inValue.ClientHeader = clientHeader;
        inValue.TextItem01 = textItem01;
        inValue.TextItem02 = textItem02;
        inValue.TextItem03 = textItem03;
        inValue.TextItem04 = textItem04;
        inValue.TextItem05 = textItem05;
        inValue.TextItem06 = textItem06;
        inValue.TextItem07 = textItem07;
        inValue.TextItem08 = textItem08;
        inValue.TextItem09 = textItem09;
        inValue.TextItem10 = textItem10;
        inValue.TextItem11 = textItem11;
        inValue.TextItem12 = textItem12;
        inValue.TextItem13 = textItem13;
        inValue.TextItem14 = textItem14;
        inValue.IsEnabled = isEnabled;
        inValue.TextItem15 = textItem15;
        inValue.IsVerified = isVerified;
        inValue.IsPrimary = isPrimary;
        inValue.Rank = rank;
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserEx3Async(inValue);
    }
    
    /// <summary>
    /// Unlike the other operations, this returns a type named ResponseMessage rather than Response,
    /// so callers must use that type.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserEx2ResponseMessage> QlmAspService.QlmServiceSoap.AddUserEx2Async(AddUserEx2Request request) {
        return base.Channel.AddUserEx2Async(request);
    }
    
    /// <summary>
    /// This has the same positional layout as AddUserEx3 minus the trailing rank, with the three
    /// flags at positions 15, 17 and 18. The same risk of misordered strings applies.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserEx2ResponseMessage> AddUserEx2(LoginSettings accessHeader, string textItem01, string textItem02, string textItem03, string textItem04, string textItem05, string textItem06, string textItem07, string textItem08, string textItem09, string textItem10, string textItem11, string textItem12, string textItem13, string textItem14, bool isFlagA, string textItem15, bool isFlagB, bool isFlagC) {
        AddUserEx2Request inValue = new AddUserEx2Request();
        inValue.AccessHeader = accessHeader;
        inValue.TextItem01 = textItem01;
        inValue.TextItem02 = textItem02;
        inValue.TextItem03 = textItem03;
        inValue.TextItem04 = textItem04;
        inValue.TextItem05 = textItem05;
        inValue.TextItem06 = textItem06;
        inValue.TextItem07 = textItem07;
        inValue.TextItem08 = textItem08;
        inValue.TextItem09 = textItem09;
        inValue.TextItem10 = textItem10;
        inValue.TextItem11 = textItem11;
        inValue.TextItem12 = textItem12;
        inValue.TextItem13 = textItem13;
        inValue.TextItem14 = textItem14;
        inValue.IsFlagA = isFlagA;
        inValue.TextItem15 = textItem15;
        inValue.IsFlagB = isFlagB;
        inValue.IsFlagC = isFlagC;
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserEx2Async(inValue);
    }
    
    /// <summary>
    /// Forwards the request unchanged to the channel proxy.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AddUserExResponse> QlmAspService.QlmServiceSoap.AddUserExAsync(AddUserExRequest request) {
        return base.Channel.AddUserExAsync(request);
    }
    
    /// <summary>
    /// Each string, including the password, is copied verbatim into the request, with no trimming
    /// or null checks. Any validation or rejection happens on the service, and a fault comes back
    /// through the returned task.
    /// </summary>
    public System.Threading.Tasks.Task<AddUserExResponse> AddUserEx(LoginSettings sessionHeader, string loginName, string password, string firstName, string lastName, string email, string phone, string address, string userIdentifier, string city, string state, string postalCode, string country, string department, string title, bool isActive, string notes, bool sendNotification) {
        AddUserExRequest inValue = new AddUserExRequest();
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
        inValue.Notes = notes;
        inValue.SendNotification = sendNotification;
        return ((QlmAspService.QlmServiceSoap)(this)).AddUserExAsync(inValue);
    }
}
#pragma warning restore 1591
