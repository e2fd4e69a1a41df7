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
    public static BigNumber ToPositiveInteger(byte[] bytes) => IntegerCodec.FromUnsignedBytes(bytes);

    public static BigNumber ParsePositiveInteger(byte[] bytes) => IntegerCodec.DecodeInteger(bytes);

    public static byte[] ToPositiveByteArray(this BigNumber value) => IntegerCodec.EncodeInteger(value);

    public static byte[] ToPositiveByteArray(this BigNumber value, int length) => IntegerCodec.ToFixedLengthBytes(value, length);

    public static BigNumber ModInverse(this BigNumber value, BigNumber modulus) => ModArithmetic.ModInverse(value, modulus);
}

// ---- big integers (IntegerCodec, ModArithmetic, CipherSettings) ----
internal static partial class SharedInstanceHolder008 { public static byte[] abzs(ref BigNumber value) => value.ToByteArray(); }
internal static partial class SharedInstanceHolder009 { public static Exception abzu(string message) => new ArgumentOutOfRangeException("value", message); }
internal static partial class SharedInstanceHolder010 { public static bool abzw(BigNumber value, long other) => value == other; }
internal static partial class SharedInstanceHolder012 { public static bool acaa(BigNumber value, long other) => value != other; }
internal static partial class SharedInstanceHolder014 { public static BigNumber acae() => BigNumber.Zero; }
internal static partial class SharedInstanceHolder015 { public static int acag(ref BigNumber value) => value.Sign; }
internal static partial class SharedInstanceHolder034 { public static BigNumber acbs(BigNumber left, BigNumber right) => left + right; }
internal static partial class SharedInstanceHolder035 { public static BigNumber acbu(BigNumber left, BigNumber right) => left - right; }
internal static partial class SharedInstanceHolder038 { public static BigNumber acca(BigNumber value, BigNumber modulus) => BigNumber.Remainder(value, modulus); }
internal static partial class SharedInstanceHolder039 { public static BigNumber accc(int value) => new BigNumber(value); }
internal static partial class SharedInstanceHolder042 { public static BigNumber acci(long value) => new BigNumber(value); }
internal static partial class SharedInstanceHolder180 { public static BigNumber acmy(BigNumber value, BigNumber modulus) => ModArithmetic.ModReduce(value, modulus); }
internal static partial class SharedInstanceHolder194 { public static bool acoa(BigNumber value, long other) => value <= other; }
internal static partial class SharedInstanceHolder225 { public static bool acqk(BigNumber value, long other) => value < other; }
internal static partial class SharedInstanceHolder229 { public static BigNumber acqs(BigNumber value, BigNumber exponent, BigNumber modulus) => BigNumber.ModPow(value, exponent, modulus); }
internal static partial class SharedInstanceHolder230 { public static BigNumber acqu(BigNumber value, BigNumber exponent, BigNumber modulus) => ModArithmetic.ModPow(value, exponent, modulus); }
internal static partial class SharedInstanceHolder233 { public static BigNumber acra(string text) => BigNumber.Parse(text); }
internal static partial class SingletonHolder5493 { public static Exception abye(string message) => new FormatException(message); }
internal static partial class ArgumentErrorFactory { public static Exception rsv(string name, object value, string message) => new ArgumentOutOfRangeException(name, value, message); }
internal static partial class ArgumentNullThrower { public static Exception rtp(string name) => new ArgumentNullException(name); }

// ---- CipherSettings: the curve engine, keys and signatures ----
internal static partial class SharedInstanceHolder145 { public static void ackg(byte[] bytes, int index, int length) => Array.Clear(bytes, index, length); }
internal static partial class SharedInstanceHolder218 { public static Exception acpw(string message, Exception inner) => new ArgumentException(message, inner); }
internal static partial class SharedInstanceHolder231 { public static CipherState acqw(BigNumber modulus, BigNumber a, BigNumber b) => new CipherState(modulus, a, b); }
internal static partial class SharedInstanceHolder232 { public static CryptoEngine acqy(CipherState curve, BigNumber order, CipherPair generator, int keySize) => new CryptoEngine(curve, order, generator, keySize); }
internal static partial class SharedInstanceHolder234 { public static bool acrc(ReadOnlyCollection<int> sizes, int size) => sizes.Contains(size); }
internal static partial class SharedInstanceHolder235 { public static CryptoEngine acre() => CipherSettings.CreateSmallEngine(); }
internal static partial class SharedInstanceHolder236 { public static CryptoEngine acrg() => CipherSettings.CreateMediumEngine(); }
internal static partial class SharedInstanceHolder237 { public static CryptoEngine acri() => CipherSettings.CreateLargeEngine(); }
internal static partial class SharedInstanceHolder238 { public static CryptoEngine acrk(CipherSettings settings) => settings.Core; }
internal static partial class SharedInstanceHolder239 { public static void acrm(CryptoEngine engine, ref byte[] privateKey, ref byte[] publicKey) => engine.GenerateKeys(out privateKey, out publicKey); }
internal static partial class SharedInstanceHolder242 { public static string acrs(CipherSettings settings, string key) => key.Trim(); }
internal static partial class SharedInstanceHolder243 { public static void acru(CryptoEngine engine, byte[] privateKey) => engine.ValidateCiphertext(privateKey); }
internal static partial class SharedInstanceHolder244 { public static void acrw(CryptoEngine engine, byte[] publicKey) => engine.ValidatePairBytes(publicKey); }
internal static partial class SharedInstanceHolder245 { public static byte[] acry(CryptoEngine engine, byte[] data, byte[] privateKey) => engine.Encrypt(data, privateKey); }
internal static partial class SharedInstanceHolder246 { public static string acsa(byte[] bytes) => Base32Encoding.EncodeBase32(bytes); }
internal static partial class SharedInstanceHolder247 { public static byte[] acsc(string publicKey) => Base32Encoding.DecodeBase32(publicKey); }
internal static partial class SharedInstanceHolder248 { public static bool acse(CryptoEngine engine, byte[] publicKey, byte[] data, byte[] signature) => engine.VerifySignature(signature, data, publicKey); }
internal static partial class SharedInstanceHolder249 { public static List<int> acsg() => new List<int>(); }
internal static partial class SharedInstanceHolder250 { public static void acsi(List<int> list, int value) => list.Add(value); }
internal static partial class SharedInstanceHolder251 { public static ReadOnlyCollection<int> acsk(List<int> list) => list.AsReadOnly(); }
/// <summary>Key and signature text is Base32 (10 signature bytes make the key's 16 characters).</summary>
internal static partial class bui { public static byte[] skc(string text) => Base32Encoding.DecodeBase32(text); }
internal static partial class Decoder { public static string sjm(byte[] bytes) => Base32Encoding.EncodeBase32(bytes); }
internal static partial class Encoder { public static byte[] sje(Encoding encoding, string text) => encoding.GetBytes(text); }
internal static partial class bvl { public static Encoding smi() => Encoding.UTF8; }
internal static partial class DefaultEncodingProvider { public static Encoding skm() => Encoding.Default; }

// ---- LicenseInfo3: the key decoder and its licence engine ----
internal static partial class SharedInstanceHolder257 { public static void acsw(IsLicenseNet.LicenceManager manager, string message) => manager.Trace(message); }
internal static partial class PublicKeyReader { public static string yvr(IsLicenseNet.LicenceManager manager) => manager.PublicKey; }
internal static partial class PrivateKeyReader { public static string yvn(IsLicenseNet.LicenceManager manager) => manager.PrivateKey; }
internal static partial class SharedInstanceHolder272 { public static int acua(IsLicenseNet.LicenceManager manager, int featureSet) => manager.GetFeatures(featureSet); }
internal static partial class SharedInstanceHolder289 { public static void acvi(IsLicenseNet.LicenceManager manager, long featureSet, int value) => manager.SetFeature(featureSet, value); }
internal static partial class SingletonHolder226 { public static int vxu(IsLicenseNet.LicenceManager manager, int code) => manager.Status & code; }
internal static partial class Status { public static int zog(IsLicenseNet.LicenceManager manager) => manager.Status; }
internal static partial class SingletonHolder042 { public static bool vjq(int status, int flag) => (status & flag) != 0; }
internal static partial class SharedInstanceHolder265 { public static int actm(LicenseInfo3 info) => info.UserCount; }
internal static partial class SharedInstanceHolder267 { public static int actq(LicenseInfo3 info) => info.ProductCode; }
internal static partial class SharedInstanceHolder268 { public static int acts(LicenseInfo3 info) => info.MajorVersion; }
internal static partial class SharedInstanceHolder270 { public static bool actw(LicenseInfo3 info) => info.IsPerpetual; }
internal static partial class SharedInstanceHolder271 { public static int acty(LicenseInfo3 info) => info.TrialDays; }
internal static partial class SharedInstanceHolder273 { public static DateTime acuc(LicenseInfo3 info) => info.ExpiryDate; }
internal static partial class SharedInstanceHolder274 { public static int acue(ref DateTime date) => date.Year; }
internal static partial class SharedInstanceHolder275 { public static int acug(LicenseInfo3 info) => info.ExpiryDate.Day; }
internal static partial class SharedInstanceHolder276 { public static int acui(LicenseInfo3 info) => info.ExpiryDate.Month; }
internal static partial class SharedInstanceHolder277 { public static int acuk(LicenseInfo3 info) => info.ExpiryDate.Year; }
internal static partial class SharedInstanceHolder290 { public static int acvk(ref DateTime date) => date.Month; }
internal static partial class SharedInstanceHolder291 { public static int acvm(ref DateTime date) => date.Day; }
internal static partial class SharedInstanceHolder280 { public static string acuq(LicenseInfo3 info) => info.LicenseKey; }
internal static partial class SharedInstanceHolder281 { public static IsLicenseNet.ELicenseType acus(LicenseInfo3 info) => info.LicenseType; }
internal static partial class SharedInstanceHolder282 { public static string acuu(string key) => key.ToUpperInvariant(); }
internal static partial class SharedInstanceHolder283 { public static string acuw(CipherSettings cipher, string data, string privateKey) => cipher.SignData(data, privateKey); }
internal static partial class SharedInstanceHolder286 { public static bool acvc(CipherSettings cipher, string signature, string data, string publicKey) => cipher.VerifySignature(publicKey, data, signature); }
internal static partial class SharedInstanceHolder284 { public static uint acuy(string text, int fromBase) => Convert.ToUInt32(text, fromBase); }
internal static partial class SharedInstanceHolder293 { public static void acvq(LicenseInfo3 info) => info.UpdatePrefix(); }
internal static partial class SharedInstanceHolder294 { public static bool acvs(LicenseInfo3 info, string key, string computerKey, string prefix, IsLicenseNet.ELicenseType type) => info.Decode(key, computerKey, prefix, type); }
internal static partial class SharedInstanceHolder295 { public static void acvu(string key, ref IsLicenseNet.ELicenseType type, ref bool evaluation) => LicenseInfo3.ParseLicenseType(key, ref type, ref evaluation); }
internal static partial class SharedInstanceHolder296 { public static void acvw(LicenseInfo3 info, bool evaluation) => info.SetEvaluation(evaluation); }
internal static partial class SharedInstanceHolder297 { public static string acvy(LicenseInfo3 info) => info.BuildHeader(); }
internal static partial class SharedInstanceHolder298 { public static string acwa(LicenseInfo3 info, string header) => info.SignHeader(header); }
internal static partial class SharedInstanceHolder299
{
    public static void acwc(LicenseInfo3 info, string machineId, int userCount, int productCode, int majorVersion, int[] features, string customerName, DateTime expiryDate, int trialDays, int graceDays, IsLicenseNet.ELicenseType licenseType, string licenseKey)
        => info.Initialize(machineId, userCount, productCode, majorVersion, features, customerName, expiryDate, trialDays, graceDays, licenseType, licenseKey);
}
internal static partial class SharedInstanceHolder300 { public static string acwe(LicenseInfo3 info, int value, string format) => info.FormatNumber(value, format); }
internal static partial class SharedInstanceHolder301 { public static string acwg(LicenseInfo3 info, string text) => info.SubstituteZeros(text); }
internal static partial class SharedInstanceHolder302 { public static string acwi(LicenseInfo3 info, string text) => info.RestoreZeros(text); }
internal static partial class SharedInstanceHolder303 { public static string acwk(LicenseInfo3 info, string text, int length, ref int position) => info.ReadField(text, length, ref position); }
internal static partial class SharedInstanceHolder304 { public static string acwm(LicenseInfo3 info, string text, int blockCount, int width) => info.ConvertHexBlocks(text, blockCount, width); }
internal static partial class SharedInstanceHolder259 { public static string acta(ref char c) => c.ToString(); }
internal static partial class SharedInstanceHolder260 { public static void actc(StringBuilder builder, int index, char c) => builder[index] = c; }
internal static partial class SharedInstanceHolder278 { public static StringBuilder acum(StringBuilder builder, int index, string text) => builder.Insert(index, text); }
internal static partial class SharedInstanceHolder279 { public static StringBuilder acuo(StringBuilder builder, int index, char c) => builder.Insert(index, c); }
internal static partial class SingletonHolder1283 { public static ArrayList aaru() => new ArrayList(); }
internal static partial class SingletonHolder1293 { public static int aarw(ArrayList list, object value) => list.Add(value); }
internal static partial class SingletonHolder0533 { public static long aama(ref DateTime date) => date.Ticks; }
internal static partial class SingletonHolder1213 { public static ulong aarg(string text) => ulong.Parse(text); }
internal static partial class SingletonHolder1743 { public static string aavi(string text) => text.ToUpperInvariant(); }
internal static partial class SingletonHolder3083 { public static string abfq(ref int value, string format) => value.ToString(format); }
internal static partial class caw { public static StringBuilder sxf(string text) => new StringBuilder(text); }
internal static partial class cbj { public static long syf(string text, int fromBase) => Convert.ToInt64(text, fromBase); }

// ---- text helpers ----
/// <summary>Substring that stops at the end of the text: past the end it gives an empty string.</summary>
internal static partial class ContentTruncator
{
    public static string rap(string text, int start, int length)
    {
        if (start >= text.Length)
            return string.Empty;
        return text.Substring(start, Math.Min(length, text.Length - start));
    }
}
internal static partial class SubstringHelper { public static string ytx(string text, int start, int length) => text.Substring(start, length); }
internal static partial class StringReplacer
{
    public static string rlw(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue);
    public static string Replace(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue);
}
internal static partial class StringConverter
{
    public static string pjs(StringBuilder builder) => builder.ToString();

    public static string ConvertToString(object value) => value.ToString();

    public static string Convert(object value) => value.ToString();

    public static string FromObject(object value) => value.ToString();
}
internal static partial class StringBuilderFactory { public static StringBuilder rpn() => new StringBuilder(); }
internal static partial class IntMapper { public static StringBuilder rwp(int capacity) => new StringBuilder(capacity); }
internal static partial class Appender { public static StringBuilder rpp(StringBuilder builder, string text) => builder.Append(text); }
internal static partial class StringBuilderWriter { public static StringBuilder sxj(StringBuilder builder, char c) => builder.Append(c); }
/// <summary>A number that does not parse reads as -1.</summary>
internal static partial class CharParser { public static int sdn(string text) => int.TryParse(text, out int value) ? value : -1; }
internal static partial class FormatHelper
{
    public static string rko(string text) => text;
    public static string rko(string format, params object[] args) => string.Format(format, args);
    public static string Format(string text) => text;
}
internal static partial class DateComparer
{
    public static bool rim(DateTime left, DateTime right) => left != right;
    public static bool Differs(DateTime left, DateTime right) => left != right;
    public static bool AreEqual(DateTime left, DateTime right) => left == right;
}
internal static partial class Clock { public static DateTime skw() => DateTime.Now; }
/// <summary>The computer-name key type is bound to the machine name.</summary>
internal static partial class ComputerIdProvider2 { public static string rhc() => Environment.MachineName; }

// ---- licence object (QlmLicense) ----
internal static partial class ExceptionLogger { public static void LogException(string message) => QlmLicenseLib.QlmLicense.LogEvent(1, 0, "QlmLicenseLib", message); }
internal static partial class EntryAssemblyProvider { public static System.Reflection.Assembly GetEntryAssembly() => System.Reflection.Assembly.GetEntryAssembly(); }
internal static partial class AssemblyInfoProvider { public static System.Reflection.AssemblyName GetName(System.Reflection.Assembly assembly) => assembly.GetName(); }
internal static partial class AssemblyIdentityBuilder { public static Version GetVersion(System.Reflection.AssemblyName name) => name.Version; }
