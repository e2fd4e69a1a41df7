using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "UpdateProductLatestVersionInformation", WrapperNamespace = "http://www.licensing.example/qlmweb", IsWrapped = true)]
public class UpdateProductLatestVersionInformationRequestMessage
{
    [MessageHeader(Namespace="http://www.licensing.example/qlmweb")]
    public LoginSettings SessionHeader;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 0)]
    public string ProductName;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 1)]
    public int MajorVersion;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 2)]
    public int MinorVersion;

    [MessageBodyMember(Namespace = "http://www.licensing.example/qlmweb", Order = 3)]
    public int BuildNumber;

    public UpdateProductLatestVersionInformationRequestMessage()
    {
    }

    public UpdateProductLatestVersionInformationRequestMessage(LoginSettings sessionHeader, string productName, int majorVersion, int minorVersion, int buildNumber)
    {
        this.SessionHeader = sessionHeader;
        this.ProductName = productName;
        this.MajorVersion = majorVersion;
        this.MinorVersion = minorVersion;
        this.BuildNumber = buildNumber;
    }
}
