using System;
using QlmLicenseLib;

namespace ValidateKey
{
    /// <summary>
    /// A caller of the licensing library: defines its product, validates the licence key given on
    /// the command line on this machine and prints the status and message.
    /// Usage: ValidateKey LICENSE-KEY [COMPUTER-ID] [PUBLIC-KEY]
    /// </summary>
    internal static class ValidateKeyProgram
    {
        private const int ProductID = 1;
        private const string ProductName = "Demo Product";
        private const string EncryptionKey = "{B6163D99-F46A-4580-BB42-BF276A507A14}";
        private const string PersistenceKey = "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}";

        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: ValidateKey LICENSE-KEY [COMPUTER-ID] [PUBLIC-KEY]");
                return 2;
            }

            string licenseKey = args[0];
            string computerID = args.Length > 1 ? args[1] : string.Empty;

            QlmLicense license = new QlmLicense();
            license.DefineProduct(ProductID, ProductName, 1, 0, EncryptionKey, PersistenceKey);
            if (args.Length > 2)
                license.PublicKey = args[2];

            string message = license.ValidateLicenseEx2(licenseKey, computerID, true, false);
            int status = license.GetStatus();
            bool valid = IsValid(status);

            Console.WriteLine("Key:     {0}", licenseKey);
            Console.WriteLine("Status:  {0} ({1})", status, valid ? "valid" : "invalid");
            Console.WriteLine("Message: {0}", message);
            return valid ? 0 : 1;
        }

        /// <summary>
        /// The library's rule for status flags: 2 (permanent) or 4 (evaluation) without 64 is valid,
        /// unless 8, 16, 32, 128, 256 or 1024 is also set.
        /// </summary>
        private static bool IsValid(int status)
        {
            if ((status & (8 | 16 | 32 | 128 | 256 | 1024)) != 0)
                return false;
            if ((status & 4) != 0)
                return (status & 64) == 0;
            return (status & 2) != 0;
        }
    }
}
