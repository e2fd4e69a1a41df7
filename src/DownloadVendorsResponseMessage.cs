using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "DownloadVendorsResponse", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class DownloadVendorsResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public System.DateTime LastUpdated;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string NextPageToken;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 2)]
    public string StatusMessage;

    public DownloadVendorsResponseMessage()
    {
    }

    public DownloadVendorsResponseMessage(System.DateTime lastUpdated, string nextPageToken, string statusMessage)
    {
        this.LastUpdated = lastUpdated;
        this.NextPageToken = nextPageToken;
        this.StatusMessage = statusMessage;
    }
}
