using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "DownloadECommerceProvidersResponse", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class DownloadECommerceProvidersResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ProviderList;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string ContinuationToken;

    public DownloadECommerceProvidersResponseMessage()
    {
    }

    public DownloadECommerceProvidersResponseMessage(string providerList, string continuationToken)
    {
        this.ProviderList = providerList;
        this.ContinuationToken = continuationToken;
    }
}
