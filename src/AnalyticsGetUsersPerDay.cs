using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContract(WrapperName = "AnalyticsGetUsersPerDay", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class AnalyticsGetUsersPerDay
{
	[MessageHeader(Namespace = "http://www.qlm-service.example/qlmweb")]
	public LoginSettings Session;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string StartDate;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 1)]
	public string EndDate;

	public AnalyticsGetUsersPerDay()
	{
	}

	public AnalyticsGetUsersPerDay(LoginSettings session, string startDate, string endDate)
	{
		Session = session;
		StartDate = startDate;
		EndDate = endDate;
	}
}
