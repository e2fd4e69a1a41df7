/*
 * Exposes a set of license-service SOAP operations to callers through a WCF client. Each operation
 * has two layers. The first is an explicit implementation of the service contract interface, which
 * hands a request message to the channel supplied by ClientBase. The second is a public method
 * that packs loose parameters into that request message and calls back through the interface. The
 * class keeps no state of its own between calls beyond what the base client holds.
 */
using System;
using System.Threading.Tasks;


public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// The attribute marks this contract-level member as advanced, so editors can leave it out of
    /// ordinary member listings in favour of the parameter-taking wrapper below.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<GetFloatingLicenseLocationResponse> QlmAspService.QlmServiceSoap.GetFloatingLicenseLocationAsync(GetFloatingLicenseLocationRequest request) {
        return base.Channel.GetFloatingLicenseLocationAsync(request);
    }
    
    /// <summary>
    /// Returns the channel's task without awaiting it, so a fault reported by the service surfaces
    /// when the caller awaits the result rather than inside this method.
    /// </summary>
    public Task<GetFloatingLicenseLocationResponse> GetFloatingLicenseLocation(LoginSettings Session, string Key) {
        GetFloatingLicenseLocationRequest inValue = new GetFloatingLicenseLocationRequest();
        inValue.Session = Session;
        inValue.Key = Key;
        // The cast is required because the contract method is implemented explicitly and cannot be
        // called by name on the class itself.
        return ((QlmAspService.QlmServiceSoap)(this)).GetFloatingLicenseLocationAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<SetFloatingLicenseLocationResponse> QlmAspService.QlmServiceSoap.SetFloatingLicenseLocationAsync(SetFloatingLicenseLocationRequest request) {
        return base.Channel.SetFloatingLicenseLocationAsync(request);
    }
    
    /// <summary>
    /// GetFloatingLicenseLocation puts its login settings in a field named Session, but this
    /// request and the remaining wrappers carry them in Header.
    /// </summary>
    public Task<SetFloatingLicenseLocationResponse> SetFloatingLicenseLocation(LoginSettings Header, string FloatingLicenseServer, string FloatingLicensePath) {
        SetFloatingLicenseLocationRequest inValue = new SetFloatingLicenseLocationRequest();
        inValue.Header = Header;
        inValue.FloatingLicenseServer = FloatingLicenseServer;
        inValue.FloatingLicensePath = FloatingLicensePath;
        return ((QlmAspService.QlmServiceSoap)(this)).SetFloatingLicenseLocationAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<ArchiveLicensesResponse> QlmAspService.QlmServiceSoap.ArchiveLicensesAsync(ArchiveLicensesRequest request) {
        return base.Channel.ArchiveLicensesAsync(request);
    }
    
    /// <summary>
    /// All eight arguments are copied field by field into one request, so argument order matters to
    /// callers: KeepHistory, PurgeExisting and Enabled are all bool and StartDate and EndDate are
    /// both DateTime, so swapped arguments compile without complaint.
    /// </summary>
    public Task<ArchiveLicensesResponse> ArchiveLicenses(LoginSettings Header, string ArchiveLicenseKey, bool KeepHistory, bool PurgeExisting, int LicenseCount, DateTime StartDate, DateTime EndDate, bool Enabled) {
        ArchiveLicensesRequest inValue = new ArchiveLicensesRequest();
        inValue.Header = Header;
        inValue.ArchiveLicenseKey = ArchiveLicenseKey;
        inValue.KeepHistory = KeepHistory;
        inValue.PurgeExisting = PurgeExisting;
        inValue.LicenseCount = LicenseCount;
        inValue.StartDate = StartDate;
        inValue.EndDate = EndDate;
        inValue.Enabled = Enabled;
        return ((QlmAspService.QlmServiceSoap)(this)).ArchiveLicensesAsync(inValue);
    }
    
    /// <summary>
    /// The contract member is spelled UnacrhiveLicensesAsync, and both this forwarder and the
    /// public UnarchiveLicenses wrapper must use that exact name to match the interface.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UnarchiveLicensesResponse> QlmAspService.QlmServiceSoap.UnacrhiveLicensesAsync(UnarchiveLicensesRequest request) {
        return base.Channel.UnacrhiveLicensesAsync(request);
    }
    
    public Task<UnarchiveLicensesResponse> UnarchiveLicenses(LoginSettings Header, string UnarchiveLicenseKey) {
        UnarchiveLicensesRequest inValue = new UnarchiveLicensesRequest();
        inValue.Header = Header;
        inValue.UnarchiveLicenseKey = UnarchiveLicenseKey;
        return ((QlmAspService.QlmServiceSoap)(this)).UnacrhiveLicensesAsync(inValue);
    }
    
    /// <summary>
    /// Unlike its neighbours, this operation is public and takes an already built request message
    /// with no parameter-packing wrapper, so callers fill in DownloadComputerPropertiesRequest
    /// themselves.
    /// </summary>
    public Task<DownloadComputerPropertiesResponse> DownloadComputerPropertiesAsync(DownloadComputerPropertiesRequest request) {
        return base.Channel.DownloadComputerPropertiesAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<UploadComputerPropertiesResponse> QlmAspService.QlmServiceSoap.UploadComputerPropertiesAsync(UploadComputerPropertiesRequest request) {
        return base.Channel.UploadComputerPropertiesAsync(request);
    }
    
    /// <summary>
    /// ComputerProperties travels as a single string and is passed through as given, with no checks
    /// in this method.
    /// </summary>
    public Task<UploadComputerPropertiesResponse> UploadComputerProperties(LoginSettings Header, string ComputerProperties) {
        UploadComputerPropertiesRequest inValue = new UploadComputerPropertiesRequest();
        inValue.Header = Header;
        inValue.ComputerProperties = ComputerProperties;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadComputerPropertiesAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<GetNonInstalledOrdersCountResponse> QlmAspService.QlmServiceSoap.GetNonInstalledOrdersCountAsync(GetNonInstalledOrdersCountRequest request) {
        return base.Channel.GetNonInstalledOrdersCountAsync(request);
    }
    
    /// <summary>
    /// FromDate and ToDate are passed through unchecked, so a range where ToDate precedes FromDate
    /// reaches the service exactly as given.
    /// </summary>
    public Task<GetNonInstalledOrdersCountResponse> GetNonInstalledOrdersCount(LoginSettings Header, LicenseModelCode OrderFilter, DateTime FromDate, DateTime ToDate) {
        GetNonInstalledOrdersCountRequest inValue = new GetNonInstalledOrdersCountRequest();
        inValue.Header = Header;
        inValue.OrderFilter = OrderFilter;
        inValue.FromDate = FromDate;
        inValue.ToDate = ToDate;
        return ((QlmAspService.QlmServiceSoap)(this)).GetNonInstalledOrdersCountAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    Task<GetNonInstalledOrdersCountExResponse> QlmAspService.QlmServiceSoap.GetNonInstalledOrdersCountExAsync(GetNonInstalledOrdersCountExRequest request) {
        return base.Channel.GetNonInstalledOrdersCountExAsync(request);
    }
    
    /// <summary>
    /// Takes a site code in place of the filter and date range used by GetNonInstalledOrdersCount,
    /// while still sending the login settings in Header.
    /// </summary>
    public Task<GetNonInstalledOrdersCountExResponse> GetNonInstalledOrdersCountEx(LoginSettings Header, string SiteCode) {
        GetNonInstalledOrdersCountExRequest inValue = new GetNonInstalledOrdersCountExRequest();
        inValue.Header = Header;
        inValue.SiteCode = SiteCode;
        return ((QlmAspService.QlmServiceSoap)(this)).GetNonInstalledOrdersCountExAsync(inValue);
    }
}
