/// <summary>
/// Plain data holder with public fields and no validation, so any field may be left null or
/// default.
/// </summary>
public class StatusRecord {
    public string Title;
    public string Message;
    public System.DateTime Timestamp;
}
