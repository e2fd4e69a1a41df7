/*
 * Collects hardware and environment identifiers on Windows, mostly through WMI queries, and turns
 * them into a machine identifier for license binding. Most readers open a
 * ManagementObjectSearcher, walk the results with an enumerator that is disposed in a finally
 * block, and read properties through GetPropertyValue, which turns null, missing or non-string
 * values into empty strings. Most failures are swallowed and produce empty, false or null rather
 * than exceptions. The identifier builders try the readers in a fixed priority order and screen
 * each candidate with IsValidIdentifier1 or IsValidIdentifier2 against placeholder lists seeded in
 * the constructor plus caller-supplied exceptions. They then either return the first accepted
 * value or join all accepted ones. Helpers also detect virtual machines, terminal sessions and a
 * container flag, test subnet membership and look up a country code from a web service.
 */
namespace QlmLicenseLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.DirectoryServices.ActiveDirectory;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security.Principal;
    using System.Text;
    using System.Text.Json.Nodes;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Exposed to COM under a fixed ProgId and Guid, so COM clients that locate the class by either
    /// value depend on them staying unchanged. Validation lists live on the instance. Identifier
    /// checks therefore depend on what was added to this particular object through
    /// AddInvalidUniqueSystemIdentifiers and UniqueSystemIdentifierExceptions.
    /// </summary>
    [Serializable, ProgId("Bratelor.QlmHardware"), Guid("81E3115F-9F8C-47C8-9AB6-2DA6F317CF01"), ComVisible(true)]
    public class QlmHardware : IQlmHardware
    {
        private enum ProbeStep
        {
            Step0 = 0,
            Step1 = 1,
            Step2 = 2,
            Step3 = 3,
            Step4 = 4,
            Step5 = 5,
            Step6 = 6,
        }

        private const string WQL_ROOT_CIMV2 = @"root\CIMV2";
        private const string WQL_SELECT_COMPUTER_SYSTEM = "SELECT * FROM Win32_ComputerSystem";
        private const string WQL_SELECT_OPERATING_SYSTEM = "SELECT * FROM Win32_OperatingSystem";
        private const string WQL_MANUFACTURER = "Manufacturer";
        private const string WQL_MICROSOFT = "microsoft";
        private const string WQL_VMWARE = "vmware";
        private const string WQL_MODEL = "Model";
        private const string WQL_VIRTUALBOX = "virtualbox";
        private const string WQL_SELECT_PROCESSOR = "Select * FROM WIN32_Processor";
        private const string WQL_PROCESSOR_ID = "ProcessorId";

        private const string WQL_LOGICAL_DISK = "Win32_LogicalDisk";
        private const string WQL_COMPUTER_SYSTEM_PRODUCT = "ComputerSystemProduct ";
        private const string WQL_NAME = "Name";

        private const string WQL_VOLUME_SERIAL_NUMBER = "VolumeSerialNumber";
        private const string WQL_MAC_ADDRESS = "MACAddress";
        private const string WQL_SELECT_BIOS = "Select * FROM Win32_BIOS";
        private const string WQL_SERIAL_NUMBER = "SerialNumber";
        private const string WQL_SELECT_BASEBOARD = "Select * FROM Win32_Baseboard";
        private const string WQL_SELECT_NETWORK_ADAPTER = "select * from Win32_NetworkAdapter where NetConnectionStatus <> null";

        /// <summary>
        /// Placeholder patterns used by IsValidIdentifier1. A candidate is rejected if, after
        /// lowercasing and trimming, it starts with an entry of the first list, contains an entry
        /// of the second, or equals an entry of the third when case is ignored.
        /// </summary>
        private List<string> invalidUniqueSystemIdentifiersStartsWith1;
        private List<string> invalidUniqueSystemIdentifiersContains1;
        private List<string> invalidUniqueSystemIdentifiersExactMatch1;

        /// <summary>
        /// Stricter patterns that IsValidIdentifier2 applies only after IsValidIdentifier1 has
        /// accepted the value. Prefix and substring entries here are compared against the
        /// lowercased but untrimmed identifier.
        /// </summary>
        private List<string> invalidUniqueSystemIdentifiersStartsWith2;
        private List<string> invalidUniqueSystemIdentifiersContains2;
        private List<string> invalidUniqueSystemIdentifiersExactMatch2;
        /// <summary>
        /// Lowercased substrings supplied by the caller that disqualify an identifier. The list
        /// stays null until UniqueSystemIdentifierExceptions is set to a non-blank value, and
        /// IsNotExcludedSystemIdentifier skips its check while it is null.
        /// </summary>
        private List<string> exceptionsUniqueSystemIdentifiers;
        /// <summary>
        /// Raw comma-separated text last assigned to UniqueSystemIdentifierExceptions, returned
        /// unchanged by its getter, including blank values that did not rebuild the list.
        /// </summary>
        private string exceptionsUniqueSystemIdentifiersCsv;

        /// <summary>
        /// Seeds the rejection lists. The first exact-match list starts empty, so with these
        /// defaults IsValidIdentifier1 rejects only by length, prefix, substring and the caller's
        /// exceptions.
        /// </summary>
        public QlmHardware()
        {
            // Prefixes are matched against the lowercased, trimmed identifier. For example "To Be
            // Filled By O.E.M." lowercases to "to be filled by o.e.m." and is rejected by the "to
            // be filled" prefix.
            invalidUniqueSystemIdentifiersStartsWith1 = new List<String>() { "base", "none", "not", "invalid", "to be filled", "type2", "default", "tobefilled" };
            // These entries are lowercased at comparison time, so "XXXXXXXX" and "NULL" also catch
            // lowercase occurrences. "12345678" rejects any identifier that contains that run,
            // such as "A123456789".
            invalidUniqueSystemIdentifiersContains1 = new List<string>() { "12345678", "XXXXXXXX", "NULL" };
            invalidUniqueSystemIdentifiersExactMatch1 = new List<string>();

            invalidUniqueSystemIdentifiersStartsWith2 = new List<string>() { "n/a", "oemchassisserialnumber", "00000000", "xxxxxxxx" };
            invalidUniqueSystemIdentifiersContains2 = new List<string>() { "xxxxxxxx", "null", "defaultstring" };
            invalidUniqueSystemIdentifiersExactMatch2 = new List<string>() { "oem", "chassisserialnumber", "serial#", "0" };
        }

    
        /// <summary>
        /// Returns true on the first Win32_ComputerSystem entry whose Manufacturer and Model match
        /// one of four signatures: the checks of RunningOnHyperV, RunningOnVMWare,
        /// RunningOnVirtualBox and RunningOnKVM combined. Both values are lowercased first, so
        /// matching ignores case. Off Windows, or when the WMI query throws, the result is false.
        /// </summary>
        public bool RunningOnVM()
        {
            var returnValue = false;
            if (IsOperatingSystemWindows())
            {
                try
                {
                    var mosComputerSystem = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM);
                    var moenumeratorComputerSystem = mosComputerSystem.Get().GetEnumerator();
                    try
                    {
                        while (moenumeratorComputerSystem.MoveNext())
                        {
                            var dbObj = (ManagementObject)moenumeratorComputerSystem.Current;
                            var manufacturer = GetPropertyValue(dbObj, WQL_MANUFACTURER).ToLower();
                            var model = GetPropertyValue(dbObj, WQL_MODEL).ToLower();
                            // Manufacturer containing "microsoft" together with a model containing
                            // "virtual". A blank model cannot contain "virtual", so both
                            // properties must be present.
                            if (!string.IsNullOrWhiteSpace(manufacturer) && manufacturer.Contains(WQL_MICROSOFT) && model.Contains("virtual"))
                            {
                                returnValue = true;
                                break;
                            }

                            if (!string.IsNullOrWhiteSpace(manufacturer) && manufacturer.Contains(WQL_VMWARE))
                            {
                                returnValue = true;
                                break;
                            }

                            if (!string.IsNullOrWhiteSpace(model) && model.Contains(WQL_VIRTUALBOX))
                            {
                                returnValue = true;
                                break;
                            }

                            // This signature needs exact equality after lowercasing, with no
                            // trimming. "Red Hat" with "KVM" matches, but a manufacturer string
                            // with extra text after "red hat" does not.
                            if (!string.IsNullOrWhiteSpace(manufacturer) && !string.IsNullOrWhiteSpace(model))
                                if (manufacturer == "red hat" && model == "kvm")
                                {
                                    returnValue = true;
                                    break;
                                }
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed even when a property read throws, before the
                        // outer catch turns the exception into false.
                        if (moenumeratorComputerSystem != null)
                            moenumeratorComputerSystem.Dispose();
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Single-signature form of the "vmware" test in RunningOnVM: true when any entry's
        /// lowercased Manufacturer contains "vmware". A missing property comes back from
        /// GetPropertyValue as an empty string, which simply fails the match.
        /// </summary>
        public bool RunningOnVMWare()
        {
            var returnValue = false;
            if (IsOperatingSystemWindows())
            {
                try
                {
                    var mosComputerSystem = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM);
                    var moenumeratorComputerSystem = mosComputerSystem.Get().GetEnumerator();
                    try
                    {
                        while (moenumeratorComputerSystem.MoveNext())
                        {
                            var dbObj = (ManagementObject)moenumeratorComputerSystem.Current;
                            var manufacturer = GetPropertyValue(dbObj, WQL_MANUFACTURER).ToLower();

                            var isMatch = manufacturer.Contains(WQL_VMWARE);
                            if (isMatch)
                            {
                                returnValue = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if (moenumeratorComputerSystem != null)
                            moenumeratorComputerSystem.Dispose();
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Checks each Win32_ComputerSystem entry for a manufacturer containing "microsoft" and a
        /// model containing "virtual". The result is false off Windows or on any WMI exception.
        /// </summary>
        public bool RunningOnHyperV()
        {
            var returnValue = false;
            if (IsOperatingSystemWindows())
            {
                try
                {
                    var mosComputerSystem = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM);
                    var moenumeratorComputerSystem = mosComputerSystem.Get().GetEnumerator();
                    try
                    {
                        while (moenumeratorComputerSystem.MoveNext())
                        {
                            var dbObj = (ManagementObject)moenumeratorComputerSystem.Current;
                            var manufacturer = GetPropertyValue(dbObj, WQL_MANUFACTURER).ToLower();
                            var model = GetPropertyValue(dbObj, WQL_MODEL).ToLower();

                            if (!string.IsNullOrWhiteSpace(manufacturer) && manufacturer.Contains(WQL_MICROSOFT) && model.Contains("virtual"))
                            {
                                returnValue = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if (moenumeratorComputerSystem != null)
                            moenumeratorComputerSystem.Dispose();
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }

        /// <returns>True if application is running on a virtual box vm. False otherwise.</returns>
        public bool RunningOnVirtualBox()
        {
            // True when the lowercased Model of any Win32_ComputerSystem entry contains
            // "virtualbox". The manufacturer is not examined, unlike in the other detectors.
            var returnValue = false;
            if (IsOperatingSystemWindows())
            {
                try
                {
                    var mosComputerSystem = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM);
                    var moenumeratorComputerSystem = mosComputerSystem.Get().GetEnumerator();
                    try
                    {
                        while (moenumeratorComputerSystem.MoveNext())
                        {
                            var dbObj = (ManagementObject)moenumeratorComputerSystem.Current;
                            var model = GetPropertyValue(dbObj, WQL_MODEL).ToLower();

                            if (model.Contains(WQL_VIRTUALBOX))
                            {
                                returnValue = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if (moenumeratorComputerSystem != null)
                            moenumeratorComputerSystem.Dispose();
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }

        /// <returns>True if application is running on kvm. False otherwise.</returns>
        public bool RunningOnKVM()
        {
            // Uses the same exact "red hat" and "kvm" comparison as RunningOnVM. Both values must
            // be non-blank and equal these strings after lowercasing.
            var returnValue = false;
            if (IsOperatingSystemWindows())
            {
                try
                {
                    var mosComputerSystem = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM);
                    var moenumeratorComputerSystem = mosComputerSystem.Get().GetEnumerator();
                    try
                    {
                        while (moenumeratorComputerSystem.MoveNext())
                        {
                            var dbObj = (ManagementObject)moenumeratorComputerSystem.Current;
                            var manufacturer = GetPropertyValue(dbObj, WQL_MANUFACTURER).ToLower();
                            var model = GetPropertyValue(dbObj, WQL_MODEL).ToLower();

                            if (!string.IsNullOrWhiteSpace(manufacturer) && !string.IsNullOrWhiteSpace(model))
                                if (manufacturer == "red hat" && model == "kvm")
                                {
                                    returnValue = true;
                                    break;
                                }
                        }
                    }
                    finally
                    {
                        if (moenumeratorComputerSystem != null)
                            moenumeratorComputerSystem.Dispose();
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the Windows Forms SystemInformation.TerminalServerSession flag, and any
        /// exception while reading it becomes false. Unlike the WMI detectors, it does not check
        /// the platform first.
        /// </summary>
        public bool RunningOnTerminalServer()
        {
            var returnValue = false;
            {
                try
                {
                    returnValue = SystemInformation.TerminalServerSession;
                }
                catch
                {
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the name of the current Windows identity, or empty off Windows. errorMessage is
        /// filled only when the name comes back blank. Exceptions from WindowsIdentity.GetCurrent
        /// are not caught here and reach the caller.
        /// </summary>
        public string GetLoggedInUser(out string errorMessage)
        {
            var returnValue = string.Empty;
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (principal != null)
                returnValue = principal.Identity.Name;

            if (string.IsNullOrWhiteSpace(returnValue))
                errorMessage = "GetLoggedInUser: the logged in user could not be determined. ";

            return returnValue;
        }


        public string GetTerminalServerUniqueIdentifier()
        {
            var returnValue = string.Empty;
            if (SystemInformation.TerminalServerSession)
            {
                var sessionId = Process.GetCurrentProcess().SessionId;
                var machineName = Environment.MachineName;
                var userName = string.Empty;
                if (IsOperatingSystemWindows())
                {
                    var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                    userName = principal.Identity.Name;
                }

                returnValue = string.Concat(sessionId.ToString(), "_", machineName, "_", userName);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the first non-blank ProcessorId from Win32_Processor. It returns empty when none
        /// is found, off Windows, or when WMI throws.
        /// </summary>
        public string GetFirstCPUID_Obsolete()
        {
            var returnValue = "";
            ManagementObjectCollection queryCollection = null;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var query = new ManagementObjectSearcher(WQL_SELECT_PROCESSOR);
                queryCollection = query.Get();
                var moenumerator = queryCollection.GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(dbObj, WQL_PROCESSOR_ID);
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                            return returnValue;
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins every non-blank ProcessorId with semicolons, in WMI enumeration order; processors
        /// reporting A and B give "A;B". If an exception occurs midway, whatever was joined so far
        /// is returned.
        /// </summary>
        public string GetCPUIDs_Obsolete()
        {
            var returnValue = "";
            ManagementObjectCollection mos = null;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var query = new ManagementObjectSearcher(WQL_SELECT_PROCESSOR);
                mos = query.Get();
                var moenumerator = mos.GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        var value = GetPropertyValue(dbObj, WQL_PROCESSOR_ID);
                        var found = !string.IsNullOrWhiteSpace(value);
                        if (found)
                        {
                            // A semicolon goes in front of a value only when something is already
                            // present, so the result has no leading or trailing separator.
                            returnValue += string.IsNullOrWhiteSpace(returnValue) == false ? ";" : "";
                            returnValue += value;
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the trimmed VolumeSerialNumber of the first Win32_LogicalDisk that has both a
        /// non-blank Name and a non-blank serial. Only disks with the DriveType values listed in
        /// the query are considered. The per-disk try lets a disk that throws be skipped instead of
        /// ending the search.
        /// </summary>
        public string GetFirstVolumeSerialNumber()
        {
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var scope = new ManagementScope(@"\\localhost\ROOT\CIMV2");
                var query = new ObjectQuery(
                    "SELECT * FROM Win32_LogicalDisk Where DriveType = 0 or DriveType = 1 or DriveType = 3 Or DriveType = 5");
                var searcher = new ManagementObjectSearcher(scope, query);
                var queryCollection = searcher.Get();
                var moenumerator = queryCollection.GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        try
                        {
                            var name = GetPropertyValue(dbObj, WQL_NAME);
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                var volumeSerialNumber = GetPropertyValue(dbObj, WQL_VOLUME_SERIAL_NUMBER);
                                var found = !string.IsNullOrWhiteSpace(volumeSerialNumber);
                                if (found)
                                    return volumeSerialNumber.Trim();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Variant of GetFirstVolumeSerialNumber that enumerates every Win32_LogicalDisk instance
        /// without a DriveType filter. It returns the first non-blank serial of a named disk
        /// without trimming it.
        /// </summary>
        private string GetFirstVolumeSerialNumber3()
        {
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                ManagementClass queryFilter = new ManagementClass(WQL_LOGICAL_DISK);
                var queryCollection = queryFilter.GetInstances();
                var mos = queryCollection.GetEnumerator();
                try
                {
                    while (mos.MoveNext())
                    {
                        var dbObj = (ManagementObject)mos.Current;
                        var name = GetPropertyValue(dbObj, WQL_NAME);
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            var volumeSerialNumber = GetPropertyValue(dbObj, WQL_VOLUME_SERIAL_NUMBER);
                            var found = !string.IsNullOrWhiteSpace(volumeSerialNumber);
                            if (found)
                                return volumeSerialNumber;
                        }
                    }
                }
                finally
                {
                    if (mos != null)
                        mos.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }


        /// <summary>
        /// Looks up a logical disk by Name, ignoring case, so "c:" matches a disk named "C:".
        /// Returns that disk's VolumeSerialNumber, which is empty when the property is missing.
        /// Returns empty when no disk matches, off Windows, or on a WMI error.
        /// </summary>
        public string GetVolumeSerialNumber(string volumeName)
        {
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                ManagementClass queryFilter = new ManagementClass(WQL_LOGICAL_DISK);
                var queryCollection = queryFilter.GetInstances();
                var moenumerator = queryCollection.GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        var name = GetPropertyValue(dbObj, WQL_NAME);
                        var found = string.Compare(name, volumeName, true) == 0;
                        if (found)
                            return GetPropertyValue(dbObj, WQL_VOLUME_SERIAL_NUMBER);
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }


        /// <summary>
        /// Reads the UUID of Win32_ComputerSystemProduct through an explicitly connected localhost
        /// scope. The loop keeps overwriting id, so with several instances the last one wins. A
        /// null UUID makes ToString throw, which leaves id at its previous value; that value is
        /// then trimmed and returned.
        /// </summary>
        public string GetSMBiosUUID()
        {
            var id = string.Empty;
            string server = "localhost";
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var scope = new ManagementScope($@"\\{server}\root\CIMV2", null);
                // Connect binds the scope before the query runs. A connection failure is caught
                // and leaves id empty.
                scope.Connect();
                var oRequest =
                    new ObjectQuery(
                        "SELECT UUID FROM Win32_ComputerSystemProduct");
                var oSearcher = new ManagementObjectSearcher(scope, oRequest);
                var manageobjenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (manageobjenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)manageobjenumerator.Current;
                        id = oReturn["UUID"].ToString();
                    }
                }
                finally
                {
                    if (manageobjenumerator != null)
                        manageobjenumerator.Dispose();
                }
            }
            catch
            {
            }

            return id.Trim();
        }

        /// <summary>
        /// Same as GetFirstMACAddress(false), so the address keeps the separators WMI reports.
        /// </summary>
        public string GetFirstMACAddress()
        {
            return GetFirstMACAddress(false);
        }

        /// <summary>
        /// Walks the adapters collected by GetNetworkAdapters in queue order and returns the first
        /// non-blank MACAddress. With stripSeparator set, colons and dashes are removed, so
        /// "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". An adapter whose read throws is skipped.
        /// </summary>
        public string GetFirstMACAddress(bool stripSeparator)
        {
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var queue = GetNetworkAdapters();
                var separators = new[] { ":", "-" };
                var moenumerator = queue.GetEnumerator();
                // Reset places the enumerator before the head of the queue, so MoveNext starts
                // with the first adapter enqueued.
                moenumerator.Reset();
                while (moenumerator.MoveNext())
                {
                    var dbObj = (ManagementObject)moenumerator.Current;
                    try
                    {
                        var value = GetPropertyValue(dbObj, WQL_MAC_ADDRESS);
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            if (stripSeparator)
                                value = StripSeparatorFromMacAddress(value, separators);

                            return value;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Removes every occurrence of each separator in turn and returns the result. If mac or
        /// separators is null, the exception is swallowed and mac is returned as it was passed in.
        /// </summary>
        private string StripSeparatorFromMacAddress(string mac, string[] separators)
        {
            try
            {
                for (int i = 0, loopTo = separators.Length - 1; i <= loopTo; i++)
                    mac = mac.Replace(separators[i], "");
            }
            catch
            {
            }

            return mac;
        }

        /// <summary>
        /// Checks the platform and then delegates to GetMACAddresses(false), which repeats the
        /// check itself.
        /// </summary>
        public string GetMACAddresses()
        {
            if (IsOperatingSystemWindows())
            {
                return GetMACAddresses(false);
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins every non-blank adapter MACAddress with semicolons in queue order, for example
        /// "00-11-22-33-44-55;66-77-88-99-AA-BB". With stripSeparator set, each address is stripped
        /// before it is appended. An adapter whose read throws is skipped and the loop continues.
        /// </summary>
        public string GetMACAddresses(bool stripSeparator)
        {
            var returnValue = string.Empty;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var queue = GetNetworkAdapters();
                var separators = new string[] { ":", "-" };
                var moenumerator = queue.GetEnumerator();
                moenumerator.Reset();
                while (moenumerator.MoveNext())
                {
                    var dbObj = (ManagementObject)moenumerator.Current;
                    try
                    {
                        var value = GetPropertyValue(dbObj, WQL_MAC_ADDRESS);
                        var found = !string.IsNullOrWhiteSpace(value);
                        if (found)
                        {
                            returnValue +=
                                string.IsNullOrWhiteSpace(returnValue) == false ? ";" : "";
                            if (stripSeparator)
                                value = StripSeparatorFromMacAddress(value, separators);
                            returnValue += value;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            return returnValue;
        }



        /// <summary>
        /// Returns the first non-blank Win32_BIOS SerialNumber, trimmed at both ends.
        /// GetBIOSSerialNumberEx reads the same property but also removes internal spaces, which
        /// this method keeps. The BIOS-UUID steps of the identifier builders use this value.
        /// </summary>
        public string GetBiosUuid()
        {
            var id = "";
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var oSearcher = new ManagementObjectSearcher(WQL_SELECT_BIOS);
                var moenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        id = GetPropertyValue(oReturn, WQL_SERIAL_NUMBER);
                        var found = !string.IsNullOrWhiteSpace(id);
                        if (found)
                            break;
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return id.Trim();
        }


        public string GetMotherBoardSerialNumber()
        {
            return GetMotherBoardSerialNumberEx(out string errorMessage);
        }

        /// <summary>
        /// Returns the first non-blank Win32_Baseboard SerialNumber with surrounding and internal
        /// spaces removed, so " AB 12 CD " becomes "AB12CD". errorMessage names the unsupported
        /// platform off Windows or carries the WMI exception message, and is empty otherwise. If no
        /// entry has a non-blank serial, the last value read is returned, which is blank.
        /// </summary>
        public string GetMotherBoardSerialNumberEx(out string errorMessage)
        {
            var returnValue = "";
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
            {
                errorMessage = "GetMotherBoardSerialNumber: Unsupported operating system.";
                return string.Empty;
            }

            try
            {
                var oSearcher = new ManagementObjectSearcher(WQL_SELECT_BASEBOARD);
                var moenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(oReturn, WQL_SERIAL_NUMBER);
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                        {
                            returnValue = returnValue.Trim();
                            returnValue = returnValue.Replace(" ", string.Empty);
                            break;
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch (Exception excep)
            {
                // An exception keeps any value already read in returnValue and reports only its
                // message.
                errorMessage = excep.Message;
            }

            return returnValue;
        }

        public string GetSystemEnclosureSerialNumber()
        {
            return GetSystemEnclosureSerialNumberEx(out string errorMessage);
        }

        /// <summary>
        /// Same steps as GetMotherBoardSerialNumberEx, applied to the SerialNumber of
        /// Win32_SystemEnclosure. It returns the first non-blank value, trimmed and with spaces
        /// removed, and sets an error message off Windows or on a WMI exception.
        /// </summary>
        public string GetSystemEnclosureSerialNumberEx(out string errorMessage)
        {
            var returnValue = "";
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
            {
                errorMessage = "GetSystemEnclosureSerialNumberEx: operating system not sipported. ";
                return string.Empty;
            }

            try
            {
                var oSearcher = new ManagementObjectSearcher("Select * FROM Win32_SystemEnclosure");
                var moenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(oReturn, WQL_SERIAL_NUMBER);
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                        {
                            returnValue = returnValue.Trim();
                            returnValue = returnValue.Replace(" ", string.Empty);
                            break;
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch (Exception excep)
            {
                errorMessage = excep.Message;
            }

            return returnValue;
        }

        public string GetBIOSSerialNumber()
        {
            return GetBIOSSerialNumberEx(out string errorMessage);
        }

        /// <summary>
        /// Same steps as GetMotherBoardSerialNumberEx, applied to the Win32_BIOS SerialNumber. It
        /// differs from GetBiosUuid only in removing internal spaces and reporting errors.
        /// </summary>
        public string GetBIOSSerialNumberEx(out string errorMessage)
        {
            var returnValue = "";
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
            {
                errorMessage = "GetBIOSSerialNumberEx: operating system not supported. ";
                return string.Empty;
            }

            try
            {
                var oSearcher = new ManagementObjectSearcher(WQL_SELECT_BIOS);
                var moenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(oReturn, WQL_SERIAL_NUMBER);
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                        {
                            returnValue = returnValue.Trim();
                            returnValue = returnValue.Replace(" ", string.Empty);
                            break;
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch (Exception excep)
            {
                errorMessage = excep.Message;
            }

            return returnValue;
        }

        public string GetComputerSystemSerialNumber()
        {
            return GetComputerSystemSerialNumberEx(out string errorMessage);
        }


        /// <summary>
        /// Same steps as GetMotherBoardSerialNumberEx, but reads IdentifyingNumber from
        /// Win32_ComputerSystemProduct instead of a SerialNumber property.
        /// </summary>
        public string GetComputerSystemSerialNumberEx(out string errorMessage)
        {
            var returnValue = "";
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
            {
                errorMessage = "GetComputerSystemSerialNumberEx: operating system not supported. ";
                return string.Empty;
            }

            try
            {
                var oSearcher = new ManagementObjectSearcher("Select * FROM Win32_ComputerSystemProduct");
                var moenumerator = oSearcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(oReturn, "IdentifyingNumber");
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                        {
                            returnValue = returnValue.Trim();
                            returnValue = returnValue.Replace(" ", string.Empty);
                            break;
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch (Exception excep)
            {
                errorMessage = excep.Message;
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the name of the Active Directory domain the computer belongs to. Any exception
        /// from the lookup is reported through errorMessage and gives an empty result. Off Windows
        /// the result is empty and errorMessage stays empty.
        /// </summary>
        public string GetActiveDirectoryComputerDomain(out string errorMessage)
        {
            var returnValue = string.Empty;
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var domain = Domain.GetComputerDomain();
                var found = domain != null;
                if (found)
                    returnValue = domain.Name;
            }
            catch (Exception excep)
            {
                errorMessage = excep.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Like GetActiveDirectoryComputerDomain, but asks Domain.GetCurrentDomain for the domain
        /// of the current security context rather than the computer's. A lookup exception is
        /// reported through errorMessage with an empty result.
        /// </summary>
        public string GetActiveDirectoryAppDomain(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var domain = Domain.GetCurrentDomain();
                var found = domain != null;
                if (found)
                    return domain.Name;
            }
            catch (Exception excep)
            {
                errorMessage = excep.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Works on any platform without a check. Several identifier builders fall back to this
        /// value.
        /// </summary>
        public string GetMachineName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Treats only the Win32NT platform as Windows. The public WMI readers check this before
        /// querying.
        /// </summary>
        private static bool IsOperatingSystemWindows()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }


        /// <summary>
        /// Returns the Caption of the first Win32_OperatingSystem entry that has one. If WMI yields
        /// nothing, it falls back to the productName registry value under
        /// Software\Microsoft\Windows NT\CurrentVersion. Failures in either step are swallowed, so
        /// the result can be empty.
        /// </summary>
        public string GetOperatingSystem()
        {
            var returnValue = "";
            var os64Bits = Environment.Is64BitOperatingSystem;
            RegistryKey regKey = null;
            if (!IsOperatingSystemWindows())
                return string.Empty;

            try
            {
                var query = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_OPERATING_SYSTEM);
                var moenumerator = query.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        returnValue = GetPropertyValue(dbObj, "Caption");
                        var found = !string.IsNullOrWhiteSpace(returnValue);
                        if (found)
                            break;
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            // The registry is consulted only when WMI returned a blank caption.
            if (string.IsNullOrWhiteSpace(returnValue))
            {
                try
                {
                    // On a 64-bit OS the key is opened through a handle built from
                    // RegistryRoots.LocalMachineKey, using the 64-bit registry view. That view
                    // makes a 32-bit process read the 64-bit registry rather than its redirected
                    // 32-bit copy. ownsHandle is false, so the wrapper does not close that handle.
                    // Registry value names are not case-sensitive, so "productName" matches
                    // regardless of casing.
                    if (os64Bits)
                        returnValue = (string)RegistryKey.FromHandle(new Microsoft.Win32.SafeHandles.SafeRegistryHandle(new IntPtr(unchecked((int)(uint)RegistryRoots.LocalMachineKey)), false), RegistryView.Registry64)
                            .OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("productName");

                    // The plain Registry.LocalMachine path is tried only on a 32-bit OS, so a
                    // blank result from the 64-bit read is not retried. A missing subkey makes
                    // OpenSubKey return null and the next call throw, which the catch turns into
                    // an empty result.
                    if (string.IsNullOrWhiteSpace(returnValue) && os64Bits == false)
                    {
                        regKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion");
                        returnValue = (string)regKey.GetValue("productName");
                    }
                }
                catch
                {
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the startname of the named Windows service, which is the account it logs on as.
        /// Returns empty when no service matches or WMI fails. Off Windows it returns null rather
        /// than empty, so callers must handle both.
        /// </summary>
        public string GetServiceLogonInfo(string serviceName)
        {
            if (!IsOperatingSystemWindows())
                return null;

            try
            {
                // Backslashes and single quotes are escaped because the name is placed inside a
                // single-quoted WQL literal; my'svc becomes my\'svc. A null serviceName stays null
                // and formats as an empty literal.
                var escapedServiceName = serviceName?.Replace("\\", "\\\\").Replace("'", "\\'");
                var queryFilter = new SelectQuery(string.Format("select name, startname from Win32_Service where name = '{0}'", escapedServiceName));
                using (var queryService = new ManagementObjectSearcher(queryFilter))
                using (var moenumerator = queryService.Get().GetEnumerator())
                {
                    if (moenumerator.MoveNext())
                    {
                        var oReturn = (ManagementObject)moenumerator.Current;
                        // Only the first match is read. A null startname makes ToString throw,
                        // which the outer catch turns into an empty result.
                        return oReturn["startname"].ToString();
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the uppercased file location of the assembly that called this method, so the lookup
        /// targets the drive the caller was loaded from. GetCallingAssembly looks at the direct
        /// caller, so calling this through a wrapper in another assembly changes which file is
        /// inspected.
        /// </summary>
        public string GetUSBSerialNumber()
        {
            var callingAssembly = Assembly.GetCallingAssembly();
            var filePath = callingAssembly.Location.ToUpper();
            return GetUSBSerialNumber(filePath);
        }

        /// <summary>
        /// Finds the USB disk whose first mapped drive letter matches the root of path and returns
        /// the SerialNumber of its Win32_PhysicalMedia entry. Returns null off Windows, and empty
        /// when nothing matches or WMI fails.
        /// </summary>
        public string GetUSBSerialNumber(string path)
        {
            if (!IsOperatingSystemWindows())
                return null;

            try
            {
                // For "E:\APP\TOOL.DLL" the root is "E:\".
                var pathVolumeName = Path.GetPathRoot(path);
                var query = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'");
                var moEnumerator = query.Get().GetEnumerator();
                try
                {
                    while (moEnumerator.MoveNext())
                    {
                        var disk = (ManagementObject)moEnumerator.Current;
                        // The physical-media object is addressed by the disk's DeviceID used as
                        // its Tag. Its properties are read only after the drive letter matches.
                        var media = new ManagementObject("Win32_PhysicalMedia.Tag='" + disk["DeviceID"]?.ToString() + "'");
                        var driveLetter = GetPartitionDriveLetter(disk);
                        // Only the first character of each string is compared, ignoring case, so
                        // "E:" from the partition matches "E:\" from the path. A disk with no
                        // mapped volume gets an empty drive letter and does not match a path that
                        // has a drive root.
                        var found = string.Compare(driveLetter, 0, pathVolumeName, 0, 1, true) == 0;
                        if (found)
                            return media[WQL_SERIAL_NUMBER].ToString();
                    }
                }
                finally
                {
                    if (moEnumerator != null)
                        moEnumerator.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Walks from a Win32_DiskDrive to its partitions, and from each partition to its logical
        /// disks, through WMI association queries. Returns the Name of the first logical disk
        /// reached, such as "E:", so a disk with several volumes reports only that first one. Any
        /// exception, including a null partition property, ends the search with an empty string.
        /// </summary>
        private string GetPartitionDriveLetter(ManagementObject disk)
        {
            try
            {
                var partitionQueryString =
                    "Associators of {Win32_DiskDrive.DeviceID='" +
                    disk.Properties["DeviceID"].Value.ToString() +
                    "'}where AssocClass=Win32_DiskDriveToDiskPartition";
                var searcher = new ManagementObjectSearcher(partitionQueryString);
                // InfiniteTimeout lets the association query wait for WMI without a time limit.
                // The nested logical-disk query uses the same setting.
                searcher.Options.Timeout = ManagementOptions.InfiniteTimeout;
                var moenumerator = searcher.Get().GetEnumerator();
                try
                {
                    while (moenumerator.MoveNext())
                    {
                        var partition = (ManagementObject)moenumerator.Current;
                        // Writes each visited partition's DeviceID and BootPartition flag to the
                        // console. Both values must be non-null, or the call throws and the whole
                        // lookup returns empty.
                        Console.WriteLine("DeviceID: {0}  BootPartition: {1}",
                            partition.Properties["DeviceID"].Value.ToString(),
                            partition.Properties["BootPartition"].Value.ToString());

                        var logicalDiskQueryString =
                            "Associators of {Win32_DiskPartition.DeviceID='" +
                            partition.Properties["DeviceID"].Value.ToString() +
                            "'} where AssocClass=Win32_LogicalDiskToPartition";
                        var logicalDiskQuery = new ManagementObjectSearcher(logicalDiskQueryString);
                        logicalDiskQuery.Options.Timeout = ManagementOptions.InfiniteTimeout;
                        var moenumeratorLg = logicalDiskQuery.Get().GetEnumerator();
                        try
                        {
                            // Only the first logical disk of a partition is examined. A partition
                            // with none moves the loop on to the next partition.
                            if (moenumeratorLg.MoveNext())
                            {
                                var logicalDisk = moenumeratorLg.Current;
                                return logicalDisk.Properties[WQL_NAME].Value.ToString();
                            }
                        }
                        finally
                        {
                            if (moenumeratorLg != null)
                                moenumeratorLg.Dispose();
                        }
                    }
                }
                finally
                {
                    if (moenumerator != null)
                        moenumerator.Dispose();
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects the adapters returned by the NetConnectionStatus query into a Queue of
        /// ManagementObjects, in WMI enumeration order. If a failure occurs midway, the adapters
        /// gathered so far are returned, possibly none. The MAC address readers consume this queue.
        /// </summary>
        private Queue GetNetworkAdapters()
        {
            var adapters = new Queue();
            try
            {
                var queryString = WQL_SELECT_NETWORK_ADAPTER;
                var queryFilter = new SelectQuery(queryString);
                using (var searcher = new ManagementObjectSearcher(queryFilter))
                using (var moenumerator = searcher.Get().GetEnumerator())
                {
                    while (moenumerator.MoveNext())
                    {
                        var dbObj = (ManagementObject)moenumerator.Current;
                        adapters.Enqueue(dbObj);
                    }
                }
            }
            catch
            {
            }

            return adapters;
        }

        /// <summary>
        /// Returns the named property unboxed as bool. Returns false when the object or value is
        /// null or the value is not a boxed bool.
        /// </summary>
        private bool GetBooleanPropertyValue(ManagementObject managementObject, string propertyName)
        {
            var returnValue = false;
            try
            {
                if (managementObject != null)
                {
                    var value = managementObject[propertyName];
                    if (value != null)
                        returnValue = (bool)value;
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the named property unboxed as uint. Returns 0 when the object or value is null
        /// or the value is not exactly a boxed uint; a boxed int or ulong also fails the unboxing
        /// and yields 0.
        /// </summary>
        private uint GetUInt32PropertyValue(ManagementObject managementObject, string propertyName)
        {
            var returnValue = 0u;
            try
            {
                if (managementObject != null)
                {
                    var value = managementObject[propertyName];
                    if (value != null)
                        returnValue = (uint)value;
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Shared property reader for the WMI lookups. It returns the value cast to string, or
        /// empty when the object is null, the property is missing or null, or the value is not a
        /// string. Callers depend on never receiving null and call ToLower, Trim and Contains on
        /// the result directly.
        /// </summary>
        private string GetPropertyValue(ManagementObject managementObject, string propertyName)
        {
            var returnValue = string.Empty;
            try
            {
                if (managementObject != null)
                {
                    var value = managementObject[propertyName];
                    if (value != null)
                        returnValue = (string)value;
                }
            }
            catch
            {
                returnValue = string.Empty;
            }

            if (returnValue == null)
                returnValue = string.Empty;

            return returnValue;
        }

        /// <summary>
        /// Rejects null or empty input and values of two characters or fewer after trimming. It
        /// also rejects values matching the first set of placeholder lists and values containing a
        /// caller-supplied exception. "Default string" fails the "default" prefix and "ab" fails
        /// the length test. "ABC123" passes when no exceptions are set.
        /// </summary>
        public bool IsValidIdentifier1(string identifier)
        {
            try
            {
                if (string.IsNullOrEmpty(identifier))
                    return false;
                
                // From here on identifier holds the lowercased, trimmed form, and that form is
                // what IsNotExcludedSystemIdentifier receives. Because the exceptions are also
                // stored lowercased, they match regardless of the input's case or surrounding
                // spaces.
                identifier = identifier.ToLower().Trim();
                if (identifier.Length <= 2)
                    return false;
                
                // Entries are lowercased here, so prefixes added through
                // AddInvalidUniqueSystemIdentifiers match in any letter case.
                foreach (var s in invalidUniqueSystemIdentifiersStartsWith1)
                {
                    if (identifier.StartsWith(s.ToLower()))
                        return false;
                }

                foreach (var s in invalidUniqueSystemIdentifiersContains1)
                {
                    if (identifier.Contains(s.ToLower()))
                        return false;
                }

                foreach (var s in invalidUniqueSystemIdentifiersExactMatch1)
                {
                    if (string.Compare(s, identifier, true) == 0)
                        return false;
                }
            }
            catch
            {
            }

            // The exception check runs outside the try, after all list checks have passed.
            if (!IsNotExcludedSystemIdentifier(identifier))
                return false;

            return true;
        }

        /// <summary>
        /// Applies IsValidIdentifier1 first and then the second set of lists. "00000000ABCD" passes
        /// the first stage but fails the "00000000" prefix here, while "Default String" is already
        /// rejected by the first stage.
        /// </summary>
        public bool IsValidIdentifier2(string identifier)
        {
            try
            {
                // A null identifier returns here, before any ToLower call below.
                if (!IsValidIdentifier1(identifier))
                    return false;

                foreach (var s in invalidUniqueSystemIdentifiersStartsWith2)
                {
                    if (identifier.ToLower().StartsWith(s))
                        return false;
                }

                foreach (var s in invalidUniqueSystemIdentifiersContains2)
                {
                    if (identifier.ToLower().Contains(s))
                        return false;
                }

                // Exact matches compare the untrimmed identifier ignoring case, so "OEM" is
                // rejected while "OEM-1234" passes every check.
                foreach (var s in invalidUniqueSystemIdentifiersExactMatch2)
                {
                    if (string.Compare(s, identifier, true) == 0)
                        return false;
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Returns false when the identifier contains any caller-supplied exception substring. With
        /// no exceptions configured, or if the check throws, it returns true.
        /// </summary>
        private bool IsNotExcludedSystemIdentifier(string identifier)
        {
            try
            {
                if (exceptionsUniqueSystemIdentifiers != null)
                {
                    foreach (var s in exceptionsUniqueSystemIdentifiers)
                    {
                        // The substring test is plain ordinal Contains. Case matching works only
                        // because both sides arrive lowercased, so "abc" excludes "xyzabc123".
                        if (identifier.Contains(s))
                            return false;
                    }
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Setting a non-blank comma-separated list rebuilds the exception list, lowercasing each
        /// entry without trimming; "abc, def" yields "abc" and " def" with its leading space. A
        /// blank value is stored for the getter but leaves any previously built list in effect.
        /// </summary>
        public string UniqueSystemIdentifierExceptions
        {
            get => exceptionsUniqueSystemIdentifiersCsv;
            set
            {
                exceptionsUniqueSystemIdentifiersCsv = value;
                if (string.IsNullOrWhiteSpace(value))
                    return;

                exceptionsUniqueSystemIdentifiers = new List<string>();
                var array = value.Split(',');
                for (var i = 0; i < array.Length; i++)
                    exceptionsUniqueSystemIdentifiers.Add(array[i].ToLower());
            }
        }

        /// <summary>
        /// Returns the first acceptable identifier from a fixed priority order. The order is:
        /// machine name inside a container, the BIOS serial from GetBiosUuid on a virtual machine,
        /// then the motherboard, enclosure, BIOS and computer-system serials, the first volume
        /// serial and the first MAC address. Each candidate is screened by IsValidIdentifier1. If
        /// the MAC address is rejected too, the machine name is returned without validation.
        /// Reordering the steps changes the identifier a given machine produces.
        /// </summary>
        public string GetUniqueSystemIdentifier1()
        {
            var returnValue = string.Empty;
            // Inside a container, any non-blank machine name is accepted without validation.
            if (RunningInDockerContainer())
            {
                returnValue = GetMachineName();
                if (!string.IsNullOrWhiteSpace(returnValue))
                    return returnValue;
            }

            // On a virtual machine the BIOS serial is tried first. If it is rejected, the
            // remaining hardware sources are still tried.
            if (RunningOnVM())
            {
                returnValue = GetBiosUuid();
                if (IsValidIdentifier1(returnValue))
                    return returnValue;
            }

            returnValue = GetMotherBoardSerialNumber();
            if (IsValidIdentifier1(returnValue))
                return returnValue;

            returnValue = GetSystemEnclosureSerialNumber();
            if (IsValidIdentifier1(returnValue))
                return returnValue;

            returnValue = GetBIOSSerialNumber();
            if (IsValidIdentifier1(returnValue))
                return returnValue;

            returnValue = GetComputerSystemSerialNumber();
            if (IsValidIdentifier1(returnValue))
                return returnValue;

            returnValue = GetFirstVolumeSerialNumber();
            if (IsValidIdentifier1(returnValue))
                return returnValue.Trim();

            // This is the last validated source. Its rejection falls back to the machine name, so
            // the result is empty only when that is empty too.
            returnValue = GetFirstMACAddress();
            if (!IsValidIdentifier1(returnValue))
                returnValue = GetMachineName();

            return returnValue.Trim();
        }

        /// <summary>
        /// Concatenates every source enabled in licenseBinding whose value passes
        /// IsValidIdentifier2, each followed by "::". The fixed order is BIOS serial, motherboard,
        /// enclosure, BIOS, computer system, first volume, first MAC, machine name. Accepted values
        /// "ABC" and "123" give "ABC::123::". Rejected or disabled sources leave no gap, and with
        /// nothing accepted the result is empty. Here the BiosUuid bit reads GetBiosUuid without
        /// any virtual-machine check.
        /// </summary>
        public string GetUniqueCombinedSystemIdentifier(int licenseBinding)
        {
            var returnValue = string.Empty;
            // Appended after every accepted part, including the last one.
            var separator = "::";
            var v = string.Empty;

            // The (mask & flag) == flag test requires every bit of the enum member to be present
            // in licenseBinding, so a member with several bits needs all of them.
            var biosuuid_bit = (licenseBinding & (int)ECombinedLicenseBinding.BiosUuid) == (int)ECombinedLicenseBinding.BiosUuid;
            if (biosuuid_bit)
            {
                v = GetBiosUuid();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var motherboard_bit = (licenseBinding & (int)ECombinedLicenseBinding.MotherboardSerialNumber) == (int)ECombinedLicenseBinding.MotherboardSerialNumber;
            if (motherboard_bit)
            {
                v = GetMotherBoardSerialNumber();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var systemEnclosure_bit = (licenseBinding & (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber) == (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber;
            if (systemEnclosure_bit)
            {
                v = GetSystemEnclosureSerialNumber();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var bios_bit = (licenseBinding & (int)ECombinedLicenseBinding.BIOSSerialNumber) == (int)ECombinedLicenseBinding.BIOSSerialNumber;
            if (bios_bit)
            {
                v = GetBIOSSerialNumber();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var computersystem_bit = (licenseBinding & (int)ECombinedLicenseBinding.ComputerSystemSerialNumber) == (int)ECombinedLicenseBinding.ComputerSystemSerialNumber;
            if (computersystem_bit)
            {
                v = GetComputerSystemSerialNumber();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var firstvolume_bit = (licenseBinding & (int)ECombinedLicenseBinding.FirstVolumeSerialNumber) == (int)ECombinedLicenseBinding.FirstVolumeSerialNumber;
            if (firstvolume_bit)
            {
                v = GetFirstVolumeSerialNumber();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var macaddress_bit = (licenseBinding & (int)ECombinedLicenseBinding.FirstMACAddress) == (int)ECombinedLicenseBinding.FirstMACAddress;
            if (macaddress_bit)
            {
                v = GetFirstMACAddress();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            var compname_bit = (licenseBinding & (int)ECombinedLicenseBinding.ComputerName) == (int)ECombinedLicenseBinding.ComputerName;
            if (compname_bit)
            {
                v = GetMachineName();
                if (IsValidIdentifier2(v))
                {
                    returnValue += v;
                    returnValue += separator;
                }
            }

            // Trim removes only whitespace, so the trailing "::" stays in the result.
            return returnValue.Trim();
        }

        /// <summary>
        /// Drops the decision log and returns only the identifier.
        /// </summary>
        public string GetUniqueSystemIdentifier2()
        {
            return GetUniqueSystemIdentifierEx2(out string decisionLog);
        }

        /// <summary>
        /// Runs GetUniqueSystemIdentifierEx3 with ECombinedLicenseBinding.All as the source mask.
        /// </summary>
        public string GetUniqueSystemIdentifierEx2(out string decisionLog)
        {
            return GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding.All, out decisionLog);
        }

        /// <summary>
        /// Tries the sources enabled in combinedLicenseBinding in priority order and returns the
        /// first one IsValidIdentifier2 accepts, logging each acceptance or rejection. Machine
        /// name, when enabled, is the last step and is returned even if rejected. If nothing
        /// succeeds and machine name is disabled, returnValue still holds the last candidate read,
        /// so that rejected value is what comes back. With no source enabled the result is empty.
        /// </summary>
        public string GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding combinedLicenseBinding, out string decisionLog)
        {
            string returnValue = string.Empty;
            decisionLog = string.Empty;
            // Entries accumulate here and are copied to decisionLog in the finally block. The log
            // is therefore filled on every return, including the early ones inside the steps.
            StringBuilder logEntries = new StringBuilder();

            try
            {
                // Containers are considered only when their bit is set. Inside one, a non-blank
                // machine name is returned without validation; a blank name falls through to the
                // hardware steps without adding a log entry.
                var docker_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.DockerContainer) == (int)ECombinedLicenseBinding.DockerContainer;
                if (docker_bit)
                {
                    if (RunningInDockerContainer())
                    {
                        returnValue = GetMachineName();
                        if (string.IsNullOrWhiteSpace(returnValue) == false)
                        {
                            logEntries.AppendFormat("GetUniqueSystemIdentifier2: Using DockerContainer SN: {0}. ", returnValue);
                            return returnValue;
                        }
                    }
                    else
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Not running in DockerContainer. ");
                }


                // The BiosUuid bit gates the virtual-machine step: GetBiosUuid is tried only when
                // RunningOnVM is true. On physical hardware this bit adds only a log line.
                var isrunningonvm_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.BiosUuid) == (int)ECombinedLicenseBinding.BiosUuid;
                if (isrunningonvm_bit)
                {
                    if (RunningOnVM())
                    {
                        returnValue = GetBiosUuid();
                        if (!IsValidIdentifier2(returnValue))
                        {
                            logEntries.AppendFormat("GetUniqueSystemIdentifier2: VM BIOS UUID rejected: {0}. ", returnValue);
                        }
                        else
                        {
                            logEntries.AppendFormat("GetUniqueSystemIdentifier2: Detected VM - Extracted BiosUUID: {0}. ", returnValue);
                            return returnValue;
                        }
                    }
                    else
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Not running in VM. ");
                }


                // Each remaining step follows the same pattern. It reads the value, then either
                // logs the rejection with any error text from the Ex reader or logs the accepted
                // value and returns it.
                var motherboard_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.MotherboardSerialNumber) == (int)ECombinedLicenseBinding.MotherboardSerialNumber;
                if (motherboard_bit)
                {
                    returnValue = GetMotherBoardSerialNumberEx(out string log);
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Motherboard SN rejected: {0}. Error: {1}", returnValue, log);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted Motherboard SN: {0}.", returnValue);
                        return returnValue;
                    }
                }

                var systemEnclosure_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber) == (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber;
                if (systemEnclosure_bit)
                {
                    returnValue = GetSystemEnclosureSerialNumberEx(out string log);
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: System Enclosure SN rejected: {0}. Error: {1}", returnValue, log);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted System Enclosure SN: {0}. ", returnValue);
                        return returnValue;
                    }
                }

                var bios_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.BIOSSerialNumber) == (int)ECombinedLicenseBinding.BIOSSerialNumber;
                if (bios_bit)
                {
                    returnValue = GetBIOSSerialNumberEx(out string log);
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: BIOD SN rejected: {0}. Error: {1}", returnValue, log);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted BIOS SN: {0}. ", returnValue);
                        return returnValue;
                    }
                }

                var computersystem_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.ComputerSystemSerialNumber) == (int)ECombinedLicenseBinding.ComputerSystemSerialNumber;
                if (computersystem_bit)
                {
                    returnValue = GetComputerSystemSerialNumberEx(out string log);
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Computer System SN rejected: {0}. Error: {1} ", returnValue, log);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted Computer System SN: {0}. ", returnValue);
                        return returnValue;
                    }
                }

                var firstvolume_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.FirstVolumeSerialNumber) == (int)ECombinedLicenseBinding.FirstVolumeSerialNumber;
                if (firstvolume_bit)
                {
                    returnValue = GetFirstVolumeSerialNumber();
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: First Volume SN rejected: {0}. ", returnValue);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted First Volume SN: {0}. ", returnValue);
                        return returnValue.Trim();
                    }
                }

                var macaddress_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.FirstMACAddress) == (int)ECombinedLicenseBinding.FirstMACAddress;
                if (macaddress_bit)
                {
                    returnValue = GetFirstMACAddress();
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: First MAC address rejected: {0}. ", returnValue);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted First Mac Address: {0}. ", returnValue);
                        return returnValue.Trim();
                    }
                }

                // Machine name is the final step. Unlike the others, its value is kept and
                // returned even after a rejection.
                var compname_bit = ((int)combinedLicenseBinding & (int)ECombinedLicenseBinding.ComputerName) == (int)ECombinedLicenseBinding.ComputerName;
                if (compname_bit)
                {
                    returnValue = GetMachineName();
                    if (!IsValidIdentifier2(returnValue))
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Computer Name rejected: {0}. ", returnValue);
                    }
                    else
                    {
                        logEntries.AppendFormat("GetUniqueSystemIdentifier2: Extracted Computer Name: {0}. ", returnValue);
                    }
                }

                // Reached when no step returned early. The value is whatever the last enabled step
                // read, trimmed.
                return returnValue.Trim();
            }
            finally
            {
                decisionLog = logEntries.ToString();
            }
        }


        /// <summary>
        /// Fixed at false, with no platform or runtime check.
        /// </summary>
        public bool IsRunningAsUwp()
        {
            return false;
        }

        /// <summary>
        /// Combines the version as major + minor / 10, so version 6.1 gives 6.1 and returns true,
        /// while 6.2 and 10.0 return false. A minor version of 10 or more adds a whole unit; 6.10
        /// becomes 7.0.
        /// </summary>
        private bool SupportsWindowsRuntimeInformation
        {
            get
            {
                int major = Environment.OSVersion.Version.Major;
                int minor = Environment.OSVersion.Version.Minor;
                var operatingSystemVersion = major + minor / 10d;
                return operatingSystemVersion <= 6.1;
            }
        }

        /// <summary>
        /// Adds a caller-supplied prefix to the first prefix list, which is lowercased when
        /// compared. Through it, the prefix also affects IsValidIdentifier2 and every identifier
        /// builder. Blank input is ignored, and the addition applies to this instance only.
        /// </summary>
        public void AddInvalidUniqueSystemIdentifiers(string identifier)
        {
            if (!string.IsNullOrWhiteSpace(identifier))
            {
                try
                {
                    invalidUniqueSystemIdentifiersStartsWith1.Add(identifier);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads the QLM_RUNNING_IN_DOCKER_CONTAINER environment variable. "true" in any letter
        /// case gives true. Text Convert.ToBoolean cannot parse, such as "yes" or "1", gives false,
        /// as does an unset or blank variable.
        /// </summary>
        public bool RunningInDockerContainer()
        {
            var returnValue = false;
            var s = Environment.GetEnvironmentVariable("QLM_RUNNING_IN_DOCKER_CONTAINER");
            if (string.IsNullOrWhiteSpace(s) == false)
            {
                try
                {
                    returnValue = Convert.ToBoolean(s);
                }
                catch
                {
                }
            }

            return returnValue;
        }

        public bool IsInSubnet(string ipAddress, string subnetMask)
        {
            var ret = false;

            try
            {
                var ip = IPAddress.Parse(ipAddress);
                // The text after the slash is the prefix length and the text before it is the
                // network address. Without a slash, the index throws and the result is false.
                int prefixLength = Convert.ToInt32(subnetMask.Split('/')[1]);
                var maskIp = IPAddress.Parse(subnetMask.Split('/')[0]);
                var ipAdressBytes = ip.GetAddressBytes();
                var subnetMaskBytes = maskIp.GetAddressBytes();
                if (ipAdressBytes.Length != subnetMaskBytes.Length)
                    throw new ArgumentException("Length of IP address and subnet mask do not match.");

                // For prefix 20, byteCount is 2 and position2 is 4, so the first two bytes must be
                // equal and the top four bits of the third byte are compared. Prefix 24 gives 3
                // and 0, so only whole bytes are compared.
                var byteCount = prefixLength / 8;
                var position2 = prefixLength % 8;
                for (var i = 0; i < byteCount; i++)
                {
                    if (ipAdressBytes[i] != subnetMaskBytes[i])
                    {
                        return false;
                    }
                }

                if (position2 > 0)
                {
                    var mask = 255 << 8 - position2;
                    var result = (ipAdressBytes[byteCount] & mask) == (subnetMaskBytes[byteCount] & mask);
                    if (!result)
                    {
                        return false;
                    }
                }

                ret = true;
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Downloads the response body at url as text with WebClient. Any failure, such as a
        /// network error or a malformed address, gives an empty string.
        /// </summary>
        private string DownloadText(string url)
        {
            try
            {
                var client = new WebClient();
                using (var stream = client.OpenRead(url))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Asks a geolocation web service about ipAddress and returns the country_code field when
        /// the JSON reply has success set to true. json receives the raw response whatever the
        /// outcome. A blank serviceUrl or ipAddress skips the request. A missing field, a
        /// non-boolean success value or invalid JSON is caught and yields an empty result.
        /// </summary>
        public string GetGeographicLocation(string serviceUrl, string ipAddress, string apiKey, out string json)
        {
            json = string.Empty;
            if (!string.IsNullOrWhiteSpace(serviceUrl) && !string.IsNullOrWhiteSpace(ipAddress))
            {
                try
                {
                    // The request path is the service URL, a slash and the address, with apiKey
                    // sent as the access_key query parameter.
                    var url = string.Format("{0}/{1}?access_key={2}", serviceUrl, ipAddress, apiKey);
                    json = DownloadText(url);
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        var node = JsonNode.Parse(json);
                        // A success value of false returns nothing here and falls through to the
                        // empty result.
                        if (node != null && (bool)node["success"])
                            return node["country_code"].ToString();
                    }
                }
                catch (Exception)
                {
                }
            }

            return string.Empty;
        }

    }
}
