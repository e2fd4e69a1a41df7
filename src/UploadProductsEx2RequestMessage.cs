using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UploadProductsEx2", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UploadProductsEx2RequestMessage
{
    [MessageHeader(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings SessionHeader;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ProductCode;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string FileName;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 2)]
    public System.DateTime ReleaseDate;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 3)]
    public bool IsPublished;

    public UploadProductsEx2RequestMessage()
    {
    }

    public UploadProductsEx2RequestMessage(LoginSettings sessionHeader, string productCode, string fileName, System.DateTime releaseDate, bool isPublished)
    {
        this.SessionHeader = sessionHeader;
        this.ProductCode = productCode;
        this.FileName = fileName;
        this.ReleaseDate = releaseDate;
        this.IsPublished = isPublished;
    }
}
