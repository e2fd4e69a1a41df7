using System;
using System.Collections.Generic;
using System.Text;
using QlmLicenseLib;

internal partial class LicenseManager
{
    public bool ActivateLicense(string pActivationKey, string pComputerId, out string sReturnMessage, out ILicenseInfo pLicenseInfo)
    {
        bool rReturnValue = false;
        string sComputerKey = "";

        sReturnMessage = string.Empty;
        customerEmail = string.Empty;
        pLicenseInfo = null;

        try
        {
            QlmLicense cLicense;
            cLicense = LicenseFactory.rar(false);
            SaveLicense(cLicense);
            EngineSetter.rat(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.rax(cLicense, productCode);
            ActivationRequester.raz(cLicense, 11, StringTable.ouz(40290), 20, 0, "", StringTable.ouz(40193));
            LicenseKeyApplier.rbd(cLicense, StringTable.ouz(40230));
            OfflineFlagSetter.rav(cLicense, false);
            KeyStoreWriter.phm(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.rcf(cLicense, productKey);
            LicenseNameSetter.rdl(cLicense, StringTable.ouz(40673));
            LicenseFlagSetter.rcj(cLicense, true);
            EncryptionSetter.rbp(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.rct(cLicense, false);
            ComputerBinder.qzr(cLicense, GetMachineCode());

            sComputerKey = string.Empty;
            // sComputerKey is filled by reference here and then passed to the reader, so the
            // activation key and computer id reach the reader only through it.
            LicenseEventWriter.rew(cLicense, string.Empty, pActivationKey, pComputerId, ref sComputerKey);

            pLicenseInfo = LicenseInfoFactory.qzn();

            bool bSuccess;
            bSuccess = LicenseFileReader.rey(cLicense, sComputerKey, ref pLicenseInfo, ref sReturnMessage);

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
    /// Same steps as ActivateLicense, but with 12 instead of 11 and a different set of string table
    /// entries passed to the requester, key applier and name setter.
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
            cLicense = LicenseFactory.rar(false);
            SaveLicense(cLicense);
            EngineSetter.rat(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.rax(cLicense, productCode);
            ActivationRequester.raz(cLicense, 12, StringTable.ouz(39792), 20, 0, "", StringTable.ouz(39713));
            LicenseKeyApplier.rbd(cLicense, StringTable.ouz(39887));
            OfflineFlagSetter.rav(cLicense, false);
            KeyStoreWriter.phm(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.rcf(cLicense, productKey);
            LicenseNameSetter.rdl(cLicense, StringTable.ouz(40086));
            LicenseFlagSetter.rcj(cLicense, true);
            EncryptionSetter.rbp(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.rct(cLicense, false);
            ComputerBinder.qzr(cLicense, GetMachineCode());

            sComputerKey = string.Empty;
            LicenseEventWriter.rew(cLicense, string.Empty, pActivationKey, pComputerId, ref sComputerKey);

            pLicenseInfo = LicenseInfoFactory.qzn();

            bool bSuccess;
            bSuccess = LicenseFileReader.rey(cLicense, sComputerKey, ref pLicenseInfo, ref sReturnMessage);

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
        // With no separator, the whole trimmed line is returned as both e-mail and license id.
        sLicenseId = sLine.Trim();

        char[] cSeparators = { '|' };

        if (StringComparer2.ros(sLine, StringTable.ouz(39492)))
        {
            string[] sSplitted;
            sSplitted = sLine.Split(cSeparators);
            if ((sSplitted != null) && (sSplitted.Length > 1))
            {
                sEmail = sSplitted[0].Trim();
                sLicenseId = sSplitted[1].Trim();

                // If the second field is empty and a third field exists, the third field is used
                // as the license id, so "a@b||K" yields the id "K".
                if ((sSplitted.Length > 2) && StringChecker.pfo(sLicenseId))
                {
                    sLicenseId = sSplitted[2].Trim();
                }
            }
        }
        else
        {
            sEmail = sLicenseId;
        }
    }

    public static List<ILicenseInfo> ParseLicenseInfos(string sText)
    {
        List<ILicenseInfo> rLicenses = new List<ILicenseInfo>();
        // Records are split on commas and semicolons, with empty entries dropped; each record is
        // then split on '|' by ParseLicenseLine.
        char[] cSeparators = { ',', ';' };
        string[] sLines;
        sLines = StringSplitter.rkg(sText, cSeparators, StringSplitOptions.RemoveEmptyEntries);

        string sEmail;
        string sLicenseId;

        for (int i = 0; i < sLines.Length; i++)
        {
            string sLine = sLines[i];
            ParseLicenseLine(sLine, out sEmail, out sLicenseId);

            ILicenseInfo cLicenseInfo = LicenseInfoFactory.qzn();
            LicenseEmailSetter.rny(cLicenseInfo, sEmail);
            LicenseIdWriter.roa(cLicenseInfo, sLicenseId);
            rLicenses.Add(cLicenseInfo);
        }

        return rLicenses;
    }

    public static string BuildLicenseSummary(List<ILicenseInfo> pLicenses, bool pSkipErrors)
    {
        string sSummary = string.Empty;

        foreach (ILicenseInfo cLicenseInfo in pLicenses)
        {
            // When pSkipErrors is true, licenses whose status is Error are left out; otherwise
            // every license is formatted into the summary.
            if (pSkipErrors && LicenseStatusReader.rje(cLicenseInfo) == ReturnStatus.Error)
            {
                continue;
            }

            sSummary = StringAppender.pgy(sSummary, ErrorMessageFormatter.pju(StringTable.ouz(39628), ActivationKeyReader.rph(cLicenseInfo), LicenseCountReader.rjo(cLicenseInfo)));
        }

        return sSummary;
    }

    public bool EvaluateLicenses(List<ILicenseInfo> pLicenses, string pComputerId, out int iServerCodes, out bool bKeysToRemove, out string sKeysToRemove, out string sMessage)
    {
        bool rReturnValue = false;
        bool bCheckOnServer = false;

        bKeysToRemove = false;
        sMessage = string.Empty;
        sKeysToRemove = string.Empty;
        iServerCodes = 0;

        // A null or empty list returns false before any license object is built, with all out
        // values already reset.
        if ((pLicenses == null) || (pLicenses.Count == 0))
        {
            return false;
        }

        try
        {
            QlmLicense cLicense;
            cLicense = LicenseFactory.rar(false);
            SaveLicense(cLicense);
            EngineSetter.rat(cLicense, ELicenseEngineLibrary.DotNet);
            ProductCodeSetter.rax(cLicense, productCode);
            ActivationRequester.raz(cLicense, 12, StringTable.ouz(39225), 20, 0, "", StringTable.ouz(39387));
            LicenseKeyApplier.rbd(cLicense, StringTable.ouz(39296));
            OfflineFlagSetter.rav(cLicense, false);
            KeyStoreWriter.phm(cLicense, EStoreKeysTo.EFileCommonData);
            ProductKeySetter.rcf(cLicense, productKey);
            LicenseNameSetter.rdl(cLicense, StringTable.ouz(39251));
            LicenseFlagSetter.rcj(cLicense, true);
            EncryptionSetter.rbp(cLicense, QlmEncryptionAlgorigthm.None);
            TrialFlagSetter.rct(cLicense, false);
            // Unlike the activation methods, this setup also sets a validity period of 720 and
            // initialises the hardware binding before any key is validated.
            LicenseSettings.rcp(cLicense, true);
            ValidityPeriodSetter.rcr(cLicense, 720);
            ComputerBinder.qzr(cLicense, GetMachineCode());
            RefreshLicense(cLicense);

            // The batch starts as passing after setup; any single license below can turn it false,
            // and nothing sets it back to true.
            rReturnValue = true;

            foreach (ILicenseInfo cLicenseInfo in pLicenses)
            {
                string sKey;
                // When the count field is empty the activation key is validated; otherwise the
                // count field's value is used as the key.
                if (StringChecker.pfo(LicenseCountReader.rjo(cLicenseInfo)))
                {
                    sKey = ActivationKeyReader.rph(cLicenseInfo);
                }
                else
                {
                    sKey = LicenseCountReader.rjo(cLicenseInfo);
                }

                bCheckOnServer = false;

                // sMessage is overwritten for every license, so on return it reflects only the
                // last license checked, or the last server message.
                sMessage = LicenseFileReader2.rmm(cLicense, sKey, pComputerId, true, true);
                int iStatus = (int)HardwareCodeReader.rfu(cLicense);
                bool bFlag512 = HasFlags(iStatus, 512);

                // Any of bits 8, 16, 256 or 128 marks the whole batch as failed, but the loop
                // keeps going so every remaining key is still checked and can still be collected
                // for removal.
                if (HasFlags(iStatus, 8)
                    || HasFlags(iStatus, 16)
                    || HasFlags(iStatus, 256)
                    || HasFlags(iStatus, 128))
                {
                    rReturnValue = false;
                }
                else if (HasFlags(iStatus, 4))
                {
                    if (HasFlags(iStatus, 64))
                    {
                        // Remaining time is measured from the time source to the license expiry,
                        // and under 24 hours still counts this key's server codes; a larger
                        // remainder fails the batch. In both cases the key is queued for removal
                        // below.
                        TimeSpan tsRemaining = DayCounter.rng(TimeSourceProvider.rne(), ExpiryReader.rfo(cLicense));
                        if (DurationConverter.rni(ref tsRemaining) < 24d)
                        {
                            iServerCodes = iServerCodes + ServerCodeProvider.rky(cLicense);
                        }
                        else
                        {
                            rReturnValue = false;
                        }

                        bKeysToRemove = true;
                        sKeysToRemove = CustomerQueryBuilder.pgk(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo), StringTable.ouz(39315));
                    }
                    else
                    {
                        // bFlag512 was read once from the status before the branches, so this test
                        // and the one in the else branch below see the same value.
                        if (bFlag512)
                        {
                            bKeysToRemove = true;
                            sKeysToRemove = CustomerQueryBuilder.pgk(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo), StringTable.ouz(39315));
                        }
                        else
                        {
                            iServerCodes = iServerCodes + ServerCodeProvider.rky(cLicense);
                            bCheckOnServer = true;
                        }
                    }
                }
                else
                {
                    if (HasFlags(iStatus, 32))
                    {
                        rReturnValue = false;
                        bKeysToRemove = true;
                        sKeysToRemove = CustomerQueryBuilder.pgk(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo), StringTable.ouz(39315));
                    }
                    else if (bFlag512)
                    {
                        rReturnValue = false;
                        bKeysToRemove = true;
                        // Unlike the other removal paths, this appends the bare activation key
                        // without the query suffix, so sKeysToRemove can hold entries in two
                        // shapes.
                        sKeysToRemove = StringAppender.pgy(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo));
                    }
                    else if (HasFlags(iStatus, 2))
                    {
                        bCheckOnServer = true;
                        iServerCodes = iServerCodes + ServerCodeProvider.rky(cLicense);
                    }
                }

                // The server is asked only for keys that went through the paths setting
                // bCheckOnServer; keys already queued for removal locally are never sent.
                if (bCheckOnServer)
                {
                    ILicenseInfo cServerLicenseInfo = LicenseInfoFactory.qzn();
                    // lastServerError and serverMessage are instance fields passed by ref, so
                    // after the loop they keep whatever the last server check left in them.
                    bool bFailed = !ServerClient.rii(cLicense, string.Empty, ActivationKeyReader.rph(cLicenseInfo), LicenseCountReader.rjo(cLicenseInfo), pComputerId, ComputerIdProvider2.rhc(), false, ref cServerLicenseInfo, ref lastServerError, ref serverMessage);

                    if (bFailed)
                    {
                        // Only a computer key mismatch or a license not activated on the server
                        // queues the key; any other server failure just fails the batch and puts
                        // the server message in sMessage.
                        if ((lastServerError == EServerErrorCode.License_ComputerKeyMismatch) || (lastServerError == EServerErrorCode.License_NotActivatedOnServer))
                        {
                            bKeysToRemove = true;
                            sKeysToRemove = CustomerQueryBuilder.pgk(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo), StringTable.ouz(39315));
                        }

                        sMessage = serverMessage;
                        rReturnValue = false;
                    }

                    if (lastServerError == EServerErrorCode.NoError)
                    {
                        // The server record counts as changed when it has an expiry date other
                        // than DateTime.MinValue, a non-empty license type, or a state other than
                        // -1.
                        bool bServerChanged = DateComparer.rim(ExpiryDateReader.rik(cServerLicenseInfo), DateTime.MinValue)
                            || !StringChecker.pfo(LicenseTypeReader.rio(cServerLicenseInfo))
                            || (LicenseStateReader.riq(cServerLicenseInfo) != -1);

                        // bKeysToRemove is cumulative over the whole loop, so once any earlier key
                        // set it, every later key that gets a clean server answer is appended as
                        // well.
                        bKeysToRemove = bKeysToRemove | bServerChanged;

                        if (bKeysToRemove)
                        {
                            sKeysToRemove = CustomerQueryBuilder.pgk(sKeysToRemove, ActivationKeyReader.rph(cLicenseInfo), StringTable.ouz(39315));
                        }
                    }
                }
            }
        }
        catch
        {
            rReturnValue = false;
        }

        return rReturnValue;
    }

    public static string FormatLicenseKeys(List<ILicenseInfo> pLicenses)
    {
        if (pLicenses == null)
        {
            return string.Empty;
        }

        StringBuilder sbKeys = StringBuilderFactory.rpn();

        foreach (ILicenseInfo cLicenseInfo in pLicenses)
        {
            // Licenses whose formatted key is empty are skipped, so the result can have fewer
            // entries than the list, and an empty list gives the converter's output for an empty
            // builder.
            bool bHasKey = !StringChecker.pfo(LicenseKeyFormatter.rjg(cLicenseInfo));
            if (bHasKey)
            {
                Appender.rpp(sbKeys, LicenseKeyFormatter.rjg(cLicenseInfo));
            }
        }

        return StringConverter.pjs(sbKeys);
    }
}
