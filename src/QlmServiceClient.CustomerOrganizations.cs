public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Explicit interface implementation: it can only be called through a QlmServiceSoap reference,
    /// and the attribute hides it from IntelliSense by default. It passes the request message
    /// unchanged to the channel that ClientBase creates for the SOAP contract.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateCustomersOrganizationByDomainResponse> QlmAspService.QlmServiceSoap.UpdateCustomersOrganizationByDomainAsync(UpdateCustomersOrganizationByDomainRequest request) {
        return base.Channel.UpdateCustomersOrganizationByDomainAsync(request);
    }
    
    /// <summary>
    /// Convenience overload that takes the message fields as separate arguments. Null values are
    /// assigned as given, with no check.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateCustomersOrganizationByDomainResponse> UpdateCustomersOrganizationByDomainAsync(LoginSettings header, string? domain) {
        UpdateCustomersOrganizationByDomainRequest inValue = new UpdateCustomersOrganizationByDomainRequest();
        inValue.Header = header;
        inValue.Domain = domain;
        // The cast to the interface is required because the explicit implementation is not
        // reachable through the class type. The returned task is passed back without awaiting, so
        // completion and faults come from the channel call.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateCustomersOrganizationByDomainAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateCustomerOrganizationResponse> QlmAspService.QlmServiceSoap.UpdateCustomerOrganizationAsync(UpdateCustomerOrganizationRequest request) {
        return base.Channel.UpdateCustomerOrganizationAsync(request);
    }
    
    /// <summary>
    /// Wraps organization and region in one request message. Nothing here validates them or checks
    /// whether they relate to each other.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateCustomerOrganizationResponse> UpdateCustomerOrganizationAsync(LoginSettings header, string? organization, string? region) {
        UpdateCustomerOrganizationRequest inValue = new UpdateCustomerOrganizationRequest();
        inValue.Header = header;
        inValue.Organization = organization;
        inValue.Region = region;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateCustomerOrganizationAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the contacts update message to the channel.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateOrganizationContactsResponse> QlmAspService.QlmServiceSoap.UpdateOrganizationContactsAsync(UpdateOrganizationContactsRequest request) {
        return base.Channel.UpdateOrganizationContactsAsync(request);
    }
    
    /// <summary>
    /// contactType and priority are copied as raw integers. Their allowed ranges and meanings are
    /// not enforced here; the receiving service decides them.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateOrganizationContactsResponse> UpdateOrganizationContactsAsync(LoginSettings header, string? contact, int contactType, int priority) {
        UpdateOrganizationContactsRequest inValue = new UpdateOrganizationContactsRequest();
        inValue.Header = header;
        inValue.Contact = contact;
        inValue.ContactType = contactType;
        inValue.Priority = priority;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateOrganizationContactsAsync(inValue);
    }
    
    /// <summary>
    /// Public and non-explicit: the caller builds the whole request message, and it goes straight
    /// to the channel with no field-level overload.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadUserAccountsResponse> DownloadUserAccountsAsync(DownloadUserAccountsRequest request) {
        return base.Channel.DownloadUserAccountsAsync(request);
    }
    
    /// <summary>
    /// Takes a prebuilt request directly, like DownloadUserAccountsAsync.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadQueriesResponse> DownloadQueriesAsync(DownloadQueriesRequest request) {
        return base.Channel.DownloadQueriesAsync(request);
    }
    
    /// <summary>
    /// Extended variant that uses its own request and response message types, forwarded the same
    /// way.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadQueriesExResponse> DownloadQueriesExAsync(DownloadQueriesExRequest request) {
        return base.Channel.DownloadQueriesExAsync(request);
    }
    
    /// <summary>
    /// Forwards the vendor ID request to the channel.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetVendorIDResponse> QlmAspService.QlmServiceSoap.GetVendorIDAsync(GetVendorIDRequest request) {
        return base.Channel.GetVendorIDAsync(request);
    }
    
    /// <summary>
    /// The LoginSettings argument is stored in the message's Session property, not in a Header
    /// property as the other overloads do.
    /// </summary>
    public System.Threading.Tasks.Task<GetVendorIDResponse> GetVendorIDAsync(LoginSettings session, string? vendorKey) {
        GetVendorIDRequest inValue = new GetVendorIDRequest();
        inValue.Session = session;
        inValue.VendorKey = vendorKey;
        return ((QlmAspService.QlmServiceSoap)(this)).GetVendorIDAsync(inValue);
    }
    
    /// <summary>
    /// Caller supplies the full message; it is sent unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<GetServerPropertyResponse> GetServerPropertyAsync(GetServerPropertyRequest request) {
        return base.Channel.GetServerPropertyAsync(request);
    }
    
    /// <summary>
    /// The response type has a Message suffix, unlike GetServerPropertyResponse, so the two
    /// operations return distinct message classes.
    /// </summary>
    public System.Threading.Tasks.Task<GetServerPropertyExResponseMessage> GetServerPropertyExAsync(GetServerPropertyExRequest request) {
        return base.Channel.GetServerPropertyExAsync(request);
    }
    
    /// <summary>
    /// Forwards vendor download requests unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadVendorsResponseMessage> DownloadVendorsAsync(DownloadVendorsRequestMessage request) {
        return base.Channel.DownloadVendorsAsync(request);
    }
    
    /// <summary>
    /// Forwards e-commerce provider download requests unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadECommerceProvidersResponseMessage> DownloadECommerceProvidersAsync(DownloadECommerceProvidersRequestMessage request) {
        return base.Channel.DownloadECommerceProvidersAsync(request);
    }
    
    /// <summary>
    /// Explicit implementation: callers must hold a QlmServiceSoap-typed reference to reach it, and
    /// the request goes to the channel as-is.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateProductLatestVersionInformationResponseMessage> QlmAspService.QlmServiceSoap.UpdateProductLatestVersionInformationAsync(UpdateProductLatestVersionInformationRequestMessage request) {
        return base.Channel.UpdateProductLatestVersionInformationAsync(request);
    }
}
