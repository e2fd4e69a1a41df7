/*
 * Manages floating licenses backed by an XML database file, and is exposed to COM. Each
 * constructor sets the node name and wraps a license object in a floating-mode LicenseValidator,
 * then calls Initialize. The license object is either passed in by the caller or created here, in
 * some cases with settings loaded from a path whose environment variables are expanded first. The
 * database-taking constructors call InitializeDb before Initialize. InitializeDb checks the
 * database file, copies the stored activation record into the base-class fields, optionally
 * registers this node in the XML, and on success calls InitializeLicenseState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using QlmLicenseLib;

[ProgId("Bratelor.QlmFloatingLicenseMgr")]
[Guid("2864E28D-FDCA-4B34-AB15-2126E29610C2")]
[ComVisible(true)]
[ToolboxItem(false)]
public partial class AttributeReader : FloatingLicenseManager
{
    private const string ProgIdName = "QlmFloatingLicenseMgr";

    /// <summary>
    /// InitializeDb sets this to a string-table file name joined to the database file's directory.
    /// It stays empty until then.
    /// </summary>
    private string licensePath = string.Empty;
    private SecureString secureKey = SecureStringAllocator.Allocate();

    public AttributeReader()
    {
        // The parameterless constructor fills both the node name and dataLocation from the same
        // ComputerIdProvider2.GetId call.
        floatingNodeName = ComputerIdProvider2.GetId();
        dataLocation = ComputerIdProvider2.GetId();
        // MaxActivations and CurrentActivations are read here, before Initialize or InitializeDb
        // runs, so they carry whatever the base class holds at construction.
        licenseSettings = new LicenseValidator(LicenseFactory.Create(true, false), LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
        Initialize();
    }

    public AttributeReader(string nodeName)
    {
        floatingNodeName = nodeName;
        dataLocation = ComputerIdProvider2.GetId();
        licenseSettings = new LicenseValidator(LicenseFactory.Create(true, false), LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
        Initialize();
    }

    public AttributeReader(string nodeName, QlmLicense qlmLicenseObject)
    {
        floatingNodeName = nodeName;
        licenseSettings = new LicenseValidator(qlmLicenseObject, LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
        dataLocation = ComputerIdProvider2.GetId();
        Initialize();
    }

    public AttributeReader(string nodeName, string settingsFile)
    {
        floatingNodeName = nodeName;

        var ql = LicenseFactory.Create(true);
        ql.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(settingsFile));

        licenseSettings = new LicenseValidator(ql, LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);
        Initialize();
    }

    public AttributeReader(string nodeName, string databaseFile, string databaseOptions, string settingsFile)
    {
        floatingNodeName = nodeName;

        var ql = LicenseFactory.Create(true);
        ql.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(settingsFile));

        licenseSettings = new LicenseValidator(ql, LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);

        // The return value, activated and errorText are all discarded. A database failure does not
        // stop construction; it only reaches errorText, which is dropped, and the event log.
        InitializeDb(databaseFile, databaseOptions, false, out bool activated, out string errorText);

        Initialize();
    }

    public AttributeReader(string nodeName, string databaseFile, string databaseOptions, QlmLicense qlmLicenseObject)
    {
        floatingNodeName = nodeName;
        licenseSettings = new LicenseValidator(qlmLicenseObject, LicenseValidator.LicenseMode.Floating, MaxActivations, CurrentActivations);

        InitializeDb(databaseFile, databaseOptions, false, out bool activated, out string errorText);

        Initialize();
    }

    public override IQlmLicense QlmLicenseObject
    {
        set
        {
            // The cast requires the concrete QlmLicense type. Any other IQlmLicense implementation
            // throws InvalidCastException.
            licenseSettings.License = (QlmLicense)value;
        }
    }

    public override string SettingsFile
    {
        set
        {
            var ql = LicenseFactory.Create(true);
            ql.LoadSettings(ArgumentQuoteFormatter.ExpandEnvironmentVariables(value));

            // This replaces the whole validator with the one-argument constructor. Unlike the
            // constructors, it passes no floating mode or activation counts.
            licenseSettings = new LicenseValidator(ql);
        }
    }

    public override string NodeName
    {
        get
        {
            return floatingNodeName;
        }
        set
        {
            floatingNodeName = value;
        }
    }

    public override string GetFloatingNodeName()
    {
        return floatingNodeName;
    }

    public override void SetFloatingNodeName(string value)
    {
        floatingNodeName = value;
    }

    public override FloatingDbType FloatingDatabaseType
    {
        get
        {
            // The type is fixed as DbXml, whatever database file was supplied.
            return FloatingDbType.DbXml;
        }
    }

    /// <summary>
    /// Returns the Activation Key.
    /// </summary>
    public override string GetActivationKey()
    {
        string code = default, parentCode = default, key = default, vendorCode = default, productData = default, featureData = default;

        // Only the key is used; the other outputs are discarded.
        bool bSuccess = GetDbData(out code, out parentCode, out key, out vendorCode, out productData, out featureData);
        if (bSuccess == false)
        {
            // If the read fails, the result is an empty string, not null, so callers cannot tell a
            // failed read from an unactivated database.
            return string.Empty;
        }

        return key;
    }

    public override bool InitializeDb(string databaseFile, string databaseOptions, bool registerNode, out bool activated, out string errorText)
    {
        string vendorInfo = default, productInfo = default, key = default, machineKey = default, machineId = default, extraInfo = default;
        int maxCount = default, usedCount = default;
        bool bSuccess = false;

        // Both out values are set before the try block, so they are defined even when an exception
        // is caught.
        errorText = string.Empty;
        activated = false;

        try
        {
            string sPath = ArgumentQuoteFormatter.ExpandEnvironmentVariables(databaseFile);

            // settingsPath is assigned before the existence check, so it keeps the new path even
            // if validation then fails.
            settingsPath = sPath;
            licensePath = StringMerger.Merge(DirectoryNameReader.GetDirectory(sPath), StringTable.Get(21886));

            // does the file exists
            if (FileExistenceChecker.Exists(sPath) == false)
            {
                throw ArgumentErrorFactory2.Create(MessageFormatter.Format(Messages.FileNotFound, sPath));
            }

            // This masks the attribute flags. For example, ReadOnly|Archive still counts as
            // read-only.
            bool bReadOnly = (FileAttributeReader.GetAttributes(sPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            if (bReadOnly == true)
            {
                throw ArgumentErrorFactory2.Create(MessageFormatter.Format(Messages.FileReadOnly, sPath));
            }

            if (IsDbFileValid(databaseFile) == false)
            {
                throw ArgumentErrorFactory2.Create(MessageFormatter.Format(Messages.UnsupportedDatabase, sPath));
            }

            if (GetDbDataEx(out vendorInfo, out productInfo, out key, out machineKey, out machineId, out maxCount, out usedCount, out extraInfo) == false)
            {
                throw ArgumentErrorFactory2.Create(ErrorMessageFormatter.Format(Messages.DatabaseAccessError, databaseFile, Provider));
            }

            // An empty or null stored key means not activated, and the cached key, computer and
            // count fields keep their previous values.
            activated = !StringChecker.IsNullOrEmpty(key);
            if (activated)
            {
                activationKey = key;
                computerKey = machineKey;
                computerId = machineId;
                maxActivations = maxCount;
                currentActivations = usedCount;

                // The stored max and used activation counts are copied into the validator's
                // MajorVersion and MinorVersion.
                licenseSettings.MajorVersion = maxActivations;
                licenseSettings.MinorVersion = currentActivations;
            }

            if (registerNode)
            {
                var connections = new List<ConnectionInfo>(2);
                // Two entries share the first string-table name. The first carries
                // DecryptSettingValue of the database file; the second carries the raw, unexpanded
                // database path.
                connections.Add(new ConnectionInfo(StringTable.Get(21776), StringTable.Get(21968), DecryptSettingValue(databaseFile)));
                connections.Add(new ConnectionInfo(StringTable.Get(21776), StringTable.Get(21959), databaseFile));

                bSuccess = WriteNodesToXml(floatingNodeName, connections);
            }
            else
            {
                // When no node is registered, success depends only on the checks and the read
                // above.
                bSuccess = true;
            }

            if (bSuccess)
            {
                // License state is initialized only after a successful read and, when requested, a
                // successful node write.
                InitializeLicenseState();
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the method here. bSuccess keeps its value at that point, which is
            // false for every failure before the node write.
            errorText = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 10, StringTable.Get(21899), ExceptionMessageFormatter.Format(ex));
        }

        return bSuccess;
    }
}
