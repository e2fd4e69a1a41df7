[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInstallsSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class AnalyticsInstallsSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings AnalyticsSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string AnalyticsSchemaName;
	
	public AnalyticsInstallsSchemaRequest() {
	}
	
	public AnalyticsInstallsSchemaRequest(LoginSettings AnalyticsSessionHeader, string AnalyticsSchemaName) {
		this.AnalyticsSessionHeader = AnalyticsSessionHeader;
		this.AnalyticsSchemaName = AnalyticsSchemaName;
	}
}
