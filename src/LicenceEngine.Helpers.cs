using System.Numerics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

// Helpers of the licence engine's key decoder (LicenseInfo3), its curve and signature maths
// (CipherSettings, CryptoEngine, CipherState, ModArithmetic, IntegerCodec) and the licence object.
// Each is one call under the name its callers use; a holder that takes the calling object stands
// for that object's own method of the same shape.

/// <summary>
/// The big-integer and byte helpers CryptoEngine calls, joined to IntegerCodec and ModArithmetic:
/// a positive integer travels as unsigned big-endian bytes (fixed length) or as a DER INTEGER.
/// </summary>
internal static partial class Arithmetic
{
    public static BigInteger ToPositiveInteger(byte[] bytes) => IntegerCodec.FromUnsignedBytes(bytes);

    public static BigInteger ParsePositiveInteger(byte[] bytes) => IntegerCodec.DecodeInteger(bytes);

    public static byte[] ToPositiveByteArray(this BigInteger value) => IntegerCodec.EncodeInteger(value);

    public static byte[] ToPositiveByteArray(this BigInteger value, int length) => IntegerCodec.ToFixedLengthBytes(value, length);

    public static BigInteger ModInverse(this BigInteger value, BigInteger modulus) => ModArithmetic.ModInverse(value, modulus);
}

// ---- big integers (IntegerCodec, ModArithmetic, CipherSettings) ----
internal static partial class BigIntegerByteConverter { public static byte[] ToByteArray(ref BigInteger value) => value.ToByteArray(); }
internal static partial class IntegerRangeErrorFactory { public static Exception Create(string message) => new ArgumentOutOfRangeException("value", message); }
internal static partial class BigIntegerEqualityCheck { public static bool IsEqual(BigInteger value, long other) => value == other; }
internal static partial class BigIntegerInequalityCheck { public static bool IsNotEqual(BigInteger value, long other) => value != other; }
internal static partial class BigIntegerZeroProvider { public static BigInteger GetZero() => BigInteger.Zero; }
internal static partial class BigIntegerSignReader { public static int GetSign(ref BigInteger value) => value.Sign; }
internal static partial class BigIntegerAdder { public static BigInteger Add(BigInteger left, BigInteger right) => left + right; }
internal static partial class BigIntegerSubtractor { public static BigInteger Subtract(BigInteger left, BigInteger right) => left - right; }
internal static partial class BigIntegerRemainderCalculator { public static BigInteger Remainder(BigInteger value, BigInteger modulus) => BigInteger.Remainder(value, modulus); }
internal static partial class Int32BigIntegerFactory { public static BigInteger Create(int value) => new BigInteger(value); }
internal static partial class Int64BigIntegerFactory { public static BigInteger Create(long value) => new BigInteger(value); }
internal static partial class ModArithmeticReducer { public static BigInteger ModReduce(BigInteger value, BigInteger modulus) => ModArithmetic.ModReduce(value, modulus); }
internal static partial class BigIntegerAtMostCheck { public static bool IsLessThanOrEqual(BigInteger value, long other) => value <= other; }
internal static partial class BigIntegerBelowCheck { public static bool IsLessThan(BigInteger value, long other) => value < other; }
internal static partial class BigIntegerModPowCalculator { public static BigInteger ModPow(BigInteger value, BigInteger exponent, BigInteger modulus) => BigInteger.ModPow(value, exponent, modulus); }
internal static partial class ModArithmeticPowCalculator { public static BigInteger ModPow(BigInteger value, BigInteger exponent, BigInteger modulus) => ModArithmetic.ModPow(value, exponent, modulus); }
internal static partial class BigIntegerParser { public static BigInteger Parse(string text) => BigInteger.Parse(text); }
internal static partial class IntegerFormatErrorFactory { public static Exception Create(string message) => new FormatException(message); }
internal static partial class ArgumentErrorFactory { public static Exception Create(string name, object value, string message) => new ArgumentOutOfRangeException(name, value, message); }
internal static partial class ArgumentNullThrower { public static Exception Create(string name) => new ArgumentNullException(name); }

// ---- CipherSettings: the curve engine, keys and signatures ----
internal static partial class KeyBytesClearer { public static void Clear(byte[] bytes, int index, int length) => Array.Clear(bytes, index, length); }
internal static partial class CipherKeyErrorFactory { public static Exception Create(string message, Exception inner) => new ArgumentException(message, inner); }
internal static partial class CipherStateFactory { public static CipherState Create(BigInteger modulus, BigInteger a, BigInteger b) => new CipherState(modulus, a, b); }
internal static partial class CryptoEngineFactory { public static CryptoEngine Create(CipherState curve, BigInteger order, CipherPair generator, int keySize) => new CryptoEngine(curve, order, generator, keySize); }
internal static partial class KeySizeListChecker { public static bool Contains(ReadOnlyCollection<int> sizes, int size) => sizes.Contains(size); }
internal static partial class SmallCurveEngineFactory { public static CryptoEngine CreateSmallEngine() => CipherSettings.CreateSmallEngine(); }
internal static partial class MediumCurveEngineFactory { public static CryptoEngine CreateMediumEngine() => CipherSettings.CreateMediumEngine(); }
internal static partial class LargeCurveEngineFactory { public static CryptoEngine CreateLargeEngine() => CipherSettings.CreateLargeEngine(); }
internal static partial class CipherSettingsCoreReader { public static CryptoEngine GetCore(CipherSettings settings) => settings.Core; }
internal static partial class CryptoEngineKeyGenerator { public static void GenerateKeys(CryptoEngine engine, ref byte[] privateKey, ref byte[] publicKey) => engine.GenerateKeys(out privateKey, out publicKey); }
internal static partial class CipherKeyTrimmer { public static string Trim(CipherSettings settings, string key) => key.Trim(); }
internal static partial class CryptoEngineCiphertextValidator { public static void ValidateCiphertext(CryptoEngine engine, byte[] privateKey) => engine.ValidateCiphertext(privateKey); }
internal static partial class CryptoEnginePairValidator { public static void ValidatePairBytes(CryptoEngine engine, byte[] publicKey) => engine.ValidatePairBytes(publicKey); }
internal static partial class CryptoEngineEncryptor { public static byte[] Encrypt(CryptoEngine engine, byte[] data, byte[] privateKey) => engine.Encrypt(data, privateKey); }
internal static partial class Base32SignatureEncoder { public static string EncodeBase32(byte[] bytes) => Base32Encoding.EncodeBase32(bytes); }
internal static partial class Base32PublicKeyDecoder { public static byte[] DecodeBase32(string publicKey) => Base32Encoding.DecodeBase32(publicKey); }
internal static partial class CryptoEngineSignatureVerifier { public static bool VerifySignature(CryptoEngine engine, byte[] publicKey, byte[] data, byte[] signature) => engine.VerifySignature(signature, data, publicKey); }
internal static partial class KeySizeListFactory { public static List<int> Create() => new List<int>(); }
internal static partial class KeySizeListAppender { public static void Add(List<int> list, int value) => list.Add(value); }
internal static partial class KeySizeListReadOnlyWrapper { public static ReadOnlyCollection<int> AsReadOnly(List<int> list) => list.AsReadOnly(); }
/// <summary>Key and signature text is Base32 (10 signature bytes make the key's 16 characters).</summary>
internal static partial class Base32KeyTextDecoder { public static byte[] DecodeBase32(string text) => Base32Encoding.DecodeBase32(text); }
internal static partial class Base32TextEncoder { public static string EncodeBase32(byte[] bytes) => Base32Encoding.EncodeBase32(bytes); }
internal static partial class TextByteEncoder { public static byte[] GetBytes(Encoding encoding, string text) => encoding.GetBytes(text); }
internal static partial class Utf8EncodingProvider { public static Encoding GetUtf8() => Encoding.UTF8; }
internal static partial class DefaultEncodingProvider { public static Encoding GetDefault() => Encoding.Default; }

// ---- LicenseInfo3: the key decoder and its licence engine ----
internal static partial class LicenceManagerTracer { public static void Trace(IsLicenseNet.LicenceManager manager, string message) => manager.Trace(message); }
internal static partial class PublicKeyReader { public static string GetPublicKey(IsLicenseNet.LicenceManager manager) => manager.PublicKey; }
internal static partial class PrivateKeyReader { public static string GetPrivateKey(IsLicenseNet.LicenceManager manager) => manager.PrivateKey; }
internal static partial class LicenceFeatureReader { public static int GetFeatures(IsLicenseNet.LicenceManager manager, int featureSet) => manager.GetFeatures(featureSet); }
internal static partial class LicenceFeatureWriter { public static void SetFeature(IsLicenseNet.LicenceManager manager, long featureSet, int value) => manager.SetFeature(featureSet, value); }
internal static partial class LicenceStatusMasker { public static int GetStatusCode(IsLicenseNet.LicenceManager manager, int code) => manager.Status & code; }
internal static partial class Status { public static int GetStatus(IsLicenseNet.LicenceManager manager) => manager.Status; }
internal static partial class BitFlagChecker { public static bool HasAnyFlag(int status, int flag) => (status & flag) != 0; }
internal static partial class LicenseInfoUserCountReader { public static int GetUserCount(LicenseInfo3 info) => info.UserCount; }
internal static partial class LicenseInfoProductCodeReader { public static int GetProductCode(LicenseInfo3 info) => info.ProductCode; }
internal static partial class LicenseInfoMajorVersionReader { public static int GetMajorVersion(LicenseInfo3 info) => info.MajorVersion; }
internal static partial class LicenseInfoPerpetualChecker { public static bool IsPerpetual(LicenseInfo3 info) => info.IsPerpetual; }
internal static partial class LicenseInfoTrialDaysReader { public static int GetTrialDays(LicenseInfo3 info) => info.TrialDays; }
internal static partial class LicenseInfoExpiryDateReader { public static DateTime GetExpiryDate(LicenseInfo3 info) => info.ExpiryDate; }
internal static partial class DateTimeYearGetter { public static int GetYear(ref DateTime date) => date.Year; }
internal static partial class LicenseInfoExpiryDayReader { public static int GetExpiryDay(LicenseInfo3 info) => info.ExpiryDate.Day; }
internal static partial class LicenseInfoExpiryMonthReader { public static int GetExpiryMonth(LicenseInfo3 info) => info.ExpiryDate.Month; }
internal static partial class LicenseInfoExpiryYearReader { public static int GetExpiryYear(LicenseInfo3 info) => info.ExpiryDate.Year; }
internal static partial class DateTimeMonthGetter { public static int GetMonth(ref DateTime date) => date.Month; }
internal static partial class DateTimeDayGetter { public static int GetDay(ref DateTime date) => date.Day; }
internal static partial class LicenseInfoKeyReader { public static string GetLicenseKey(LicenseInfo3 info) => info.LicenseKey; }
internal static partial class LicenseInfoTypeReader { public static IsLicenseNet.ELicenseType GetLicenseType(LicenseInfo3 info) => info.LicenseType; }
internal static partial class LicenseKeyUppercaser { public static string ToUpperInvariant(string key) => key.ToUpperInvariant(); }
internal static partial class CipherDataSigner { public static string SignData(CipherSettings cipher, string data, string privateKey) => cipher.SignData(data, privateKey); }
internal static partial class CipherSignatureVerifier { public static bool VerifySignature(CipherSettings cipher, string signature, string data, string publicKey) => cipher.VerifySignature(publicKey, data, signature); }
internal static partial class UInt32BaseParser { public static uint ToUInt32(string text, int fromBase) => Convert.ToUInt32(text, fromBase); }
internal static partial class LicenseInfoPrefixUpdater { public static void UpdatePrefix(LicenseInfo3 info) => info.UpdatePrefix(); }
internal static partial class LicenseInfoKeyDecoder { public static bool Decode(LicenseInfo3 info, string key, string computerKey, string prefix, IsLicenseNet.ELicenseType type) => info.Decode(key, computerKey, prefix, type); }
internal static partial class LicenseInfoTypeParser { public static void ParseLicenseType(string key, ref IsLicenseNet.ELicenseType type, ref bool evaluation) => LicenseInfo3.ParseLicenseType(key, ref type, ref evaluation); }
internal static partial class LicenseInfoEvaluationSetter { public static void SetEvaluation(LicenseInfo3 info, bool evaluation) => info.SetEvaluation(evaluation); }
internal static partial class LicenseInfoHeaderBuilder { public static string BuildHeader(LicenseInfo3 info) => info.BuildHeader(); }
internal static partial class LicenseInfoHeaderSigner { public static string SignHeader(LicenseInfo3 info, string header) => info.SignHeader(header); }
internal static partial class LicenseInfoInitializer
{
    public static void Initialize(LicenseInfo3 info, string machineId, int userCount, int productCode, int majorVersion, int[] features, string customerName, DateTime expiryDate, int trialDays, int graceDays, IsLicenseNet.ELicenseType licenseType, string licenseKey)
        => info.Initialize(machineId, userCount, productCode, majorVersion, features, customerName, expiryDate, trialDays, graceDays, licenseType, licenseKey);
}
internal static partial class LicenseInfoNumberFormatter { public static string FormatNumber(LicenseInfo3 info, int value, string format) => info.FormatNumber(value, format); }
internal static partial class LicenseInfoZeroSubstituter { public static string SubstituteZeros(LicenseInfo3 info, string text) => info.SubstituteZeros(text); }
internal static partial class LicenseInfoZeroRestorer { public static string RestoreZeros(LicenseInfo3 info, string text) => info.RestoreZeros(text); }
internal static partial class LicenseInfoFieldReader { public static string ReadField(LicenseInfo3 info, string text, int length, ref int position) => info.ReadField(text, length, ref position); }
internal static partial class LicenseInfoHexBlockConverter { public static string ConvertHexBlocks(LicenseInfo3 info, string text, int blockCount, int width) => info.ConvertHexBlocks(text, blockCount, width); }
internal static partial class CharTextConverter { public static string ToString(ref char c) => c.ToString(); }
internal static partial class StringBuilderCharSetter { public static void SetChar(StringBuilder builder, int index, char c) => builder[index] = c; }
internal static partial class StringBuilderTextInserter { public static StringBuilder Insert(StringBuilder builder, int index, string text) => builder.Insert(index, text); }
internal static partial class StringBuilderCharInserter { public static StringBuilder Insert(StringBuilder builder, int index, char c) => builder.Insert(index, c); }
internal static partial class KeyListFactory { public static ArrayList Create() => new ArrayList(); }
internal static partial class KeyListAppender { public static int Add(ArrayList list, object value) => list.Add(value); }
internal static partial class DateTimeTicksGetter { public static long GetTicks(ref DateTime date) => date.Ticks; }
internal static partial class UInt64TextParser { public static ulong Parse(string text) => ulong.Parse(text); }
internal static partial class EncodedBlockUppercaser { public static string ToUpperInvariant(string text) => text.ToUpperInvariant(); }
internal static partial class Int32TextFormatter { public static string ToString(ref int value, string format) => value.ToString(format); }
internal static partial class SeededStringBuilderFactory { public static StringBuilder Create(string text) => new StringBuilder(text); }
internal static partial class Int64BaseParser { public static long ToInt64(string text, int fromBase) => Convert.ToInt64(text, fromBase); }

// ---- text helpers ----
/// <summary>Substring that stops at the end of the text: past the end it gives an empty string.</summary>
internal static partial class ContentTruncator
{
    public static string SafeSubstring(string text, int start, int length)
    {
        if (start >= text.Length)
            return string.Empty;
        return text.Substring(start, Math.Min(length, text.Length - start));
    }
}
internal static partial class SubstringHelper { public static string Substring(string text, int start, int length) => text.Substring(start, length); }
internal static partial class StringReplacer
{
    public static string Replace(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue);
}
internal static partial class StringConverter
{

    public static string ConvertToString(object value) => value.ToString();

    public static string Convert(object value) => value.ToString();

    public static string FromObject(object value) => value.ToString();
}
internal static partial class StringBuilderFactory { public static StringBuilder Create() => new StringBuilder(); }
internal static partial class CapacityStringBuilderFactory { public static StringBuilder Create(int capacity) => new StringBuilder(capacity); }
internal static partial class Appender { public static StringBuilder Append(StringBuilder builder, string text) => builder.Append(text); }
internal static partial class StringBuilderWriter { public static StringBuilder Append(StringBuilder builder, char c) => builder.Append(c); }
/// <summary>A number that does not parse reads as -1.</summary>
internal static partial class CharParser { public static int ParseOrMinusOne(string text) => int.TryParse(text, out int value) ? value : -1; }
internal static partial class FormatHelper
{
    public static string Format(string format, params object[] args) => string.Format(format, args);
    public static string Format(string text) => text;
}
internal static partial class DateComparer
{
    public static bool Differs(DateTime left, DateTime right) => left != right;
    public static bool AreEqual(DateTime left, DateTime right) => left == right;
}
internal static partial class Clock { public static DateTime Now() => DateTime.Now; }
/// <summary>The computer-name key type is bound to the machine name.</summary>
internal static partial class ComputerIdProvider2 {  }

// ---- licence object (QlmLicense) ----
internal static partial class ExceptionLogger { public static void LogException(string message) => QlmLicenseLib.QlmLicense.LogEvent(1, 0, "QlmLicenseLib", message); }
internal static partial class EntryAssemblyProvider { public static System.Reflection.Assembly GetEntryAssembly() => System.Reflection.Assembly.GetEntryAssembly(); }
internal static partial class AssemblyInfoProvider { public static System.Reflection.AssemblyName GetName(System.Reflection.Assembly assembly) => assembly.GetName(); }
internal static partial class AssemblyIdentityBuilder { public static Version GetVersion(System.Reflection.AssemblyName name) => name.Version; }
