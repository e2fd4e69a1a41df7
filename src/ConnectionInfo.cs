/// <summary>
/// Holds an endpoint, a credential and a location as public fields, set once by the constructor.
/// </summary>
internal class ConnectionInfo
{
    public string Endpoint;
    public string Credential;
    public string Location;

    public ConnectionInfo(string endpoint, string credential, string location)
    {
        Endpoint = endpoint;
        Credential = credential;
        Location = location;
    }
}
