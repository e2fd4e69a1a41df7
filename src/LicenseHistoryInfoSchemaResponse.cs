[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseHistoryInfoSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class LicenseHistoryInfoSchemaResponse {
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string LicenseSchemaResponseXml;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string LicenseSchemaResponseName;
	
	public LicenseHistoryInfoSchemaResponse() {
	}
	
	public LicenseHistoryInfoSchemaResponse(string LicenseSchemaResponseXml, string LicenseSchemaResponseName) {
		this.LicenseSchemaResponseXml = LicenseSchemaResponseXml;
		this.LicenseSchemaResponseName = LicenseSchemaResponseName;
	}
}
