using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

// The calls of the key, cookie and offline-day storage helpers that only these helpers
// make. Each forwards to a method of the calling class or to the framework call it names.

#region RegistryHelper

internal static class RegistrySubKeyPermissionOpener
{
    public static RegistryKey OpenSubKey(RegistryKey key, string subKeyName, RegistryKeyPermissionCheck permissionCheck) => key.OpenSubKey(subKeyName, permissionCheck);
}

internal static class RegistryObjectValueSetter
{
    public static bool TrySetObjectValue(RegistryKey key, string valueName, object value) => RegistryHelper.TrySetObjectValue(key, valueName, value);
}

internal static class RegistryNamedValueWriter
{
    public static void SetValue(RegistryKey key, string valueName, object value) => key.SetValue(valueName, value);
}

internal static class RegistryNamedValueGetter
{
    public static object GetValue(RegistryKey key, string valueName) => key.GetValue(valueName);
}

internal static class RegistryStringValueGetter
{
    public static string GetStringOrEmpty(RegistryKey key, string valueName) => RegistryHelper.GetStringOrEmpty(key, valueName);
}

internal static class RegistryIntValueGetter
{
    public static int GetIntOrDefault(RegistryKey key, string valueName, int defaultValue) => RegistryHelper.GetIntOrDefault(key, valueName, defaultValue);
}

internal static class RegistryBoolValueGetter
{
    public static bool GetBoolOrDefault(RegistryKey key, string valueName, bool defaultValue) => RegistryHelper.GetBoolOrDefault(key, valueName, defaultValue);
}

internal static class RegistryStoredBoolConverter
{
    /// <summary>
    /// A DWORD 0 gives false and any other number gives true. Strings must read "True" or "False",
    /// or FormatException is thrown.
    /// </summary>
    public static bool ToBoolean(object value) => Convert.ToBoolean(value);
}

internal static class RegistryDefaultValueWriter
{
    /// <summary>
    /// An empty value name addresses the key's default value.
    /// </summary>
    public static void SetDefaultValue(RegistryKey key, string value) => key.SetValue(string.Empty, value);
}

internal static class RegistryBinaryHexFormatter
{
    public static string BytesToHexString(object value) => RegistryHelper.BytesToHexString(value);
}

internal static class RegistryMultiStringFormatter
{
    public static string ArrayToString(object value) => RegistryHelper.ArrayToString(value);
}

internal static class RegistryHexByteParser
{
    /// <summary>
    /// The caller's style decides the base. With NumberStyles.HexNumber, "1F" parses to 31.
    /// </summary>
    public static int Parse(string text, NumberStyles style) => int.Parse(text, style);
}

internal static class RegistryArrayItemGetter
{
    public static object GetValue(Array items, int index) => items.GetValue(index);
}

internal static class RegistryArrayLengthGetter
{
    public static int GetLength(Array items) => items.Length;
}

internal static class RegistryOrdinalTextSearch
{
    /// <summary>
    /// Ordinal comparison, so the result does not depend on the current culture.
    /// </summary>
    public static int IndexOf(string text, string value, int startIndex) => text.IndexOf(value, startIndex, StringComparison.Ordinal);
}

internal static class RegistryTextLengthGetter
{
    public static int GetLength(string text) => text.Length;
}

internal static class RegistryWritableSubKeyOpener
{
    public static RegistryKey OpenSubKey(RegistryKey key, string subKeyName, bool writable) => key.OpenSubKey(subKeyName, writable);
}

internal static class RegistrySubKeyRemover
{
    public static void DeleteSubKey(RegistryKey key, string subKeyName) => key.DeleteSubKey(subKeyName);
}

internal static class RegistryReadOnlySubKeyOpener
{
    public static RegistryKey OpenSubKey(RegistryKey key, string subKeyName) => key.OpenSubKey(subKeyName);
}

internal static class RegistrySubKeyDefaultValueReader
{
    /// <summary>
    /// An empty value name reads the subkey's default value.
    /// </summary>
    public static object GetObjectValue(RegistryKey key, string subKeyName) => RegistryHelper.GetObjectValue(key, subKeyName, string.Empty);
}

internal static class RegistryByteHexFormatter
{
    /// <summary>
    /// With "X2" a byte 10 prints as "0A".
    /// </summary>
    public static string Format(ref byte value, string format) => value.ToString(format);
}

internal static class RegistryByteNarrower
{
    /// <summary>
    /// Only the low 8 bits are kept: 300 becomes 44.
    /// </summary>
    public static byte ToByte(int value) => (byte)value;
}

internal static class RegistryStringArrayFactory
{
    public static Array CreateInstance(Type elementType, int length) => Array.CreateInstance(elementType, length);
}

internal static class RegistryArrayItemSetter
{
    public static void SetValue(Array items, object value, int index) => items.SetValue(value, index);
}

#endregion

#region RegistryLicenseStore

internal static class LicenseStoreLog
{
    public static void Write(string message, string keyPath, string custLicName, int eventId)
    {
        // Level 4 is the same number as EventType.Information. The key path and licence name are
        // appended in brackets.
        EventLogger.Log(4, eventId, nameof(RegistryLicenseStore), string.Concat(message, " [", keyPath, "] [", custLicName, "]"));
    }
}

internal static class PlatformInfo
{
    public static bool Is64BitOperatingSystem() => Environment.Is64BitOperatingSystem;
}

/// <summary>
/// The native readers reach the other registry view, which matters only on a 64-bit system.
/// </summary>
internal static class FallbackStoreSettings
{
    /// <summary>
    /// Reading the other registry view is only needed on a 64-bit system.
    /// </summary>
    public static bool IsEnabled() => Environment.Is64BitOperatingSystem;
}

internal static class RegistryKeyReader
{
    public static string Read(string CLSID, bool ForAllUsers, string CustLicName) => RegistryLicenseStore.GetStoredLicenseKey(CLSID, ForAllUsers, CustLicName);
}

internal static class FallbackStoreReader
{
    public static string Read(string CLSID, bool ForAllUsers, string CustLicName) => RegistryLicenseStore.ReadMachineStoreValue(CLSID, ForAllUsers, CustLicName);
}

internal static class SecondaryStoreReader
{
    public static string Read(string CLSID, bool ForAllUsers, string CustLicName) => RegistryLicenseStore.ReadUserLicenseBlob(CLSID, ForAllUsers, CustLicName);
}

internal static class FinalStoreReader
{
    public static string Read(string CLSID, bool ForAllUsers, string CustLicName) => RegistryLicenseStore.ReadMachineLicenseBlob(CLSID, ForAllUsers, CustLicName);
}

internal static class LicenseBlobReader
{
    public static string Read(string CLSID, bool ForAllUsers, string CustLicName, bool UseNativeReader) => RegistryLicenseStore.ResolveStoreValue(CLSID, ForAllUsers, CustLicName, UseNativeReader);
}

internal static class NativeRegistryReader
{
    public static string ReadValue(nuint root, string subpath, string value) => RegistryNative.ReadStringValue(root, subpath, value);
}

internal static class DefaultRegistryReader
{
    public static string ReadValue(nuint root, string subpath, string value) => RegistryNative.ReadLargeStringValue(root, subpath, value);
}

internal static class NativeRegistryKeyDeleter
{
    public static long DeleteKey(nuint root, string subkey, RegOp regop) => RegistryNative.DeleteKey(root, subkey, regop);
}

/// <summary>
/// Deletes a value in the registry view that regop selects, under a predefined root handle.
/// Returns true when the value was there and is deleted.
/// </summary>
internal static class NativeRegistryValueDeleter
{
    public static bool DeleteValue(nuint root, string keyPath, RegOp regop, string subKeyName, string valueName)
    {
        // Wow6432Key selects the 32-bit view, and every other RegOp selects the 64-bit view. On a
        // 32-bit system a request for the 64-bit view returns the 32-bit view.
        RegistryView view = regop == RegOp.Wow6432Key ? RegistryView.Registry32 : RegistryView.Registry64;
        // A predefined root handle truncated to 32 bits equals the RegistryHive value, for example
        // 0x80000002 becomes -2147483646, which is LocalMachine.
        using (RegistryKey baseKey = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)(uint)root), view))
        {
            return RegistryValueDeleter.DeleteValue(baseKey, keyPath, subKeyName, valueName);
        }
    }
}

#endregion

#region FileStorage, SegmentedFile

internal static class FileStoreUtf8Encoder
{
    public static byte[] GetBytes(string text) => Encoding.UTF8.GetBytes(text);
}

internal static class FileEntryByNameFactory
{
    /// <summary>
    /// Only FileMode.Open marks the entry as an existing file. Create, OpenOrCreate and the other
    /// modes pass false.
    /// </summary>
    public static FileEntry Create(string fileName, string storeName, FileMode mode) => new FileEntry(storeName, fileName, null, mode == FileMode.Open);
}

internal static class FileEntryByInfoFactory
{
    public static FileEntry Create(FileInfo fileInfo, string storeName, FileMode mode) => new FileEntry(storeName, fileInfo.Name, null, mode == FileMode.Open);
}

internal static class StoreFileExistenceChecker
{
    /// <summary>
    /// Only the file's name is used, so the FileInfo's own folder is ignored and the file is looked
    /// for in storeName.
    /// </summary>
    public static bool Exists(FileInfo fileInfo, string storeName) => File.Exists(Path.Combine(storeName, fileInfo.Name));
}

internal static class FileEntryWriteOpener
{
    public static FileStream OpenWrite(FileEntry entry) => entry.OpenWrite();
}

internal static class FileEntryReadOpener
{
    public static FileStream OpenRead(FileEntry entry) => entry.OpenRead();
}

internal static class FileInfoFactory
{
    public static FileInfo Create(string path) => new FileInfo(path);
}

internal static class StreamSeeker
{
    public static long Seek(Stream stream, long offset, SeekOrigin origin) => stream.Seek(offset, origin);
}

internal static class GetStreamLength
{
    public static long GetLength(Stream stream) => stream.Length;
}

/// <summary>
/// Encrypts data with a key derived from the password (AES).
/// </summary>
internal static class DataTransformerB
{

    public static byte[] Transform(byte[] data, string password)
    {
        using (Aes aes = PasswordCipher.Create(password, Encoding.UTF8))
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
            // With the default PKCS7 padding, 10 input bytes become 16 and 16 become 32.
            return encryptor.TransformFinalBlock(data, 0, data.Length);
        }
    }
}

/// <summary>
/// Decrypts what DataTransformerB encrypted with the same password.
/// </summary>
internal static class DataTransformer
{

    public static byte[] Transform(byte[] data, string password)
    {
        using (Aes aes = PasswordCipher.Create(password, Encoding.UTF8))
        using (ICryptoTransform decryptor = aes.CreateDecryptor())
        {
            // A wrong pass phrase either throws CryptographicException on the padding or returns
            // wrong bytes.
            return decryptor.TransformFinalBlock(data, 0, data.Length);
        }
    }
}

/// <summary>
/// AES under a pass phrase: the key is the SHA-256 of the phrase, the IV the MD5 of it.
/// </summary>
internal static class PasswordCipher
{
    public static Aes Create(string password, Encoding encoding)
    {
        // A null pass phrase is taken as empty, so null and "" give the same key and IV.
        byte[] secret = encoding.GetBytes(password ?? string.Empty);
        Aes aes = Aes.Create();
        using (SHA256 sha = SHA256.Create())
            aes.Key = sha.ComputeHash(secret);
        using (MD5 md5 = MD5.Create())
            aes.IV = md5.ComputeHash(secret);
        return aes;
    }
}

#endregion

#region ChunkReader

internal static class SegmentState
{
    /// <summary>
    /// A null segment also counts as empty.
    /// </summary>
    public static bool IsEmpty(Segment segment) => segment == null || segment.Data.Length == 0;
}

internal static class SegmentMeasure
{
    public static int GetLength(Segment segment) => segment.Data.Length;
}

internal static class SegmentData
{
    public static char[] GetData(Segment segment) => segment.Data;
}

internal static class SegmentFactory
{
    public static Segment Create(int capacity) => new Segment(capacity);
}

/// <summary>
/// A segment handed back is cleared, so its text does not outlive the reader.
/// </summary>
internal static class SegmentPool
{
    /// <summary>
    /// Zeroes every char of the segment, not just its used length.
    /// </summary>
    public static void Clear(Segment segment) => Array.Clear(segment.Data, 0, segment.Data.Length);
}

internal static class EmptySegmentSource
{
    public static Segment CreateEmpty() => new Segment(0);
}

internal static class TextSlicer
{
    /// <summary>
    /// A length greater than data.Length throws ArgumentOutOfRangeException.
    /// </summary>
    public static string Slice(char[] data, int length) => new string(data, 0, length);
}

internal static class LineScanner
{
    public static string ReadText(ChunkReader reader, int length) => reader.ReadText(length);
}

internal static class CharSearch
{
    /// <summary>
    /// Returns -1 when the char is absent. A startIndex past the end of the text throws.
    /// </summary>
    public static int IndexOf(string text, char value, int startIndex) => text.IndexOf(value, startIndex);
}

internal static class CharFinder
{
    public static int IndexOf(string text, char value) => text.IndexOf(value);
}

#endregion

#region Registry

internal static class RegistryKeyOpener
{
    public static RegistryKey OpenKey(RegistryKey root, string keyPath) => root.OpenSubKey(keyPath);

    public static RegistryKey Open(RegistryKey root, string keyPath) => root.OpenSubKey(keyPath);
}

internal static class RegistryValueReader
{
    /// <summary>
    /// Empty when the key or the value is missing, or the value is not a string.
    /// </summary>
    public static string ReadValue(RegistryKey root, string keyPath, string valueName)
    {
        // When OpenSubKey returns null, the using statement and the null-conditional read below
        // both cope, and the result is empty.
        using (RegistryKey key = root.OpenSubKey(keyPath))
        {
            // A value that is not a string, such as a DWORD, gives an empty string too.
            return key?.GetValue(valueName) as string ?? string.Empty;
        }
    }

    /// <summary>
    /// A value of an open key, null when it is missing.
    /// </summary>
    public static object Read(RegistryKey key, string valueName) => key.GetValue(valueName);
}

internal static class RegistryValueDeleter
{
    /// <summary>
    /// Returns true when the value was there and is deleted.
    /// </summary>
    public static bool DeleteValue(RegistryKey root, string keyPath, string subKeyName, string valueName)
    {
        // An empty subKeyName addresses keyPath itself.
        string path = StringChecker.IsNullOrEmpty(subKeyName) ? keyPath : StringMerger.CombinePath(keyPath, subKeyName);
        // The key is opened writable because a value is deleted from it.
        using (RegistryKey key = root.OpenSubKey(path, true))
        {
            // Returning false here distinguishes "nothing was there" from a deletion.
            if (key == null || key.GetValue(valueName) == null)
                return false;
            // false suppresses the exception on a missing value, which the check above has already
            // ruled out.
            key.DeleteValue(valueName, false);
            return true;
        }
    }
}

internal static class RegistryKeyDeleter
{
    /// <summary>
    /// false means no exception is thrown when the key does not exist.
    /// </summary>
    public static void DeleteKey(RegistryKey root, string keyPath) => root.DeleteSubKeyTree(keyPath, false);
}

#endregion

#region IsolatedStoreHelper

internal static class ArrayCounter
{
    public static int GetLength(Array items, int dimension) => items.GetLength(dimension);
}

#endregion

#region QlmLicense key stores

/// <summary>
/// Writes the keys as the default value of the key that RegistryLicenseStore.GetStoredLicenseKey
/// reads, in each hive that StoreKeysOptions selects. With write32bitRegistryEntries on a 64-bit
/// system they are also written into the 32-bit view through the native writer. A result starts
/// true and only a failed write clears it; true when at least one hive was written.
/// </summary>
internal static class RegistryKeyStore
{
    public static bool WriteRegistryKeys(string CLSID, string keys, QlmLicenseLib.EStoreKeysOptions StoreKeysOptions, bool write32bitRegistryEntries, string CustLicName, ref bool userLevelResult, ref bool machineLevelResult, ref string errorMessage)
    {
        string CLSIDPath;
        if (StringChecker.IsNullOrEmpty(CustLicName))
            CLSIDPath = StringMerger.CombinePath(StringTable.Get(24823), CLSID);
        else
            CLSIDPath = StringMerger.CombinePath(CustLicName, CLSID);
        // Both hives receive the same path.
        CLSIDPath = StringMerger.CombinePath(CLSIDPath, StringTable.Get(24725));

        // When StoreKeysOptions selects neither hive, both results stay true and the method
        // returns true without writing anything.
        userLevelResult = true;
        machineLevelResult = true;
        // Each flag is tested on its own. With both set, the user hive is written first, then the
        // machine hive, and errorMessage collects the errors of both.
        if ((StoreKeysOptions & QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUser) == QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUser)
            userLevelResult = WriteKeys(Registry.CurrentUser, RegistryRoots.CurrentUserKey, CLSIDPath, keys, write32bitRegistryEntries, ref errorMessage);
        if ((StoreKeysOptions & QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerMachine) == QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerMachine)
            machineLevelResult = WriteKeys(Registry.LocalMachine, RegistryRoots.LocalMachineKey, CLSIDPath, keys, write32bitRegistryEntries, ref errorMessage);
        return userLevelResult || machineLevelResult;
    }

    private static bool WriteKeys(RegistryKey hive, nuint root, string CLSIDPath, string keys, bool write32bitRegistryEntries, ref string errorMessage)
    {
        try
        {
            // CreateSubKey opens the key if it exists, and SetValue then replaces its default
            // value.
            using (RegistryKey key = hive.CreateSubKey(CLSIDPath))
                key.SetValue(string.Empty, keys);
        }
        catch (Exception ex)
        {
            errorMessage = StringAppender.Append(errorMessage, ExceptionMessageFormatter.GetMessage(ex));
            LicenseStoreLog.Write(ExceptionMessageFormatter.GetMessage(ex), CLSIDPath, string.Empty, 270);
            return false;
        }

        // The 32-bit copy is attempted only after the main write has succeeded. Its failure is
        // logged and appended, but the method still returns true.
        if (write32bitRegistryEntries && PlatformInfo.Is64BitOperatingSystem())
        {
            try
            {
                // A false return is logged as 275 and an exception as 276.
                if (!RegistryNative.WriteStringValue(root, CLSIDPath, RegOp.Wow6432Key, string.Empty, keys))
                    LicenseStoreLog.Write(StringTable.Get(28045), CLSIDPath, string.Empty, 275);
            }
            catch (Exception ex)
            {
                errorMessage = StringAppender.Append(errorMessage, ExceptionMessageFormatter.GetMessage(ex));
                LicenseStoreLog.Write(ExceptionMessageFormatter.GetMessage(ex), CLSIDPath, string.Empty, 276);
            }
        }
        return true;
    }
}

/// <summary>
/// Level of an audit entry.
/// </summary>
internal enum EventType
{
    Error = 1,
    Information = 4,
    Debug = 5,
}

/// <summary>
/// Writes an audit entry to the event log; the message is built only when it is written.
/// </summary>
internal static class Audit
{
    public static void Log(Func<string> message, EventType type = EventType.Information)
    {
        // The delegate is invoked on every call, and the enum value is passed as the level number.
        EventLogger.Log((int)type, 0, nameof(Audit), message());
    }
}

#endregion

#region FileAccessHelper

internal static class FolderNameHelper
{
    public static string ReplaceInvalidChars(string name, char replacement)
    {
        // Path separators and other characters invalid in a file name are all replaced. With '_',
        // "a:b/c" becomes "a_b_c".
        foreach (char invalid in Path.GetInvalidFileNameChars())
            name = name.Replace(invalid, replacement);
        return name;
    }
}

#endregion
