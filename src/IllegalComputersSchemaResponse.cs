[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetIllegalComputersSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputersSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string IllegalSchemaResponseXml;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string IllegalSchemaResponseName;
	
	public IllegalComputersSchemaResponse() {
	}
	
	public IllegalComputersSchemaResponse(string IllegalSchemaResponseXml, string IllegalSchemaResponseName) {
		this.IllegalSchemaResponseXml = IllegalSchemaResponseXml;
		this.IllegalSchemaResponseName = IllegalSchemaResponseName;
	}
}
