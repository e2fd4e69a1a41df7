using System;
using System.Collections.Generic;
using System.Xml;

internal partial class AttributeReader : FloatingLicenseManager
{
 public override bool RegisterLicense(string licenseKey, string computerKey, string computerId) {
  bool result = true;
  List<AttributeBinding> bindings = new List<AttributeBinding>(3);
  bindings.Add(new AttributeBinding(StringTable.Get(20656), licenseKey));
  bindings.Add(new AttributeBinding(StringTable.Get(24700), computerKey));
  bindings.Add(new AttributeBinding(StringTable.Get(24625), computerId));
  int value = GetPrimaryCount.Invoke(GetLicenseSettings.Invoke(this));
  bindings.Add(new AttributeBinding(StringTable.Get(26513), ByRefConverter.Convert(ref value)));
  value = GetSecondaryCount.Invoke(GetLicenseSettings.Invoke(this));
  bindings.Add(new AttributeBinding(StringTable.Get(24603), ByRefConverter.Convert(ref value)));
  // The result is combined with &=, so a failed write makes the method return false, yet the
  // changes are still committed below.
  result &= WriteAttributes.Invoke(this, floatingNodeName, StringTable.Get(27128), bindings);
  CommitChanges.Invoke(this);
  return result;
 }

 public override bool UnregisterLicense() {
  bool result = true;
  List<AttributeBinding> bindings = new List<AttributeBinding>(3);
  // Unregistering writes empty strings rather than removing the attributes.
  bindings.Add(new AttributeBinding(StringTable.Get(32666), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32689), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32349), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32680), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32657), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32647), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32704), string.Empty));
  bindings.Add(new AttributeBinding(StringTable.Get(32760), string.Empty));
  result &= WriteAttributes.Invoke(this, floatingNodeName, StringTable.Get(32701), bindings);
  CommitChanges.Invoke(this);
  return result;
 }

 private void LoadLicenseXml() {
  // A stale copy from an earlier run is deleted first; if that fails, the error is logged and the
  // copy is still attempted.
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
   // The node is removed from the copy only, and the settings file itself is left unchanged.
   FileCopier.Copy(settingsPath, path);
   XmlDocument document = ReadDocumentFromPath.Invoke(this, path);
   XmlNode node = XmlChildSelector.Select(document, StringTable.Get(32069));
   if (node != null) {
    RemoveNode.Invoke(node);
    SaveDocumentToFile.Invoke(document, path);
   }
  }
  catch (Exception ex) {
   // Copy, read and save errors are logged rather than thrown, so a failure leaves the copy as far
   // as it got.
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
  // Any state other than Ready is returned as is, before limits or records are read.
  LicenseResultCode result = CheckLicenseState.Invoke(this, ref message);
  if (result != LicenseResultCode.Ready) {
   return result;
  }
  // If the limits cannot be read, no activation is searched for and ConfigurationError is
  // returned.
  if (!ReadActivationLimits.Invoke(this, ref maximum, ref reserved, ref message)) {
   return LicenseResultCode.ConfigurationError;
  }
  // An existing activation returns AlreadyActivated and takes no new seat, whatever the count.
  if (FindActivation.Invoke(this, licenseKey, true, ref state, ref count)) {
   result = LicenseResultCode.AlreadyActivated;
   message = MessageFormatter.Format(AlreadyActivatedMessage.Invoke(), licenseKey);
   int index = 0;
   string details = null;
   // Only an active record is refreshed, and the change event is raised only when the refresh
   // succeeds.
   if (IsStateActive.Invoke(state) && RefreshActivation.Invoke(this, GetStateKey.Invoke(state), GetStateValue.Invoke(state), ref index, ref details)) {
    string notification = null;
    RaiseActivationChanged.Invoke(this, false, -1, ref notification);
   }
  }
  else {
   // Seats that can be released are counted only once the limit is hit, so activation never
   // queries them while free seats remain.
   int releasable = 0;
   if (count >= maximum) {
    releasable = CountReleasableActivations.Invoke(this);
   }
   // Releasable seats count as free, e.g. maximum 5, count 5, releasable 1 gives 4 < 5, so
   // activation can go ahead.
   if (count - releasable < maximum) {
    if (IsActivationRejected.Invoke(this, licenseKey)) {
     message = MessageFormatter.Format(ActivationRejectedMessage.Invoke(), licenseKey);
     result = LicenseResultCode.Rejected;
    }
    else {
     result = LicenseResultCode.Success;
    }
   }
   else {
    // The message reports the current count, not the maximum.
    message = MessageFormatter.Format(LimitReachedMessage.Invoke(), count);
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
   // When release is blocked, the method returns early and no activation is removed.
   if (CheckReleaseBlocked.Invoke(this, ref blocked, ref details)) {
    message = ReleaseBlockedMessage.Invoke();
    return false;
   }
   if (RemoveActivation.Invoke(this, licenseKey)) {
    message = MessageFormatter.Format(ReleasedMessage.Invoke(), licenseKey);
    released = true;
   }
   else {
    message = MessageFormatter.Format(ReleaseFailedMessage.Invoke(), licenseKey);
   }
  }
  catch (Exception ex) {
   message = StringAppender.Append(MessageFormatter.Format(ReleaseFailedMessage.Invoke(), licenseKey), ExceptionMessageFormatter.Format(ex));
  }
  return released;
 }

 public override LicenseResultCode IsFloatingLicenseActivated(string licenseKey, out string message) {
  int index = 0;
  message = string.Empty;
  LicenseResultCode result = CheckLicenseState.Invoke(this, ref message);
  if (result != LicenseResultCode.Ready) {
   return result;
  }
  if (FindActivationIndex.Invoke(this, licenseKey, false, ref index)) {
   result = LicenseResultCode.AlreadyActivated;
   message = MessageFormatter.Format(AlreadyActivatedMessage.Invoke(), licenseKey);
  }
  else {
   result = LicenseResultCode.NotActivated;
   message = MessageFormatter.Format(NotActivatedMessage.Invoke(), licenseKey);
  }
  return result;
 }

 public override int GetValidationResult() {
  string list = GetValidationList.Invoke(this);
  char[] separators = new char[] { ';' };
  // Empty entries are dropped, so "a;;b;" counts as 2; -1 is returned only when the split returns
  // null.
  string[] parts = StringSplitter.Split(list, separators, StringSplitOptions.RemoveEmptyEntries);
  if (parts != null) {
   return parts.Length;
  }
  return -1;
 }

 public override string GetActivatedLicenses(out string message) {
  message = string.Empty;
  try {
   XmlDocument document = GetRootDocument.Invoke(this);
   if (document != null) {
    XmlNode node = XmlChildSelector.Select(document, StringTable.Get(31844));
    // A missing node means no licenses and returns empty with no message, unlike a missing
    // document, which sets a message.
    if (node == null) {
     return string.Empty;
    }
    return GetNodeText.Invoke(node);
   }
   message = MessageFormatter.Format(DocumentMissingMessage.Invoke(), settingsPath);
  }
  catch (Exception ex) {
   message = ExceptionMessageFormatter.Format(ex);
   EventLogger.Log(1, 210, StringTable.Get(31764), MessageFormatter.Format(StringTable.Get(31898), ExceptionMessageFormatter.Format(ex)));
  }
  return string.Empty;
 }

 public override bool IsDbFileValid(string path) {
  // The comparison ignores case.
  bool isValid = Matcher.Compare(PathBuilder.GetPart(path), StringTable.Get(31933), true) == 0;
  return isValid;
 }
}
