[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    public QlmServiceClient(EndpointConfiguration endpointConfiguration) : 
            base(QlmServiceClient.GetBindingForEndpoint(endpointConfiguration), QlmServiceClient.GetEndpointAddress(endpointConfiguration)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }
    
    public QlmServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
            base(QlmServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }
    
    public QlmServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(QlmServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }
    
    public QlmServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public System.Threading.Tasks.Task<string> MobileAppLogoutAsync(string LicensePartnerName, string LicenseKey, string session) {
        return base.Channel.MobileAppLogoutAsync(LicensePartnerName, LicenseKey, session);
    }
    
    public System.Threading.Tasks.Task<string> MobileAppResetSessionsAsync(string LicenseKey) {
        return base.Channel.MobileAppResetSessionsAsync(LicenseKey);
    }
    
    public System.Threading.Tasks.Task PingHttpAsync() {
        return base.Channel.PingHttpAsync();
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<PingResponse> QlmAspService.QlmServiceSoap.PingAsync(PingRequest request) {
        return base.Channel.PingAsync(request);
    }
    
    public System.Threading.Tasks.Task<PingResponse> PingRequestAsync(LoginSettings Header) {
        PingRequest inValue = new PingRequest();
        inValue.Header = Header;
        return ((QlmAspService.QlmServiceSoap)(this)).PingAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IllegalComputerResponse> QlmAspService.QlmServiceSoap.IsIllegalComputerAsync(IsIllegalComputerRequest request) {
        return base.Channel.IsIllegalComputerAsync(request);
    }
    
    public System.Threading.Tasks.Task<IllegalComputerResponse> CheckIllegalComputerAsync(LoginSettings Header, string UserName, string Password, string Email, string Mobile, string VendorId) {
        IsIllegalComputerRequest inValue = new IsIllegalComputerRequest();
        inValue.Header = Header;
        inValue.UserName = UserName;
        inValue.Password = Password;
        inValue.Email = Email;
        inValue.Mobile = Mobile;
        inValue.VendorId = VendorId;
        return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IllegalComputerExResponse> QlmAspService.QlmServiceSoap.IsIllegalComputerExAsync(IllegalComputerExRequest request) {
        return base.Channel.IsIllegalComputerExAsync(request);
    }
    
    public System.Threading.Tasks.Task<IllegalComputerExResponse> CheckIllegalComputerExAsync(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled) {
        IllegalComputerExRequest inValue = new IllegalComputerExRequest();
        inValue.Session = Session;
        inValue.Key = Key;
        inValue.Name = Name;
        inValue.Value = Value;
        inValue.Code = Code;
        inValue.Path = Path;
        inValue.Enabled = Enabled;
        return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IllegalComputerEx2Response> QlmAspService.QlmServiceSoap.IsIllegalComputerEx2Async(IllegalComputerEx2Request request) {
        return base.Channel.IsIllegalComputerEx2Async(request);
    }
    
    public System.Threading.Tasks.Task<IllegalComputerEx2Response> CheckIllegalComputerEx2Async(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled, int Count) {
        IllegalComputerEx2Request inValue = new IllegalComputerEx2Request();
        inValue.Session = Session;
        inValue.Key = Key;
        inValue.Name = Name;
        inValue.Value = Value;
        inValue.Code = Code;
        inValue.Path = Path;
        inValue.Enabled = Enabled;
        inValue.Count = Count;
        return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerEx2Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<IllegalComputerEx3Response> QlmAspService.QlmServiceSoap.IsIllegalComputerEx3Async(IllegalComputerEx3Request request) {
        return base.Channel.IsIllegalComputerEx3Async(request);
    }
    
    public System.Threading.Tasks.Task<IllegalComputerEx3Response> CheckIllegalComputerEx3Async(LoginSettings Session, string Key, string Name, string Value, string Code, string Path, bool Enabled, int Count, string Id) {
        IllegalComputerEx3Request inValue = new IllegalComputerEx3Request();
        inValue.Session = Session;
        inValue.Key = Key;
        inValue.Name = Name;
        inValue.Value = Value;
        inValue.Code = Code;
        inValue.Path = Path;
        inValue.Enabled = Enabled;
        inValue.Count = Count;
        inValue.Id = Id;
        return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerEx3Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UsesAdminEncryptionResponse> QlmAspService.QlmServiceSoap.UsesAdminEncryptionAsync(UsesAdminEncryptionRequest request) {
        return base.Channel.UsesAdminEncryptionAsync(request);
    }
    
    public System.Threading.Tasks.Task<UsesAdminEncryptionResponse> CheckUsesAdminEncryptionAsync(LoginSettings Session, string Key) {
        UsesAdminEncryptionRequest inValue = new UsesAdminEncryptionRequest();
        inValue.Session = Session;
        inValue.Key = Key;
        return ((QlmAspService.QlmServiceSoap)(this)).UsesAdminEncryptionAsync(inValue);
    }
}
