[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UploadEmailTemplates", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UploadEmailTemplatesRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] emailTemplates;
    
    public UploadEmailTemplatesRequest() {
    }
    
    public UploadEmailTemplatesRequest(LoginSettings Header, string TemplateName, byte[] emailTemplates) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.emailTemplates = emailTemplates;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="UploadEmailTemplatesResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class UploadEmailTemplatesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string UploadResult;
    
    public UploadEmailTemplatesResponse() {
    }
    
    public UploadEmailTemplatesResponse(string UploadResult) {
        this.UploadResult = UploadResult;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplates", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadEmailTemplatesRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] emailTemplates;
    
    public DownloadEmailTemplatesRequest() {
    }
    
    public DownloadEmailTemplatesRequest(LoginSettings Header, string TemplateName, byte[] emailTemplates) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.emailTemplates = emailTemplates;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadEmailTemplatesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] emailTemplates;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string TemplateSetName;
    
    public DownloadEmailTemplatesResponse() {
    }
    
    public DownloadEmailTemplatesResponse(byte[] emailTemplates, string TemplateSetName) {
        this.emailTemplates = emailTemplates;
        this.TemplateSetName = TemplateSetName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesNames", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadEmailTemplatesNamesRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string TemplateName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Filter;
    
    public DownloadEmailTemplatesNamesRequest() {
    }
    
    public DownloadEmailTemplatesNamesRequest(LoginSettings Header, string TemplateName, string Filter) {
        this.Header = Header;
        this.TemplateName = TemplateName;
        this.Filter = Filter;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesNamesResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class DownloadEmailTemplatesNamesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Names;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string NamesPage;
    
    public DownloadEmailTemplatesNamesResponse() {
    }
    
    public DownloadEmailTemplatesNamesResponse(string Names, string NamesPage) {
        this.Names = Names;
        this.NamesPage = NamesPage;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SendMail", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class SendMailRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string To;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Subject;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public string Body;
    
    public SendMailRequest() {
    }
    
    public SendMailRequest(LoginSettings Header, string To, string Subject, string Body) {
        this.Header = Header;
        this.To = To;
        this.Subject = Subject;
        this.Body = Body;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="SendMailResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class SendMailResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string Result;
    
    public SendMailResponse() {
    }
    
    public SendMailResponse(string Result) {
        this.Result = Result;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSet", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetCompressedDataSetRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string DataSetName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Culture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    public GetCompressedDataSetRequest() {
    }
    
    public GetCompressedDataSetRequest(LoginSettings Header, string DataSetName, string Culture, byte[] compressedDataSet) {
        this.Header = Header;
        this.DataSetName = DataSetName;
        this.Culture = Culture;
        this.compressedDataSet = compressedDataSet;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetResponse", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetCompressedDataSetResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string SetName;
    
    public GetCompressedDataSetResponse() {
    }
    
    public GetCompressedDataSetResponse(byte[] compressedDataSet, string SetName) {
        this.compressedDataSet = compressedDataSet;
        this.SetName = SetName;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetEx", WrapperNamespace="http://www.vendor.example/qlmweb", IsWrapped=true)]
public class GetCompressedDataSetExRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.vendor.example/qlmweb")]
    public LoginSettings Header;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=0)]
    public string DataSetName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=1)]
    public string Culture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=2)]
    public int StartIndex;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/qlmweb", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] compressedDataSet;
    
    public GetCompressedDataSetExRequest() {
    }
    
    public GetCompressedDataSetExRequest(LoginSettings Header, string DataSetName, string Culture, int StartIndex, byte[] compressedDataSet) {
        this.Header = Header;
        this.DataSetName = DataSetName;
        this.Culture = Culture;
        this.StartIndex = StartIndex;
        this.compressedDataSet = compressedDataSet;
    }
}
