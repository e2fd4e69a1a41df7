public partial class QlmServiceClient : global::System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap {
    
    /// <summary>
    /// This API supports product infrastructure and is not intended to be used
    /// directly from your code.
    /// Returns an endpoint configuration for Soap.
    /// </summary>
    private static global::System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
        // The SOAP 1.1 configuration uses a stock BasicHttpBinding, and each call builds a fresh
        // binding instance.
        if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap)) {
            global::System.ServiceModel.BasicHttpBinding result = new global::System.ServiceModel.BasicHttpBinding();
            // Transport security mode needs an https address, or the channel rejects the endpoint.
            result.Security.Mode = global::System.ServiceModel.BasicHttpSecurityMode.Transport;
            // The buffer size, the reader quotas and the received-message size are all raised to
            // their maxima, so large replies pass the 64 KB defaults. Buffered transfer needs
            // MaxBufferSize to match MaxReceivedMessageSize, and 2147483647 is int.MaxValue, so
            // they match.
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = global::System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = 2147483647;
            result.AllowCookies = true;
            return result;
        }
        // The SOAP 1.2 configuration is assembled by hand from a text encoder and a transport. The
        // transport element must be added last in a CustomBinding.
        if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap12)) {
            global::System.ServiceModel.Channels.CustomBinding result = new global::System.ServiceModel.Channels.CustomBinding();
            global::System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new global::System.ServiceModel.Channels.TextMessageEncodingBindingElement();
            // AddressingVersion.None keeps WS-Addressing headers out of the SOAP 1.2 envelopes.
            textBindingElement.MessageVersion = global::System.ServiceModel.Channels.MessageVersion.CreateVersion(global::System.ServiceModel.EnvelopeVersion.Soap12, global::System.ServiceModel.Channels.AddressingVersion.None);
            result.Elements.Add(textBindingElement);
            // The variable is typed as the HTTP base class but holds an HTTPS element, matching
            // the TLS used by the SOAP 1.1 binding. Its limits mirror those above.
            global::System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new global::System.ServiceModel.Channels.HttpsTransportBindingElement();
            httpBindingElement.AllowCookies = true;
            httpBindingElement.MaxBufferSize = int.MaxValue;
            httpBindingElement.MaxReceivedMessageSize = 2147483647;
            result.Elements.Add(httpBindingElement);
            return result;
        }
        // This is reached only for values outside both members, such as (EndpointConfiguration)5,
        // which the message prints as 5.
        throw new global::System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    /// <summary>
    /// Both configurations resolve to the same address, so they differ only in binding and SOAP
    /// version.
    /// </summary>
    private static global::System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap)) {
            return new global::System.ServiceModel.EndpointAddress("https://reg.licensing.example/ws/qlmservice.asmx");
        }
        if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap12)) {
            return new global::System.ServiceModel.EndpointAddress("https://reg.licensing.example/ws/qlmservice.asmx");
        }
        throw new global::System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    public enum EndpointConfiguration {
        
        QlmServiceSoap,
        
        QlmServiceSoap12,
    }
}
