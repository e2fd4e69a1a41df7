using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx3", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx3Request
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://licensing.example/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 1)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 3)]
    public string Email;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 4)]
    public int SeatCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 5)]
    public int MajorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 6)]
    public int MinorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 7)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 8)]
    public string ProductEdition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 9)]
    public string Comment;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 10)]
    public int Flags;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 11)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 12)]
    public string Notes;

    
    public ActivateKeyForUserEx3Request()
    {
    }
    
    public ActivateKeyForUserEx3Request(
            LoginSettings QlmHeader, string pwLicenseKey, string pwFirstName, string pwLastName, string pwGlobalUserID, int pnFlags, int pnQuantityMax, int pnDaysMax, string pwOEM, string pwOptionalURL, string pwCompanyName, int pnUserType, bool pbClearCachedUserActivations, string pwCustomData)
    {
        this.AuthHeader = QlmHeader;
        this.LicenseKey = pwLicenseKey;
        this.UserName = pwFirstName;
        this.MachineId = pwLastName;
        this.Email = pwGlobalUserID;
        this.SeatCount = pnFlags;
        this.MajorVersion = pnQuantityMax;
        this.MinorVersion = pnDaysMax;
        this.ProductCode = pwOEM;
        this.ProductEdition = pwOptionalURL;
        this.Comment = pwCompanyName;
        this.Flags = pnUserType;
        this.IsTrial = pbClearCachedUserActivations;
        this.Notes = pwCustomData;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx3Response", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx3Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string ActivatedKey;
    
    public ActivateKeyForUserEx3Response()
    {
    }
    
    public ActivateKeyForUserEx3Response(string ActivateKeyForUserEx3Result)
    {
        this.ActivatedKey = ActivateKeyForUserEx3Result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx4", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx4Request
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://licensing.example/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 1)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 3)]
    public string Email;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 4)]
    public int SeatCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 5)]
    public int MajorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 6)]
    public int MinorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 7)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 8)]
    public string ProductEdition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 9)]
    public string Comment;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 10)]
    public int Flags;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 11)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 12)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 13)]
    public bool IsOffline;

    
    public ActivateKeyForUserEx4Request()
    {
    }
    
    public ActivateKeyForUserEx4Request(
            LoginSettings QlmHeader, string pwLicenseKey, string pwFirstName, string pwLastName, string pwGlobalUserID, int pnFlags, int pnQuantityMax, int pnDaysMax, string pwOEM, string pwOptionalURL, string pwCompanyName, int pnUserType, bool pbClearCachedUserActivations, string pwCustomData, 
            bool pbSyncIpAddresses)
    {
        this.AuthHeader = QlmHeader;
        this.LicenseKey = pwLicenseKey;
        this.UserName = pwFirstName;
        this.MachineId = pwLastName;
        this.Email = pwGlobalUserID;
        this.SeatCount = pnFlags;
        this.MajorVersion = pnQuantityMax;
        this.MinorVersion = pnDaysMax;
        this.ProductCode = pwOEM;
        this.ProductEdition = pwOptionalURL;
        this.Comment = pwCompanyName;
        this.Flags = pnUserType;
        this.IsTrial = pbClearCachedUserActivations;
        this.Notes = pwCustomData;
        this.IsOffline = pbSyncIpAddresses;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx4Response", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx4Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string ActivatedKey;
    
    public ActivateKeyForUserEx4Response()
    {
    }
    
    public ActivateKeyForUserEx4Response(string ActivateKeyForUserEx4Result)
    {
        this.ActivatedKey = ActivateKeyForUserEx4Result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx5", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx5Request
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://licensing.example/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 1)]
    public string UserName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 2)]
    public string MachineId;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 3)]
    public string Email;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 4)]
    public int SeatCount;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 5)]
    public int MajorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 6)]
    public int MinorVersion;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 7)]
    public string ProductCode;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 8)]
    public string ProductEdition;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 9)]
    public string Comment;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 10)]
    public int Flags;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 11)]
    public bool IsTrial;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 12)]
    public string Notes;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 13)]
    public bool IsOffline;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 14)]
    public string Signature;

    
    public ActivateKeyForUserEx5Request()
    {
    }
    
    public ActivateKeyForUserEx5Request(
            LoginSettings QlmHeader, string pwLicenseKey, string pwFirstName, string pwLastName, string pwGlobalUserID, int pnFlags, int pnQuantityMax, int pnDaysMax, string pwOEM, string pwOptionalURL, string pwCompanyName, int pnUserType, bool pbClearCachedUserActivations, string pwCustomData, 
            bool pbSyncIpAddresses, string pwUniqueMachineID)
    {
        this.AuthHeader = QlmHeader;
        this.LicenseKey = pwLicenseKey;
        this.UserName = pwFirstName;
        this.MachineId = pwLastName;
        this.Email = pwGlobalUserID;
        this.SeatCount = pnFlags;
        this.MajorVersion = pnQuantityMax;
        this.MinorVersion = pnDaysMax;
        this.ProductCode = pwOEM;
        this.ProductEdition = pwOptionalURL;
        this.Comment = pwCompanyName;
        this.Flags = pnUserType;
        this.IsTrial = pbClearCachedUserActivations;
        this.Notes = pwCustomData;
        this.IsOffline = pbSyncIpAddresses;
        this.Signature = pwUniqueMachineID;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateKeyForUserEx5Response", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateKeyForUserEx5Response
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string ActivatedKey;
    
    public ActivateKeyForUserEx5Response()
    {
    }
    
    public ActivateKeyForUserEx5Response(string ActivateKeyForUserEx5Result)
    {
        this.ActivatedKey = ActivateKeyForUserEx5Result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateLicenseKeyFromArgs", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateLicenseKeyFromArgsRequest
{
    [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://licensing.example/qlmweb")]
    public LoginSettings AuthHeader;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string LicenseKey;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 1)]
    public ArgumentEnvelope Options;

    
    public ActivateLicenseKeyFromArgsRequest()
    {
    }
    
    public ActivateLicenseKeyFromArgsRequest(LoginSettings QlmHeader, string pwLicenseFilePath, ArgumentEnvelope pActivateKeyParameters)
    {
        this.AuthHeader = QlmHeader;
        this.LicenseKey = pwLicenseFilePath;
        this.Options = pActivateKeyParameters;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName = "ActivateLicenseKeyFromArgsResponse", WrapperNamespace = "http://licensing.example/qlmweb", IsWrapped = true)]
public class ActivateLicenseKeyFromArgsResponse
{
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://licensing.example/qlmweb", Order = 0)]
    public string ActivatedKey;
    
    public ActivateLicenseKeyFromArgsResponse()
    {
    }
    
    public ActivateLicenseKeyFromArgsResponse(string ActivateLicenseKeyFromArgsResult)
    {
        this.ActivatedKey = ActivateLicenseKeyFromArgsResult;
    }
}
