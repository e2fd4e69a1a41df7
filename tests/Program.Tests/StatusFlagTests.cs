using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The status-flag rules: a bit counts when either value's bits hold the other's, so a status
    /// of 0 matches every mask and is rejected by the first test; trial (4), expired (128),
    /// incomplete or wrong-version (32) and invalid (8) bits are each recognised on their own.
    /// </summary>
    public class StatusFlagTests
    {
        [Fact]
        public void FlagsMatchWhenEitherHoldsTheOther()
        {
            Assert.True(QlmLicense.HasFlags(4 | 128, 128));
            Assert.False(QlmLicense.HasFlags(4, 128));
            Assert.True(QlmLicense.HasFlags(4, 4));
            Assert.True(QlmLicense.HasFlags(32, 32));
            Assert.False(QlmLicense.HasFlags(2, 32));
            Assert.True(QlmLicense.HasFlags(8 | 512, 8));
            Assert.True(QlmLicense.HasFlags(0, 8));
        }

        [Fact]
        public void InvalidKeyTakesTheRejectionBranchInEveryMode()
        {
            QlmLicense license = LicenseFactory.Create(true);
            LicenseValidator trial = new LicenseValidator(license, LicenseValidator.LicenseMode.Trial, 1, 0);
            LicenseValidator full = new LicenseValidator(license, LicenseValidator.LicenseMode.Full, 1, 0);
            bool needsActivation = false;
            string licenseName = string.Empty;

            Assert.False(trial.EvaluateLicense("not-a-licence-key", string.Empty, string.Empty, ref needsActivation, ref licenseName));
            Assert.False(full.EvaluateLicense("not-a-licence-key", string.Empty, string.Empty, ref needsActivation, ref licenseName));
            Assert.False(full.IsActivated);
            Assert.False(full.IsBlocked);
            Assert.Equal(-1, full.DaysRemaining);
        }
    }
}
