using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

#nullable disable
namespace IsLicenseNet
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [DebuggerNonUserCode]
  internal class IsLicenseNetRes
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal IsLicenseNetRes()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (IsLicenseNetRes.resourceMan == null)
          IsLicenseNetRes.resourceMan = new ResourceManager("IsLicenseNet.IsLicenseNetRes", typeof (IsLicenseNetRes).Assembly);
        return IsLicenseNetRes.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => IsLicenseNetRes.resourceCulture;
      set => IsLicenseNetRes.resourceCulture = value;
    }

    internal static string DisableWarningText => IsLicenseNetRes.ResourceManager.GetString("Disable this utility only if you were instructed to do so by TalmeRo support staff.<br><br>Any Licenses, Configuration Files, or Group Registry Entries that <br>currently exist will be deleted, which will make any active  <br>TalmeRo Clients or Updaters unable to connect to the servers. ", IsLicenseNetRes.resourceCulture);

    internal static string ResetLicensingTitle => IsLicenseNetRes.ResourceManager.GetString("Reset Licensing", IsLicenseNetRes.resourceCulture);

    internal static string DisableButtonText => IsLicenseNetRes.ResourceManager.GetString("Disable", IsLicenseNetRes.resourceCulture);

    internal static string DisableLicenseCheckingText => IsLicenseNetRes.ResourceManager.GetString("Disable license checking for this TalmeRo installation", IsLicenseNetRes.resourceCulture);

    internal static string NoLicenseManagerText => IsLicenseNetRes.ResourceManager.GetString("This machine does not have a license manager configured.\r\n", IsLicenseNetRes.resourceCulture);

    internal static string NoLicenseFileText => IsLicenseNetRes.ResourceManager.GetString("No license file is installed on this machine. License checking will fail.\r\n", IsLicenseNetRes.resourceCulture);

    internal static string LicenseCheckingDisabledText => IsLicenseNetRes.ResourceManager.GetString("License checking checking has been disabled on this machine, only use this option if instructed by Talmero support staff.", IsLicenseNetRes.resourceCulture);

    internal static string ResetErrorText => IsLicenseNetRes.ResourceManager.GetString("Error occured when rest Licensing", IsLicenseNetRes.resourceCulture);

    internal static string NotificationCaption => IsLicenseNetRes.ResourceManager.GetString("Notification", IsLicenseNetRes.resourceCulture);

    internal static string WarningCaption => IsLicenseNetRes.ResourceManager.GetString("Warning message", IsLicenseNetRes.resourceCulture);

    internal static string ResetSuccessText => IsLicenseNetRes.ResourceManager.GetString("Reset licensing success", IsLicenseNetRes.resourceCulture);

    internal static string InternalKeyText => IsLicenseNetRes.ResourceManager.GetString("qasdkfjhqweiruoyqweipqwe", IsLicenseNetRes.resourceCulture);

    internal static string NoGroupRegistryEntriesText => IsLicenseNetRes.ResourceManager.GetString("No group registry entries stored by qaApplicationLibrary on this machine.\r\n", IsLicenseNetRes.resourceCulture);

    internal static string RemovingGroupRegistryText => IsLicenseNetRes.ResourceManager.GetString("Attempting to remove the group registry entry... ", IsLicenseNetRes.resourceCulture);

    internal static string OkText => IsLicenseNetRes.ResourceManager.GetString("OK\r\n", IsLicenseNetRes.resourceCulture);

    internal static string RemovingConfigurationFilesText => IsLicenseNetRes.ResourceManager.GetString("Attempting to remove configuration files... \r\n", IsLicenseNetRes.resourceCulture);

    internal static string RemovingGroupSettingText => IsLicenseNetRes.ResourceManager.GetString("Remove groupsetting.conf... ", IsLicenseNetRes.resourceCulture);

    internal static string RemovingLicenseSettingText => IsLicenseNetRes.ResourceManager.GetString("licensesetting.conf... ", IsLicenseNetRes.resourceCulture);

    internal static string RemovingLicensesXmlText => IsLicenseNetRes.ResourceManager.GetString("licenses.xml... ", IsLicenseNetRes.resourceCulture);

    internal static string BackupLicenseFileText => IsLicenseNetRes.ResourceManager.GetString("Backup and remove qa.lic... ", IsLicenseNetRes.resourceCulture);

    internal static string StatusText1 => IsLicenseNetRes.ResourceManager.GetString(StringTable.ouz(50742), IsLicenseNetRes.resourceCulture);

    internal static string StatusText2 => IsLicenseNetRes.ResourceManager.GetString(StringTable.ouz(50883), IsLicenseNetRes.resourceCulture);

    internal static string StatusText3 => IsLicenseNetRes.ResourceManager.GetString(StringTable.ouz(50918), IsLicenseNetRes.resourceCulture);
  }
}
