using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UploadProductsEx", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UploadProductsExRequestMessage
{
    [MessageHeader(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings SessionHeader;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ProductData;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public string Category;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 2)]
    public System.DateTime Timestamp;

    public UploadProductsExRequestMessage()
    {
    }

    public UploadProductsExRequestMessage(LoginSettings sessionHeader, string productData, string category, System.DateTime timestamp)
    {
        this.SessionHeader = sessionHeader;
        this.ProductData = productData;
        this.Category = category;
        this.Timestamp = timestamp;
    }
}
