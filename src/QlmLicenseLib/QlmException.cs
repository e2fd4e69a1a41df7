using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Raised by the library when a licence check fails and the caller asked for exceptions.
    /// </summary>
    [Serializable()]
    public class QlmException : Exception
    {
        public QlmException(string message) : base(message) { }
    }
}
