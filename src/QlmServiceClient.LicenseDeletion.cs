/*
 * Wraps a set of license-service operations (uploading organization, vendor and
 * e-commerce-provider data, and deleting licenses, history rows and activations) for asynchronous
 * calls over the client's channel. Each operation has two parts: an explicit interface member that
 * hands a prebuilt request object to `base.Channel` unchanged, and a public method ending in "2"
 * that copies its arguments into a new request and calls that explicit member. No state is kept
 * between calls.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    /// <summary>
    /// Forwards the request to the channel from `ClientBase` untouched. The returned task completes
    /// with the service's response. The attribute marks the member as advanced, so editors may hide
    /// it from completion lists.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadOrganizationsResponse> QlmAspService.QlmServiceSoap.UploadOrganizationsAsync(UploadOrganizationsRequest request) {
        return base.Channel.UploadOrganizationsAsync(request);
    }
    
    /// <summary>
    /// Builds the request from three arguments and routes it through the interface member above.
    /// The cast is required because an explicit interface implementation cannot be called by name
    /// on the class itself. Null values are stored as given.
    /// </summary>
    public System.Threading.Tasks.Task<UploadOrganizationsResponse> UploadOrganizationsAsync2(LoginSettings authHeader, string data, System.DateTime timestamp) {
        UploadOrganizationsRequest inValue = new UploadOrganizationsRequest();
        inValue.OrganizationsAuthHeader = authHeader;
        inValue.OrganizationsData = data;
        inValue.OrganizationsTimestamp = timestamp;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadOrganizationsAsync(inValue);
    }
    
    /// <summary>
    /// Same forwarding pattern as the organizations call, but for vendor data.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadVendorsResponse> QlmAspService.QlmServiceSoap.UploadVendorsAsync(UploadVendorsRequest request) {
        return base.Channel.UploadVendorsAsync(request);
    }
    
    /// <summary>
    /// Copies the header, data and timestamp into the vendors request fields, which have their own
    /// `Vendors`-prefixed names.
    /// </summary>
    public System.Threading.Tasks.Task<UploadVendorsResponse> UploadVendorsAsync2(LoginSettings authHeader, string data, System.DateTime timestamp) {
        UploadVendorsRequest inValue = new UploadVendorsRequest();
        inValue.VendorsAuthHeader = authHeader;
        inValue.VendorsData = data;
        inValue.VendorsTimestamp = timestamp;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadVendorsAsync(inValue);
    }
    
    /// <summary>
    /// Passes the e-commerce provider request straight to the channel.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadECommerceProvidersResponse> QlmAspService.QlmServiceSoap.UploadECommerceProvidersAsync(UploadECommerceProvidersRequest request) {
        return base.Channel.UploadECommerceProvidersAsync(request);
    }
    
    /// <summary>
    /// Unlike the organization and vendor uploads, this request carries no timestamp, only the
    /// header and the data.
    /// </summary>
    public System.Threading.Tasks.Task<UploadECommerceProvidersResponse> UploadECommerceProvidersAsync2(LoginSettings authHeader, string data) {
        UploadECommerceProvidersRequest inValue = new UploadECommerceProvidersRequest();
        inValue.ECommerceProvidersAuthHeader = authHeader;
        inValue.ECommerceProvidersData = data;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadECommerceProvidersAsync(inValue);
    }
    
    /// <summary>
    /// Hands the license-deletion request to the channel as is.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteLicenseResponse> QlmAspService.QlmServiceSoap.DeleteLicenseAsync(DeleteLicenseRequest request) {
        return base.Channel.DeleteLicenseAsync(request);
    }
    
    /// <summary>
    /// Copies both `licenseKey` and `licenseReference` unchanged, so the caller may supply either
    /// or both. `includeHistory` is passed through as a plain flag.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteLicenseResponse> DeleteLicenseAsync2(LoginSettings authHeader, string licenseKey, string licenseReference, bool includeHistory) {
        DeleteLicenseRequest inValue = new DeleteLicenseRequest();
        inValue.DeleteLicenseAuthHeader = authHeader;
        inValue.LicenseKey = licenseKey;
        inValue.LicenseReference = licenseReference;
        inValue.IncludeHistory = includeHistory;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the history-table deletion request to the channel.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteLicenseFromHistoryTableResponse> QlmAspService.QlmServiceSoap.DeleteLicenseFromHistoryTableAsync(DeleteLicenseFromHistoryTableRequest request) {
        return base.Channel.DeleteLicenseFromHistoryTableAsync(request);
    }
    
    /// <summary>
    /// Copies the license key and the reason string into the `History`-prefixed request fields.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteLicenseFromHistoryTableResponse> DeleteLicenseFromHistoryTableAsync2(LoginSettings authHeader, string licenseKey, string reason) {
        DeleteLicenseFromHistoryTableRequest inValue = new DeleteLicenseFromHistoryTableRequest();
        inValue.DeleteHistoryAuthHeader = authHeader;
        inValue.HistoryLicenseKey = licenseKey;
        inValue.HistoryReason = reason;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseFromHistoryTableAsync(inValue);
    }
    
    /// <summary>
    /// The request type here has no `Request` suffix, and its header field is `RequestHeader`
    /// instead of a per-operation name.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteLicenseFromHistoryTableExResponse> QlmAspService.QlmServiceSoap.DeleteLicenseFromHistoryTableExAsync(DeleteLicenseFromHistoryTableEx request) {
        return base.Channel.DeleteLicenseFromHistoryTableExAsync(request);
    }
    
    /// <summary>
    /// Adds `historyId` alongside the key and reason, so the request can name one history entry as
    /// well as the license key.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteLicenseFromHistoryTableExResponse> DeleteLicenseFromHistoryTableExAsync2(LoginSettings requestHeader, string licenseKey, string reason, int historyId) {
        DeleteLicenseFromHistoryTableEx inValue = new DeleteLicenseFromHistoryTableEx();
        inValue.RequestHeader = requestHeader;
        inValue.LicenseKey = licenseKey;
        inValue.Reason = reason;
        inValue.HistoryId = historyId;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseFromHistoryTableExAsync(inValue);
    }
    
    /// <summary>
    /// Passes the multiple-activations deletion request to the channel unchanged.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteMultipleActivationsKeyLicenseResponse> QlmAspService.QlmServiceSoap.DeleteMultipleActivationsKeyLicenseAsync(DeleteMultipleActivationsKeyLicense request) {
        return base.Channel.DeleteMultipleActivationsKeyLicenseAsync(request);
    }
    
    /// <summary>
    /// Copies the key, machine name, activation key and `force` flag as given. No argument is
    /// checked or defaulted before the call.
    /// </summary>
    public System.Threading.Tasks.Task<DeleteMultipleActivationsKeyLicenseResponse> DeleteMultipleActivationsKeyLicenseAsync2(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, bool force) {
        DeleteMultipleActivationsKeyLicense inValue = new DeleteMultipleActivationsKeyLicense();
        inValue.RequestHeader = requestHeader;
        inValue.LicenseKey = licenseKey;
        inValue.MachineName = machineName;
        inValue.ActivationKey = activationKey;
        inValue.Force = force;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteMultipleActivationsKeyLicenseAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the single-activation deletion request to the channel unchanged.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DeleteSingleActivationKeyLicenseResponse> QlmAspService.QlmServiceSoap.DeleteSingleActivationKeyLicenseAsync(DeleteSingleActivationKeyLicense request) {
        return base.Channel.DeleteSingleActivationKeyLicenseAsync(request);
    }
}
