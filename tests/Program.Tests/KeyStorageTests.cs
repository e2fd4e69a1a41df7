using System;
using Microsoft.Win32;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The registry key store, reached through its helpers: QlmLicense itself skips the registry
    /// store off Windows, while Mono emulates Microsoft.Win32.Registry.
    /// </summary>
    public class KeyStorageTests
    {
        [Fact]
        public void Registry_KeysWrittenPerUser_ReadBackByTheLicenseStore()
        {
            // The root is a fresh key under the current user, so tests never share keys. The
            // finally block removes the whole tree, and passing false means an absent tree does
            // not throw.
            string root = @"Software\keystore-test-" + Guid.NewGuid().ToString("N");
            string guid = Guid.NewGuid().ToString("B");
            try
            {
                bool userResult = false, machineResult = false;
                string error = string.Empty;
                // The store's error text becomes the assertion message, so a failure shows its
                // reason.
                Assert.True(RegistryKeyStore.WriteRegistryKeys(guid, "AK-0001;CK-0002", EStoreKeysOptions.EStoreKeysPerUser, false, root, ref userResult, ref machineResult, ref error), error);

                Assert.Equal("AK-0001;CK-0002", RegistryLicenseStore.GetStoredLicenseKey(guid, false, root));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(root, false);
            }
        }

        [Fact]
        public void Registry_ReadingAKeyThatHoldsNothing_GivesEmpty()
        {
            string root = @"Software\keystore-test-" + Guid.NewGuid().ToString("N");

            // This root and guid were never written, so the result is an empty string, not null.
            Assert.Equal(string.Empty, RegistryLicenseStore.GetStoredLicenseKey(Guid.NewGuid().ToString("B"), false, root));
        }
    }
}
