using System;
using System.Security;

/// <summary>
/// Decrypts a registry-held value on first use and keeps it for the life of the process.
/// </summary>
internal class SecretCache
{
    private static SecureString luc = null;

    internal static SecureString LoadSecret()
    {
        // Not synchronized, so two threads arriving first may each decrypt and one result replaces
        // the other.
        if (luc == null)
        {
            luc = SingletonHolder066.Decrypt(StringTable.Get(23770),
                CustomerQueryBuilder.GetProtectedRegKeyString(GetCipherIv.Resolve(SingletonHolder063.GetInstance()),
                GetCipherIv.Resolve(SingletonHolder064.GetInstance()), GetCipherIv.Resolve(SingletonHolder065.GetInstance())),
                EncodingProvider.GetEncoding());
        }

        return luc;
    }

    internal static string ToPlainString(SecureString ss)
    {
        IntPtr ptr = IntPtr.Zero;
        try
        {
            ptr = SingletonHolder067.Allocate(ss);
            return SingletonHolder068.Read(ptr);
        }
        finally
        {
            // Runs even when Allocate throws, so Free must accept IntPtr.Zero.
            SingletonHolder069.Free(ptr);
        }
    }
}
