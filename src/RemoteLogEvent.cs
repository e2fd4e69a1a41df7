using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "RemoteLogEvent", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class RemoteLogEvent
{
	[MessageHeader(Namespace = "http://www.qlm-service.example/qlmweb")]
	public LoginSettings Session;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string Category;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 1)]
	public int EventId;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 2)]
	public LogSeverity Severity;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 3)]
	public string Message;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 4)]
	public string Details;

	public RemoteLogEvent()
	{
	}

	public RemoteLogEvent(LoginSettings session, string category, int eventId, LogSeverity severity, string message, string details)
	{
		Session = session;
		Category = category;
		EventId = eventId;
		Severity = severity;
		Message = message;
		Details = details;
	}
}
