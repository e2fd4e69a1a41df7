using System;
using System.ComponentModel;

namespace QlmLicenseLib
{
    /// <summary>
    /// A product as the server describes it (ProductInfo).
    /// </summary>
    public interface IQlmProductInfo
    {
        int ProductID { get; set; }
        string ProductName { get; set; }
        string LatestVersion { get; set; }
        string LatestVersionUrl { get; set; }
        DateTime ReleaseDate { get; set; }
        string Features { get; set; }
    }

    /// <summary>
    /// The property list of a product (ProductProperties).
    /// </summary>
    public interface IQlmProductProperties
    {
        BindingList<IQlmProductProperty> Properties { get; }
        int Count { get; }
        bool ImportAllXml(string xml, string publicKey, out string errorMessage);
        void ImportPropertiesXml(string xml);
    }

    /// <summary>
    /// One product property (ProductProperty).
    /// </summary>
    public interface IQlmProductProperty
    {
        string ID { get; }
        string Name { get; }
        string Category { get; }
        string Type { get; }
        object DefaultValue { get; }
        string Help { get; }
        object PropValue { get; set; }
        DateTime LastDefinitionUpdate { get; }
        DateTime LastValueUpdate { get; set; }
        DateTime ExpiryDate { get; }
        EProductPropertyEnforce Enforce { get; }
    }
}
