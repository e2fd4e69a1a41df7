/*
 * Lets callers reach the license service's activation, illegal-computer, product-enable,
 * license-info and analytics operations asynchronously over the WCF channel inherited from
 * ClientBase. Each operation has an explicit interface implementation that hands the request
 * message to base.Channel unchanged. Alongside it, a public method takes loose arguments, copies
 * them into a new request message and calls back through the service interface, so both entry
 * points reach the same channel call. The four license-info methods take a ready-made request and
 * have no argument-based form.
 */
using System.ComponentModel;
using System.Threading.Tasks;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
{
    /// <summary>
    /// Fills a DeleteSingleActivationKeyLicense message from the five arguments and returns its
    /// response task, so what runs is that contract operation.
    /// </summary>
    public Task<DeleteSingleActivationKeyLicenseResponse> ActivateKeyLicenseAsync(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, bool force)
    {
        DeleteSingleActivationKeyLicense inValue = new DeleteSingleActivationKeyLicense();
        inValue.RequestHeader = requestHeader;
        inValue.LicenseKey = licenseKey;
        inValue.MachineName = machineName;
        inValue.ActivationKey = activationKey;
        inValue.Force = force;
        // The explicit members are reachable only through the interface type, so the cast is
        // needed to route the call to the contract implementation.
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteSingleActivationKeyLicenseAsync(inValue);
    }

    /// <summary>
    /// Explicit implementations like this one stay off the class's public surface, and
    /// EditorBrowsable Advanced can hide them from completion lists, which points callers to the
    /// argument-based wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteMultipleActivationsKeyLicenseExResponse> QlmAspService.QlmServiceSoap.DeleteMultipleActivationsKeyLicenseExAsync(DeleteMultipleActivationsKeyLicenseEx request)
    {
        return base.Channel.DeleteMultipleActivationsKeyLicenseExAsync(request);
    }

    /// <summary>
    /// Same shape as the single-activation wrapper plus a comment string, and it builds the Ex
    /// message so the comment is sent with the request.
    /// </summary>
    public Task<DeleteMultipleActivationsKeyLicenseExResponse> DeleteMultipleActivationsAsync(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, string comment, bool force)
    {
        DeleteMultipleActivationsKeyLicenseEx inValue = new DeleteMultipleActivationsKeyLicenseEx();
        inValue.RequestHeader = requestHeader;
        inValue.LicenseKey = licenseKey;
        inValue.MachineName = machineName;
        inValue.ActivationKey = activationKey;
        inValue.Comment = comment;
        inValue.Force = force;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteMultipleActivationsKeyLicenseExAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ResolveIllegalComputerResponse> QlmAspService.QlmServiceSoap.ResolveIllegalComputerAsync(ResolveIllegalComputer request)
    {
        return base.Channel.ResolveIllegalComputerAsync(request);
    }

    /// <summary>
    /// Suffixed with 2 because the unsuffixed name is already taken by the explicit interface
    /// member above; the request carries only the header, computer name and reason.
    /// </summary>
    public Task<ResolveIllegalComputerResponse> ResolveIllegalComputerAsync2(LoginSettings requestHeader, string computerName, string reason)
    {
        ResolveIllegalComputer inValue = new ResolveIllegalComputer();
        inValue.RequestHeader = requestHeader;
        inValue.ComputerName = computerName;
        inValue.Reason = reason;
        return ((QlmAspService.QlmServiceSoap)(this)).ResolveIllegalComputerAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<DeleteIllegalComputerResponse> QlmAspService.QlmServiceSoap.DeleteIllegalComputerAsync(DeleteIllegalComputer request)
    {
        return base.Channel.DeleteIllegalComputerAsync(request);
    }

    /// <summary>
    /// Takes only a header and a computer name, with no reason field, unlike the resolve call.
    /// </summary>
    public Task<DeleteIllegalComputerResponse> DeleteIllegalComputerAsync2(LoginSettings requestHeader, string computerName)
    {
        DeleteIllegalComputer inValue = new DeleteIllegalComputer();
        inValue.RequestHeader = requestHeader;
        inValue.ComputerName = computerName;
        return ((QlmAspService.QlmServiceSoap)(this)).DeleteIllegalComputerAsync(inValue);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<EnableGenericResponse> QlmAspService.QlmServiceSoap.EnableGenericAsync(EnableGeneric request)
    {
        return base.Channel.EnableGenericAsync(request);
    }

    public Task<EnableGenericResponse> EnableGenericAsync2(LoginSettings licenseHeader, string productKey, string productName, bool enabled)
    {
        EnableGeneric inValue = new EnableGeneric();
        // This message names its header LicenseHeader instead of RequestHeader, so a new field
        // must be set by its own name here.
        inValue.LicenseHeader = licenseHeader;
        inValue.ProductKey = productKey;
        inValue.ProductName = productName;
        inValue.Enabled = enabled;
        return ((QlmAspService.QlmServiceSoap)(this)).EnableGenericAsync(inValue);
    }

    /// <summary>
    /// Public pass-through with no wrapper: callers build and fill the request message themselves.
    /// </summary>
    public Task<GetLicenseKeyInformationResponse> GetLicenseKeyInformationAsync(GetLicenseKeyInformation request)
    {
        return base.Channel.GetLicenseKeyInformationAsync(request);
    }

    public Task<GetLicenseKeyInformationExResponse> GetLicenseKeyInformationExAsync(GetLicenseKeyInformationEx request)
    {
        return base.Channel.GetLicenseKeyInformationExAsync(request);
    }

    public Task<GetLicenseInfoResponse> GetLicenseInfoAsync(GetLicenseInfo request)
    {
        return base.Channel.GetLicenseInfoAsync(request);
    }

    public Task<GetActivationLogLicenseInfoResponse> GetActivationLogLicenseInfoAsync(GetActivationLogLicenseInfo request)
    {
        return base.Channel.GetActivationLogLicenseInfoAsync(request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AnalyticsInfoResponse> QlmAspService.QlmServiceSoap.GetAnalyticsInfoAsync(AnalyticsInfoRequest request)
    {
        return base.Channel.GetAnalyticsInfoAsync(request);
    }

    /// <summary>
    /// Start and end dates go out as the strings given, with no parsing or range check on the
    /// client.
    /// </summary>
    public Task<AnalyticsInfoResponse> GetAnalyticsInfoAsync2(LoginSettings header, string startDate, string endDate)
    {
        AnalyticsInfoRequest inValue = new AnalyticsInfoRequest();
        inValue.Header = header;
        inValue.StartDate = startDate;
        inValue.EndDate = endDate;
        return ((QlmAspService.QlmServiceSoap)(this)).GetAnalyticsInfoAsync(inValue);
    }
}
