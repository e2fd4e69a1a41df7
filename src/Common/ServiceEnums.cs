// Enums of the licence server's reply (LicenseResponse); LicenseModelCode stands in
// ServiceContracts. The library copies them straight into its own enums (EComputerType,
// ELicenseEvent, EOrderStatus, ReturnStatus), so they carry the same names in the same order.

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public enum ActivationStatus
{
    NotSet,
    Success,
    Warning,
    Error,
    Illegal,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public enum LicenseEventType
{
    license_none,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public enum ComputerClass
{
    None,
    Physical,
    Virtual,
    Desktop,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bramenex.net/qlmweb")]
public enum OrderState
{
    ENone,
}
