/*
 * Carries the result code and message of a floating license violation to event handlers, exposed
 * to COM through an interface and hidden from designers and the toolbox.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using QlmLicenseLib;

[ComVisible(true)]
[GuidAttribute("54AD5651-9810-4B4E-8A4E-07B4ADEB2311")]
[DesignTimeVisible(false)]
[ToolboxItem(false)]
public class QlmFloatingLicenseViolationEventArgs : EventArgs, IQlmFloatingLicenseViolationEventArgs
{
    private LicenseResultCode status = LicenseResultCode.None;
    private string errorMessage = string.Empty;

    /// <summary>
    /// Stores both values as given; neither is checked for null.
    /// </summary>
    public QlmFloatingLicenseViolationEventArgs(LicenseResultCode status, string errorMessage)
    {
        this.errorMessage = errorMessage;
        this.status = status;
    }

    public LicenseResultCode Status
    {
        get { return status; }
        set { status = value; }
    }

    public string ErrorMessage
    {
        get { return errorMessage; }
        set { errorMessage = value; }
        
    }    
}
