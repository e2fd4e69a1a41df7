[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseSettingsTemplateResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseSettingsTemplateResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string SettingsTemplate;

    public UpdateLicenseSettingsTemplateResponse()
    {
    }

    public UpdateLicenseSettingsTemplateResponse(string settingsTemplate)
    {
        this.SettingsTemplate = settingsTemplate;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "IsOperationEnabled", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class IsOperationEnabled
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string FeatureName;

    public IsOperationEnabled()
    {
    }

    public IsOperationEnabled(LoginSettings licenseHeader, string featureName)
    {
        this.LicenseHeader = licenseHeader;
        this.FeatureName = featureName;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "IsOperationEnabledResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class IsOperationEnabledResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string IsEnabled;

    public IsOperationEnabledResponse()
    {
    }

    public IsOperationEnabledResponse(string isEnabled)
    {
        this.IsEnabled = isEnabled;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfo", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfo
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public string ComputerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public string UserName;

    public UpdateLicenseInfo()
    {
    }

    public UpdateLicenseInfo(LoginSettings licenseHeader, string licenseKey, string productName, string computerName, string userName)
    {
        this.LicenseHeader = licenseHeader;
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.ComputerName = computerName;
        this.UserName = userName;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfoResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfoResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string UpdateResult;

    public UpdateLicenseInfoResponse()
    {
    }

    public UpdateLicenseInfoResponse(string updateResult)
    {
        this.UpdateResult = updateResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfoEx", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfoEx
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public string ComputerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 4)]
    public string Notes;

    public UpdateLicenseInfoEx()
    {
    }

    public UpdateLicenseInfoEx(LoginSettings licenseHeader, string licenseKey, string productName, string computerName, string userName, string notes)
    {
        this.LicenseHeader = licenseHeader;
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.ComputerName = computerName;
        this.UserName = userName;
        this.Notes = notes;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfoExResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfoExResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string UpdateResult;

    public UpdateLicenseInfoExResponse()
    {
    }

    public UpdateLicenseInfoExResponse(string updateResult)
    {
        this.UpdateResult = updateResult;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfoEx2", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfoEx2
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public string ProductName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
    public string ComputerName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 4)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 5)]
    public string Comment;

    public UpdateLicenseInfoEx2()
    {
    }

    public UpdateLicenseInfoEx2(LoginSettings licenseHeader, string licenseKey, string productName, string computerName, string userName, string notes, string comment)
    {
        this.LicenseHeader = licenseHeader;
        this.LicenseKey = licenseKey;
        this.ProductName = productName;
        this.ComputerName = computerName;
        this.UserName = userName;
        this.Notes = notes;
        this.Comment = comment;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLicenseInfoEx2Response", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class UpdateLicenseInfoEx2Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public string Status;

    public UpdateLicenseInfoEx2Response()
    {
    }

    public UpdateLicenseInfoEx2Response(string licenseKey, string status)
    {
        this.LicenseKey = licenseKey;
        this.Status = status;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetMaintenancePlanRenewalDate", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class GetMaintenancePlanRenewalDate
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public LoginSettings LicenseHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public string LicenseKey;

    public GetMaintenancePlanRenewalDate()
    {
    }

    public GetMaintenancePlanRenewalDate(LoginSettings licenseHeader, string licenseKey)
    {
        this.LicenseHeader = licenseHeader;
        this.LicenseKey = licenseKey;
    }
}

[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetMaintenancePlanRenewalDateResponse", WrapperNamespace = "http://www.licensing-vendor.example/qlmweb", IsWrapped = true)]
public class GetMaintenancePlanRenewalDateResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 0)]
    public System.DateTime RenewalDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
    public string RenewalMessage;

    public GetMaintenancePlanRenewalDateResponse()
    {
    }

    public GetMaintenancePlanRenewalDateResponse(System.DateTime renewalDate, string renewalMessage)
    {
        this.RenewalDate = renewalDate;
        this.RenewalMessage = renewalMessage;
    }
}
