namespace BraraVio.QLMUpdateService
{
    /// <summary>
    /// ConfigurationName is the contract name an endpoint in the configuration would refer to. The
    /// constructor shown takes the binding and address directly instead.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", ConfigurationName = "QLMUpdateService.ICLIENT_XML_DataWebService")]
    public interface ICLIENT_XML_DataWebService
    {
        /// <summary>
        /// Action and ReplyAction must equal the SOAP actions the service uses for this operation,
        /// or the call is rejected.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://www.licensing-vendor.example/qlmweb/ICLIENT_XML_DataWebService/UpdateLicenseInfoEx", ReplyAction = "http://www.licensing-vendor.example/qlmweb/ICLIENT_XML_DataWebService/UpdateLicenseInfoExResponse")]
        UpdatedInfo UpdateLicenseInfoEx(string token, string systemId, string licenseKey, string maintenanceKey, string subscriptionKey, string serialNo, string userName, string password, string securityToken);
    }

    public partial class CLIENT_XML_DataWebServiceClient : System.ServiceModel.ClientBase<ICLIENT_XML_DataWebService>, ICLIENT_XML_DataWebService
    {
        /// <summary>
        /// The caller supplies both binding and address, so no client endpoint section is read from
        /// the configuration.
        /// </summary>
        public CLIENT_XML_DataWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public UpdatedInfo UpdateLicenseInfoEx(string token, string systemId, string licenseKey, string maintenanceKey, string subscriptionKey, string serialNo, string userName, string password, string securityToken)
        {
            // Faults and communication errors from the service surface here as exceptions to the
            // caller.
            return Channel.UpdateLicenseInfoEx(token, systemId, licenseKey, maintenanceKey, subscriptionKey, serialNo, userName, password, securityToken);
        }
    }
}

namespace WebDataAccess.DataWebService.Payload
{
    /// <summary>
    /// The payload that the update service may send in place of a DataWebService; no member of it is read.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "ResponsePayload", Namespace = "http://www.licensing-vendor.example/qlmweb")]
    public partial class ResponsePayload : global::BraraVio.QLMUpdateService.DataWebService
    {
    }
}
