using System;


public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateComputerBoundTrialKeyResponse> CreateComputerBoundTrialKey(LoginSettings authHeader, string productName, string licenseHolder, int seatCount, int days, int quantity, string computerId, string computerName, string comment, string reference) {
        CreateComputerBoundTrialKeyRequest inValue = new CreateComputerBoundTrialKeyRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductName = productName;
        inValue.LicenseHolder = licenseHolder;
        inValue.SeatCount = seatCount;
        inValue.Days = days;
        inValue.Quantity = quantity;
        inValue.ComputerId = computerId;
        inValue.ComputerName = computerName;
        inValue.Comment = comment;
        inValue.Reference = reference;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateComputerBoundTrialKeyAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateComputerBoundTrialKeyExResponse> QlmAspService.QlmServiceSoap.CreateComputerBoundTrialKeyExAsync(CreateComputerBoundTrialKeyExRequest request) {
        return base.Channel.CreateComputerBoundTrialKeyExAsync(request);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateComputerBoundTrialKeyExResponse> CreateComputerBoundTrialKeyEx(LoginSettings authHeader, string productName, string licenseHolder, int seatCount, int days, int quantity, string computerId, string computerName, string comment, string reference, string remarks) {
        CreateComputerBoundTrialKeyExRequest inValue = new CreateComputerBoundTrialKeyExRequest();
        inValue.AuthHeader = authHeader;
        inValue.ProductName = productName;
        inValue.LicenseHolder = licenseHolder;
        inValue.SeatCount = seatCount;
        inValue.Days = days;
        inValue.Quantity = quantity;
        inValue.ComputerId = computerId;
        inValue.ComputerName = computerName;
        inValue.Comment = comment;
        inValue.Reference = reference;
        inValue.Remarks = remarks;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateComputerBoundTrialKeyExAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx4Response> QlmAspService.QlmServiceSoap.CreateActivationKeyWithExpiryDateEx4Async(CreateActivationKeyWithExpiryDateEx4Request request) {
        return base.Channel.CreateActivationKeyWithExpiryDateEx4Async(request);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx4Response> CreateActivationKeyWithExpiryDateEx4(LoginSettings authHeader, string productName, int quantity, int seatCount, int days, string computerId, int level, int revision, int edition, bool isPerpetual, string licenseHolder, string companyName, string email, string address, System.DateTime expiryDate, int channel, bool isUpgrade, bool isTrial, int maxUsers) {
        CreateActivationKeyWithExpiryDateEx4Request inValue = new CreateActivationKeyWithExpiryDateEx4Request();
        inValue.AuthHeader = authHeader;
        inValue.ProductName = productName;
        inValue.Quantity = quantity;
        inValue.SeatCount = seatCount;
        inValue.Days = days;
        inValue.ComputerId = computerId;
        inValue.Level = level;
        inValue.Revision = revision;
        inValue.Edition = edition;
        inValue.IsPerpetual = isPerpetual;
        inValue.LicenseHolder = licenseHolder;
        inValue.CompanyName = companyName;
        inValue.Email = email;
        inValue.Address = address;
        inValue.ExpiryDate = expiryDate;
        inValue.Channel = channel;
        inValue.IsUpgrade = isUpgrade;
        inValue.IsTrial = isTrial;
        inValue.MaxUsers = maxUsers;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx4Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyFromArgsResponse> QlmAspService.QlmServiceSoap.CreateActivationKeyFromArgsAsync(CreateActivationKeyFromArgsRequest request) {
        return base.Channel.CreateActivationKeyFromArgsAsync(request);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateActivationKeyFromArgsResponse> CreateActivationKeyFromArgs(LoginSettings header, string activationKey, ArgumentEnvelope options) {
        CreateActivationKeyFromArgsRequest inValue = new CreateActivationKeyFromArgsRequest();
        inValue.Header = header;
        inValue.ActivationKey = activationKey;
        inValue.Options = options;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyFromArgsAsync(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx3Response> QlmAspService.QlmServiceSoap.CreateActivationKeyWithExpiryDateEx3Async(CreateActivationKeyWithExpiryDateEx3Request request) {
        return base.Channel.CreateActivationKeyWithExpiryDateEx3Async(request);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx3Response> CreateActivationKeyWithExpiryDateEx3(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, string productCode, int edition, int seats, int copies, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers, bool activate, bool isLocked) {
        CreateActivationKeyWithExpiryDateEx3Request inValue = new CreateActivationKeyWithExpiryDateEx3Request();
        inValue.Header = header;
        inValue.ActivationKey = activationKey;
        inValue.ValidDays = validDays;
        inValue.ValidMonths = validMonths;
        inValue.ValidYears = validYears;
        inValue.ProductCode = productCode;
        inValue.Edition = edition;
        inValue.Seats = seats;
        inValue.Copies = copies;
        inValue.IsTrial = isTrial;
        inValue.CustomerName = customerName;
        inValue.CustomerEmail = customerEmail;
        inValue.CompanyName = companyName;
        inValue.Notes = notes;
        inValue.ExpiryDate = expiryDate;
        inValue.MaxUsers = maxUsers;
        inValue.Activate = activate;
        inValue.IsLocked = isLocked;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx3Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx2Response> QlmAspService.QlmServiceSoap.CreateActivationKeyWithExpiryDateEx2Async(CreateActivationKeyWithExpiryDateEx2Request request) {
        return base.Channel.CreateActivationKeyWithExpiryDateEx2Async(request);
    }
    
    /// <remarks/>
    public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx2Response> CreateActivationKeyWithExpiryDateEx2(LoginSettings header, string activationKey, int validDays, int validMonths, int validYears, string productCode, int seats, bool isTrial, string customerName, string customerEmail, string companyName, string notes, System.DateTime expiryDate, int maxUsers) {
        CreateActivationKeyWithExpiryDateEx2Request inValue = new CreateActivationKeyWithExpiryDateEx2Request();
        inValue.Header = header;
        inValue.ActivationKey = activationKey;
        inValue.ValidDays = validDays;
        inValue.ValidMonths = validMonths;
        inValue.ValidYears = validYears;
        inValue.ProductCode = productCode;
        inValue.Seats = seats;
        inValue.IsTrial = isTrial;
        inValue.CustomerName = customerName;
        inValue.CustomerEmail = customerEmail;
        inValue.CompanyName = companyName;
        inValue.Notes = notes;
        inValue.ExpiryDate = expiryDate;
        inValue.MaxUsers = maxUsers;
        return ((QlmAspService.QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx2Async(inValue);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateResponse> QlmAspService.QlmServiceSoap.CreateActivationKeyWithExpiryDateAsync(CreateActivationKeyWithExpiryDateRequest request) {
        return base.Channel.CreateActivationKeyWithExpiryDateAsync(request);
    }
}
