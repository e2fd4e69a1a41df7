[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetExResponse", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetCompressedDataSetExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Message;
    
    public GetCompressedDataSetExResponse() {
    }
    
    public GetCompressedDataSetExResponse(byte[] compressedDataSet, string message) {
        this.compressedDataSet = compressedDataSet;
        this.Message = message;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetTableDataForBackup", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetTableDataForBackup {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor-services.example/qlmweb")]
    public LoginSettings RequestHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string TableName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Filter;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=2)]
    public int PageIndex;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    public GetTableDataForBackup() {
    }
    
    public GetTableDataForBackup(LoginSettings requestHeader, string tableName, string filter, int pageIndex, byte[] compressedDataSet) {
        this.RequestHeader = requestHeader;
        this.TableName = tableName;
        this.Filter = filter;
        this.PageIndex = pageIndex;
        this.compressedDataSet = compressedDataSet;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetTableDataForBackupResponse", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetTableDataForBackupResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Result;
    
    public GetTableDataForBackupResponse() {
    }
    
    public GetTableDataForBackupResponse(byte[] compressedDataSet, string result) {
        this.compressedDataSet = compressedDataSet;
        this.Result = result;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetFromFeatures", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetFromFeatures {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor-services.example/qlmweb")]
    public LoginSettings SessionHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string FeatureKey;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string FeatureValue;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=2)]
    public string Region;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=3)]
    public string Version;
    
    public GetDataSetFromFeatures() {
    }
    
    public GetDataSetFromFeatures(LoginSettings sessionHeader, string featureKey, string featureValue, string region, string version) {
        this.SessionHeader = sessionHeader;
        this.FeatureKey = featureKey;
        this.FeatureValue = featureValue;
        this.Region = region;
        this.Version = version;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetFromFeaturesResponse", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetFromFeaturesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string Features;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string FeatureDataSet;
    
    public GetDataSetFromFeaturesResponse() {
    }
    
    public GetDataSetFromFeaturesResponse(string features, string featureDataSet) {
        this.Features = features;
        this.FeatureDataSet = featureDataSet;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSet", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSet {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor-services.example/qlmweb")]
    public LoginSettings DataSetHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string DataSetName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Query;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=2)]
    public string Source;
    
    public GetDataSet() {
    }
    
    public GetDataSet(LoginSettings dataSetHeader, string dataSetName, string query, string source) {
        this.DataSetHeader = dataSetHeader;
        this.DataSetName = dataSetName;
        this.Query = query;
        this.Source = source;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetResponse", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string DataSetXml;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Status;
    
    public GetDataSetResponse() {
    }
    
    public GetDataSetResponse(string dataSetXml, string status) {
        this.DataSetXml = dataSetXml;
        this.Status = status;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetEx {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor-services.example/qlmweb")]
    public LoginSettings ExHeader;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string Table;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Criteria;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=2)]
    public int Limit;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=3)]
    public string Options;
    
    public GetDataSetEx() {
    }
    
    public GetDataSetEx(LoginSettings exHeader, string table, string criteria, int limit, string options) {
        this.ExHeader = exHeader;
        this.Table = table;
        this.Criteria = criteria;
        this.Limit = limit;
        this.Options = options;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetExResponse", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetExResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string ExData;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string ExStatus;
    
    public GetDataSetExResponse() {
    }
    
    public GetDataSetExResponse(string exData, string exStatus) {
        this.ExData = exData;
        this.ExStatus = exStatus;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx2", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetEx2 {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor-services.example/qlmweb")]
    public LoginSettings Ex2Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string Connection;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Owner;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=2)]
    public int Timeout;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=3)]
    public string Mode;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=4)]
    public string Environment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=5)]
    public string Culture;
    
    public GetDataSetEx2() {
    }
    
    public GetDataSetEx2(LoginSettings ex2Header, string connection, string owner, int timeout, string mode, string environment, string culture) {
        this.Ex2Header = ex2Header;
        this.Connection = connection;
        this.Owner = owner;
        this.Timeout = timeout;
        this.Mode = mode;
        this.Environment = environment;
        this.Culture = culture;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx2Response", WrapperNamespace="http://www.vendor-services.example/qlmweb", IsWrapped=true)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class GetDataSetEx2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=0)]
    public string Ex2Data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor-services.example/qlmweb", Order=1)]
    public string Ex2Status;
    
    public GetDataSetEx2Response() {
    }
    
    public GetDataSetEx2Response(string ex2Data, string ex2Status) {
        this.Ex2Data = ex2Data;
        this.Ex2Status = ex2Status;
    }
}
