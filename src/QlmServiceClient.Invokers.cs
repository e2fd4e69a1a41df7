#pragma warning disable 1591

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// Hands the explicit interface members this client's channel, so their calls go to the
    /// service and not back into this class.
    /// </summary>
    private static class ChannelProvider {
        
        internal static QlmAspService.QlmServiceSoap GetChannel(QlmServiceClient client) {
            return client.Channel;
        }
    }

    
    /// <summary>
    /// Creates an empty ActivateKeyForUserEx5Request for the wrapper to fill.
    /// </summary>
    private static class ActivateKeyForUser5Factory {
        
        internal static ActivateKeyForUserEx5Request Create() {
            return new ActivateKeyForUserEx5Request();
        }
    }
    
    /// <summary>
    /// Sends an ActivateKeyForUserEx5Request through ActivateKeyForUserEx5Async.
    /// </summary>
    private static class ActivateKeyForUser5Invoker {
        
        internal static System.Threading.Tasks.Task<ActivateKeyForUserEx5Response> Invoke(QlmAspService.QlmServiceSoap service, ActivateKeyForUserEx5Request request) {
            return service.ActivateKeyForUserEx5Async(request);
        }
    }
    
    /// <summary>
    /// Sends an ActivateKeyForUserEx3Request through ActivateKeyForUserEx3Async.
    /// </summary>
    private static class ActivateKeyForUserEx3Invoker {
        
        internal static System.Threading.Tasks.Task<ActivateKeyForUserEx3Response> Invoke(QlmAspService.QlmServiceSoap service, ActivateKeyForUserEx3Request request) {
            return service.ActivateKeyForUserEx3Async(request);
        }
    }
    
    /// <summary>
    /// Creates an empty ActivateKeyForUserEx4Request for the wrapper to fill.
    /// </summary>
    private static class ActivateKeyForUserExFactory {
        
        internal static ActivateKeyForUserEx4Request Create() {
            return new ActivateKeyForUserEx4Request();
        }
    }
    
    /// <summary>
    /// Sends an ActivateKeyForUserEx4Request through ActivateKeyForUserEx4Async.
    /// </summary>
    private static class ActivateKeyForUserExInvoker2 {
        
        internal static System.Threading.Tasks.Task<ActivateKeyForUserEx4Response> Invoke(QlmAspService.QlmServiceSoap service, ActivateKeyForUserEx4Request request) {
            return service.ActivateKeyForUserEx4Async(request);
        }
    }
    
    /// <summary>
    /// Creates an empty ActivateKeyForUserEx3Request for the wrapper to fill.
    /// </summary>
    private static class ActivateKeyForUserRequestFactory2 {
        
        internal static ActivateKeyForUserEx3Request Create() {
            return new ActivateKeyForUserEx3Request();
        }
    }
    
    /// <summary>
    /// Sends ActivateKey, which takes no message.
    /// </summary>
    private static class ActivateKeySender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.ActivateKeyAsync();
        }
    }
    
    /// <summary>
    /// Creates an empty ActivateLicenseKeyFromArgsRequest for the wrapper to fill.
    /// </summary>
    private static class ActivateLicenseKeyFromArgsFactory {
        
        internal static ActivateLicenseKeyFromArgsRequest Create() {
            return new ActivateLicenseKeyFromArgsRequest();
        }
    }
    
    /// <summary>
    /// Sends an ActivateLicenseKeyFromArgsRequest through ActivateLicenseKeyFromArgsAsync.
    /// </summary>
    private static class ActivateLicenseKeyFromArgsInvoker {
        
        internal static System.Threading.Tasks.Task<ActivateLicenseKeyFromArgsResponse> Invoke(QlmAspService.QlmServiceSoap service, ActivateLicenseKeyFromArgsRequest request) {
            return service.ActivateLicenseKeyFromArgsAsync(request);
        }
    }
    
    /// <summary>
    /// Sends an AddLicenseSettingsTemplateRequest through AddLicenseSettingsTemplateAsync.
    /// </summary>
    private static class AddTemplateInvoker {
        
        internal static System.Threading.Tasks.Task<AddLicenseSettingsTemplateResponse> Invoke(QlmAspService.QlmServiceSoap service, AddLicenseSettingsTemplateRequest request) {
            return service.AddLicenseSettingsTemplateAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty AddLicenseSettingsTemplateRequest for the wrapper to fill.
    /// </summary>
    private static class AddTemplateRequestFactory {
        
        internal static AddLicenseSettingsTemplateRequest Create() {
            return new AddLicenseSettingsTemplateRequest();
        }
    }
    
    /// <summary>
    /// Sends a LogToAuditTrailRequest through LogToAuditTrailAsync.
    /// </summary>
    private static class AuditTrailInvoker {
        
        internal static System.Threading.Tasks.Task<LogToAuditTrailResponse> Invoke(QlmAspService.QlmServiceSoap service, LogToAuditTrailRequest request) {
            return service.LogToAuditTrailAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty LogToAuditTrailRequest for the wrapper to fill.
    /// </summary>
    private static class AuditTrailRequestFactory {
        
        internal static LogToAuditTrailRequest Create() {
            return new LogToAuditTrailRequest();
        }
    }
    
    /// <summary>
    /// Sends a CheckOutForOfflineUsageRequest through CheckOutForOfflineUsageAsync.
    /// </summary>
    private static class CheckOutInvoker {
        
        internal static System.Threading.Tasks.Task<CheckOutForOfflineUsageResponse> Invoke(QlmAspService.QlmServiceSoap service, CheckOutForOfflineUsageRequest request) {
            return service.CheckOutForOfflineUsageAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty CheckOutForOfflineUsageRequest for the wrapper to fill.
    /// </summary>
    private static class CheckOutRequestFactory {
        
        internal static CheckOutForOfflineUsageRequest Create() {
            return new CheckOutForOfflineUsageRequest();
        }
    }
    
    /// <summary>
    /// Sends a CreateUserAccountRequest through CreateUserAccountAsync.
    /// </summary>
    private static class CreateUserAccountCaller {
        
        internal static System.Threading.Tasks.Task<CreateUserAccountResponse> Invoke(QlmAspService.QlmServiceSoap service, CreateUserAccountRequest request) {
            return service.CreateUserAccountAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty CreateUserAccountRequest for the wrapper to fill.
    /// </summary>
    private static class CreateUserAccountFactory {
        
        internal static CreateUserAccountRequest Create() {
            return new CreateUserAccountRequest();
        }
    }
    
    /// <summary>
    /// Sends a DeleteLicenseSettingsTemplateRequest through DeleteLicenseSettingsTemplateAsync.
    /// </summary>
    private static class DeleteTemplateInvoker {
        
        internal static System.Threading.Tasks.Task<DeleteLicenseSettingsTemplateResponse> Invoke(QlmAspService.QlmServiceSoap service, DeleteLicenseSettingsTemplateRequest request) {
            return service.DeleteLicenseSettingsTemplateAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty DeleteLicenseSettingsTemplateRequest for the wrapper to fill.
    /// </summary>
    private static class DeleteTemplateRequestFactory {
        
        internal static DeleteLicenseSettingsTemplateRequest Create() {
            return new DeleteLicenseSettingsTemplateRequest();
        }
    }
    
    /// <summary>
    /// Sends a DeleteUserAccountRequest through DeleteUserAccountAsync.
    /// </summary>
    private static class DeleteUserAccountCaller {
        
        internal static System.Threading.Tasks.Task<DeleteUserAccountResponse> Invoke(QlmAspService.QlmServiceSoap service, DeleteUserAccountRequest request) {
            return service.DeleteUserAccountAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty DeleteUserAccountRequest for the wrapper to fill.
    /// </summary>
    private static class DeleteUserAccountFactory {
        
        internal static DeleteUserAccountRequest Create() {
            return new DeleteUserAccountRequest();
        }
    }
    
    /// <summary>
    /// Sends EnableMaintenancePlan, which takes no message.
    /// </summary>
    private static class EnableMaintenancePlanSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.EnableMaintenancePlanAsync();
        }
    }
    
    /// <summary>
    /// Sends GetLicenseFileHttp, which takes no message.
    /// </summary>
    private static class LicenseFileSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.GetLicenseFileHttpAsync();
        }
    }
    
    /// <summary>
    /// Sends a LicenseValidationRequest through ValidateLicenseHttpAsync.
    /// </summary>
    private static class LicenseValidationInvoker {
        
        internal static System.Threading.Tasks.Task<LicenseValidationResponse> Invoke(QlmAspService.QlmServiceSoap service, LicenseValidationRequest request) {
            return service.ValidateLicenseHttpAsync(request);
        }
    }
    
    /// <summary>
    /// Sends an IsOperationEnabled through IsOperationEnabledAsync.
    /// </summary>
    private static class OperationCheckInvoker {
        
        internal static System.Threading.Tasks.Task<IsOperationEnabledResponse> Invoke(QlmAspService.QlmServiceSoap service, IsOperationEnabled request) {
            return service.IsOperationEnabledAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty IsOperationEnabled for the wrapper to fill.
    /// </summary>
    private static class OperationCheckRequestFactory {
        
        internal static IsOperationEnabled Create() {
            return new IsOperationEnabled();
        }
    }
    
    /// <summary>
    /// Creates an empty ReactivateLicenseEx2Request for the wrapper to fill.
    /// </summary>
    private static class ReactivateLicenseEx2Factory {
        
        internal static ReactivateLicenseEx2Request Create() {
            return new ReactivateLicenseEx2Request();
        }
    }
    
    /// <summary>
    /// Sends a ReactivateLicenseEx2Request through ReactivateLicenseEx2Async.
    /// </summary>
    private static class ReactivateLicenseEx2Invoker {
        
        internal static System.Threading.Tasks.Task<ReactivateLicenseEx2Response> Invoke(QlmAspService.QlmServiceSoap service, ReactivateLicenseEx2Request request) {
            return service.ReactivateLicenseEx2Async(request);
        }
    }
    
    /// <summary>
    /// Creates an empty ReactivateLicenseExRequest for the wrapper to fill.
    /// </summary>
    private static class ReactivateLicenseExFactory {
        
        internal static ReactivateLicenseExRequest Create() {
            return new ReactivateLicenseExRequest();
        }
    }
    
    /// <summary>
    /// Sends a ReactivateLicenseExRequest through ReactivateLicenseExAsync.
    /// </summary>
    private static class ReactivateLicenseExInvoker {
        
        internal static System.Threading.Tasks.Task<ReactivateLicenseExResponse> Invoke(QlmAspService.QlmServiceSoap service, ReactivateLicenseExRequest request) {
            return service.ReactivateLicenseExAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty ReactivateLicenseRequest for the wrapper to fill.
    /// </summary>
    private static class ReactivateLicenseFactory {
        
        internal static ReactivateLicenseRequest Create() {
            return new ReactivateLicenseRequest();
        }
    }
    
    /// <summary>
    /// Sends a ReactivateLicenseRequest through ReactivateLicenseAsync.
    /// </summary>
    private static class ReactivateLicenseInvoker {
        
        internal static System.Threading.Tasks.Task<ReactivateLicenseResponse> Invoke(QlmAspService.QlmServiceSoap service, ReactivateLicenseRequest request) {
            return service.ReactivateLicenseAsync(request);
        }
    }
    
    /// <summary>
    /// Sends ReleaseLicenseHttp, which takes no message.
    /// </summary>
    private static class ReleaseLicenseSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.ReleaseLicenseHttpAsync();
        }
    }
    
    /// <summary>
    /// Sends RenewSubscriptionHttp, which takes no message.
    /// </summary>
    private static class RenewHttpSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.RenewSubscriptionHttpAsync();
        }
    }
    
    /// <summary>
    /// Sends RenewMaintenancePlan, which takes no message.
    /// </summary>
    private static class RenewMaintenancePlanSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.RenewMaintenancePlanAsync();
        }
    }
    
    /// <summary>
    /// Creates an empty RenewSubscriptionExRequest for the wrapper to fill.
    /// </summary>
    private static class RenewSubscriptionEx2RequestFactory {
        
        internal static RenewSubscriptionExRequest Create() {
            return new RenewSubscriptionExRequest();
        }
    }
    
    /// <summary>
    /// Sends a RenewSubscriptionEx2Request through RenewSubscriptionEx2Async.
    /// </summary>
    private static class RenewSubscriptionEx2Sender {
        
        internal static System.Threading.Tasks.Task<RenewSubscriptionEx2Response> Send(QlmAspService.QlmServiceSoap service, RenewSubscriptionEx2Request request) {
            return service.RenewSubscriptionEx2Async(request);
        }
    }
    
    /// <summary>
    /// Sends a RenewSubscriptionExRequest through RenewSubscriptionExAsync.
    /// </summary>
    private static class RenewSubscriptionExSender {
        
        internal static System.Threading.Tasks.Task<RenewSubscriptionExResponse> Send(QlmAspService.QlmServiceSoap service, RenewSubscriptionExRequest request) {
            return service.RenewSubscriptionExAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty RenewSubscriptionRequest for the wrapper to fill.
    /// </summary>
    private static class RenewSubscriptionRequestFactory {
        
        internal static RenewSubscriptionRequest Create() {
            return new RenewSubscriptionRequest();
        }
    }
    
    /// <summary>
    /// Sends a RenewSubscriptionRequest through RenewSubscriptionAsync.
    /// </summary>
    private static class RenewSubscriptionSender {
        
        internal static System.Threading.Tasks.Task<RenewSubscriptionResponse> Send(QlmAspService.QlmServiceSoap service, RenewSubscriptionRequest request) {
            return service.RenewSubscriptionAsync(request);
        }
    }
    
    /// <summary>
    /// Sends RevokeLicenseHttp, which takes no message.
    /// </summary>
    private static class RevokeLicenseSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.RevokeLicenseHttpAsync();
        }
    }
    
    /// <summary>
    /// Sends a SetServerPropertiesRequest through SetServerPropertiesAsync.
    /// </summary>
    private static class SetServerPropertiesCaller {
        
        internal static System.Threading.Tasks.Task<SetServerPropertiesResponse> Invoke(QlmAspService.QlmServiceSoap service, SetServerPropertiesRequest request) {
            return service.SetServerPropertiesAsync(request);
        }
    }
    
    /// <summary>
    /// Sends a SetServerPropertyRequest through SetServerPropertyAsync.
    /// </summary>
    private static class SetServerPropertyBodyCaller {
        
        internal static System.Threading.Tasks.Task<SetServerPropertyResponse> Invoke(QlmAspService.QlmServiceSoap service, SetServerPropertyRequest request) {
            return service.SetServerPropertyAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty SetServerPropertyRequest for the wrapper to fill.
    /// </summary>
    private static class SetServerPropertyBodyFactory {
        
        internal static SetServerPropertyRequest Create() {
            return new SetServerPropertyRequest();
        }
    }
    
    /// <summary>
    /// Creates an empty SetServerPropertiesRequest for the wrapper to fill.
    /// </summary>
    private static class SetServerPropertyRequestFactory {
        
        internal static SetServerPropertiesRequest Create() {
            return new SetServerPropertiesRequest();
        }
    }
    
    /// <summary>
    /// Creates an empty RenewSubscriptionEx2Request for the wrapper to fill.
    /// </summary>
    private static class SubscriptionRequestFactory {
        
        internal static RenewSubscriptionEx2Request Create() {
            return new RenewSubscriptionEx2Request();
        }
    }
    
    /// <summary>
    /// Sends an UnlockUserAccountRequest through UnlockUserAccountAsync.
    /// </summary>
    private static class UnlockUserAccountCaller {
        
        internal static System.Threading.Tasks.Task<UnlockUserAccountResponse> Invoke(QlmAspService.QlmServiceSoap service, UnlockUserAccountRequest request) {
            return service.UnlockUserAccountAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UnlockUserAccountRequest for the wrapper to fill.
    /// </summary>
    private static class UnlockUserAccountFactory {
        
        internal static UnlockUserAccountRequest Create() {
            return new UnlockUserAccountRequest();
        }
    }
    
    /// <summary>
    /// Sends an UpdateLicenseInfoEx through UpdateLicenseInfoExAsync.
    /// </summary>
    private static class UpdateInfoExInvoker {
        
        internal static System.Threading.Tasks.Task<UpdateLicenseInfoExResponse> Invoke(QlmAspService.QlmServiceSoap service, UpdateLicenseInfoEx request) {
            return service.UpdateLicenseInfoExAsync(request);
        }
    }
    
    /// <summary>
    /// Sends an UpdateLicenseInfo through UpdateLicenseInfoAsync.
    /// </summary>
    private static class UpdateInfoInvoker {
        
        internal static System.Threading.Tasks.Task<UpdateLicenseInfoResponse> Invoke(QlmAspService.QlmServiceSoap service, UpdateLicenseInfo request) {
            return service.UpdateLicenseInfoAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UpdateLicenseInfo for the wrapper to fill.
    /// </summary>
    private static class UpdateInfoRequestFactory {
        
        internal static UpdateLicenseInfo Create() {
            return new UpdateLicenseInfo();
        }
    }
    
    /// <summary>
    /// Sends an UpdateLicenseSettingsTemplateRequest through UpdateLicenseSettingsTemplateAsync.
    /// </summary>
    private static class UpdateTemplateInvoker {
        
        internal static System.Threading.Tasks.Task<UpdateLicenseSettingsTemplateResponse> Invoke(QlmAspService.QlmServiceSoap service, UpdateLicenseSettingsTemplateRequest request) {
            return service.UpdateLicenseSettingsTemplateAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UpdateLicenseSettingsTemplateRequest for the wrapper to fill.
    /// </summary>
    private static class UpdateTemplateRequestFactory {
        
        internal static UpdateLicenseSettingsTemplateRequest Create() {
            return new UpdateLicenseSettingsTemplateRequest();
        }
    }
    
    /// <summary>
    /// Sends an UpdateUserAccountRequest through UpdateUserAccountAsync.
    /// </summary>
    private static class UpdateUserAccountCaller {
        
        internal static System.Threading.Tasks.Task<UpdateUserAccountResponse> Invoke(QlmAspService.QlmServiceSoap service, UpdateUserAccountRequest request) {
            return service.UpdateUserAccountAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UpdateUserAccountRequest for the wrapper to fill.
    /// </summary>
    private static class UpdateUserAccountFactory {
        
        internal static UpdateUserAccountRequest Create() {
            return new UpdateUserAccountRequest();
        }
    }
    
    /// <summary>
    /// Sends an UploadAffiliatesRequest through UploadAffiliatesAsync.
    /// </summary>
    private static class UploadAffiliatesCaller {
        
        internal static System.Threading.Tasks.Task<UploadAffiliatesResponse> Invoke(QlmAspService.QlmServiceSoap service, UploadAffiliatesRequest request) {
            return service.UploadAffiliatesAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UploadAffiliatesRequest for the wrapper to fill.
    /// </summary>
    private static class UploadAffiliatesFactory {
        
        internal static UploadAffiliatesRequest Create() {
            return new UploadAffiliatesRequest();
        }
    }
    
    /// <summary>
    /// Sends an UploadUserAccountsRequest through UploadUserAccountsAsync.
    /// </summary>
    private static class UploadUserAccountsCaller {
        
        internal static System.Threading.Tasks.Task<UploadUserAccountsResponse> Invoke(QlmAspService.QlmServiceSoap service, UploadUserAccountsRequest request) {
            return service.UploadUserAccountsAsync(request);
        }
    }
    
    /// <summary>
    /// Creates an empty UploadUserAccountsRequest for the wrapper to fill.
    /// </summary>
    private static class UploadUserAccountsFactory {
        
        internal static UploadUserAccountsRequest Create() {
            return new UploadUserAccountsRequest();
        }
    }
    
    /// <summary>
    /// Sends ValidateLicense, which takes no message.
    /// </summary>
    private static class ValidateLicenseSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.ValidateLicenseAsync();
        }
    }
    
    /// <summary>
    /// Creates an empty LicenseValidationRequest for the wrapper to fill.
    /// </summary>
    private static class ValidateRequestBuilder {
        
        internal static LicenseValidationRequest Build() {
            return new LicenseValidationRequest();
        }
    }
    
    /// <summary>
    /// Sends QlmWebHookHandler, which takes no message.
    /// </summary>
    private static class WebHookSender {
        
        internal static System.Threading.Tasks.Task Send(QlmAspService.QlmServiceSoap service) {
            return service.QlmWebHookHandlerAsync();
        }
    }
}
