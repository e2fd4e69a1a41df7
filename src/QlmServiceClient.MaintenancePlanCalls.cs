public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    /// <remarks/>
    public System.Threading.Tasks.Task<UpdateLicenseInfoExResponse> UpdateLicenseInfoAsync2(LoginSettings loginSettings, string licenseKey, string productName, string computerName, string userName, string notes) {
        // The six arguments are copied into an UpdateLicenseInfoEx request as given, with no null
        // or empty checks; the login settings go into LicenseHeader, whereas the maintenance-plan
        // wrappers below put them in SessionHeader.
        UpdateLicenseInfoEx inValue = new UpdateLicenseInfoEx();
        inValue.LicenseHeader = loginSettings;
        inValue.LicenseKey = licenseKey;
        inValue.ProductName = productName;
        inValue.ComputerName = computerName;
        inValue.UserName = userName;
        inValue.Notes = notes;
        // Casting this to QlmServiceSoap sends the call through the interface method rather than
        // straight to the channel, so whatever that implementation does also applies to this
        // convenience overload.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateLicenseInfoExAsync(inValue);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UpdateLicenseInfoEx2Response> UpdateLicenseInfoEx2Async(UpdateLicenseInfoEx2 request) {
        // The caller's request goes to the channel unchanged, and the returned task completes with
        // the service's response object.
        return base.Channel.UpdateLicenseInfoEx2Async(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<GetMaintenancePlanRenewalDateResponse> GetMaintenancePlanRenewalDateAsync(GetMaintenancePlanRenewalDate request) {
        return base.Channel.GetMaintenancePlanRenewalDateAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<GetMaintenancePlanRenewalDateByComputerKeyResponse> GetMaintenancePlanRenewalDateByComputerKeyAsync(GetMaintenancePlanRenewalDateByComputerKeyRequest request) {
        return base.Channel.GetMaintenancePlanRenewalDateByComputerKeyAsync(request);
    }

    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetMaintenancePlanRenewalDateResponse> QlmAspService.QlmServiceSoap.SetMaintenancePlanRenewalDateAsync(SetMaintenancePlanRenewalDateRequest request) {
        // This is an explicit interface implementation, so it can only be called through a
        // QlmServiceSoap reference; the Advanced editor attribute hides it from default member
        // lists.
        return base.Channel.SetMaintenancePlanRenewalDateAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<SetMaintenancePlanRenewalDateResponse> SetMaintenancePlanRenewalDateDetailedAsync(LoginSettings loginSettings, string computerKey, System.DateTime renewalDate) {
        // The request is built from loose arguments; renewalDate is a value type and so is always
        // set, but computerKey may be null and is passed on unchecked.
        SetMaintenancePlanRenewalDateRequest inValue = new SetMaintenancePlanRenewalDateRequest();
        inValue.SessionHeader = loginSettings;
        inValue.ComputerKey = computerKey;
        inValue.RenewalDate = renewalDate;
        // The cast is required because SetMaintenancePlanRenewalDateAsync is implemented
        // explicitly above, so it isn't reachable by name on the class itself.
        return ((QlmAspService.QlmServiceSoap)(this)).SetMaintenancePlanRenewalDateAsync(inValue);
    }

    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CancelMaintenancePlanResponse> QlmAspService.QlmServiceSoap.CancelMaintenancePlanAsync(CancelMaintenancePlanRequest request) {
        // Like the other explicit members, this forwards the request to the channel without
        // changes.
        return base.Channel.CancelMaintenancePlanAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<CancelMaintenancePlanResponse> CancelMaintenancePlanByKeyAsync(LoginSettings loginSettings, string planId) {
        // planId fills the request's PlanId field, and the login settings fill SessionHeader;
        // neither is checked here.
        CancelMaintenancePlanRequest inValue = new CancelMaintenancePlanRequest();
        inValue.SessionHeader = loginSettings;
        inValue.PlanId = planId;
        // The cast reaches the explicit CancelMaintenancePlanAsync implementation above, which
        // then hands the request to the channel.
        return ((QlmAspService.QlmServiceSoap)(this)).CancelMaintenancePlanAsync(inValue);
    }

    /// <remarks/>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CancelMaintenancePlanByFilterResponse> QlmAspService.QlmServiceSoap.CancelMaintenancePlanByFilterAsync(CancelMaintenancePlanByFilterRequest request) {
        return base.Channel.CancelMaintenancePlanByFilterAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<CancelMaintenancePlanByFilterResponse> CancelMaintenancePlanByFilterKeyAsync(LoginSettings loginSettings, string filter) {
        // The filter string is stored exactly as passed, null or empty included; only the service
        // gives it a meaning.
        CancelMaintenancePlanByFilterRequest inValue = new CancelMaintenancePlanByFilterRequest();
        inValue.SessionHeader = loginSettings;
        inValue.Filter = filter;
        // The explicit CancelMaintenancePlanByFilterAsync member is only callable through the
        // interface, so the cast is needed here as well.
        return ((QlmAspService.QlmServiceSoap)(this)).CancelMaintenancePlanByFilterAsync(inValue);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<GetSubscriptionExpiryDateResponse> GetSubscriptionExpiryDateAsync(GetSubscriptionExpiryDateRequest request) {
        // From here to the end, each method takes a caller-built request and returns the channel's
        // task directly, with no packing step.
        return base.Channel.GetSubscriptionExpiryDateAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<DownloadProductsResponse> DownloadProductsAsync(DownloadProductsRequest request) {
        return base.Channel.DownloadProductsAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<DownloadAffiliatesResponse> DownloadAffiliatesAsync(DownloadAffiliatesRequest request) {
        return base.Channel.DownloadAffiliatesAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<GetUserGroupResponse> GetUserGroupAsync(GetUserGroupRequest request) {
        return base.Channel.GetUserGroupAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<DownloadOrganizationsResponse> DownloadOrganizationsAsync(DownloadOrganizationsRequest request) {
        return base.Channel.DownloadOrganizationsAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<GetOrganizationsResponse> GetOrganizationsAsync(GetOrganizationsRequest request) {
        // Errors raised by the channel come back through the returned task or the call itself;
        // none are caught in this class.
        return base.Channel.GetOrganizationsAsync(request);
    }
}
