using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "AnalyticsDeleteInstallsResponse", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class AnalyticsDeleteInstallsResponse
{
	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string Result;

	public AnalyticsDeleteInstallsResponse()
	{
	}

	public AnalyticsDeleteInstallsResponse(string result)
	{
		Result = result;
	}
}
