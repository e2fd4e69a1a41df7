/*
 * Exposes asynchronous calls to a SOAP licensing service through a WCF client that itself
 * implements the service contract. Each operation comes as a pair of methods. The explicit
 * interface method forwards a prebuilt request to an invoker together with the channel that
 * ChannelProvider returns for this client. The public method builds the request with a factory,
 * copies its arguments into it, and hands it to the same invoker with the client itself rather
 * than a channel. No arguments are checked here, so nulls and any integer values reach the request
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    /// <summary>
    /// Marking the member as Advanced hides it from IntelliSense by default, which steers callers
    /// toward the named-parameter overload. The request goes to the invoker unchanged, so the
    /// caller must have filled every field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<CheckOutForOfflineUsageResponse> QlmAspService.QlmServiceSoap.CheckOutForOfflineUsageAsync(CheckOutForOfflineUsageRequest request) {
        return CheckOutInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Sets the header, key, machine id and date on a new request and returns the invoker's task
    /// without awaiting it. Any exception the invoker raises reaches the caller through that task.
    /// </summary>
    public Task<CheckOutForOfflineUsageResponse> CheckOutOfflineAsync(LoginSettings header, string licenseKey, string machineId, DateTime checkOutDate) {
        CheckOutForOfflineUsageRequest request = CheckOutRequestFactory.Create();
        request.Header = header;
        request.LicenseKey = licenseKey;
        request.MachineId = machineId;
        request.CheckOutDate = checkOutDate;
        // Passes the client, which is itself a QlmServiceSoap, rather than a channel. What happens
        // next is up to CheckOutInvoker.
        return CheckOutInvoker.Invoke(this, request);
    }

    /// <summary>
    /// Forwards the request unchanged to AuditTrailInvoker over the channel obtained for this
    /// client.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<LogToAuditTrailResponse> QlmAspService.QlmServiceSoap.LogToAuditTrailAsync(LogToAuditTrailRequest request) {
        return AuditTrailInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// The severity argument is copied as given, so any int, including zero or negative values,
    /// goes into the request.
    /// </summary>
    public Task<LogToAuditTrailResponse> SubmitAuditTrailAsync(LoginSettings header, string eventName, string source, string description, int severity) {
        LogToAuditTrailRequest request = AuditTrailRequestFactory.Create();
        request.Header = header;
        request.EventName = eventName;
        request.Source = source;
        request.Description = description;
        request.Severity = severity;
        return AuditTrailInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.AddLicenseSettingsTemplateAsync(AddLicenseSettingsTemplateRequest request) {
        return AddTemplateInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// The template settings are passed as one string, and this code neither parses nor validates
    /// it.
    /// </summary>
    public Task<AddLicenseSettingsTemplateResponse> AddSettingsTemplateAsync(LoginSettings header, string templateName, string templateSettings, string notes) {
        AddLicenseSettingsTemplateRequest request = AddTemplateRequestFactory.Create();
        request.Header = header;
        request.TemplateName = templateName;
        request.TemplateSettings = templateSettings;
        request.Notes = notes;
        return AddTemplateInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.DeleteLicenseSettingsTemplateAsync(DeleteLicenseSettingsTemplateRequest request) {
        return DeleteTemplateInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Sets both the template name and the numeric id on the request, and neither one takes the
    /// place of the other here. For example, passing a name with id 0 still sends both values.
    /// </summary>
    public Task<DeleteLicenseSettingsTemplateResponse> DeleteSettingsTemplateAsync(LoginSettings header, string templateName, int templateId) {
        DeleteLicenseSettingsTemplateRequest request = DeleteTemplateRequestFactory.Create();
        request.Header = header;
        request.TemplateName = templateName;
        request.TemplateId = templateId;
        return DeleteTemplateInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.UpdateLicenseSettingsTemplateAsync(UpdateLicenseSettingsTemplateRequest request) {
        return UpdateTemplateInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Sets the name and id fields in the same way as the delete call, and adds the description and
    /// notes.
    /// </summary>
    public Task<UpdateLicenseSettingsTemplateResponse> UpdateSettingsTemplateAsync(LoginSettings header, string templateName, int templateId, string description, string notes) {
        UpdateLicenseSettingsTemplateRequest request = UpdateTemplateRequestFactory.Create();
        request.Header = header;
        request.TemplateName = templateName;
        request.TemplateId = templateId;
        request.Description = description;
        request.Notes = notes;
        return UpdateTemplateInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<IsOperationEnabledResponse> QlmAspService.QlmServiceSoap.IsOperationEnabledAsync(IsOperationEnabled request) {
        return OperationCheckInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// This request type puts the credentials in LicenseHeader rather than Header, and that
    /// property name has to match here.
    /// </summary>
    public Task<IsOperationEnabledResponse> CheckOperationEnabledAsync(LoginSettings licenseHeader, string featureName) {
        IsOperationEnabled request = OperationCheckRequestFactory.Create();
        request.LicenseHeader = licenseHeader;
        request.FeatureName = featureName;
        return OperationCheckInvoker.Invoke(this, request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateLicenseInfoResponse> QlmAspService.QlmServiceSoap.UpdateLicenseInfoAsync(UpdateLicenseInfo request) {
        return UpdateInfoInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }

    /// <summary>
    /// Uses LicenseHeader like the operation check, then copies the key, product, computer and user
    /// names into the request.
    /// </summary>
    public Task<UpdateLicenseInfoResponse> UpdateLicenseInfoDataAsync(LoginSettings licenseHeader, string licenseKey, string productName, string computerName, string userName) {
        UpdateLicenseInfo request = UpdateInfoRequestFactory.Create();
        request.LicenseHeader = licenseHeader;
        request.LicenseKey = licenseKey;
        request.ProductName = productName;
        request.ComputerName = computerName;
        request.UserName = userName;
        return UpdateInfoInvoker.Invoke(this, request);
    }

    /// <summary>
    /// Uses the same channel-forwarding pattern as the other explicit members, through
    /// UpdateInfoExInvoker.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateLicenseInfoExResponse> QlmAspService.QlmServiceSoap.UpdateLicenseInfoExAsync(UpdateLicenseInfoEx request) {
        return UpdateInfoExInvoker.Invoke(ChannelProvider.GetChannel(this), request);
    }
}
