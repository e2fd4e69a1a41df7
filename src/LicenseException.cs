/// <summary>
/// Exception type with the standard constructors: none, a message, or a message plus its cause.
/// </summary>
internal class LicenseException : System.Exception {
    public LicenseException() {
    }
    public LicenseException(string message) : base(message) {
    }
    public LicenseException(string message, System.Exception innerException) : base(message, innerException) {
    }
}
