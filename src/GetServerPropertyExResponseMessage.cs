using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "GetServerPropertyExResponse", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class GetServerPropertyExResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ServerPropertyName;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string ServerPropertyValue;

    public GetServerPropertyExResponseMessage()
    {
    }

    public GetServerPropertyExResponseMessage(string serverPropertyName, string serverPropertyValue)
    {
        this.ServerPropertyName = serverPropertyName;
        this.ServerPropertyValue = serverPropertyValue;
    }
}
