using System;
using System.Runtime.InteropServices;
using QlmLicenseLib;

/// <summary>
/// Event handler for floating license method 
/// </summary>
[Guid("613BACDE-539A-4E2E-96F5-68A6783059D5")]
[ProgId("Bratelor.QlmCloudFloatingLicenseEventArgs")]
[ComVisible(true)]
[System.ComponentModel.DesignTimeVisible(false)]
[System.ComponentModel.ToolboxItem(false)]
internal class CloudFloatingLicenseEventArgs : EventArgs, IQlmCloudFloatingLicenseEventArgs
{
    /// <summary>
    /// Both fields start as an empty message with a success status, so the default constructor
    /// describes an operation that did not fail.
    /// </summary>
    private string _errorMessage = string.Empty;
    private LicenseErrorKind _errorCode = LicenseErrorKind.StatusSuccess;

    /// <summary>
    /// Gets or sets the error message.
    /// </summary>
    /// <value>The error message.</value>
    public string ErrorMessage
    {
        // These are plain accessors with no checks, so the handler may overwrite the message and
        // code that the raiser reads back.
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }

    /// <summary>
    /// Gets or sets the error code.
    /// </summary>
    /// <value>The error code.</value>
    public LicenseErrorKind ErrorCode
    {
        get { return _errorCode; }
        set { _errorCode = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:CloudFloatingLicenseEventArgs"/> class.
    /// </summary>
    public CloudFloatingLicenseEventArgs()
        : base()
    {

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:CloudFloatingLicenseEventArgs"/> class.
    /// </summary>
    /// <param name="errMessage">The err message.</param>
    /// <param name="errCode">The err code.</param>
    public CloudFloatingLicenseEventArgs(string errMessage, LicenseErrorKind errCode)
        : base()
    {
        // The message is stored as passed, and a null argument stays null instead of falling back
        // to the empty default.
        _errorMessage = errMessage;
        _errorCode = errCode;
    }
}
