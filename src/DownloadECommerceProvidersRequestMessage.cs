using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "DownloadECommerceProviders", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class DownloadECommerceProvidersRequestMessage
{
    [MessageHeader(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings SessionHeader;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ProviderFilter;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string RegionCode;

    public DownloadECommerceProvidersRequestMessage()
    {
    }

    public DownloadECommerceProvidersRequestMessage(LoginSettings sessionHeader, string providerFilter, string regionCode)
    {
        this.SessionHeader = sessionHeader;
        this.ProviderFilter = providerFilter;
        this.RegionCode = regionCode;
    }
}
