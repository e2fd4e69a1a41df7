using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The library's own licence check (start-up check, activation, deactivation) with no stored
    /// key and with a bad key.
    /// </summary>
    public class LicenseManagerCheckTests
    {
        [Fact]
        public void StartupCheckWithoutKeyFails()
        {
            LicenseManager manager = new LicenseManager();
            bool threadAborted = false;
            string message = string.Empty;

            Assert.False(manager.ValidateLicense(ref threadAborted, ref message));
            // A failed check is a plain refusal and never aborts the calling thread.
            Assert.False(threadAborted);
        }

        [Fact]
        public void ActivationWithoutKeyFails()
        {
            LicenseManager manager = new LicenseManager();

            Assert.False(manager.TryActivate(LicenseManager.GetMachineCode(), out string message));
            Assert.False(manager.IsActivated);
        }

        [Fact]
        public void DeactivationWithoutKeyReleasesNothing()
        {
            Assert.False(new LicenseManager().Deactivate());
        }

        [Fact]
        public void BadKeyIsRejectedWithoutReactivation()
        {
            LicenseManager manager = new LicenseManager();
            string computerKey = string.Empty;
            bool needsReactivation = false;
            string message = string.Empty;

            // A malformed key leaves the manager neither in trial nor activated, and asks for no
            // reactivation.
            Assert.False(manager.ProcessKeyInput("not-a-licence-key", string.Empty, ref computerKey, ELicenseBinding.UserDefined, ref needsReactivation, ref message));
            Assert.False(needsReactivation);
            Assert.False(manager.IsTrial);
            Assert.False(manager.IsActivated);
        }

        [Fact]
        public void OutsideADevelopmentToolNoKeyIsAskedFor()
        {
            QlmLicense license = new QlmLicense();

            // Both calls succeed, and the combined text is empty only if both messages are empty.
            Assert.True(license.TryActivate("any", true, out string activateMessage));
            Assert.True(license.TryDeactivate("any", true, out string deactivateMessage));
            Assert.Equal(string.Empty, activateMessage + deactivateMessage);
        }

        [Fact]
        public void KeyOnTheBlockListIsRefusedBeforeValidation()
        {
            // The first entry of the manager's own list of refused keys.
            string refusedKey = "fOIEzGOtoQrYBVhQXI/spIcNyqBGk6slVWTGrxM7t1c=";
            LicenseManager manager = new LicenseManager();
            string computerKey = string.Empty;
            bool needsReactivation = false;
            string message = string.Empty;

            Assert.False(manager.ProcessKeyInput(refusedKey, string.Empty, ref computerKey, ELicenseBinding.UserDefined, ref needsReactivation, ref message));
            // The key is refused with the text of id 13024 instead of a validation message.
            Assert.Equal(StringTable.Get(13024), message);
        }
    }
}
