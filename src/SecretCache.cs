/*
 * Decrypts a secret once, caches it in a static field, and can convert any SecureString into a
 * managed string by way of unmanaged memory.
 */
using System;
using System.Security;

internal class SecretCache
{
    private static SecureString luc = null;

    internal static SecureString LoadSecret()
    {
        // Only the first call decrypts; afterwards the cached instance is returned unchanged.
        if (luc == null)
        {
            luc = SecureStringDecryptor.Decrypt(StringTable.Get(23770),
                CustomerQueryBuilder.GetProtectedRegKeyString(GetCipherIv.Resolve(ProtectedRegKeyFirstPart.GetInstance()),
                GetCipherIv.Resolve(ProtectedRegKeySecondPart.GetInstance()), GetCipherIv.Resolve(ProtectedRegKeyThirdPart.GetInstance())),
                EncodingProvider.GetEncoding());
        }

        return luc;
    }

    internal static string ToPlainString(SecureString ss)
    {
        IntPtr ptr = IntPtr.Zero;
        try
        {
            ptr = SecureStringGlobalAllocator.Allocate(ss);
            return GlobalUnicodeStringReader.Read(ptr);
        }
        finally
        {
            // Runs even if reading throws, so the allocated buffer is still freed.
            GlobalUnicodeMemoryFreer.Free(ptr);
        }
    }
}
