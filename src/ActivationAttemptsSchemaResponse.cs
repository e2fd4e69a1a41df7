[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationAttemptsSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ActivationAttemptsSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string AttemptsSchemaXml;

	[System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 1)]
	public string AttemptsSchemaName;

	public ActivationAttemptsSchemaResponse() {
	}
	
	public ActivationAttemptsSchemaResponse(string AttemptsSchemaXml, string AttemptsSchemaName) {
		this.AttemptsSchemaXml = AttemptsSchemaXml;
		this.AttemptsSchemaName = AttemptsSchemaName;
	}
}
