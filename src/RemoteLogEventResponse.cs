using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "RemoteLogEventResponse", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class RemoteLogEventResponse
{
	public RemoteLogEventResponse()
	{
	}
}
