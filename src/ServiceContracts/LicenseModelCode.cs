#pragma warning disable 1591

/// <summary>
/// The licence model as the service names it. Callers cast the library's licence model to it
/// by number, so the members keep the same order as that enum.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
public enum LicenseModelCode {
    
    /// <remarks/>
    none,
    
    /// <remarks/>
    trial,
    
    /// <remarks/>
    permanent,
    
    /// <remarks/>
    subscription,
    
    /// <remarks/>
    trial_floating,
    
    /// <remarks/>
    permanent_floating,
    
    /// <remarks/>
    subscription_floating,
    
    /// <remarks/>
    trial_cloud,
    
    /// <remarks/>
    permanent_cloud,
    
    /// <remarks/>
    subscription_cloud,
}
