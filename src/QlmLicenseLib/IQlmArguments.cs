namespace QlmLicenseLib
{
    /// <summary>
    /// An argument list taken from a query string (QlmArguments).
    /// </summary>
    public interface IQlmArguments
    {
        string SerializeArguments();
        T GetArgumentValue<T>(string argumentName, T defaultValue);
        void DeserializeQueryString(string urlArgs);
        string ToQueryString();
    }

    /// <summary>
    /// A name and value pair (QlmArgument).
    /// </summary>
    public interface IXmlAttributePair
    {
        string Name { get; set; }
        string Value { get; set; }
        string Type { get; set; }
    }

    /// <summary>
    /// Credentials for the licence web service (WebServiceCredentials).
    /// </summary>
    public interface IWebServiceCredentials
    {
        string User { get; set; }
        string Password { get; set; }
        string Domain { get; set; }
        EWebAuthentication Authentication { get; set; }
    }
}
