#pragma warning disable 1591

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <remarks/>
    public System.Threading.Tasks.Task<UpdateProductLatestVersionInformationResponseMessage> QueryProductsAsync(LoginSettings sessionHeader, string productName, int majorVersion, int minorVersion, int buildNumber) {
        // A new request object is built on every call, and the five arguments map one to one onto
        // its properties, so separate calls never share or reuse a message.
        UpdateProductLatestVersionInformationRequestMessage inValue = new UpdateProductLatestVersionInformationRequestMessage();
        inValue.SessionHeader = sessionHeader;
        inValue.ProductName = productName;
        inValue.MajorVersion = majorVersion;
        inValue.MinorVersion = minorVersion;
        inValue.BuildNumber = buildNumber;
        // Casting this to the interface is the only way to reach an explicitly implemented member.
        // The returned task is passed straight through, so its result and completion come from the
        // channel call.
        return ((QlmAspService.QlmServiceSoap)(this)).UpdateProductLatestVersionInformationAsync(inValue);
    }

    /// <summary>
    /// Advanced browsability keeps this explicit member out of ordinary IntelliSense lists, so
    /// editors offer the argument-based overload instead.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadProductsEx2ResponseMessage> QlmAspService.QlmServiceSoap.UploadProductsEx2Async(UploadProductsEx2RequestMessage request) {
        // The caller's message is passed on untouched, and the ClientBase channel sends it as this
        // operation's SOAP request.
        return base.Channel.UploadProductsEx2Async(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadProductsEx2ResponseMessage> UploadProductsDetailedAsync(LoginSettings sessionHeader, string productCode, string fileName, System.DateTime releaseDate, bool isPublished) {
        // Release date and publish flag travel as typed fields, so no string formatting of the
        // date happens on this side.
        UploadProductsEx2RequestMessage inValue = new UploadProductsEx2RequestMessage();
        inValue.SessionHeader = sessionHeader;
        inValue.ProductCode = productCode;
        inValue.FileName = fileName;
        inValue.ReleaseDate = releaseDate;
        inValue.IsPublished = isPublished;
        // Uses the same cast-to-interface route as the other wrappers, so all traffic for this
        // operation passes through one explicit member.
        return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsEx2Async(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadProductsExResponseMessage> QlmAspService.QlmServiceSoap.UploadProductsExAsync(UploadProductsExRequestMessage request) {
        return base.Channel.UploadProductsExAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadProductsExResponseMessage> UploadProductsSimpleAsync(LoginSettings sessionHeader, string productData, string category, System.DateTime timestamp) {
        // The product data stays a single string here; any structure inside it is for the service
        // to read.
        UploadProductsExRequestMessage inValue = new UploadProductsExRequestMessage();
        inValue.SessionHeader = sessionHeader;
        inValue.ProductData = productData;
        inValue.Category = category;
        inValue.Timestamp = timestamp;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsExAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadProductsResponse> QlmAspService.QlmServiceSoap.UploadProductsAsync(UploadProductsRequest request) {
        return base.Channel.UploadProductsAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadProductsResponse> UploadProductsByDateAsync(LoginSettings productsSession, string products, System.DateTime timestamp) {
        // This message names its session property ProductsSession rather than SessionHeader, so
        // the login settings must be set through that property.
        UploadProductsRequest inValue = new UploadProductsRequest();
        inValue.ProductsSession = productsSession;
        inValue.Products = products;
        inValue.Timestamp = timestamp;
        // The cast makes this call go through the explicit UploadProductsAsync member below it
        // instead of a public overload.
        return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadQueriesResponse> QlmAspService.QlmServiceSoap.UploadQueriesAsync(UploadQueriesRequest request) {
        return base.Channel.UploadQueriesAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadQueriesResponse> UploadQueriesByNameAsync(LoginSettings queriesSession, string queries) {
        // Queries are sent as one string, and the session goes in QueriesSession.
        UploadQueriesRequest inValue = new UploadQueriesRequest();
        inValue.QueriesSession = queriesSession;
        inValue.Queries = queries;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadQueriesAsync(inValue);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<DownloadServerPropertiesResponse> DownloadServerPropertiesAsync(DownloadServerPropertiesRequest request) {
        // Unlike its neighbours, this method is public and takes a ready-built request, so the
        // caller fills the message and it goes straight to the channel.
        return base.Channel.DownloadServerPropertiesAsync(request);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadServerPropertiesResponse> QlmAspService.QlmServiceSoap.UploadServerPropertiesAsync(UploadServerPropertiesRequest request) {
        return base.Channel.UploadServerPropertiesAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadServerPropertiesResponse> UploadServerPropertiesByNameAsync(LoginSettings uploadPropertiesSession, string properties) {
        // The login settings go into UploadPropertiesSession, which is the session property name
        // this request type uses.
        UploadServerPropertiesRequest inValue = new UploadServerPropertiesRequest();
        inValue.UploadPropertiesSession = uploadPropertiesSession;
        inValue.Properties = properties;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadServerPropertiesAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UploadServerPropertiesExResponse> QlmAspService.QlmServiceSoap.UploadServerPropertiesExAsync(UploadServerPropertiesExRequest request) {
        return base.Channel.UploadServerPropertiesExAsync(request);
    }

    /// <remarks/>
    public System.Threading.Tasks.Task<UploadServerPropertiesExResponse> UploadServerPropertiesExByNameAsync(LoginSettings uploadPropertiesExSession, string properties) {
        // Mirrors the non-Ex wrapper, but the Ex request names its session property
        // UploadPropertiesExSession.
        UploadServerPropertiesExRequest inValue = new UploadServerPropertiesExRequest();
        inValue.UploadPropertiesExSession = uploadPropertiesExSession;
        inValue.Properties = properties;
        return ((QlmAspService.QlmServiceSoap)(this)).UploadServerPropertiesExAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SetServerPropertiesResponse> QlmAspService.QlmServiceSoap.SetServerPropertiesAsync(SetServerPropertiesRequest request) {
        // As an explicit member, this is reachable only by casting the client to QlmServiceSoap
        // with a prepared request.
        return base.Channel.SetServerPropertiesAsync(request);
    }
}
