public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Explicit interface members can be reached only through a QlmServiceSoap-typed reference, and
    /// the attribute hides them from default IntelliSense lists, so callers normally use the flat
    /// public wrapper that follows each one. This member passes the request unchanged to
    /// base.Channel, the proxy that ClientBase creates, and returns that Task without awaiting it,
    /// so the caller sees completion and errors.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsAddInstallResponse> QlmAspService.QlmServiceSoap.AnalyticsAddInstallAsync(AnalyticsAddInstallRequest request) {
        return base.Channel.AnalyticsAddInstallAsync(request);
    }
    
    /// <summary>
    /// Copies each of the eleven arguments into one property of a new request, with no checks, so
    /// null strings and any int values go through as given.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsAddInstallResponse> AddInstallAsync2(LoginSettings credentials, string name, string version, string publisher, string path, string url, string language, bool enabled, string id, int quantity, int rating) {
        AnalyticsAddInstallRequest inValue = new AnalyticsAddInstallRequest();
        inValue.Credentials = credentials;
        inValue.Name = name;
        inValue.Version = version;
        inValue.Publisher = publisher;
        inValue.Path = path;
        inValue.Url = url;
        inValue.Language = language;
        inValue.Enabled = enabled;
        inValue.Id = id;
        inValue.Quantity = quantity;
        inValue.Rating = rating;
        // The cast sends the call to the explicit implementation above, which is what finally
        // reaches the channel.
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsAddInstallAsync(inValue);
    }
    
    /// <summary>
    /// The same pass-through as the plain add operation, but for the extended request type.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsAddInstallExResponse> QlmAspService.QlmServiceSoap.AnalyticsAddInstallExAsync(AnalyticsAddInstallExRequest request) {
        return base.Channel.AnalyticsAddInstallExAsync(request);
    }
    
    /// <summary>
    /// The fields are those of AddInstallAsync2 plus category, platform and tag, in the same order
    /// as the parameters.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsAddInstallExResponse> AddInstallExAsync(LoginSettings credentials, string name, string version, string publisher, string path, string url, string language, bool enabled, string id, int quantity, int rating, string category, string platform, string tag) {
        AnalyticsAddInstallExRequest inValue = new AnalyticsAddInstallExRequest();
        inValue.Credentials = credentials;
        inValue.Name = name;
        inValue.Version = version;
        inValue.Publisher = publisher;
        inValue.Path = path;
        inValue.Url = url;
        inValue.Language = language;
        inValue.Enabled = enabled;
        inValue.Id = id;
        inValue.Quantity = quantity;
        inValue.Rating = rating;
        inValue.Category = category;
        inValue.Platform = platform;
        inValue.Tag = tag;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsAddInstallExAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the update request to the channel unchanged.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsUpdateInstallResponse> QlmAspService.QlmServiceSoap.AnalyticsUpdateInstallAsync(AnalyticsUpdateInstallRequest request) {
        return base.Channel.AnalyticsUpdateInstallAsync(request);
    }
    
    /// <summary>
    /// Unlike the add methods, this takes no id and puts category before enabled and platform
    /// before quantity. Most parameters are strings, so passing arguments in the add methods' order
    /// would still compile but fill the wrong properties.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsUpdateInstallResponse> UpdateInstallAsync(LoginSettings credentials, string name, string version, string publisher, string path, string url, string language, string category, bool enabled, string platform, int quantity, int rating) {
        AnalyticsUpdateInstallRequest inValue = new AnalyticsUpdateInstallRequest();
        inValue.Credentials = credentials;
        inValue.Name = name;
        inValue.Version = version;
        inValue.Publisher = publisher;
        inValue.Path = path;
        inValue.Url = url;
        inValue.Language = language;
        inValue.Category = category;
        inValue.Enabled = enabled;
        inValue.Platform = platform;
        inValue.Quantity = quantity;
        inValue.Rating = rating;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsUpdateInstallAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the extended update request to the channel unchanged.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsUpdateInstallExResponse> QlmAspService.QlmServiceSoap.AnalyticsUpdateInstallExAsync(AnalyticsUpdateInstallExRequest request) {
        return base.Channel.AnalyticsUpdateInstallExAsync(request);
    }
    
    /// <summary>
    /// The request shape differs from the other update: credentials go into CallerHeader, the
    /// install is identified by installKey, and the counters daysInUse and installCount are sent as
    /// ints. The timestamp is sent as a string, so any date formatting is up to the caller.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsUpdateInstallExResponse> UpdateInstallExAsync(LoginSettings callerHeader, string installKey, string productName, string osName, string appVersion, string culture, string region, string platform, bool isTrial, string source, int daysInUse, int installCount, string country, string language, string timestamp) {
        AnalyticsUpdateInstallExRequest inValue = new AnalyticsUpdateInstallExRequest();
        inValue.CallerHeader = callerHeader;
        inValue.InstallKey = installKey;
        inValue.ProductName = productName;
        inValue.OsName = osName;
        inValue.AppVersion = appVersion;
        inValue.Culture = culture;
        inValue.Region = region;
        inValue.Platform = platform;
        inValue.IsTrial = isTrial;
        inValue.Source = source;
        inValue.DaysInUse = daysInUse;
        inValue.InstallCount = installCount;
        inValue.Country = country;
        inValue.Language = language;
        inValue.Timestamp = timestamp;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsUpdateInstallExAsync(inValue);
    }
    
    /// <summary>
    /// Forwards to the RemoveInstall operation, which is a different channel call from
    /// AnalyticsRemoveInstall further down.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RemoveInstallResponse> QlmAspService.QlmServiceSoap.RemoveInstallAsync(RemoveInstallRequest request) {
        return base.Channel.RemoveInstallAsync(request);
    }
    
    /// <summary>
    /// Credentials go under ClientHeader here, not Credentials. The request carries only these two
    /// values.
    /// </summary>
    public System.Threading.Tasks.Task<RemoveInstallResponse> RemoveInstallAsync2(LoginSettings clientHeader, string installKey) {
        RemoveInstallRequest inValue = new RemoveInstallRequest();
        inValue.ClientHeader = clientHeader;
        inValue.InstallKey = installKey;
        return ((QlmAspService.QlmServiceSoap)(this)).RemoveInstallAsync(inValue);
    }
    
    /// <summary>
    /// Forwards the last-accessed update to the channel unchanged.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateResponse> QlmAspService.QlmServiceSoap.AnalyticsUpdateLastAccessedDateAsync(AnalyticsUpdateLastAccessedDateRequest request) {
        return base.Channel.AnalyticsUpdateLastAccessedDateAsync(request);
    }
    
    /// <summary>
    /// Only the credentials and accessKey are sent. The request carries no date argument.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateResponse> UpdateLastAccessedDateAsync(LoginSettings clientHeader, string accessKey) {
        AnalyticsUpdateLastAccessedDateRequest inValue = new AnalyticsUpdateLastAccessedDateRequest();
        inValue.ClientHeader = clientHeader;
        inValue.AccessKey = accessKey;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsUpdateLastAccessedDateAsync(inValue);
    }
    
    /// <summary>
    /// Forwards to the AnalyticsRemoveInstall operation on the channel.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<AnalyticsRemoveInstallResponse> QlmAspService.QlmServiceSoap.AnalyticsRemoveInstallAsync(AnalyticsRemoveInstallRequest request) {
        return base.Channel.AnalyticsRemoveInstallAsync(request);
    }
    
    /// <summary>
    /// Matches RemoveInstallAsync2 field for field but calls a different server operation. The two
    /// methods can only be told apart by which operation they invoke, not by their arguments.
    /// </summary>
    public System.Threading.Tasks.Task<AnalyticsRemoveInstallResponse> RemoveAnalyticsInstallAsync(LoginSettings clientHeader, string installKey) {
        AnalyticsRemoveInstallRequest inValue = new AnalyticsRemoveInstallRequest();
        inValue.ClientHeader = clientHeader;
        inValue.InstallKey = installKey;
        return ((QlmAspService.QlmServiceSoap)(this)).AnalyticsRemoveInstallAsync(inValue);
    }
}
