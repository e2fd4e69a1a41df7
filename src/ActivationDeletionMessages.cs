/*
 * Defines the wrapped SOAP request and response message contracts for deleting license history
 * entries and activations, and for resolving or deleting computers flagged as illegal, all in one
 * shared service namespace. Each request class sends a LoginSettings value as a SOAP header and
 * its parameters as body members. The Order values on those members fix the element sequence
 * inside the wrapper element named by WrapperName. Each class with the same name plus Response
 * carries a single string Result back. The classes share no state and need no call order: a caller
 * fills a request through its full constructor or its public fields, and the message is built from
 * them. Warning 1591 about missing XML documentation is turned off here for these undocumented
 * public members and turned back on after the last class.
 */
#pragma warning disable 1591

/// <summary>
/// DebuggerStepThrough makes the debugger step over these members, and EditorBrowsable Advanced
/// hides the type from default IntelliSense listings; neither changes what goes on the wire.
/// </summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteLicenseFromHistoryTableEx", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteLicenseFromHistoryTableEx {
    
    /// <summary>
    /// Sent as a SOAP header rather than inside the wrapper element, so it travels apart from the
    /// body parameters; if left null, no credentials value is set by this class.
    /// </summary>
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    /// <summary>
    /// Order values 0, 1 and 2 place LicenseKey, Reason and HistoryId in that sequence inside the
    /// DeleteLicenseFromHistoryTableEx wrapper; renumbering them changes the element order the
    /// service receives.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string Reason;
    
    /// <summary>
    /// Being an int, HistoryId is sent as 0 when never assigned, since value types cannot be left
    /// null.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public int HistoryId;
    
    /// <summary>
    /// The parameterless constructor lets a message be created and its fields set one by one,
    /// leaving strings null, numbers 0 and booleans false until assigned.
    /// </summary>
    public DeleteLicenseFromHistoryTableEx() {
    }
    
    /// <summary>
    /// Copies each argument straight into the field of the same role, with no checks, so null
    /// strings or any HistoryId value pass through unchanged.
    /// </summary>
    public DeleteLicenseFromHistoryTableEx(LoginSettings requestHeader, string licenseKey, string reason, int historyId) {
        this.RequestHeader = requestHeader;
        this.LicenseKey = licenseKey;
        this.Reason = reason;
        this.HistoryId = historyId;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteLicenseFromHistoryTableExResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteLicenseFromHistoryTableExResponse {
    
    /// <summary>
    /// The only body member of the reply, read from the DeleteLicenseFromHistoryTableExResponse
    /// wrapper; any outcome the service reports arrives as this string.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteLicenseFromHistoryTableExResponse() {
    }
    
    /// <summary>
    /// Stores the given string as Result without checks; a null argument leaves Result null.
    /// </summary>
    public DeleteLicenseFromHistoryTableExResponse(string result) {
        this.Result = result;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMultipleActivationsKeyLicense", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteMultipleActivationsKeyLicense {
    
    /// <summary>
    /// Same header placement as the other requests: outside the wrapper and set only when the
    /// caller supplies it.
    /// </summary>
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    /// <summary>
    /// LicenseKey, MachineName and ActivationKey take Order 0 to 2 in the
    /// DeleteMultipleActivationsKeyLicense wrapper, matching the constructor's parameter order
    /// after the header.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string MachineName;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public string ActivationKey;
    
    /// <summary>
    /// Force is the last body element at Order 3; when never set it goes out as false.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public bool Force;
    
    public DeleteMultipleActivationsKeyLicense() {
    }
    
    /// <summary>
    /// Assigns the header and the four body members in constructor order with no validation.
    /// </summary>
    public DeleteMultipleActivationsKeyLicense(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, bool force) {
        this.RequestHeader = requestHeader;
        this.LicenseKey = licenseKey;
        this.MachineName = machineName;
        this.ActivationKey = activationKey;
        this.Force = force;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMultipleActivationsKeyLicenseResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteMultipleActivationsKeyLicenseResponse {
    
    /// <summary>
    /// Single string result returned inside the DeleteMultipleActivationsKeyLicenseResponse
    /// wrapper.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteMultipleActivationsKeyLicenseResponse() {
    }
    
    public DeleteMultipleActivationsKeyLicenseResponse(string result) {
        this.Result = result;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteSingleActivationKeyLicense", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteSingleActivationKeyLicense {
    
    /// <summary>
    /// This request has the same header and body layout as the multiple-activations request; only
    /// the WrapperName, and so the operation element name, differs.
    /// </summary>
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string MachineName;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public string ActivationKey;
    
    /// <summary>
    /// As in the other activation deletions, Force sits at Order 3 and defaults to false.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public bool Force;
    
    public DeleteSingleActivationKeyLicense() {
    }
    
    /// <summary>
    /// Fills all five fields in the same order as the multiple-activations constructor, with no
    /// validation.
    /// </summary>
    public DeleteSingleActivationKeyLicense(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, bool force) {
        this.RequestHeader = requestHeader;
        this.LicenseKey = licenseKey;
        this.MachineName = machineName;
        this.ActivationKey = activationKey;
        this.Force = force;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteSingleActivationKeyLicenseResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteSingleActivationKeyLicenseResponse {
    
    /// <summary>
    /// Result is the lone element of the DeleteSingleActivationKeyLicenseResponse wrapper.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteSingleActivationKeyLicenseResponse() {
    }
    
    public DeleteSingleActivationKeyLicenseResponse(string result) {
        this.Result = result;
    }
}

/// <summary>
/// Extends the multiple-activations request with a Comment member, so the body has five elements
/// instead of four.
/// </summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMultipleActivationsKeyLicenseEx", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteMultipleActivationsKeyLicenseEx {
    
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string LicenseKey;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string MachineName;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=2)]
    public string ActivationKey;
    
    /// <summary>
    /// Comment takes Order 3, which moves Force to Order 4; the wrapper thus holds LicenseKey,
    /// MachineName, ActivationKey, Comment, Force in that order.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=3)]
    public string Comment;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=4)]
    public bool Force;
    
    public DeleteMultipleActivationsKeyLicenseEx() {
    }
    
    /// <summary>
    /// The comment argument comes before force, mirroring the body Order values rather than the
    /// four-member request's layout.
    /// </summary>
    public DeleteMultipleActivationsKeyLicenseEx(LoginSettings requestHeader, string licenseKey, string machineName, string activationKey, string comment, bool force) {
        this.RequestHeader = requestHeader;
        this.LicenseKey = licenseKey;
        this.MachineName = machineName;
        this.ActivationKey = activationKey;
        this.Comment = comment;
        this.Force = force;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMultipleActivationsKeyLicenseExResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteMultipleActivationsKeyLicenseExResponse {
    
    /// <summary>
    /// Single string result inside the DeleteMultipleActivationsKeyLicenseExResponse wrapper.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Result;
    
    public DeleteMultipleActivationsKeyLicenseExResponse() {
    }
    
    public DeleteMultipleActivationsKeyLicenseExResponse(string result) {
        this.Result = result;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="ResolveIllegalComputer", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class ResolveIllegalComputer {
    
    /// <summary>
    /// Credentials header as in the other requests, separate from ComputerName and Reason in the
    /// body.
    /// </summary>
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    /// <summary>
    /// The computer is identified by name alone here, with no license key or activation key member.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ComputerName;
    
    /// <summary>
    /// Reason follows ComputerName at Order 1 inside the ResolveIllegalComputer wrapper.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=1)]
    public string Reason;
    
    public ResolveIllegalComputer() {
    }
    
    /// <summary>
    /// Copies the header, computer name and reason as given; null values stay null.
    /// </summary>
    public ResolveIllegalComputer(LoginSettings requestHeader, string computerName, string reason) {
        this.RequestHeader = requestHeader;
        this.ComputerName = computerName;
        this.Reason = reason;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="ResolveIllegalComputerResponse", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class ResolveIllegalComputerResponse {
    
    /// <summary>
    /// Result is the only element of the ResolveIllegalComputerResponse wrapper.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string Result;
    
    public ResolveIllegalComputerResponse() {
    }
    
    public ResolveIllegalComputerResponse(string result) {
        this.Result = result;
    }
}

[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
[global::System.ServiceModel.MessageContractAttribute(WrapperName="DeleteIllegalComputer", WrapperNamespace="http://www.interactive-studios.net/qlmweb", IsWrapped=true)]
public class DeleteIllegalComputer {
    
    /// <summary>
    /// Header set the same way as in the other requests.
    /// </summary>
    [global::System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.interactive-studios.net/qlmweb")]
    public LoginSettings RequestHeader;
    
    /// <summary>
    /// ComputerName is the only body element, at Order 0, unlike ResolveIllegalComputer, which also
    /// sends a Reason.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.interactive-studios.net/qlmweb", Order=0)]
    public string ComputerName;
    
    public DeleteIllegalComputer() {
    }
    
    /// <summary>
    /// Assigns only the header and computer name; there is no reason parameter to fill.
    /// </summary>
    public DeleteIllegalComputer(LoginSettings requestHeader, string computerName) {
        this.RequestHeader = requestHeader;
        this.ComputerName = computerName;
    }
}

#pragma warning restore 1591
