using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Keys, cookies and days offline stored, read back and deleted through QlmLicense, in the
    /// stores that run here: user files (isolated storage) and common-data files. The registry
    /// store is skipped off Windows by QlmLicense itself.
    /// </summary>
    public class QlmLicenseStorageTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own product and its own
        /// common-data folder. Dispose then removes that folder.
        /// </summary>
        private readonly string productName = "StorageTestProduct" + Guid.NewGuid().ToString("N");

        // The common-data store keeps a product's cookies in a folder named after the product.
        public void Dispose()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), productName);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private QlmLicense CreateLicense(EStoreKeysTo store)
        {
            QlmLicense license = new QlmLicense();
            license.DefineProduct(1, productName, 1, 0, "storage-test-key", "{" + Guid.NewGuid().ToString() + "}");
            license.StoreKeysLocation = store;
            // Per-user storage, so stored keys are written for the current user.
            license.StoreKeysOptions = EStoreKeysOptions.EStoreKeysPerUser;
            return license;
        }

        [Theory]
        [InlineData(EStoreKeysTo.EFile)]
        [InlineData(EStoreKeysTo.EFileCommonData)]
        public void StoreKeys_ReadKeys_DeleteKeys_RoundTrip(EStoreKeysTo store)
        {
            QlmLicense license = CreateLicense(store);

            // The error text is passed as the assertion's message, so a failed store shows why.
            Assert.True(license.StoreKeysEx2("AK-0001", "CK-0002", "user@example.test", out _, out _, out string error), error);

            string activationKey = null, computerKey = null, email = null;
            Assert.True(license.ReadKeysEx(ref activationKey, ref computerKey, ref email));
            Assert.Equal("AK-0001", activationKey);
            Assert.Equal("CK-0002", computerKey);
            Assert.Equal("user@example.test", email);

            license.DeleteKeys(out error);
            Assert.False(license.ReadKeys(ref activationKey, ref computerKey));
        }

        [Theory]
        [InlineData(EStoreKeysTo.EFile)]
        [InlineData(EStoreKeysTo.EFileCommonData)]
        public void DeleteKeysEx_ActivationKeyOnly_KeepsTheComputerKeyInItsPlace(EStoreKeysTo store)
        {
            QlmLicense license = CreateLicense(store);
            license.StoreKeysEx("AK-0001", "CK-0002", out _, out _, out _);

            // Only the activation key is cleared. ReadKeys still returns true because the computer
            // key remains, and the cleared key reads back as an empty string.
            license.DeleteKeysEx(true, false, false, false, out _);

            string activationKey = null, computerKey = null;
            Assert.True(license.ReadKeys(ref activationKey, ref computerKey));
            Assert.Equal(string.Empty, activationKey);
            Assert.Equal("CK-0002", computerKey);
            license.DeleteKeys(out _);
        }

        [Theory]
        [InlineData(EStoreKeysTo.EFile)]
        [InlineData(EStoreKeysTo.EFileCommonData)]
        public void DeleteKeysEx_FloatingSettingsOnly_SucceedsAndKeepsTheKeys(EStoreKeysTo store)
        {
            QlmLicense license = CreateLicense(store);
            license.StoreKeysEx("AK-0001", "CK-0002", out _, out _, out _);

            // Only the fourth flag is set, so the stored keys must survive.
            Assert.True(license.DeleteKeysEx(false, false, false, true, out string error), error);

            string activationKey = null, computerKey = null;
            Assert.True(license.ReadKeys(ref activationKey, ref computerKey));
            Assert.Equal("AK-0001", activationKey);
            license.DeleteKeys(out _);
        }

        [Theory]
        [InlineData(EStoreKeysTo.EFile)]
        [InlineData(EStoreKeysTo.EFileCommonData)]
        public void StoreCookie_ReadCookie_DeleteCookie_RoundTrip(EStoreKeysTo store)
        {
            QlmLicense license = CreateLicense(store);

            // Slots 0 and 1 under one cookie name hold separate values, each read back by its
            // index.
            Assert.True(license.StoreCookie("first", "StorageTestCookie", 0, out _, out _, out string error), error);
            Assert.True(license.StoreCookie("second", "StorageTestCookie", 1, out _, out _, out error), error);

            Assert.True(license.ReadCookie("StorageTestCookie", 1, out string data));
            Assert.Equal("second", data);
            Assert.True(license.ReadCookie("StorageTestCookie", 0, out data));
            Assert.Equal("first", data);

            license.DeleteCookie("StorageTestCookie");
            // After DeleteCookie, reading with index -1 finds nothing.
            Assert.False(license.ReadCookie("StorageTestCookie", -1, out data));
        }

        [Fact]
        public void StoreDaysOffline_IsReadBackByGetDaysOffline_AndWithinTheLimitIsNotExceeded()
        {
            QlmLicense license = CreateLicense(EStoreKeysTo.EFileCommonData);
            license.MaxDaysOffline = 3;

            // 2 stored days against a limit of 3 is not exceeded.
            license.StoreDaysOffline(2);

            Assert.Equal(2, license.GetDaysOffline());
            string message = string.Empty;
            Assert.False(license.ExceededOfflineDuration(ref message));
            // Removes the cookie that StoreDaysOffline wrote, so that it does not outlive the
            // test.
            license.DeleteCookie(StringTable.ouz(90605));
        }

        [Theory]
        [InlineData(EStoreKeysTo.EFile)]
        [InlineData(EStoreKeysTo.EFileCommonData)]
        public void ReadingAStoreThatHoldsNothing_ReturnsFalseAndEmptyKeys(EStoreKeysTo store)
        {
            QlmLicense license = CreateLicense(store);

            // The "stale" values show that a failed read resets both keys to empty strings. With
            // nothing stored, GetDaysOffline returns 0.
            string activationKey = "stale", computerKey = "stale", email = string.Empty;
            Assert.False(license.ReadKeysEx(ref activationKey, ref computerKey, ref email));
            Assert.Equal(string.Empty, activationKey);
            Assert.Equal(string.Empty, computerKey);
            Assert.False(license.ReadCookie("StorageTestCookie", -1, out string data));
            Assert.Equal(0, license.GetDaysOffline());
        }
    }
}
