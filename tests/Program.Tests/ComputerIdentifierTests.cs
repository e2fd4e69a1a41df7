using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class ComputerIdentifierTests
    {
        /// <summary>
        /// Tests that need a missing MAC or motherboard source return early on Windows, where those
        /// sources exist, so they pass there without checking anything.
        /// </summary>
        private static bool OnWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [Fact]
        public void ComputerNameBindingReadsThisMachinesName()
        {
            Assert.Equal(Environment.MachineName, new QlmLicense().GetComputerID(ELicenseBinding.ComputerName));
        }

        [Fact]
        public void UnavailableMacSourceGivesAnEmptyComputerID()
        {
            if (OnWindows)
                return;

            Assert.Equal(string.Empty, new QlmLicense().GetComputerID(ELicenseBinding.MacAddress));
        }

        [Fact]
        public void ComputerIDSetOnTheLicenseTakesPrecedenceForMacBinding()
        {
            // An identifier set on the licence is returned for both MacAddress and UserDefined
            // binding, without reading hardware.
            var license = new QlmLicense { ComputerIdentifier = "00-1A-2B-3C-4D-5E" };

            Assert.Equal("00-1A-2B-3C-4D-5E", license.GetComputerID(ELicenseBinding.MacAddress));
            Assert.Equal("00-1A-2B-3C-4D-5E", license.GetComputerID(ELicenseBinding.UserDefined));
        }

        [Fact]
        public void NoBindingGivesNoComputerID()
        {
            Assert.Equal(string.Empty, new QlmLicense().GetComputerID(ELicenseBinding.None));
        }

        [Fact]
        public void PerFeatureBindingWithoutSettingsFallsBackToComputerName()
        {
            var license = new QlmLicense();

            Assert.Equal(ELicenseBinding.ComputerName, license.GetBindingFromFeature(string.Empty));
            Assert.Equal(Environment.MachineName, license.GetComputerIDEx1(ELicenseBinding.PerFeature, string.Empty));
        }

        /// <summary>
        /// Each of these is rejected as a system identifier.
        /// </summary>
        [Theory]
        [InlineData("To Be Filled By O.E.M.")]
        [InlineData("N/A-123")]
        [InlineData("0")]
        [InlineData("  ab ")]
        [InlineData("SN12345678X")]
        public void PlaceholderSerialsAreRejectedAsIdentifiers(string serial)
        {
            Assert.False(new QlmHardware().IsValidIdentifier2(serial));
        }

        [Fact]
        public void RealSerialIsAcceptedUnlessListedAsAnException()
        {
            var hardware = new QlmHardware();
            Assert.True(hardware.IsValidIdentifier2("PF2ABCDE"));

            // Exceptions are comma-separated and match as a prefix regardless of case, so "pf2"
            // rejects "PF2ABCDE".
            hardware.UniqueSystemIdentifierExceptions = "xyz,pf2";

            Assert.False(hardware.IsValidIdentifier2("PF2ABCDE"));
        }

        [Fact]
        public void AddedPrefixRejectsIdentifiersInAnyCase()
        {
            var hardware = new QlmHardware();
            hardware.AddInvalidUniqueSystemIdentifiers("VMware");

            // The added prefix also matches text that runs on after it.
            Assert.False(hardware.IsValidIdentifier1("VMware-42 1a"));
        }

        [Fact]
        public void CombinedIdentifierJoinsAcceptedValuesWithSeparator()
        {
            var hardware = new QlmHardware();
            var name = Environment.MachineName;
            // The "::" separator trails even a single accepted value, so the expected text ends
            // with it.
            var expected = hardware.IsValidIdentifier2(name) ? name + "::" : string.Empty;

            Assert.Equal(expected, hardware.GetUniqueCombinedSystemIdentifier((int)ECombinedLicenseBinding.ComputerName));
        }

        [Fact]
        public void UnavailableMacSourceFallsBackToComputerNameInTheUniqueIdentifier()
        {
            if (OnWindows)
                return;
            var hardware = new QlmHardware();

            // The rejected MAC is noted in the log. The result then holds only the computer name,
            // with no trailing separator.
            var id = hardware.GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding.FirstMACAddress | ECombinedLicenseBinding.ComputerName, out string log);

            Assert.Equal(Environment.MachineName, id);
            Assert.Contains("First MAC address rejected", log);
        }

        [Fact]
        public void UnavailableMotherboardSourceReportsUnsupportedSystem()
        {
            if (OnWindows)
                return;

            var serial = new QlmHardware().GetMotherBoardSerialNumberEx(out string error);

            Assert.Equal(string.Empty, serial);
            Assert.Contains("Unsupported operating system", error);
        }
    }
}
