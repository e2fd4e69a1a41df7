public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {

    /// <summary>
    /// Wraps the three arguments into an UploadEmailTemplatesRequest so callers need not build the
    /// message themselves. The byte array is assigned to the request by reference, not cloned here.
    /// </summary>
    public System.Threading.Tasks.Task<UploadEmailTemplatesResponse> UploadEmailTemplatesAsync(LoginSettings header, string templateName, byte[] emailTemplates) {
        UploadEmailTemplatesRequest inValue = new UploadEmailTemplatesRequest();
        inValue.Header = header;
        inValue.TemplateName = templateName;
        inValue.emailTemplates = emailTemplates;
        // The cast to the service interface is needed to reach the overload that takes a request
        // object, which is dispatched through the interface rather than through this public
        // signature.
        return ((QlmAspService.QlmServiceSoap)(this)).UploadEmailTemplatesAsync(inValue);
    }

    /// <summary>
    /// Forwards the prebuilt request unchanged to the channel that ClientBase supplies. The
    /// returned task completes with the service reply, or faults if the call fails.
    /// </summary>
    public System.Threading.Tasks.Task<DownloadEmailTemplatesResponse> DownloadEmailTemplatesAsync(DownloadEmailTemplatesRequest request) {
        return base.Channel.DownloadEmailTemplatesAsync(request);
    }

    public System.Threading.Tasks.Task<DownloadEmailTemplatesNamesResponse> DownloadEmailTemplatesNamesAsync(DownloadEmailTemplatesNamesRequest request) {
        return base.Channel.DownloadEmailTemplatesNamesAsync(request);
    }

    /// <summary>
    /// This explicit interface implementation is hidden from ordinary IntelliSense by the Advanced
    /// setting, so users of the class type see the flattened overload below. It hands the request
    /// straight to the channel.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SendMailResponse> QlmAspService.QlmServiceSoap.SendMailAsync(SendMailRequest request) {
        return base.Channel.SendMailAsync(request);
    }

    /// <summary>
    /// Builds a SendMailRequest from the login header and the message fields, then routes it
    /// through the explicit interface member above, which forwards it to the channel.
    /// </summary>
    public System.Threading.Tasks.Task<SendMailResponse> SendMailAsync(LoginSettings header, string to, string subject, string body) {
        SendMailRequest inValue = new SendMailRequest();
        inValue.Header = header;
        inValue.To = to;
        inValue.Subject = subject;
        inValue.Body = body;
        // Without the cast, the explicit member would be unreachable from here, because explicit
        // interface members can be called only through the interface type.
        return ((QlmAspService.QlmServiceSoap)(this)).SendMailAsync(inValue);
    }

    /// <summary>
    /// Like the data calls that follow, this method takes a complete request message and only
    /// forwards it to the channel. It adds no validation or defaults.
    /// </summary>
    public System.Threading.Tasks.Task<GetCompressedDataSetResponse> GetCompressedDataSetAsync(GetCompressedDataSetRequest request) {
        return base.Channel.GetCompressedDataSetAsync(request);
    }

    public System.Threading.Tasks.Task<GetCompressedDataSetExResponse> GetCompressedDataSetExAsync(GetCompressedDataSetExRequest request) {
        return base.Channel.GetCompressedDataSetExAsync(request);
    }

    /// <summary>
    /// This parameter type has no Request suffix, but it is passed to the channel as is, the same
    /// way as the suffixed ones.
    /// </summary>
    public System.Threading.Tasks.Task<GetTableDataForBackupResponse> GetTableDataForBackupAsync(GetTableDataForBackup request) {
        return base.Channel.GetTableDataForBackupAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataSetFromFeaturesResponse> GetDataSetFromFeaturesAsync(GetDataSetFromFeatures request) {
        return base.Channel.GetDataSetFromFeaturesAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataSetResponse> GetDataSetAsync(GetDataSet request) {
        return base.Channel.GetDataSetAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataSetExResponse> GetDataSetExAsync(GetDataSetEx request) {
        return base.Channel.GetDataSetExAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataSetEx2Response> GetDataSetEx2Async(GetDataSetEx2 request) {
        return base.Channel.GetDataSetEx2Async(request);
    }

    public System.Threading.Tasks.Task<GetProductByVendorProductIDResponse> GetProductByVendorProductIDAsync(GetProductByVendorProductIDRequest request) {
        return base.Channel.GetProductByVendorProductIDAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetProductInfoResponse> QlmAspService.QlmServiceSoap.GetProductInfoAsync(GetProductInfoRequest request) {
        return base.Channel.GetProductInfoAsync(request);
    }

    /// <summary>
    /// Copies the header, product code, store, category and page number into one
    /// GetProductInfoRequest, with no range checks, and sends it through the explicit interface
    /// member.
    /// </summary>
    public System.Threading.Tasks.Task<GetProductInfoResponse> GetProductInfoAsync(LoginSettings header, string productCode, int storeId, int categoryId, int page) {
        GetProductInfoRequest inValue = new GetProductInfoRequest();
        inValue.Header = header;
        inValue.ProductCode = productCode;
        inValue.StoreId = storeId;
        inValue.CategoryId = categoryId;
        inValue.Page = page;
        return ((QlmAspService.QlmServiceSoap)(this)).GetProductInfoAsync(inValue);
    }

    /// <summary>
    /// As an explicit interface member, this can be called only through a reference typed as the
    /// service interface. It passes the request to the channel unchanged.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateDataSetResponse> QlmAspService.QlmServiceSoap.UpdateDataSetAsync(UpdateDataSetRequest request) {
        return base.Channel.UpdateDataSetAsync(request);
    }
}
