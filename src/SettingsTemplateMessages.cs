#pragma warning disable 428

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNonInstalledOrdersCountEx", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class GetNonInstalledOrdersCountExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string SiteCode;
    
    public GetNonInstalledOrdersCountExRequest() {
    }
    
    public GetNonInstalledOrdersCountExRequest(LoginSettings Header, string SiteCode) {
        this.Header = Header;
        this.SiteCode = SiteCode;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetNonInstalledOrdersCountExResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class GetNonInstalledOrdersCountExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string GetNonInstalledOrdersCountExResult;
    
    public GetNonInstalledOrdersCountExResponse() {
    }
    
    public GetNonInstalledOrdersCountExResponse(string GetNonInstalledOrdersCountExResult) {
        this.GetNonInstalledOrdersCountExResult = GetNonInstalledOrdersCountExResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckOutForOfflineUsage", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class CheckOutForOfflineUsageRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string LicenseKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public string MachineId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=2)]
    public System.DateTime CheckOutDate;
    
    public CheckOutForOfflineUsageRequest() {
    }
    
    public CheckOutForOfflineUsageRequest(LoginSettings Header, string LicenseKey, string MachineId, System.DateTime CheckOutDate) {
        this.Header = Header;
        this.LicenseKey = LicenseKey;
        this.MachineId = MachineId;
        this.CheckOutDate = CheckOutDate;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckOutForOfflineUsageResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class CheckOutForOfflineUsageResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string CheckOutResult;
    
    public CheckOutForOfflineUsageResponse() {
    }
    
    public CheckOutForOfflineUsageResponse(string CheckOutResult) {
        this.CheckOutResult = CheckOutResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="LogToAuditTrail", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class LogToAuditTrailRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string EventName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public string Source;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=2)]
    public string Description;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=3)]
    public int Severity;
    
    public LogToAuditTrailRequest() {
    }
    
    public LogToAuditTrailRequest(LoginSettings Header, string EventName, string Source, string Description, int Severity) {
        this.Header = Header;
        this.EventName = EventName;
        this.Source = Source;
        this.Description = Description;
        this.Severity = Severity;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="LogToAuditTrailResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class LogToAuditTrailResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string LogResult;
    
    public LogToAuditTrailResponse() {
    }
    
    public LogToAuditTrailResponse(string LogResult) {
        this.LogResult = LogResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddLicenseSettingsTemplate", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class AddLicenseSettingsTemplateRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public string TemplateSettings;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=2)]
    public string Notes;
    
    public AddLicenseSettingsTemplateRequest() {
    }
    
    public AddLicenseSettingsTemplateRequest(LoginSettings Header, string TemplateName, string TemplateSettings, string Notes) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.TemplateSettings = TemplateSettings;
        this.Notes = Notes;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="AddLicenseSettingsTemplateResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class AddLicenseSettingsTemplateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string AddTemplateResult;
    
    public AddLicenseSettingsTemplateResponse() {
    }
    
    public AddLicenseSettingsTemplateResponse(string AddTemplateResult) {
        this.AddTemplateResult = AddTemplateResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteLicenseSettingsTemplate", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class DeleteLicenseSettingsTemplateRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public int TemplateId;
    
    public DeleteLicenseSettingsTemplateRequest() {
    }
    
    public DeleteLicenseSettingsTemplateRequest(LoginSettings Header, string TemplateName, int TemplateId) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.TemplateId = TemplateId;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteLicenseSettingsTemplateResponse", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class DeleteLicenseSettingsTemplateResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string DeleteResult;
    
    public DeleteLicenseSettingsTemplateResponse() {
    }
    
    public DeleteLicenseSettingsTemplateResponse(string DeleteResult) {
        this.DeleteResult = DeleteResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLicenseSettingsTemplate", WrapperNamespace="http://www.licensing.example/qlmweb", IsWrapped=true)]
public class UpdateLicenseSettingsTemplateRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=1)]
    public int TemplateId;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=2)]
    public string Description;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing.example/qlmweb", Order=3)]
    public string Notes;
    
    public UpdateLicenseSettingsTemplateRequest() {
    }
    
    public UpdateLicenseSettingsTemplateRequest(LoginSettings Header, string TemplateName, int TemplateId, string Description, string Notes) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.TemplateId = TemplateId;
        this.Description = Description;
        this.Notes = Notes;
    }
}
