/// <summary>
/// Mutable holder that implements QlmLicenseLib's IOfflinePeriodExceeded_EventArgs, carrying a
/// status message, an integer offline period and a server error code, each kept in its own backing
/// field and set without checks.
/// </summary>
public class OfflinePeriodExceededArgs : QlmLicenseLib.IOfflinePeriodExceeded_EventArgs {
    private string errorMessage;
    private int offlinePeriod;
    private QlmLicenseLib.EServerErrorCode errorCode;
    public string StatusMessage {
        get {
            return errorMessage;
        }
        set {
            errorMessage = value;
        }
    }
    public int OfflinePeriod {
        get {
            return offlinePeriod;
        }
        set {
            offlinePeriod = value;
        }
    }
    public QlmLicenseLib.EServerErrorCode StatusCode {
        get {
            return errorCode;
        }
        set {
            errorCode = value;
        }
    }
}
