using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "AnalyticsGetInstallsByDayResponse", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class AnalyticsGetInstallsByDayResponse
{
	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string InstallDay;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 1)]
	public string InstallCount;

	public AnalyticsGetInstallsByDayResponse()
	{
	}

	public AnalyticsGetInstallsByDayResponse(string installDay, string installCount)
	{
		InstallDay = installDay;
		InstallCount = installCount;
	}
}
