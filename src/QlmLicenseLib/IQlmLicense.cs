namespace QlmLicenseLib
{
    // Interfaces of the library's large COM classes. No caller works through them (callers hold
    // the classes themselves), so they carry no members.

    /// <summary>The licence object (QlmLicense).</summary>
    public interface IQlmLicense
    {
    }

    /// <summary>Computer identifiers (QlmHardware).</summary>
    public interface IQlmHardware
    {
    }

    /// <summary>Floating licence manager (FloatingLicenseManager).</summary>
    public interface IQlmFloatingLicenseMgr
    {
    }

    /// <summary>Cloud floating licence helper (QlmCloudFloatingLicenseHelper).</summary>
    public interface IQlmCloudFloatingLicenseHelper
    {
    }
}
