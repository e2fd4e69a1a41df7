using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "AnalyticsDeleteInstalls", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class AnalyticsDeleteInstalls
{
	[MessageHeader(Namespace = "http://www.qlm-service.example/qlmweb")]
	public LoginSettings Session;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string InstallIds;

	public AnalyticsDeleteInstalls()
	{
	}

	public AnalyticsDeleteInstalls(LoginSettings session, string installIds)
	{
		Session = session;
		InstallIds = installIds;
	}
}
