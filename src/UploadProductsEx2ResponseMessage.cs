using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UploadProductsEx2Response", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UploadProductsEx2ResponseMessage
{
    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string UploadResult;

    public UploadProductsEx2ResponseMessage()
    {
    }

    public UploadProductsEx2ResponseMessage(string uploadResult)
    {
        this.UploadResult = uploadResult;
    }
}
