[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInstallsSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsInstallsSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string AnalyticsSchemaResponseXml;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string AnalyticsSchemaResponseName;
	
	public AnalyticsInstallsSchemaResponse() {
	}
	
	public AnalyticsInstallsSchemaResponse(string AnalyticsSchemaResponseXml, string AnalyticsSchemaResponseName) {
		this.AnalyticsSchemaResponseXml = AnalyticsSchemaResponseXml;
		this.AnalyticsSchemaResponseName = AnalyticsSchemaResponseName;
	}
}
