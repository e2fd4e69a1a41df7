[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAuditTrailSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AuditTrailSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string AuditSchemaResponseXml;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string AuditSchemaResponseName;
	
	public AuditTrailSchemaResponse() {
	}
	
	public AuditTrailSchemaResponse(string AuditSchemaResponseXml, string AuditSchemaResponseName) {
		this.AuditSchemaResponseXml = AuditSchemaResponseXml;
		this.AuditSchemaResponseName = AuditSchemaResponseName;
	}
}
