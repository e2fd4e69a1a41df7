/*
 * Keeps floating license seats as XML attributes and nodes in a settings file. Register and
 * unregister write attribute bindings to the floating node through UpdateAttributes, then rebuild
 * a derived copy of that file. Activation first needs a Valid overall status and a successful
 * configuration check, then either reports an existing record or compares the seat count with the
 * configured maximum before saving. Release refuses to run while offline, and the query methods
 * read the key list or the cached document.
 */
using System;
using BraraVio;
using System.Collections.Generic;
using System.Xml;

public partial class AttributeReader : FloatingLicenseManager
{
 public override bool RegisterLicense(string licenseKey, string computerKey, string computerId) {
  bool result = true;
  List<AttributeBinding> bindings = new List<AttributeBinding>(3);
  bindings.Add(new AttributeBinding(StringTable.Get(20656), licenseKey));
  bindings.Add(new AttributeBinding(StringTable.Get(24700), computerKey));
  bindings.Add(new AttributeBinding(StringTable.Get(24625), computerId));
  // One local is reused for the major and then the minor version, because ByRefConverter takes it
  // by reference.
  int value = licenseSettings.MajorVersion;
  bindings.Add(new AttributeBinding(StringTable.Get(26513), ByRefConverter.Convert(ref value)));
  value = licenseSettings.MinorVersion;
  bindings.Add(new AttributeBinding(StringTable.Get(24603), ByRefConverter.Convert(ref value)));
  // result starts true, so it ends up equal to UpdateAttributes' outcome. The derived copy is
  // rebuilt even when the update fails.
  result &= UpdateAttributes(floatingNodeName, StringTable.Get(27128), bindings);
  LoadLicenseXml();
  return result;
 }

 public override bool UnregisterLicense() {
  bool result = true;
  List<AttributeBinding> bindings = new List<AttributeBinding>(3);
  // Unregistering writes empty strings to these eight attributes rather than removing them.
  bindings.Add(new AttributeBinding(StringTable.Get(32666), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32689), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32349), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32680), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32657), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32647), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32704), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32760), string.Empty));
  result &= UpdateAttributes(floatingNodeName, StringTable.Get(32701), bindings);
  LoadLicenseXml();
  return result;
 }

 /// <summary>
 /// Deletes any earlier copy, copies settingsPath to a path built by appending a suffix, drops one
 /// child node if present, then saves. Errors are logged under codes 15 and 20 and are never
 /// thrown.
 /// </summary>
 private void LoadLicenseXml() {
  string path = StringAppender.Append(settingsPath, StringTable.Get(32384));
  if (FileExistenceChecker.Exists(path)) {
   try {
    FileDeleter.Delete(path);
   }
   catch (Exception ex) {
    EventLogger.Log(1, 15, StringTable.Get(32431), ExceptionMessageFormatter.Format(ex));
   }
  }
  try {
   FileCopier.Copy(settingsPath, path);
   XmlDocument document = ReadDocumentFile(path);
   XmlNode node = XmlChildSelector.Select(document, StringTable.Get(32069));
   if (node != null) {
    node.ParentNode.RemoveChild(node);
    document.Save(path);
   }
  }
  catch (Exception ex) {
   EventLogger.Log(1, 20, StringTable.Get(32431), ExceptionMessageFormatter.Format(ex));
  }
 }

 public override LicenseResultCode ActivateFloatingLicense(string licenseKey, out string message) {
  int maximum = 0;
  int reserved = 0;
  int count = 0;
  RecordState state = default;
  TimeSourceProvider.GetTime();
  message = string.Empty;
  LicenseResultCode result = ComputeLicenseStatus(out message);
  if (result != LicenseResultCode.Valid) {
   return result;
  }
  if (!ValidateLicense(out maximum, out reserved, out message)) {
   return LicenseResultCode.ConfigurationError;
  }
  // An existing record means AlreadyActivated, and no new seat is taken.
  if (TryLoadLicenseInfo(licenseKey, true, out state, out count)) {
   result = LicenseResultCode.AlreadyActivated;
   message = MessageFormatter.Format(Messages.AlreadyActivated, licenseKey);
   int index = 0;
   string details = null;
   // Offline mode is switched off only when the record is enabled and ComputeExpiryDays succeeds.
   if (state.IsEnabled && ComputeExpiryDays(state.UpdatedAt, state.RetryCount, out index, out details)) {
    string notification = null;
    SetOfflineModeEx(false, -1, out notification);
   }
  }
  else {
   int releasable = 0;
   // GetRemainingDays is consulted only once the maximum is reached. With maximum 5 and count 5, a
   // return of 1 gives 4 < 5, so the save proceeds, while a return of 0 gives 5 < 5, which yields
   // LimitReached. Below the maximum, releasable stays 0.
   if (count >= maximum) {
    releasable = GetRemainingDays();
   }
   if (count - releasable < maximum) {
    if (!SaveSettingsXml(licenseKey)) {
     message = MessageFormatter.Format(Messages.ActivationRejected, licenseKey);
     result = LicenseResultCode.Rejected;
    }
    else {
     result = LicenseResultCode.Success;
    }
   }
   else {
    message = MessageFormatter.Format(Messages.MaxActivationsReached, maximum);
    result = LicenseResultCode.LimitReached;
   }
  }
  return result;
 }

 public override bool ReleaseFloatingLicense(string licenseKey, out string message) {
  bool blocked = default;
  string details = default;
  bool released = false;
  message = string.Empty;
  try {
   // The offline check comes first, so no node is touched while offline.
   if (IsOffline(out blocked, out details)) {
    message = Messages.CannotReleaseOffline;
    return false;
   }
   if (CheckAndRemoveNode(licenseKey)) {
    message = MessageFormatter.Format(Messages.ReleaseSucceeded, licenseKey);
    released = true;
   }
   else {
    message = MessageFormatter.Format(Messages.ReleaseFailed, licenseKey);
   }
  }
  catch (Exception ex) {
   // The exception text is appended to the failure message, and released stays false.
   message = StringAppender.Append(MessageFormatter.Format(Messages.ReleaseFailed, licenseKey), ExceptionMessageFormatter.Format(ex));
  }
  return released;
 }

 public override LicenseResultCode IsFloatingLicenseActivated(string licenseKey, out string message) {
  int index = 0;
  message = string.Empty;
  LicenseResultCode result = ComputeLicenseStatus(out message);
  if (result != LicenseResultCode.Valid) {
   return result;
  }
  if (TryReadLicenseWithRetry(licenseKey, false, out index)) {
   result = LicenseResultCode.AlreadyActivated;
   message = MessageFormatter.Format(Messages.AlreadyActivated, licenseKey);
  }
  else {
   result = LicenseResultCode.NotActivated;
   message = MessageFormatter.Format(Messages.NotActivated, licenseKey);
  }
  return result;
 }

 public override int GetValidationResult() {
  // Counts the non-empty entries in the semicolon-separated key string, so "a;;b;" gives 2. The
  // result is -1 only if the splitter returns null.
  string list = GetLicenseKey();
  char[] separators = new char[] { ';' };
  string[] parts = StringSplitter.Split(list, separators, StringSplitOptions.RemoveEmptyEntries);
  if (parts != null) {
   return parts.Length;
  }
  return -1;
 }

 public override string GetActivatedLicenses(out string message) {
  message = string.Empty;
  try {
   // Yields the selected node's OuterXml. It returns an empty string when the node is absent, when
   // the document is missing (with a message), or after an exception (logged as 210).
   XmlDocument document = LoadCachedDocument();
   if (document != null) {
    XmlNode node = XmlChildSelector.Select(document, StringTable.Get(31844));
    if (node == null) {
     return string.Empty;
    }
    return node.OuterXml;
   }
   message = MessageFormatter.Format(Messages.LicenseFileNotFound, settingsPath);
  }
  catch (Exception ex) {
   message = ExceptionMessageFormatter.Format(ex);
   EventLogger.Log(1, 210, StringTable.Get(31764), MessageFormatter.Format(StringTable.Get(31898), ExceptionMessageFormatter.Format(ex)));
  }
  return string.Empty;
 }

 public override bool IsDbFileValid(string path) {
  // The path is valid only when Compare returns zero for the extracted path part and the table
  // string.
  return Matcher.Compare(PathBuilder.GetPart(path), StringTable.Get(31933), true) == 0;
 }
}
