/*
 * Activates, loads and re-checks a license through QlmLicenseLib helpers, keeping the outcome in
 * fields shared across the partial class, such as licenseInfo, activated, isTrial, isOffline,
 * pendingStatus, activeKey and customerEmail. TryActivate reactivates the stored key, parses the
 * server reply and passes the returned computer key to ProcessKeyInput. ProcessKeyInput calls
 * ValidateComponents, which calls CheckBinding and may retry against earlier public keys.
 * ProcessKeyInput clears its state fields on every call, so they describe only the latest
 * validation. SyncActivationKey chooses a key and sends it to RequestActivation; IsEvaluationValid
 * and IsLicenseUsable read IsTrial or IsActivated only after that succeeds.
 */
using System;
using QlmLicenseLib;

internal partial class LicenseManager
{
    #region internal

    public bool TryActivate( string computerId, out string message )
    {
        bool result;
        string storedKey, readError, licenseKey;
        DateTime keyDate;
        bool keyMissing, infoLoaded, needsOffline;

        result = false;
        licenseKey = string.Empty;
        message = string.Empty;
        storedKey = string.Empty;
        keyDate = default(DateTime);

        // If the stored key and date check fails, activation stops here, before any server call.
        keyMissing = ! LicenseDateChecker.Check (license, string.Empty, ref storedKey, ref keyDate);

        if (keyMissing)
            return false;

        // storedKey is cleared so ReactivateLicense fills it with the server reply that
        // ParseResults reads next, instead of the value left by the date check.
        storedKey = string.Empty;
        LicenseBinder.ReactivateLicense (license, DefaultWebServiceUrlReader.Read (license), CustomerName, computerId, ref storedKey);

        // The shared licenseInfo is replaced before parsing, so after a failed parse it holds this
        // new, unfilled object.
        licenseInfo = LicenseInfoFactory.Create ();
        readError = string.Empty;
        infoLoaded = LicenseFileReader.ParseResults (license, storedKey, ref licenseInfo, ref readError);

        if (! infoLoaded)
            return result;

        licenseKey = LicenseCountReader.GetComputerKey (licenseInfo);
        lastServerError = ServerErrorReader.GetServerErrorCode (licenseInfo);
        // The formatted key text is preferred, and the info message is used only when that text is
        // null or empty.
        serverMessage = StringChecker.IsNullOrEmpty (LicenseKeyFormatter.Format (licenseInfo)) ? LicenseDisplayFormatter.GetInfoMessage (licenseInfo) : LicenseKeyFormatter.Format (licenseInfo);

        needsOffline = false;
        // customerName goes in as the first argument and the computer key as the key. UserDefined
        // binding makes CheckBinding resolve the bound value through LicenseNameResolver.
        result = ProcessKeyInput (customerName, licenseKey, ref computerId, ELicenseBinding.UserDefined, ref needsOffline, ref message);

        if (result)
        {
            // customerEmail is set only on success; a non-empty customerEmail is then used
            // directly as activeKey by SyncActivationKey, which skips the registry.
            LicenseCacheCleaner.Clean (license, customerName, licenseKey);
            customerEmail = licenseKey;
        }

        return result;
    }

    #endregion

    #region private

    /// <summary>
    /// For UserDefined binding the value comes from LicenseNameResolver and computerKey is left as
    /// given. For any other binding ValidateLicenseEx3 supplies the value and computerKey is
    /// overwritten. Either way the status read afterward is returned as int flags.
    /// </summary>
    private int CheckBinding( string computerId, ref string computerKey, ELicenseBinding binding, out string boundValue )
    {
        bool userDefined;

        boundValue = string.Empty;
        userDefined = binding == ELicenseBinding.UserDefined;

        if (userDefined)
        {
            boundValue = LicenseNameResolver.Resolve (license, computerId, computerKey);
        }
        else
        {
            boundValue = BindingValueProvider.ValidateLicenseEx3 (license, computerId, binding, false, false);
            computerKey = BindingKeyProvider.GetComputerId (license, binding);
        }

        return (int)HardwareCodeReader.GetStatus (license);
    }

    private int ValidateComponents( string computerId, ref string computerKey, ELicenseBinding binding, out string boundValue )
    {
        int status;
        bool tryOtherKeys;
        string[] keys;
        string originalKey;

        boundValue = string.Empty;
        status = CheckBinding (computerId, ref computerKey, binding, out boundValue);

        // Retrying needs flag 8 in the first status and a non-empty list of previous public keys.
        tryOtherKeys = HasFlags (status, 8) && ! StringChecker.IsNullOrEmpty (LicenseKeyProvider.GetPreviousPublicKeys (license));

        if (tryOtherKeys)
        {
            // Keys are separated by semicolons with empty entries dropped, so "A;;B" yields two
            // keys.
            keys = StringSplitter.Split (LicenseKeyProvider.GetPreviousPublicKeys (license), new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            originalKey = KeyTokenProvider.GetPublicKey (license);

            try
            {
                for (int index = 0; index < keys.Length; index++)
                {
                    string key = keys[index];

                    // Each key is applied to the shared license object so that the binding check
                    // runs against it.
                    LicenseKeyApplier.Apply (license, key);
                    CheckBinding (computerId, ref computerKey, binding, out boundValue);
                    status = (int)HardwareCodeReader.GetStatus (license);

                    // The first key that clears all four flags ends the loop, and status becomes
                    // 32. If no key clears them, status is the last key's status.
                    if (! HasFlags (status, 8)
                        && ! HasFlags (status, 16)
                        && ! HasFlags (status, 256)
                        && ! HasFlags (status, 128))
                    {
                        status = 32;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            // This runs after the try/catch, so the original public key is restored whether a key
            // matched, the list ran out or an exception was thrown.
            LicenseKeyApplier.Apply (license, originalKey);
        }

        return status;
    }

    #endregion

    /// <summary>
    /// State fields are cleared first, so even the early returns leave them reset. An empty
    /// licenseKey falls back to computerId, and if both are empty the method returns false.
    /// </summary>
    public virtual bool ProcessKeyInput( string computerId, string licenseKey,
                            ref string computerKey, ELicenseBinding binding,
                            ref bool needsReactivation, ref string message )
    {
        bool result;
        int status;
        string key;
        bool failed;

        result = false;
        needsReactivation = false;
        allowOffline = false;
        isTrial = false;
        isOffline = false;
        pendingStatus = -1;
        activated = false;

        key = licenseKey;

        if (StringChecker.IsNullOrEmpty (key))
        {
            key = computerId;

            if (StringChecker.IsNullOrEmpty (key))
                return false;
        }

        // TryMatchKey gets the original licenseKey, not the fallback key. On a match, message is
        // set and validation is skipped.
        if (TryMatchKey (computerId, licenseKey))
        {
            message = StringTable.ouz (13024);
            return false;
        }

        // message receives the bound value from validation and appears in the log entry below.
        status = ValidateComponents (key, ref computerKey, binding, out message);

        EventLogger.Log (4, 40, StringTable.ouz (12964), FormatHelper.Format (StringTable.ouz (12542), key, computerKey, status, message));

        // Any of these four flags means failure whatever other bits are set. Otherwise only the
        // first matching branch of 32, 4, 2 and 1024 runs, so status 6 takes the flag 4 branch.
        failed = HasFlags (status, 8)
            || HasFlags (status, 16)
            || HasFlags (status, 256)
            || HasFlags (status, 128);

        if (failed)
        {
            result = false;
        }
        else if (HasFlags (status, 32))
        {
            activated = true;
            result = false;
        }
        else if (HasFlags (status, 4))
        {
            // The two checks set allowOffline and isTrial in opposite pairs; if neither matches,
            // both stay false from the reset.
            if (LicenseFileChecker.IsLicenseKeyATrialLicense (license, key))
            {
                allowOffline = true;
                isTrial = false;
            }
            else if (ServerValidator.IsLicenseKeyAPermanentLicense (license, key))
            {
                allowOffline = false;
                isTrial = true;
            }

            // With flag 64 as well, the call fails and isOffline is set. Otherwise it succeeds,
            // and pendingStatus changes from -1 to the days left.
            if (HasFlags (status, 64))
            {
                result = false;
                isOffline = true;
            }
            else
            {
                result = true;
                pendingStatus = DaysLeftReader.GetDaysLeft (license);
            }
        }
        else if (HasFlags (status, 2))
        {
            result = true;
        }
        else if (HasFlags (status, 1024))
        {
            result = false;

            // A message built from the current culture and the number of licenses is used only
            // when validation left message empty.
            if (StringChecker.IsNullOrEmpty (message))
                message = ErrorMessageFormatter.Format (ServiceLocator.GetCurrentCulture (), StringTable.ouz (53202), (object)ServerCodeProvider.GetNumberOfLicenses (license));
        }

        // A result that succeeded is turned false when the computer identifier needs reactivation,
        // and the caller learns this through needsReactivation.
        if (result)
        {
            if (ComponentChecker.NeedsReactivation (license, ComponentIdProvider.GetComputerIdentifier (license)))
            {
                needsReactivation = true;
                result = false;
            }
            else if (allowOffline2)
            {
                LicenseCacheCleaner.Clean (license, computerId, licenseKey);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns true only when ParseResults succeeds. A failed activation-code check only appends
    /// its details to message and does not change the result.
    /// </summary>
    public bool TryLoadLicense( string computerId, out string message )
    {
        bool result, hasCustomer;
        ILicenseInfo info;
        LicenseComClient client;
        bool loaded, codeValid;
        string storedKey, details;

        result = false;
        message = string.Empty;

        try
        {
            storedKey = string.Empty;

            // The returned key is not kept; the branch below depends only on customerName and on
            // the message this call sets.
            ReadLicenseKeyFromRegistry (out message);
            hasCustomer = ! StringChecker.IsNullOrEmpty (customerName);

            if (hasCustomer)
            {
                LicenseEventWriter.ActivateLicense (license, EmptyTextSource.Get (), customerName, computerId, ref storedKey);

                info = LicenseInfoFactory.Create ();
                loaded = LicenseFileReader.ParseResults (license, storedKey, ref info, ref message);

                if (loaded)
                    result = true;

                details = string.Empty;
                client = LicenseDataReader.CreateClient (license);
                // activationCode is stored even when the validation below fails.
                activationCode = KeyDecoder.GetActivationKey (this, client, ref details);
                codeValid = LicenseInfoLoader.ValidateLicense (client, activationCode, ref details);

                if (! codeValid)
                    message = StringAppender.Append (message, details);
            }
            else if (StringChecker.IsNullOrEmpty (message))
            {
                // This fallback text is used only when the registry read left no message.
                message = StringTable.ouz (51685);
            }
        }
        catch (Exception ex)
        {
            // result keeps its value at the time of the throw, so a parse that succeeded before a
            // later exception still returns true.
            message = ExceptionMessageFormatter.GetMessage (ex);
        }

        return result;
    }

    /// <summary>
    /// Returns false whenever the key sync fails, and IsTrial otherwise.
    /// </summary>
    public bool IsEvaluationValid()
    {
        bool result, refreshed;
        string message;

        result = false;
        message = string.Empty;
        refreshed = SyncActivationKey (ref message);

        if (refreshed)
            result = IsTrial;

        return result;
    }

    /// <summary>
    /// Same pattern as IsEvaluationValid, but returns IsActivated.
    /// </summary>
    public bool IsLicenseUsable()
    {
        bool result, refreshed;
        string message;

        result = false;
        message = string.Empty;
        refreshed = SyncActivationKey (ref message);

        if (refreshed)
            result = IsActivated;

        return result;
    }

    /// <summary>
    /// The key is customerEmail when set. Otherwise it comes from the registry, and when the
    /// registry gives none, from customerName and then customerEmail.
    /// </summary>
    public bool SyncActivationKey(ref string message)
    {
        string logText;
        bool keepTrying = false;
        bool sent = false;
        bool noEmail = StringChecker.IsNullOrEmpty (customerEmail);

        if (noEmail)
        {
            activeKey = ReadLicenseKeyFromRegistry (out message);

            if (StringChecker.IsNullOrEmpty (activeKey))
            {
                activeKey = customerName;

                if (StringChecker.IsNullOrEmpty (activeKey))
                    activeKey = customerEmail;

                if (StringChecker.IsNullOrEmpty (activeKey))
                {
                    // With no key from any source, this logs and returns false without calling
                    // RequestActivation.
                    EventLogger.Log (1, 55, StringTable.ouz (51016), StringTable.ouz (51116));
                    return false;
                }
            }
        }
        else
        {
            activeKey = customerEmail;
        }

        // A key matched by TryMatchKey is rejected with a formatted message and is not sent.
        if (TryMatchKey (activeKey, string.Empty))
        {
            message = MessageFormatter.Format (StringTable.ouz (49636), activeKey);
            EventLogger.Log (1, 60, StringTable.ouz (51016), message);
            return false;
        }

        logText = MessageFormatter.Format (StringTable.ouz (49563), activeKey);
        EventLogger.Log (4, 65, StringTable.ouz (51016), logText);

        // The outcome of RequestActivation is the return value, and failures are logged together
        // with its message.
        sent = RequestActivation (activeKey, ELicenseBinding.UserDefined, ref keepTrying, ref message);

        if (! sent)
        {
            EventLogger.Log (1, 70, StringTable.ouz (51016), message);
        }
        else
        {
            logText = MessageFormatter.Format (StringTable.ouz (55782), activeKey);
            EventLogger.Log (4, 75, StringTable.ouz (51016), logText);
        }

        return sent;
    }
}
