[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ActivationLogSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings LogSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string LogSchemaName;
	
	public ActivationLogSchemaRequest() {
	}
	
	public ActivationLogSchemaRequest(LoginSettings LogSessionHeader, string LogSchemaName) {
		this.LogSessionHeader = LogSessionHeader;
		this.LogSchemaName = LogSchemaName;
	}
}
