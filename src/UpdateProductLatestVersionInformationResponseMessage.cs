using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UpdateProductLatestVersionInformationResponse", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UpdateProductLatestVersionInformationResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ResultMessage;

    public UpdateProductLatestVersionInformationResponseMessage()
    {
    }

    public UpdateProductLatestVersionInformationResponseMessage(string resultMessage)
    {
        this.ResultMessage = resultMessage;
    }
}
