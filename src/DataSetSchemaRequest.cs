[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
public class DataSetSchemaRequest {
	
	[System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
	public LoginSettings DataSetSessionHeader;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
	public string DataSetSchemaName;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
	public string DataSetSchemaVersion;
	
	public DataSetSchemaRequest() {
	}
	
	public DataSetSchemaRequest(LoginSettings DataSetSessionHeader, string DataSetSchemaName, string DataSetSchemaVersion) {
		this.DataSetSessionHeader = DataSetSessionHeader;
		this.DataSetSchemaName = DataSetSchemaName;
		this.DataSetSchemaVersion = DataSetSchemaVersion;
	}
}
