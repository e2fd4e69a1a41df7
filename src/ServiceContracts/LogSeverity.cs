#pragma warning disable 1591

/// <summary>
/// The severity of an event sent to the service's log. The library's event type is cast to it by
/// number, so the members keep the same order as that type.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
public enum LogSeverity {
    
    /// <remarks/>
    Information,
    
    /// <remarks/>
    Warning,
    
    /// <remarks/>
    Error,
}
