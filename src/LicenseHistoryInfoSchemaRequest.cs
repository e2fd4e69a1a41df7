[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseHistoryInfoSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class LicenseHistoryInfoSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings LicenseSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string LicenseSchemaName;
	
	public LicenseHistoryInfoSchemaRequest() {
	}
	
	public LicenseHistoryInfoSchemaRequest(LoginSettings LicenseSessionHeader, string LicenseSchemaName) {
		this.LicenseSessionHeader = LicenseSessionHeader;
		this.LicenseSchemaName = LicenseSchemaName;
	}
}
