/*
 * Activates licenses and evaluates license lists through QlmLicenseLib, and parses and formats
 * lists of license entries. Each activation and evaluation method builds a new QlmLicense with
 * nearly the same setter sequence, hands it to SaveLicense, then runs one request whose results
 * fill the out parameters. Their catch blocks swallow exceptions and report false. Text goes from
 * ParseLicenseInfos into ILicenseInfo objects, which EvaluateLicenses, BuildLicenseSummary and
 * FormatLicenseKeys read back. The shared fields lastServerError and serverMessage are written by
 * EvaluateLicenses, and customerEmail is cleared by both activation methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QlmLicenseLib;

internal partial class LicenseManager
{
    /// <summary>
    /// Returns true only when ParseResults reports success for the computer key that the activation
    /// call filled in. Any exception leaves the result false, and pLicenseInfo and sReturnMessage
    /// then keep whatever was assigned before the failure.
    /// </summary>
    public bool ActivateLicense(string pActivationKey, string pComputerId, out string sReturnMessage, out ILicenseInfo pLicenseInfo)
    {
        bool rReturnValue = false;
        string sComputerKey = "";

        // The out values and the customerEmail field are reset before the try block, because the
        // empty catch would otherwise return without them being assigned.
        sReturnMessage = string.Empty;
        customerEmail = string.Empty;
        pLicenseInfo = null;

        try
        {
            QlmLicense cLicense;
            // A fresh license object is configured on every call, and the machine binding is
            // applied after every other setting.
            cLicense = LicenseFactory.Create(false);
            SaveLicense(cLicense);
            EngineSetter.Set(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.Set(cLicense, productCode);
            ActivationRequester.Request(cLicense, 11, StringTable.ouz(40290), 20, 0, "", StringTable.ouz(40193));
            LicenseKeyApplier.Apply(cLicense, StringTable.ouz(40230));
            OfflineFlagSetter.Set(cLicense, false);
            KeyStoreWriter.Set(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.Set(cLicense, productKey);
            LicenseNameSetter.Set(cLicense, StringTable.ouz(40673));
            LicenseFlagSetter.Set(cLicense, true);
            EncryptionSetter.Set(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.Set(cLicense, false);
            ComputerBinder.Bind(cLicense, GetMachineCode());

            // sComputerKey is passed by ref to the activation call, and ParseResults then reads
            // the value it holds.
            sComputerKey = string.Empty;
            LicenseEventWriter.ActivateLicense(cLicense, string.Empty, pActivationKey, pComputerId, ref sComputerKey);

            pLicenseInfo = LicenseInfoFactory.Create();

            bool bSuccess;
            // ParseResults fills pLicenseInfo and sReturnMessage by ref, so a caller can get a
            // message even when this method returns false.
            bSuccess = LicenseFileReader.ParseResults(cLicense, sComputerKey, ref pLicenseInfo, ref sReturnMessage);

            if (bSuccess)
            {
                rReturnValue = true;
            }
        }
        catch
        {

        }

        return rReturnValue;
    }

    /// <summary>
    /// Follows the same steps as ActivateLicense, but passes 12 instead of 11 and different table
    /// entries to the request, key and name calls; the success and failure rules are unchanged.
    /// </summary>
    public bool ActivateLicenseFallback(string pActivationKey, string pComputerId, out string sReturnMessage, out ILicenseInfo pLicenseInfo)
    {
        bool rReturnValue = false;
        string sComputerKey = "";

        sReturnMessage = string.Empty;
        customerEmail = string.Empty;
        pLicenseInfo = null;

        try
        {
            QlmLicense cLicense;
            cLicense = LicenseFactory.Create(false);
            SaveLicense(cLicense);
            EngineSetter.Set(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.Set(cLicense, productCode);
            ActivationRequester.Request(cLicense, 12, StringTable.ouz(39792), 20, 0, "", StringTable.ouz(39713));
            LicenseKeyApplier.Apply(cLicense, StringTable.ouz(39887));
            OfflineFlagSetter.Set(cLicense, false);
            KeyStoreWriter.Set(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.Set(cLicense, productKey);
            LicenseNameSetter.Set(cLicense, StringTable.ouz(40086));
            LicenseFlagSetter.Set(cLicense, true);
            EncryptionSetter.Set(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.Set(cLicense, false);
            ComputerBinder.Bind(cLicense, GetMachineCode());

            sComputerKey = string.Empty;
            LicenseEventWriter.ActivateLicense(cLicense, string.Empty, pActivationKey, pComputerId, ref sComputerKey);

            pLicenseInfo = LicenseInfoFactory.Create();

            bool bSuccess;
            bSuccess = LicenseFileReader.ParseResults(cLicense, sComputerKey, ref pLicenseInfo, ref sReturnMessage);

            if (bSuccess)
            {
                rReturnValue = true;
            }
        }
        catch
        {

        }

        return rReturnValue;
    }

    /// <summary>
    /// Splits a line into the e-mail and the license id.
    /// </summary>
    /// <param name="sLine">The line to split</param>
    /// <param name="sEmail">The e-mail part of the line</param>
    /// <param name="sLicenseId">The license id part of the line</param>
    public static void ParseLicenseLine(string sLine, out string sEmail, out string sLicenseId)
    {
        sEmail = string.Empty;
        // A null sLine throws here, since Trim is called on it. If the match below succeeds but
        // the split yields a single part, sEmail stays empty and the id is the whole trimmed line.
        sLicenseId = sLine.Trim();

        char[] cSeparators = { '|' };

        if (StringComparer2.Matches(sLine, StringTable.ouz(39492)))
        {
            string[] sSplitted;
            // For example, "user||X" splits into "user", "" and "X". The empty second part lets
            // the third part become the id, and any parts after the third are ignored.
            sSplitted = sLine.Split(cSeparators);
            if ((sSplitted != null) && (sSplitted.Length > 1))
            {
                sEmail = sSplitted[0].Trim();
                sLicenseId = sSplitted[1].Trim();

                if ((sSplitted.Length > 2) && StringChecker.IsNullOrEmpty(sLicenseId))
                {
                    sLicenseId = sSplitted[2].Trim();
                }
            }
        }
        else
        {
            // Without a match, the trimmed line is returned as both the e-mail and the id.
            sEmail = sLicenseId;
        }
    }

    /// <summary>
    /// Creates one ILicenseInfo per entry, in input order. The e-mail part goes through
    /// SetActivationKey and the id part through SetComputerKey.
    /// </summary>
    public static List<ILicenseInfo> ParseLicenseInfos(string sText)
    {
        List<ILicenseInfo> rLicenses = new List<ILicenseInfo>();
        char[] cSeparators = { ',', ';' };
        string[] sLines;
        // RemoveEmptyEntries is passed, so a doubled or trailing separator such as "a|1;;b|2;"
        // should still give only the two entries "a|1" and "b|2".
        sLines = StringSplitter.Split(sText, cSeparators, StringSplitOptions.RemoveEmptyEntries);

        string sEmail;
        string sLicenseId;

        for (int i = 0; i < sLines.Length; i++)
        {
            string sLine = sLines[i];
            ParseLicenseLine(sLine, out sEmail, out sLicenseId);

            ILicenseInfo cLicenseInfo = LicenseInfoFactory.Create();
            LicenseEmailSetter.SetActivationKey(cLicenseInfo, sEmail);
            LicenseIdWriter.SetComputerKey(cLicenseInfo, sLicenseId);
            rLicenses.Add(cLicenseInfo);
        }

        return rLicenses;
    }

    /// <summary>
    /// Concatenates one formatted piece per license, built from its activation key and computer
    /// key. When pSkipErrors is set, licenses whose status reads ReturnStatus.Error are left out.
    /// An empty list gives an empty string, and a null list throws in the foreach.
    /// </summary>
    public static string BuildLicenseSummary(List<ILicenseInfo> pLicenses, bool pSkipErrors)
    {
        string sSummary = string.Empty;

        foreach (ILicenseInfo cLicenseInfo in pLicenses)
        {
            if (pSkipErrors && LicenseStatusReader.Read(cLicenseInfo) == ReturnStatus.Error)
            {
                continue;
            }

            sSummary = StringAppender.Append(sSummary, ErrorMessageFormatter.Format(StringTable.ouz(39628), ActivationKeyReader.Read(cLicenseInfo), LicenseCountReader.GetComputerKey(cLicenseInfo)));
        }

        return sSummary;
    }

    /// <summary>
    /// Returns true only if no license reaches a failing branch. iServerCodes sums
    /// GetNumberOfLicenses over the licenses that are counted, and each time a key is added to
    /// sKeysToRemove, bKeysToRemove is set as well.
    /// </summary>
    public bool EvaluateLicenses(List<ILicenseInfo> pLicenses, string pComputerId, out int iServerCodes, out bool bKeysToRemove, out string sKeysToRemove, out string sMessage)
    {
        bool rReturnValue = false;
        bool bCheckOnServer = false;

        bKeysToRemove = false;
        sMessage = string.Empty;
        sKeysToRemove = string.Empty;
        iServerCodes = 0;

        // A null or empty list returns false with the outs already cleared, and no license object
        // is built.
        if ((pLicenses == null) || (pLicenses.Count == 0))
        {
            return false;
        }

        try
        {
            QlmLicense cLicense;
            cLicense = LicenseFactory.Create(false);
            SaveLicense(cLicense);
            EngineSetter.Set(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.Set(cLicense, productCode);
            ActivationRequester.Request(cLicense, 12, StringTable.ouz(39225), 20, 0, "", StringTable.ouz(39387));
            LicenseKeyApplier.Apply(cLicense, StringTable.ouz(39296));
            OfflineFlagSetter.Set(cLicense, false);
            KeyStoreWriter.Set(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.Set(cLicense, productKey);
            LicenseNameSetter.Set(cLicense, StringTable.ouz(39251));
            LicenseFlagSetter.Set(cLicense, true);
            EncryptionSetter.Set(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.Set(cLicense, false);
            // Unlike activation, evaluation also applies settings, sets the value 720 and calls
            // RefreshLicense before the loop.
            LicenseSettings.Apply(cLicense, true);
            ValidityPeriodSetter.Set(cLicense, 720);
            ComputerBinder.Bind(cLicense, GetMachineCode());
            RefreshLicense(cLicense);

            // Starts true, and nothing in the loop sets it back to true. One failing license
            // therefore makes the whole result false, while the remaining licenses are still
            // processed and add to the counts and key list.
            rReturnValue = true;

            foreach (ILicenseInfo cLicenseInfo in pLicenses)
            {
                string sKey;
                // The computer key is used when present; otherwise the activation key is used.
                if (StringChecker.IsNullOrEmpty(LicenseCountReader.GetComputerKey(cLicenseInfo)))
                {
                    sKey = ActivationKeyReader.Read(cLicenseInfo);
                }
                else
                {
                    sKey = LicenseCountReader.GetComputerKey(cLicenseInfo);
                }

                // Reset for each license, so that a queued server check does not carry over to the
                // next entry.
                bCheckOnServer = false;

                // sMessage is overwritten for each license, so after the loop it holds the message
                // from the last license processed.
                sMessage = LicenseFileReader2.Read(cLicense, sKey, pComputerId, true, true);
                int iStatus = (int)HardwareCodeReader.GetStatus(cLicense);
                // The status is a bit mask tested with HasFlags. Bit 512 is read once here because
                // both the bit-4 branch and the other branch test it.
                bool bFlag512 = HasFlags(iStatus, 512);

                // Any of bits 8, 16, 256 or 128 fails the license outright, with no counting,
                // server check or key removal. These bits take precedence over all other bits.
                if (HasFlags(iStatus, 8)
                    || HasFlags(iStatus, 16)
                    || HasFlags(iStatus, 256)
                    || HasFlags(iStatus, 128))
                {
                    rReturnValue = false;
                }
                else if (HasFlags(iStatus, 4))
                {
                    // With bit 4 set, bit 64 leads to the time test below. Otherwise, bit 512
                    // marks the key for removal, and a clear bit 512 counts the license and queues
                    // a server check.
                    if (HasFlags(iStatus, 64))
                    {
                        // When the span's total hours are below 24, the license is counted; at 24
                        // or more, the result turns false. For example, 10 hours counts the
                        // license and 30 hours fails it, and a negative span is also below 24.
                        // Either way the key is marked for removal.
                        TimeSpan tsRemaining = DayCounter.Subtract(TimeSourceProvider.GetNow(), ExpiryReader.GetExpiryDate(cLicense));
                        if (DurationConverter.TotalHours(ref tsRemaining) < 24d)
                        {
                            iServerCodes = iServerCodes + ServerCodeProvider.GetNumberOfLicenses(cLicense);
                        }
                        else
                        {
                            rReturnValue = false;
                        }

                        bKeysToRemove = true;
                        // Every removal path calls Build with the current sKeysToRemove, this
                        // entry's activation key and the same table entry, and stores the result
                        // back, so the value accumulates across iterations.
                        sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                    }
                    else
                    {
                        if (bFlag512)
                        {
                            bKeysToRemove = true;
                            sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                        }
                        else
                        {
                            iServerCodes = iServerCodes + ServerCodeProvider.GetNumberOfLicenses(cLicense);
                            bCheckOnServer = true;
                        }
                    }
                }
                else
                {
                    // Without bit 4, bit 32 or bit 512 fails the license and marks its key, and
                    // bit 2 counts it and queues a server check. A status with none of these
                    // leaves the license uncounted and the result unchanged.
                    if (HasFlags(iStatus, 32))
                    {
                        rReturnValue = false;
                        bKeysToRemove = true;
                        sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                    }
                    else if (bFlag512)
                    {
                        rReturnValue = false;
                        bKeysToRemove = true;
                        sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                    }
                    else if (HasFlags(iStatus, 2))
                    {
                        bCheckOnServer = true;
                        iServerCodes = iServerCodes + ServerCodeProvider.GetNumberOfLicenses(cLicense);
                    }
                }

                if (bCheckOnServer)
                {
                    ILicenseInfo cServerLicenseInfo = LicenseInfoFactory.Create();
                    // Send writes the shared lastServerError and serverMessage fields by ref, so
                    // after this method they hold the last server reply. It sends both pComputerId
                    // and a second computer id from ComputerIdProvider2.
                    bool bFailed = !ServerClient.Send(cLicense, string.Empty, ActivationKeyReader.Read(cLicenseInfo), LicenseCountReader.GetComputerKey(cLicenseInfo), pComputerId, ComputerIdProvider2.GetComputerId(), false, ref cServerLicenseInfo, ref lastServerError, ref serverMessage);

                    if (bFailed)
                    {
                        // Only the computer-key mismatch and not-activated errors add the key to
                        // the removal list. Any other failure only fails the result and copies
                        // serverMessage into sMessage.
                        if ((lastServerError == EServerErrorCode.License_ComputerKeyMismatch) || (lastServerError == EServerErrorCode.License_NotActivatedOnServer))
                        {
                            bKeysToRemove = true;
                            sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                        }

                        sMessage = serverMessage;
                        rReturnValue = false;
                    }

                    // Tested separately from bFailed, using whatever lastServerError value Send
                    // left.
                    if (lastServerError == EServerErrorCode.NoError)
                    {
                        // The server reply counts as a change when it carries an expiry date other
                        // than DateTime.MinValue, a non-empty type, or a state other than -1; any
                        // one of these marks the key.
                        bool bServerChanged = DateComparer.Differs(ExpiryDateReader.Read(cServerLicenseInfo), DateTime.MinValue)
                            || !StringChecker.IsNullOrEmpty(LicenseTypeReader.Read(cServerLicenseInfo))
                            || (LicenseStateReader.Read(cServerLicenseInfo) != -1);

                        bKeysToRemove = bKeysToRemove | bServerChanged;

                        if (bServerChanged)
                        {
                            sKeysToRemove = CustomerQueryBuilder.Build(sKeysToRemove, ActivationKeyReader.Read(cLicenseInfo), StringTable.ouz(39315));
                        }
                    }
                }
            }
        }
        catch
        {
            // An exception anywhere, including partway through the loop, returns false, with
            // whatever counts and keys had been gathered so far left in the outs.
            rReturnValue = false;
        }

        return rReturnValue;
    }

    /// <summary>
    /// Appends the formatted key of each license whose formatted key is not empty; Format is called
    /// twice for each entry. A null list returns an empty string.
    /// </summary>
    public static string FormatLicenseKeys(List<ILicenseInfo> pLicenses)
    {
        if (pLicenses == null)
        {
            return string.Empty;
        }

        StringBuilder sbKeys = StringBuilderFactory.Create();

        foreach (ILicenseInfo cLicenseInfo in pLicenses)
        {
            bool bHasKey = !StringChecker.IsNullOrEmpty(LicenseKeyFormatter.Format(cLicenseInfo));
            if (bHasKey)
            {
                Appender.Append(sbKeys, LicenseKeyFormatter.Format(cLicenseInfo));
            }
        }

        return StringConverter.ConvertToString(sbKeys);
    }
}
