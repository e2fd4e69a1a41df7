/*
 * Wraps the asynchronous calls of a SOAP service contract for dashboards, data sets and schemas.
 * Explicitly implemented contract members pass a request message unchanged to the channel that
 * ClientBase provides. The public methods ending in 2 take loose arguments, copy each one into a
 * new request message and invoke the matching contract member through an interface cast. Every
 * method returns the channel's task without awaiting it, so results and faults appear only when
 * the caller awaits.
 */
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
{
    /// <summary>
    /// Builds an UpdateDataSetRequest from the three arguments without checking them, so null
    /// values go into the message as given.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateDataSetResponse> UpdateDataSetAsync2(LoginSettings header, string dataSetName, byte[] compressedDataSet)
    {
        UpdateDataSetRequest inValue = new UpdateDataSetRequest();
        inValue.Header = header;
        inValue.DataSetName = dataSetName;
        inValue.compressedDataSet = compressedDataSet;
        // The cast selects the contract member that takes the request object, not a public method
        // of the class.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateDataSetAsync(inValue);
    }
    
    /// <summary>
    /// EditorBrowsable Advanced hides this member from ordinary IntelliSense lists, which points
    /// callers to the wrapper that takes loose arguments.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateDataSetExResponse> QlmAspService.QlmServiceSoap.UpdateDataSetExAsync(UpdateDataSetExRequest request)
    {
        return base.Channel.UpdateDataSetExAsync(request);
    }
    
    /// <summary>
    /// Works like UpdateDataSetAsync2 but also sets ReplaceExisting, the only field here that the
    /// UpdateDataSet request does not get.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateDataSetExResponse> UpdateDataSetExAsync2(LoginSettings header, string dataSetName, byte[] compressedDataSet, bool replaceExisting)
    {
        UpdateDataSetExRequest inValue = new UpdateDataSetExRequest();
        inValue.Header = header;
        inValue.DataSetName = dataSetName;
        inValue.compressedDataSet = compressedDataSet;
        inValue.ReplaceExisting = replaceExisting;
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateDataSetExAsync(inValue);
    }
    
    /// <summary>
    /// Unlike the wrapper methods, this takes a prebuilt request message, so the caller fills in
    /// its fields.
    /// </summary>
    public System.Threading.Tasks.Task<GetCustomersEmailsResponse> GetCustomersEmailsAsync(GetCustomersEmailsRequest request)
    {
        return base.Channel.GetCustomersEmailsAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DashboardInfoExResponse> QlmAspService.QlmServiceSoap.GetDashboardInfoExAsync(DashboardInfoExRequest request)
    {
        return base.Channel.GetDashboardInfoExAsync(request);
    }
    
    /// <summary>
    /// The Ex dashboard requests carry the login settings in RequestHeader, while
    /// GetDashboardInfoRequest and the UpdateDataSet requests use Header.
    /// </summary>
    public System.Threading.Tasks.Task<DashboardInfoExResponse> GetDashboardInfoExAsync2(LoginSettings header, string name, int page, int pageSize, string filter)
    {
        DashboardInfoExRequest inValue = new DashboardInfoExRequest();
        inValue.RequestHeader = header;
        inValue.Name = name;
        inValue.Page = page;
        inValue.PageSize = pageSize;
        // Page, pageSize and filter are copied as given, so page 2 with pageSize 50 is sent
        // unchanged. Any range check or paging rule belongs to the service.
        inValue.Filter = filter;
        return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardInfoExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DashboardInfoResponse> QlmAspService.QlmServiceSoap.GetDashboardInfoAsync(GetDashboardInfoRequest request)
    {
        return base.Channel.GetDashboardInfoAsync(request);
    }
    
    /// <summary>
    /// Days and limit are not validated, so zero or negative values reach the service as they are.
    /// </summary>
    public System.Threading.Tasks.Task<DashboardInfoResponse> GetDashboardInfoAsync2(LoginSettings header, string dashboardName, int days, int limit)
    {
        GetDashboardInfoRequest inValue = new GetDashboardInfoRequest();
        inValue.Header = header;
        inValue.DashboardName = dashboardName;
        inValue.Days = days;
        inValue.Limit = limit;
        return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardInfoAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DashboardLicenseInfoExResponse> QlmAspService.QlmServiceSoap.GetDashboardLicenseInfoExAsync(DashboardLicenseInfoExRequest request)
    {
        return base.Channel.GetDashboardLicenseInfoExAsync(request);
    }
    
    /// <summary>
    /// Customer, product, region and version are all copied into the message, nulls included.
    /// </summary>
    public System.Threading.Tasks.Task<DashboardLicenseInfoExResponse> GetDashboardLicenseInfoExAsync2(LoginSettings header, string customer, string product, string region, string version)
    {
        DashboardLicenseInfoExRequest inValue = new DashboardLicenseInfoExRequest();
        inValue.RequestHeader = header;
        inValue.Customer = customer;
        inValue.Product = product;
        inValue.Region = region;
        inValue.Version = version;
        return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardLicenseInfoExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<DashboardLicenseInfoResponse> QlmAspService.QlmServiceSoap.GetDashboardLicenseInfoAsync(DashboardLicenseInfoRequest request)
    {
        return base.Channel.GetDashboardLicenseInfoAsync(request);
    }
    
    /// <summary>
    /// Builds the request keyed by key, region and product, with the header placed in
    /// RequestHeader.
    /// </summary>
    public System.Threading.Tasks.Task<DashboardLicenseInfoResponse> GetDashboardLicenseInfoAsync2(LoginSettings header, string key, string region, string product)
    {
        DashboardLicenseInfoRequest inValue = new DashboardLicenseInfoRequest();
        inValue.RequestHeader = header;
        inValue.Key = key;
        inValue.Region = region;
        inValue.Product = product;
        return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardLicenseInfoAsync(inValue);
    }
    
    /// <summary>
    /// This and the two schema calls below forward their request messages to the channel and add
    /// nothing.
    /// </summary>
    public System.Threading.Tasks.Task<LicenseInfoSchemaResponse> GetLicenseInfoSchemaAsync(LicenseInfoSchemaRequest request)
    {
        return base.Channel.GetLicenseInfoSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<CustomersSchemaResponse> GetCustomersSchemaAsync(CustomersSchemaRequest request)
    {
        return base.Channel.GetCustomersSchemaAsync(request);
    }
    
    public System.Threading.Tasks.Task<ActivationAttemptsSchemaResponse> GetActivationAttemptsSchemaAsync(ActivationAttemptsSchemaRequest request)
    {
        return base.Channel.GetActivationAttemptsSchemaAsync(request);
    }
}
