using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "DownloadVendors", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class DownloadVendorsRequestMessage
{
    [MessageHeader(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings SessionHeader;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string VendorFilter;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public System.DateTime ModifiedSince;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 2)]
    public string LanguageCode;

    public DownloadVendorsRequestMessage()
    {
    }

    public DownloadVendorsRequestMessage(LoginSettings sessionHeader, string vendorFilter, System.DateTime modifiedSince, string languageCode)
    {
        this.SessionHeader = sessionHeader;
        this.VendorFilter = vendorFilter;
        this.ModifiedSince = modifiedSince;
        this.LanguageCode = languageCode;
    }
}
