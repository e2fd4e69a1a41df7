/// <summary>
/// Plain data record of public fields: title, ping response, exception text, result flag,
/// timestamp.
/// </summary>
public class StatusRecord {
    public string Title;
    public string PingResponse;
    public string Exception;
    public bool Result;
    public System.DateTime Timestamp;
}
