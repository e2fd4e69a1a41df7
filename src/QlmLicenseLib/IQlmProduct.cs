using System;
using System.ComponentModel;

namespace QlmLicenseLib
{
    /// <summary>
    /// A product as the server describes it (ProductInfo).
    /// </summary>
    public interface IQlmProductInfo
    {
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
        object PropValue { get; }
        DateTime LastDefinitionUpdate { get; }
        DateTime LastValueUpdate { get; set; }
        DateTime ExpiryDate { get; }
        EProductPropertyEnforce Enforce { get; }
    }
}
