#pragma warning disable 1591

/// <summary>
/// The SOAP header that travels with the service's requests. The message contracts carry it as a
/// MessageHeader; nothing in the client reads a member of it, so it has none of its own.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.license-vendor.example/qlmweb")]
public partial class LoginSettings {
}
