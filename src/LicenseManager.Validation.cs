/*
 * Wraps the license object in this.license with members for activation, detail lookup, validation
 * and expiry queries; LicenseKey, Activate and TryGetLicenseDetails fall back to empty, null or
 * false when that object is null. ValidateLicense first calls RequestActivation, which resets the
 * per-attempt flags, gathers the customer name and email, runs ProcessKeyInput and, when the
 * validation flag is on, contacts ServerClient and CheckLicenseStatus. If that attempt fails with
 * an invalid-key status, ValidateLicense retries activation with four license settings briefly
 * cleared, restores them, and on a passing status check copies up to six files through
 * SaveLicenseFile.
 */
using System;
using QlmLicenseLib;

#nullable disable

internal partial class LicenseManager
{
  public string LicenseKey
  {
    // Yields empty text rather than null when no license object is set.
    get => this.license == null ? string.Empty : DefaultWebServiceUrlReader.Read(this.license);
    set
    {
      // Assignments are dropped silently while no license object exists.
      if (this.license == null)
        return;
      LicenseNameSetter.Apply(this.license, value);
    }
  }

  public ILicenseOptions Activate(
    string strACN,
    string strPIN,
    string strLFN,
    string strEmail)
  {
    ILicenseOptions licenseOptions = null;
    if (this.license != null)
      licenseOptions = ActivationOptionsBuilder.Build(this.license, strACN, strPIN, strLFN, strEmail);
    return licenseOptions;
  }

  public bool TryGetLicenseDetails(
    string strMultiLicenseString,
    out string strACN,
    out string strPIN,
    out DateTime dateDate,
    out DateTime dateTime,
    out string strLFN,
    out string strEmail,
    out string strCompany,
    out string strNotes)
  {
    // Every out value gets empty text or DateTime.MinValue first, so callers read defined values
    // even when the method returns false.
    strACN = strPIN = strLFN = strEmail = strCompany = strNotes = string.Empty;
    dateDate = dateTime = DateTime.MinValue;
    if (this.license != null)
      return LicenseDetailsReader.Read(this.license, strMultiLicenseString, ref strACN, ref strPIN, ref dateDate, ref dateTime, ref strLFN, ref strEmail, ref strCompany, ref strNotes);
    return false;
  }

  public bool ValidateLicense(ref bool bThreadAborted, ref string strErrorMessage)
  {
    bThreadAborted = false;
    strErrorMessage = string.Empty;
    // An empty computer key and the UserDefined binding are passed; the retry path below runs only
    // when this attempt fails and the license status is EKeyInvalid.
    bool bSuccess = RequestActivation(EmptyTextSource.Get(), ELicenseBinding.UserDefined, ref bThreadAborted, ref strErrorMessage);
    if (!bSuccess && HardwareCodeReader.GetStatus(this.license) == ELicenseStatus.EKeyInvalid)
    {
      // These four settings are captured before they are cleared, so both branches below can put
      // them back whether or not a name is found.
      bool bValidationFlag = ValidationFlagReader.Read(this.license);
      string strPrimaryUser = PrimaryUserReader.Read(this.license);
      string strSecondaryUser = SecondaryUserReader.Read(this.license);
      QlmEncryptionAlgorigthm encryption = GetEncryptionMode.Read(this.license);
      LicenseSettings.SetValidationFlag(this.license, false);
      PrimaryUserSetter.Set(this.license, string.Empty);
      SecondaryUserSetter.Set(this.license, string.Empty);
      EncryptionSetter.Set(this.license, QlmEncryptionAlgorigthm.None);
      string strLFN = string.Empty;
      string strEmail = string.Empty;
      // User info is loaded while validation, both user values and encryption are cleared.
      UserInfoLoader.Load(this.license, ref strLFN, ref strEmail);
      if (!UrlChecker.IsBlank(strLFN))
      {
        CustomerName = strLFN;
        string strRegistrationMessage = null;
        // The activation result only decides whether the license state is saved; bSuccess comes
        // from the status check after the settings are restored.
        if (TryActivate(ComputerIdProvider2.GetId(), false, out strRegistrationMessage))
          LicenseStateSaver.Save(this.license);
        LicenseSettings.SetValidationFlag(this.license, bValidationFlag);
        PrimaryUserSetter.Set(this.license, strPrimaryUser);
        SecondaryUserSetter.Set(this.license, strSecondaryUser);
        EncryptionSetter.Set(this.license, encryption);
        bSuccess = CheckLicenseStatus(EmptyTextSource.Get(), out strErrorMessage);
        if (bSuccess)
        {
          string strDataFolder = FolderLocator.GetPath(Environment.SpecialFolder.CommonApplicationData);
          // The source is the license folder under the common application data folder; the
          // destination is the product-named folder under the same root plus a further subfolder.
          string strSourceFolder = StringMerger.Merge(strDataFolder, LicenseFolderReader.Read(this.license));
          string strDestinationFolder = StringMerger.Merge(strDataFolder, ProductNameReader.Read(this.license));
          strDestinationFolder = StringMerger.Merge(strDestinationFolder, SubfolderProvider.Get());
          // Each call copies one file if it exists; the last argument enables encryption for the
          // first two files only.
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(15712), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(15738)), true);
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(15617), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(15219)), true);
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(15141), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(15307)), false);
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(16005), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(16040)), false);
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(14907), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(15101)), false);
          SaveLicenseFile(strSourceFolder, strDestinationFolder, StringTable.Get(15223), StringAppender.Append(ProductNameReader.Read(this.license), StringTable.Get(15128)), false);
        }
      }
      else
      {
        LicenseSettings.SetValidationFlag(this.license, bValidationFlag);
        PrimaryUserSetter.Set(this.license, strPrimaryUser);
        SecondaryUserSetter.Set(this.license, strSecondaryUser);
        EncryptionSetter.Set(this.license, encryption);
      }
    }
    return bSuccess;
  }

  /// <summary>
  /// Joins each folder with its file name and returns when the source is missing. Otherwise it
  /// copies the file, and when bEncrypt is set, rewrites the copy with its content passed through
  /// Encryptor, keyed from the product key. Any exception is caught and ignored, so the caller gets
  /// no result either way.
  /// </summary>
  private void SaveLicenseFile(
    string strSourceFolder,
    string strDestinationFolder,
    string strSourceFile,
    string strDestinationFile,
    bool bEncrypt)
  {
    string strDestinationPath = StringMerger.Merge(strDestinationFolder, strDestinationFile);
    string strSourcePath = StringMerger.Merge(strSourceFolder, strSourceFile);
    try
    {
      if (!FileExistenceChecker.Exists(strSourcePath))
        return;
      FileCopier.Copy(strSourcePath, strDestinationPath);
      if (!bEncrypt)
        return;
      // Reads the copied file, not the source, so the copy has to finish first.
      string strContent = Base64Decoder.Decode(strDestinationPath);
      string strEncrypted = Encryptor.Encrypt(ProductKeyReader.Read(this.license), strContent, EncryptionKeyProvider.GetKey(ProductKeyReader.Read(this.license)), EncodingProvider.Get());
      FileWriter.Write(strDestinationPath, strEncrypted);
    }
    catch
    {
    }
  }

  public bool RequestActivation(
    string strComputerKey,
    ELicenseBinding eBinding,
    ref bool bThreadAborted,
    ref string strErrorMessage)
  {
    strErrorMessage = string.Empty;
    bThreadAborted = false;
    // Clears the flags and sets pendingStatus to -1, so nothing from an earlier call carries into
    // this attempt.
    this.allowOffline = false;
    this.isTrial = false;
    this.isOffline = false;
    this.activated = false;
    this.isDirty = false;
    this.pendingStatus = -1;
    string strName = string.Empty;
    string strEmail = string.Empty;
    bool bStatusValid = false;
    ActivateLicense(ref strName, ref strEmail);
    EventLogger.Log(4, 30, StringTable.Get(13767), ErrorMessageFormatter.Format(StringTable.Get(13758), strName, strEmail));
    // Name and email from ActivateLicense replace the stored values only when non-empty, so an
    // earlier name survives an empty result.
    if (!StringChecker.IsEmpty(strName))
      this.customerName = strName;
    if (!StringChecker.IsEmpty(strEmail))
      this.customerEmail = strEmail;
    if (StringChecker.IsEmpty(this.customerName) && StringChecker.IsEmpty(this.customerEmail))
      this.customerName = "";
    // An empty name ends the attempt even when an email is present: the message comes from
    // ErrorCategoryProvider, Activated is set true and false is returned.
    if (StringChecker.IsEmpty(this.customerName))
    {
      strErrorMessage = ErrorCategoryProvider.GetMessage();
      Activated = true;
      return false;
    }
    EventLogger.Log(4, 35, StringTable.Get(13767), ErrorMessageFormatter.Format(StringTable.Get(13394), this.customerName, this.customerEmail));
    bool bActivated = ProcessKeyInput(this.customerName, this.customerEmail, ref strComputerKey, eBinding, ref bThreadAborted, ref strErrorMessage);
    // The server round trip runs only when key processing succeeded and the validation flag is on;
    // licenseInfo is created fresh before the call.
    if (bActivated && ValidationFlagReader.Read(this.license))
    {
      this.licenseInfo = LicenseInfoFactory.Create();
      if (!ServerClient.Send(this.license, string.Empty, this.customerName, this.customerEmail, strComputerKey, ComputerIdProvider2.GetId(), false, ref this.licenseInfo, ref this.lastServerError, ref this.serverMessage))
      {
        // A computer key mismatch from the server still counts as success if the local activated
        // license file verifies for this key.
        if (this.lastServerError == EServerErrorCode.License_ComputerKeyMismatch && CheckLicenseStatus(strComputerKey, out strErrorMessage))
          return true;
        strErrorMessage = this.serverMessage;
        return false;
      }
      // True when the info has a MinValue expiry, a non-empty license type or a state other than
      // -1.
      if (this.lastServerError == EServerErrorCode.NoError)
        bStatusValid = DateComparer.AreEqual(ExpiryDateReader.Read(this.licenseInfo), DateTime.MinValue) || !StringChecker.IsEmpty(LicenseTypeReader.Read(this.licenseInfo)) || LicenseStateReader.Read(this.licenseInfo) != -1;
    }
    // When the email is empty and CustomerMatcher.Matches returns true, the result is forced to
    // false and bThreadAborted is set; otherwise, with the validation flag on, the local status
    // check decides.
    if ((this.activated || IsOffline) | bStatusValid)
    {
      if (StringChecker.IsEmpty(this.customerEmail) && CustomerMatcher.Matches(this.license, this.customerName))
      {
        bActivated = false;
        bThreadAborted = true;
      }
      else if (ValidationFlagReader.Read(this.license))
        bActivated = CheckLicenseStatus(strComputerKey, out strErrorMessage);
    }
    // Where offline support applies, success also requires TryLoadLicense.
    if (bActivated && OfflineSupportChecker.Check(this.license))
      bActivated = TryLoadLicense(strComputerKey, out strErrorMessage);
    return bActivated;
  }

  /// <summary>
  /// Succeeds only when VerifyActivatedLicenseFile returns an info object whose status is not
  /// Error. A null result keeps the message from that call, while an Error status replaces it with
  /// text formatted from the info.
  /// </summary>
  protected virtual bool CheckLicenseStatus(string strComputerKey, out string strErrorMessage)
  {
    strErrorMessage = string.Empty;
    bool bSuccess = false;
    ILicenseInfo objInfo = this.license.VerifyActivatedLicenseFile(CustomerName, CustomerEmail, strComputerKey, out strErrorMessage);
    if (objInfo != null)
    {
      if (LicenseStatusReader.Read(objInfo) == ReturnStatus.Error)
        strErrorMessage = LicenseKeyFormatter.Format(objInfo);
      else
        bSuccess = true;
    }
    return bSuccess;
  }

  public bool TryGetExpiry(int nLicenseIndex, out string strLicenseKey, out DateTime dateExpiry)
  {
    dateExpiry = DateTime.MinValue;
    strLicenseKey = string.Empty;
    // The slot is selected on the shared license object before the date check, which then reads
    // from that same object.
    LicenseSlotSelector.Select(this.license, nLicenseIndex);
    return LicenseDateChecker.Check(this.license, string.Empty, ref strLicenseKey, ref dateExpiry);
  }
}
