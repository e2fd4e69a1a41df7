[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAuditTrailSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AuditTrailSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings AuditSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string AuditSchemaName;
	
	public AuditTrailSchemaRequest() {
	}
	
	public AuditTrailSchemaRequest(LoginSettings AuditSessionHeader, string AuditSchemaName) {
		this.AuditSessionHeader = AuditSessionHeader;
		this.AuditSchemaName = AuditSchemaName;
	}
}
