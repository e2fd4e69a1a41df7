public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Builds an IssueActivationKeyEx2Request from its twenty arguments and sends it through the
    /// interface method, so callers need not build the request object themselves. Each argument
    /// goes into the property of the same meaning with no checks, so null strings or a null
    /// feature_ids array reach the request as given. Several neighbouring int parameters, such as
    /// seat_limit, user_limit, renewal_days and grace_days, share one type, so a caller who swaps
    /// two of them still compiles.
    /// </summary>
    public System.Threading.Tasks.Task<IssueActivationKeyEx2Response> IssueActivationKeyEx2Async2(LoginSettings login_settings, string activation_key, int seat_limit, int user_limit, int renewal_days, int grace_days, int product_code, int module_level, bool is_licensed, bool is_evaluation, bool allow_transfer, string customer_code, int[] feature_ids, string contact_name, string contact_company, System.DateTime issued_on, int revision, string remarks, int tier, string reference) {
        IssueActivationKeyEx2Request request = new();
        // The login settings travel as the request's Header property, next to the key fields.
        request.Header = login_settings;
        request.ActivationKey = activation_key;
        request.SeatLimit = seat_limit;
        request.UserLimit = user_limit;
        request.RenewalDays = renewal_days;
        request.GraceDays = grace_days;
        request.ProductCode = product_code;
        request.ModuleLevel = module_level;
        request.IsLicensed = is_licensed;
        request.IsEvaluation = is_evaluation;
        request.AllowTransfer = allow_transfer;
        request.CustomerCode = customer_code;
        request.FeatureIds = feature_ids;
        request.ContactName = contact_name;
        request.ContactCompany = contact_company;
        request.IssuedOn = issued_on;
        request.Revision = revision;
        request.Remarks = remarks;
        request.Tier = tier;
        request.Reference = reference;
        // The cast is needed because the service methods are implemented explicitly, so they can
        // only be called through the interface type. The task is returned without awaiting, so
        // faults come back through the returned task to the caller.
        return ((QlmAspService.QlmServiceSoap)(this)).IssueActivationKeyEx2Async(request);
    }
    
    /// <summary>
    /// Hiding the request-object form from everyday IntelliSense pushes callers toward the
    /// flat-argument wrapper below.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyEx3Response> QlmAspService.QlmServiceSoap.IssueActivationKeyEx3Async(IssueActivationKeyEx3Request request) {
        // Every explicit implementation in this class passes the request unchanged to the channel
        // that ClientBase keeps for the service contract, so the network call happens there and
        // not in this class.
        return base.Channel.IssueActivationKeyEx3Async(request);
    }
    
    /// <summary>
    /// Same as the Ex2 wrapper but with one more trailing argument, channel. Calls that need to set
    /// the channel must use this overload.
    /// </summary>
    public System.Threading.Tasks.Task<IssueActivationKeyEx3Response> IssueActivationKeyEx3Async2(LoginSettings login_settings, string activation_key, int seat_limit, int user_limit, int renewal_days, int grace_days, int product_code, int module_level, bool is_licensed, bool is_evaluation, bool allow_transfer, string customer_code, int[] feature_ids, string contact_name, string contact_company, System.DateTime issued_on, int revision, string remarks, int tier, string reference, int channel) {
        IssueActivationKeyEx3Request request = new();
        request.Header = login_settings;
        request.ActivationKey = activation_key;
        request.SeatLimit = seat_limit;
        request.UserLimit = user_limit;
        request.RenewalDays = renewal_days;
        request.GraceDays = grace_days;
        request.ProductCode = product_code;
        request.ModuleLevel = module_level;
        request.IsLicensed = is_licensed;
        request.IsEvaluation = is_evaluation;
        request.AllowTransfer = allow_transfer;
        request.CustomerCode = customer_code;
        request.FeatureIds = feature_ids;
        request.ContactName = contact_name;
        request.ContactCompany = contact_company;
        request.IssuedOn = issued_on;
        request.Revision = revision;
        request.Remarks = remarks;
        request.Tier = tier;
        request.Reference = reference;
        // The only field Ex3 adds over Ex2. Everything above copies the same inputs in the same
        // order as the Ex2 wrapper.
        request.Channel = channel;
        // Goes through the explicit IssueActivationKeyEx3Async above, which hands the request to
        // base.Channel.
        return ((QlmAspService.QlmServiceSoap)(this)).IssueActivationKeyEx3Async(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyEx4Response> QlmAspService.QlmServiceSoap.IssueActivationKeyEx4Async(IssueActivationKeyEx4Request request) {
        // Forwards the request unchanged, as the Ex3 implementation does.
        return base.Channel.IssueActivationKeyEx4Async(request);
    }
    
    /// <summary>
    /// Ex4 uses a different set of request fields from Ex2 and Ex3, such as ProductKey, Quantity,
    /// Licenses, IsPermanent and ModuleIds, so arguments cannot be moved one to one from the Ex3
    /// wrapper. Six int parameters run in a row from quantity to level, so their order has to match
    /// the parameter list exactly.
    /// </summary>
    public System.Threading.Tasks.Task<IssueActivationKeyEx4Response> IssueActivationKeyEx4Async2(LoginSettings login_settings, string product_key, int quantity, int licenses, int max_users, int duration, int region, int level, bool is_trial, bool is_offline, bool is_permanent, string customer, int[] module_ids, string company, string contact, System.DateTime start_date, int priority, string reference, int version, string label, int group, string comment) {
        IssueActivationKeyEx4Request request = new();
        // The credentials again go in Header, as in the other activation-key requests.
        request.Header = login_settings;
        request.ProductKey = product_key;
        request.Quantity = quantity;
        request.Licenses = licenses;
        request.MaxUsers = max_users;
        request.Duration = duration;
        request.Region = region;
        request.Level = level;
        request.IsTrial = is_trial;
        request.IsOffline = is_offline;
        request.IsPermanent = is_permanent;
        request.Customer = customer;
        request.ModuleIds = module_ids;
        request.Company = company;
        request.Contact = contact;
        request.StartDate = start_date;
        request.Priority = priority;
        request.Reference = reference;
        request.Version = version;
        request.Label = label;
        request.Group = group;
        request.Comment = comment;
        // The request is built fully before the call and is not kept after it, so each call sends
        // its own object.
        return ((QlmAspService.QlmServiceSoap)(this)).IssueActivationKeyEx4Async(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IssueActivationKeyEx5Response> QlmAspService.QlmServiceSoap.IssueActivationKeyEx5Async(IssueActivationKeyEx5Request request) {
        // Forwards unchanged to the channel, like the other explicit implementations.
        return base.Channel.IssueActivationKeyEx5Async(request);
    }
    
    /// <summary>
    /// Matches the Ex4 wrapper except that is_permanent is gone and expiry_date is added between
    /// level and is_trial. Because both expiry_date and start_date are DateTime, passing them in
    /// the wrong order still compiles and sends swapped dates.
    /// </summary>
    public System.Threading.Tasks.Task<IssueActivationKeyEx5Response> IssueActivationKeyEx5Async2(LoginSettings login_settings, string product_key, int quantity, int licenses, int max_users, int duration, int region, int level, System.DateTime expiry_date, bool is_trial, bool is_offline, string customer, int[] module_ids, string company, string contact, System.DateTime start_date, int priority, string reference, int version, string label, int group, string comment) {
        IssueActivationKeyEx5Request request = new();
        request.Header = login_settings;
        request.ProductKey = product_key;
        request.Quantity = quantity;
        request.Licenses = licenses;
        request.MaxUsers = max_users;
        request.Duration = duration;
        request.Region = region;
        request.Level = level;
        // This is the only field that Ex5 has and Ex4 does not.
        request.ExpiryDate = expiry_date;
        request.IsTrial = is_trial;
        request.IsOffline = is_offline;
        request.Customer = customer;
        request.ModuleIds = module_ids;
        request.Company = company;
        request.Contact = contact;
        request.StartDate = start_date;
        request.Priority = priority;
        request.Reference = reference;
        request.Version = version;
        request.Label = label;
        request.Group = group;
        request.Comment = comment;
        // Sends through the explicit Ex5 implementation, as the earlier wrappers do.
        return ((QlmAspService.QlmServiceSoap)(this)).IssueActivationKeyEx5Async(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateUserResponse> QlmAspService.QlmServiceSoap.UpdateUserAsync(UpdateUserRequest request) {
        // Passes the user update straight to the channel.
        return base.Channel.UpdateUserAsync(request);
    }
    
    /// <summary>
    /// Despite its name, this returns a Task that is not awaited, just like the Async2 wrappers. It
    /// fills an UpdateUserRequest from seventeen arguments. The call only finishes when the
    /// returned task does.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateUserResponse> UpdateUser(LoginSettings login_settings, string user_id, string user_name, string email, string password, string first_name, string last_name, string phone, string address, string city, string country, string postal_code, string role, string department, string title, string notes, bool is_active) {
        UpdateUserRequest request = new();
        request.Header = login_settings;
        request.UserId = user_id;
        request.UserName = user_name;
        request.Email = email;
        // The password is placed in the request exactly as the caller gives it, and this class
        // neither hashes nor checks it.
        request.Password = password;
        request.FirstName = first_name;
        request.LastName = last_name;
        request.Phone = phone;
        request.Address = address;
        request.City = city;
        request.Country = country;
        request.PostalCode = postal_code;
        request.Role = role;
        request.Department = department;
        request.Title = title;
        request.Notes = notes;
        request.IsActive = is_active;
        // Uses the explicit UpdateUserAsync implementation above, which forwards the request to
        // the channel.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateUserAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateUserExResponse> QlmAspService.QlmServiceSoap.UpdateUserExAsync(UpdateUserExRequest request) {
        // Forwards unchanged, like the other explicit implementations.
        return base.Channel.UpdateUserExAsync(request);
    }
    
    /// <summary>
    /// Fills an UpdateUserExRequest. Unlike UpdateUser, it has no user id, first or last name,
    /// role, department or title, but adds region, mobile, fax, website, nickname, gender and a
    /// trailing comment. Most of its parameters are strings in a long row, so misordered arguments
    /// will compile without error.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateUserExResponse> UpdateUserExAsync3(LoginSettings login_settings, string user_name, string password, string email, string address, string city, string region, string postal_code, string country, string phone, string mobile, string fax, string website, string nickname, string gender, string notes, bool is_active, string comment) {
        UpdateUserExRequest request = new();
        // This request type takes the credentials in AuthHeader, not in Header as every other
        // request in this class does, so code copied from another wrapper must change this line.
        request.AuthHeader = login_settings;
        request.UserName = user_name;
        request.Password = password;
        request.Email = email;
        request.Address = address;
        request.City = city;
        request.Region = region;
        request.PostalCode = postal_code;
        request.Country = country;
        request.Phone = phone;
        request.Mobile = mobile;
        request.Fax = fax;
        request.Website = website;
        request.Nickname = nickname;
        request.Gender = gender;
        request.Notes = notes;
        request.IsActive = is_active;
        request.Comment = comment;
        // The last step, as in every wrapper here, hands the filled request to the interface
        // method and returns its task.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateUserExAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateUserEx2Response> QlmAspService.QlmServiceSoap.UpdateUserEx2Async(UpdateUserEx2Request request) {
        // Like the other explicit implementations, this only forwards the request to base.Channel.
        // No flat-argument wrapper for UpdateUserEx2 appears in this class, so callers must build
        // the request themselves.
        return base.Channel.UpdateUserEx2Async(request);
    }
}
