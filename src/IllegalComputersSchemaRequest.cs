[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetIllegalComputersSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class IllegalComputersSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings IllegalSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string IllegalSchemaName;
	
	public IllegalComputersSchemaRequest() {
	}
	
	public IllegalComputersSchemaRequest(LoginSettings IllegalSessionHeader, string IllegalSchemaName) {
		this.IllegalSessionHeader = IllegalSessionHeader;
		this.IllegalSchemaName = IllegalSchemaName;
	}
}
