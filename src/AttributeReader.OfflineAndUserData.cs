/*
 * Handles offline mode, user data and license status for a floating-license node on top of the
 * base manager. IsOffline first loads the node's stored record; when that works, the record's
 * enabled flag and an expiry check decide the answer, and an expired record turns offline mode off
 * through SetOfflineModeEx. When the record can't be loaded, it falls back to the base check.
 * Offline and per-node writes go through RemoveStaleNodes, and ValidateLicense reads the key
 * fields that ComputeLicenseStatus fills from GetDbData.
 */
using System;
using BraraVio;
using System.Collections.Generic;

public partial class AttributeReader : FloatingLicenseManager
{
    public override bool IsOffline(out bool offline, out string message)
    {
        RecordState record = null;
        int recordValue = 0;
        int remainingDays = 0;
        string resetMessage = null;
        bool result = false;
        // The offline out value is only set by the base fallback; on the record path it stays
        // false and the return value carries the answer.
        offline = false;
        message = string.Empty;

        try
        {
            EventLogger.Log(4, 100, StringTable.Get(31612), MessageFormatter.Format(StringTable.Get(31541), floatingNodeName));

            var enabled = TryLoadLicenseInfo(floatingNodeName, false, out record, out recordValue);
            if (enabled)
            {
                EventLogger.Log(4, 120, StringTable.Get(31612), ErrorMessageFormatter.Format(StringTable.Get(31718), floatingNodeName, recordValue));

                if (record.IsEnabled)
                {
                    // A true return from ComputeExpiryDays makes the result false; its message
                    // becomes this method's message, and remainingDays is only logged.
                    result = !ComputeExpiryDays(record.UpdatedAt, record.RetryCount, out remainingDays, out message);
                    EventLogger.Log(4, 125, StringTable.Get(31612), ErrorMessageFormatter.Format(StringTable.Get(31646), floatingNodeName, remainingDays));

                    if (!result)
                    {
                        // The reset passes -1 days, which is below the cap unless MaxDaysOffline
                        // is negative, so it reaches the base unchanged; resetMessage is dropped
                        // so message keeps the expiry text.
                        SetOfflineModeEx(false, -1, out resetMessage);
                    }
                }
                else
                {
                    EventLogger.Log(4, 130, StringTable.Get(31612), MessageFormatter.Format(StringTable.Get(30005), floatingNodeName));
                }
            }
            else
            {
                EventLogger.Log(4, 135, StringTable.Get(31612), MessageFormatter.Format(StringTable.Get(954), floatingNodeName));

                // On this path the base call's offline and message values become this method's out
                // values.
                if (base.IsOffline(out offline, out message))
                {
                    EventLogger.Log(4, 140, StringTable.Get(31612), MessageFormatter.Format(StringTable.Get(606), floatingNodeName));
                    result = true;
                }
                else
                {
                    EventLogger.Log(1, 145, StringTable.Get(31612), MessageFormatter.Format(StringTable.Get(30005), floatingNodeName));
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed, so the method returns whatever result held when
            // one was thrown, which is false if it came before the expiry check.
            EventLogger.Log(1, 150, StringTable.Get(31612), ErrorMessageFormatter.Format(StringTable.Get(524), floatingNodeName, ExceptionMessageFormatter.GetMessage(ex)));
        }

        return result;
    }

    public override bool SetOfflineMode(bool offline, out string message)
    {
        bool returnValue = false;
        message = string.Empty;

        // Requests the full configured maximum, which SetOfflineModeEx then leaves as it is.
        returnValue = SetOfflineModeEx(offline, licenseSettings.License.MaxDaysOffline, out message);

        return returnValue;
    }

    public override bool SetOfflineModeEx(bool offline, int days, out string message)
    {
        var result = false;
        message = string.Empty;

        try
        {
            // Caps the day count, for example a maximum of 30 turns a request for 45 into 30;
            // smaller or negative values pass unchanged.
            if (days > licenseSettings.License.MaxDaysOffline)
            {
                days = licenseSettings.License.MaxDaysOffline;
            }

            // The attributes are written only after the base call succeeds; if it fails, the
            // method returns false with the base's message.
            var returnValue = base.SetOfflineModeEx(offline, days, out message);
            if (returnValue)
            {
                // Stores three values, each passed through DecodeSettingText: the offline flag as
                // text, the current time formatted with a table format and culture, and the capped
                // day count.
                var attributes = new List<AttributeBinding>(3);
                attributes.Add(new AttributeBinding(StringTable.Get(8182), DecodeSettingText(BoolTextConverter.ToText(ref offline))));

                var now = TimeSourceProvider.GetNow();
                attributes.Add(new AttributeBinding(StringTable.Get(7940), DecodeSettingText(DateFormatter.Format(ref now, StringTable.Get(8157), CultureProvider.GetCulture()))));

                attributes.Add(new AttributeBinding(StringTable.Get(8190), DecodeSettingText(ByRefConverter.ToText(ref days))));

                // The method's result is whatever RemoveStaleNodes returns for these attributes on
                // the floating node.
                result = RemoveStaleNodes(floatingNodeName, attributes);
            }
        }
        catch (Exception e)
        {
            // The exception text is added to any message the base call produced, and result stays
            // false because it is only assigned after RemoveStaleNodes returns.
            message = StringAppender.Append(message, ExceptionMessageFormatter.GetMessage(e));
        }

        return result;
    }

    public override bool GetUserData1(out string data, out string message)
    {
        message = string.Empty;
        data = string.Empty;
        var returnValue = false;

        try
        {
            // Reads from the cached settings document rather than the node record, so a missing
            // document returns false with a not-found message.
            var xmlDoc = LoadCachedDocument();
            if (xmlDoc == null)
            {
                message = MessageFormatter.Format(Messages.LicenseFileNotFound, settingsPath);
                return false;
            }

            var configRoot = XmlChildSelector.Select(xmlDoc, StringTable.Get(7517));
            // If the selected element is absent, the method returns false with an empty message.
            if (configRoot != null)
            {
                // Errors reading the attribute are logged and reported as false, while errors
                // loading or selecting are logged and rethrown by the outer handler.
                try
                {
                    var encryptedString = ReadStringAttribute(configRoot, StringTable.Get(7551));
                    // The stored text goes through EncodeSettingText before it is returned, while
                    // SetUserData1 applies DecodeSettingText before storing.
                    data = EncodeSettingText(encryptedString);
                    returnValue = true;
                }
                catch (Exception ex)
                {
                    message = ErrorMessageFormatter.Format(Messages.UserDataReadFailed, settingsPath, ExceptionMessageFormatter.GetMessage(ex));
                    EventLogger.Log(1, 60, StringTable.Get(7475), message);
                }
            }
        }
        catch (Exception ex)
        {
            message = ErrorMessageFormatter.Format(Messages.UserDataLoadFailed, settingsPath, ExceptionMessageFormatter.GetMessage(ex));
            EventLogger.Log(1, 5, StringTable.Get(7475), message);
            throw;
        }

        return returnValue;
    }

    public override bool SetUserData1(string data, out string message)
    {
        var returnValue = false;
        message = string.Empty;

        try
        {
            // Unlike the per-node and offline writes, this one goes through UpdateAttributes with
            // a named element on the floating node.
            data = DecodeSettingText(data);

            var attributes = new List<AttributeBinding>(1);
            attributes.Add(new AttributeBinding(StringTable.Get(7312), data));

            returnValue = UpdateAttributes(floatingNodeName, StringTable.Get(7213), attributes);
        }
        catch (Exception ex)
        {
            message = ExceptionMessageFormatter.GetMessage(ex);
            returnValue = false;
        }

        return returnValue;
    }

    public override bool GetUserData1PerNode(string nodeName, out string data, out string message)
    {
        message = String.Empty;
        data = String.Empty;
        RecordState record = null;
        int recordValue = 0;
        var returnValue = false;

        // This method has no exception handler, so errors from TryLoadLicenseInfo reach the
        // caller; on a failed load it returns false with an empty message.
        var returnCode = TryLoadLicenseInfo(nodeName, false, out record, out recordValue);
        if (returnCode)
        {
            data = record.TagLabel;
            returnValue = true;
        }

        return returnValue;
    }

    /// <summary>
    /// Stores user data for the named node.
    /// </summary>
    /// <returns>true if the call was successful.False if the call was unsucessful</returns>
    public override bool SetUserData1PerNode(string nodeName, string data, out string message)
    {
        var returnValue = false;
        message = string.Empty;

        try
        {
            data = DecodeSettingText(data);

            var attributes = new List<AttributeBinding>(3);
            attributes.Add(new AttributeBinding(StringTable.Get(7133), data));

            // Written the same way as the offline attributes, but on the given node instead of the
            // floating node.
            returnValue = RemoveStaleNodes(nodeName, attributes);
        }
        catch (Exception e)
        {
            message = StringAppender.Append(message, ExceptionMessageFormatter.GetMessage(e));
        }
        return returnValue;
    }
    #region internal methods
    private void InitializeLicenseState()
    {
        // The computer id becomes the data location, and any stored computer identifier in the
        // settings is cleared.
        dataLocation = ComputerIdProvider2.GetComputerId();

        bool hasSetting = licenseSettings.License != null;
        if (hasSetting)
        {
            licenseSettings.License.ComputerIdentifier = string.Empty;
        }
    }

    private LicenseResultCode ComputeLicenseStatus(out string message)
    {
        string registeredPath = null;
        string registeredName = null;
        message = string.Empty;
        LicenseResultCode status = LicenseResultCode.None;

        // GetDbData fills the activationKey, computerKey and computerId fields that
        // ValidateLicense reads later.
        bool loaded = GetDbData(out registeredPath, out registeredName, out activationKey, out computerKey, out computerId, out message);
        if (loaded)
        {
            // A Compare result of 0 means the registered path matches the current settings path,
            // and only then is the file's existence checked.
            if (Matcher.Compare(registeredPath, settingsPath, true) == 0)
            {
                if (FileExistenceChecker.Exists(settingsPath))
                {
                    status = LicenseResultCode.Valid;
                }
                else
                {
                    message = MessageFormatter.Format(Messages.SettingsFileNotFound, settingsPath);
                    status = LicenseResultCode.SettingsMissing;
                }
            }
            else if (StringChecker.IsNullOrEmpty(activationKey))
            {
                // When the paths differ, an empty activation key is reported as KeyMissing before
                // a mismatch is considered.
                status = LicenseResultCode.KeyMissing;
                message = Messages.LicenseKeyMissing;
            }
            else
            {
                status = LicenseResultCode.SettingsMismatch;
                message = ErrorMessageFormatter.Format(Messages.SettingsMismatch, registeredName, settingsPath);
            }
        }
        else
        {
            // On a failed read, the status comes from what GetDbData did fill: no path gives
            // SettingsMissing, any empty key or id gives KeyMissing, and all present gives None.
            message = StringAppender.Append(message, MessageFormatter.Format(Messages.LicenseFileReadFailed, settingsPath));

            if (StringChecker.IsNullOrEmpty(registeredPath))
            {
                status = LicenseResultCode.SettingsMissing;
            }
            else if (StringChecker.IsNullOrEmpty(activationKey) || StringChecker.IsNullOrEmpty(computerId) || StringChecker.IsNullOrEmpty(computerKey))
            {
                status = LicenseResultCode.KeyMissing;
            }
            else
            {
                status = LicenseResultCode.None;
            }
        }

        return status;
    }

    public override bool ValidateLicense(out int licenseState, out int returnValue, out string message)
    {
        var valid = false;
        bool serverChecked = false;

        message = string.Empty;
        licenseState = -1;
        returnValue = -1;

        // The early exit needs both keys to be empty; if either is set, the call goes on to
        // EvaluateLicense.
        if (StringChecker.IsNullOrEmpty(activationKey) && StringChecker.IsNullOrEmpty(computerKey))
        {
            message = Messages.LicenseKeyMissing;
            return false;
        }

        // On success licenseState becomes the configured NumberOfLicenses and returnValue the
        // GetLicenseCount result; on failure both stay -1 and message holds the text from
        // EvaluateLicense.
        if (licenseSettings.EvaluateLicense(activationKey, computerKey, computerId, ref serverChecked, ref message))
        {
            licenseState = licenseSettings.License.NumberOfLicenses;
            returnValue = GetLicenseCount();
            valid = true;
        }

        return valid;
    }
    #endregion internal methods
}
