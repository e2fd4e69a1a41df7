[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class ActivationLogSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string LogSchemaResponseXml;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string LogSchemaResponseName;
	
	public ActivationLogSchemaResponse() {
	}
	
	public ActivationLogSchemaResponse(string LogSchemaResponseXml, string LogSchemaResponseName) {
		this.LogSchemaResponseXml = LogSchemaResponseXml;
		this.LogSchemaResponseName = LogSchemaResponseName;
	}
}
