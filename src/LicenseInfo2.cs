/*
 * Holds one license's values in read-only fields, with only the key replaceable after
 * construction. The activation, machine, feature and status queries return fixed results of false,
 * empty, zero or -1, whatever their arguments. Every member is virtual, so a derived type can
 * supply real values.
 */
using IsLicenseNet;
using System;

#nullable disable
internal class LicenseInfo2
{
  private readonly int userCount;
  private readonly int productCode;
  private readonly int majorVersion;
  private readonly int minorVersion;
  private readonly int buildNumber;
  private readonly int revisionNumber;
  private readonly DateTime expiryDate;
  private readonly int trialDays;
  private readonly int graceDays;
  private readonly string customerName;
  /// <summary>
  /// This is the only field that is not readonly, so the key can be replaced on an existing
  /// instance.
  /// </summary>
  private string licenseKey;
  private readonly ELicenseType licenseType;
  private readonly bool isPerpetual;
  private readonly ELicenseType fallbackLicenseType;

  public virtual int UserCount => this.userCount;

  public virtual int ProductCode => this.productCode;

  public virtual int MajorVersion => this.majorVersion;

  public virtual int MinorVersion => this.minorVersion;

  public virtual int BuildNumber => this.buildNumber;

  public virtual int RevisionNumber => this.revisionNumber;

  public virtual DateTime ExpiryDate => this.expiryDate;

  public virtual int TrialDays => this.trialDays;

  public virtual int GraceDays => this.graceDays;

  public virtual string CustomerName => this.customerName;

  public virtual string LicenseKey
  {
    get
    {
      return this.licenseKey;
    }
    set
    {
      this.licenseKey = value;
    }
  }

  public virtual ELicenseType LicenseType => this.licenseType;

  public virtual bool IsPerpetual => this.isPerpetual;

  public virtual ELicenseType FallbackLicenseType => this.fallbackLicenseType;

  /// <summary>
  /// Returns false for every pair of activation key and computer key.
  /// </summary>
  public virtual bool VerifyActivation(string activationKey, string computerKey) => false;

  public virtual bool IsActivated() => false;

  public virtual string GetMachineId() => string.Empty;

  /// <summary>
  /// Zero means that no feature bits are set.
  /// </summary>
  public virtual uint GetFeatureMask() => 0;

  /// <summary>
  /// Ignores the code and returns -1 for every input.
  /// </summary>
  public virtual int GetStatusCode(int code) => -1;
}
