using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "AnalyticsGetUsersPerDayResponse", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class AnalyticsGetUsersPerDayResponse
{
	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string Day;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 1)]
	public string Users;

	public AnalyticsGetUsersPerDayResponse()
	{
	}

	public AnalyticsGetUsersPerDayResponse(string day, string users)
	{
		Day = day;
		Users = users;
	}
}
