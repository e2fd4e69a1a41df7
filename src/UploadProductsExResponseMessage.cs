using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UploadProductsExResponse", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UploadProductsExResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string UploadStatus;

    public UploadProductsExResponseMessage()
    {
    }

    public UploadProductsExResponseMessage(string uploadStatus)
    {
        this.UploadStatus = uploadStatus;
    }
}
