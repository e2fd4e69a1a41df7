/// <summary>
/// Builds, signs and scrambles license keys, and verifies them again; the key's first character
/// encodes the license type and whether it is an evaluation. Generation flows from Store into
/// initialization and the prefix update. ReadStrings then repeatedly builds a header (prefix,
/// format version, flags, numeric fields, then optional grace, trial, feature and expiry fields)
/// and signs it. Signing appends a 16-character signature and permutes the first 25 characters
/// through scrambleOrder. VerifyActivation reads the type from the first character, undoes that
/// permutation and hands off to Decode, which checks the signature and reads the fields back in the
/// order BuildHeader wrote them. Zeros in optional fields become rotating letters and are restored
/// on reading, with nextLetter as shared state; keys, feature values and tracing go through
/// licenceManager.
/// </summary>
internal class LicenseInfo3 : LicenseInfo2 {
	private const int KeyLengthShort = 21;
	private const int KeyLengthLong = 26;
	/// <summary>
	/// The flags field starts at character 2, after the prefix character and the one version
	/// character; Decode reads it as 2 characters from this offset.
	/// </summary>
	private const int FlagsOffset = 2;
	/// <summary>
	/// Field lengths match what Decode adds to the data length per flag: expiry 5, grace 4, trial
	/// 3, and 2 characters for each of the four features, 8 in all.
	/// </summary>
	private const int ExpiryFieldLength = 5;
	private const int GraceFieldLength = 4;
	private const int ReservedLengthA = 6;
	private const int ReservedLengthB = 4;
	private const int ReservedLengthC = 4;
	private const int ReservedLengthD = 6;
	/// <summary>
	/// Decode rejects keys shorter than 17 characters, one more than the 16-character signature it
	/// takes from the end.
	/// </summary>
	private const int MinimumKeyLength = 17;
	private const int ReservedLengthE = 4;
	private const int ReservedLengthF = 4;
	private const int TrialFieldLength = 3;
	private const int ReservedLengthG = 13;
	private const int ReservedLengthH = 6;
	private const int SignatureLength = 16;
	private const int FlagsLength = 2;
	private const int FeatureFieldLength = 2;
	private const string Separator = "-";
	private const char SeparatorChar = '-';

	private const char ReservedChar = 'R';

	private const char PlaceholderChar = '\\';

	private const string Placeholder = "\\";

	private const char DigitOne = '1';

	private const char DigitTwo = '2';

	private const char DigitFive = '5';

	private const char DigitSix = '6';

	private const char DigitSeven = '7';

	private const char FillerChar = 'M';

	private const string VersionNine = "9";

	private const string VersionEight = "8";

	private const string VersionSeven = "7";

	/// <summary>
	/// BuildHeader writes this format version as the key's second character, and Decode converts
	/// and traces that character.
	/// </summary>
	private const int KeyFormatVersion = 8;

	private const int HexBase = 16;

	/// <summary>
	/// Flag bits as BuildHeader sets them and Decode tests them: 1 features, 2 grace days, 4 trial
	/// days, 8 expiry date; for example, grace plus expiry gives 10.
	/// </summary>
	private const int FlagFeatures = 1;

	private const int FlagGraceDays = 2;

	private const int FlagTrialDays = 4;

	private const int FlagExpiryDate = 8;

	private const int FlagReserved16 = 16;

	private const int FlagReserved32 = 32;

	private const int FlagReserved64 = 64;

	private const int FlagReserved128 = 128;

	private const int FeatureCount = 4;

	private const int OffsetZero = 0;

	private const int OffsetThree = 3;

	private const int OffsetSix = 6;

	/// <summary>
	/// Only this many leading characters of a signed key are permuted; characters after them keep
	/// their order.
	/// </summary>
	private const int ScrambledLength = 25;

	/// <summary>
	/// Signing and verification settings, created in the constructor with parameter 5 and shared by
	/// SignHeader and Decode.
	/// </summary>
	private CipherSettings cipher;

	/// <summary>
	/// Permutation over positions 0 to 24: SignHeader puts header[scrambleOrder[i]] at i, and
	/// VerifyActivation writes key[i] back to position scrambleOrder[i].
	/// </summary>
	private int[] scrambleOrder;

	private int[] checkOrder;

	/// <summary>
	/// Character code of the next letter SubstituteZeros writes in place of a '0'; it persists
	/// between calls, so the same header built twice can differ in its filler letters.
	/// </summary>
	private int nextLetter;

	private string machineId;

	private uint featureMask;

	private int userCount;

	private int productCode;

	private int majorVersion;

	private int[] features;

	/// <summary>
	/// DateTime.MinValue means no expiry; UpdatePrefix and the month, year and day properties treat
	/// any other value as a set date.
	/// </summary>
	private System.DateTime expiryDate;

	private int trialDays;

	/// <summary>
	/// Reset leaves this at 1, and BuildHeader only writes a grace field for values above 1.
	/// </summary>
	private int graceDays;

	/// <summary>
	/// Set only at the end of a Decode that passed the signature check and parsed every field, to
	/// that decode's validity result.
	/// </summary>
	private bool activated;

	private string customerName;

	private string licenseKey;

	private IsLicenseNet.ELicenseType licenseType;

	/// <summary>
	/// Set true by UpdatePrefix or SetEvaluation, and exposed through the IsPerpetual property.
	/// </summary>
	private bool isEvaluation;

	private LicenseInfo3.ELicenseTypePrefix licensePrefix;

	private uint seed;

	private IsLicenseNet.LicenceManager licenceManager;


	/// <summary>
	/// Each value is the character code of a key's first character, for example 71 is 'G' and 85 is
	/// 'U'; BuildHeader writes it with a char cast and ParseLicenseType casts the character back.
	/// </summary>
	public enum ELicenseTypePrefix : int {
		PrefixPermanentGeneric = 71,
		PrefixEvaluationGeneric = 69,
		PrefixPermanentActivation = 65,
		PrefixEvaluationActivation = 66,
		PrefixPermanentComputerName = 67,
		PrefixEvaluationComputerName = 68,
		PrefixPermanentUserDefined = 85,
		PrefixEvaluationUserDefined = 86
	}


	/// <summary>
	/// Signatures are 16 characters, the Base32 text of the 10 bytes the 5-byte curve signs with.
	/// </summary>
	internal LicenseInfo3() {
		this.cipher = new CipherSettings(5);
	}


	/// <summary>
	/// Copies every input, then clears the derived state before the prefix update; UpdatePrefix
	/// only ever sets isEvaluation to true, so it must start false for a permanent license to get a
	/// permanent prefix.
	/// </summary>
	internal void Initialize(string machineId, int userCount, int productCode, int majorVersion, int[] features, string customerName, System.DateTime expiryDate, int trialDays, int graceDays, IsLicenseNet.ELicenseType licenseType, string licenseKey) {
		this.machineId = machineId;
		this.userCount = userCount;
		this.productCode = productCode;
		this.majorVersion = majorVersion;
		this.features = features;
		this.customerName = customerName;
		this.expiryDate = System.DateTime.MinValue;
		this.trialDays = trialDays;
		this.graceDays = graceDays;
		this.licenseType = licenseType;
		this.licenseKey = licenseKey;
		this.featureMask = 0u;
		this.activated = false;
		this.isEvaluation = false;
		this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		this.expiryDate = expiryDate;
		// The prefix is derived from expiryDate, trialDays and licenseType, so this call has to
		// follow their assignments.
		LicenseInfoPrefixUpdater.UpdatePrefix(this);
		return;
	}


	/// <summary>
	/// Returns to the empty defaults: no expiry, trialDays -1, graceDays 1, userCount -1 and four
	/// zero features; machineId and licenceManager keep their values.
	/// </summary>
	internal void Reset() {
		this.productCode = 0;
		this.majorVersion = 0;
		this.features = new int[4];
		this.customerName = string.Empty;
		this.expiryDate = System.DateTime.MinValue;
		this.trialDays = -1;
		this.graceDays = 1;
		this.licenseType = IsLicenseNet.ELicenseType.PermanentGeneric;
		this.licenseKey = string.Empty;
		this.userCount = -1;
		this.featureMask = 0u;
		this.activated = false;
		this.isEvaluation = false;
		this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		LicenseInfoPrefixUpdater.UpdatePrefix(this);
		return;
	}


	/// <summary>
	/// Uses the same defaults as Reset, except that userCount and featureMask keep their values.
	/// The key is then decoded as a generic license with no computer key and no prefix text.
	/// </summary>
	internal void ResetWithKey(string key) {
		this.productCode = 0;
		this.majorVersion = 0;
		this.features = new int[4];
		this.customerName = string.Empty;
		this.expiryDate = System.DateTime.MinValue;
		this.trialDays = -1;
		this.graceDays = 1;
		// With licenseKey empty and a generic type, Decode appends nothing to the signed data, so
		// the key must verify on its own.
		this.licenseKey = string.Empty;
		this.activated = false;
		this.licenseType = IsLicenseNet.ELicenseType.PermanentGeneric;
		this.isEvaluation = false;
		this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		LicenseInfoKeyDecoder.Decode(this, key, "", "", IsLicenseNet.ELicenseType.PermanentGeneric);
		return;
	}


	public override bool VerifyActivation(string licenseKey, string computerKey) {
		if (StringChecker.IsNullOrEmpty(licenseKey))
			return false;
		string key = licenseKey;
		// A fixed substring is removed from the working copy; the type below is still read from
		// the unmodified licenseKey, while prefixText comes from the stripped copy.
		key = StringReplacer.Replace(key, StringTable.ouz(51550), "");
		LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(51842), licenseKey));
		IsLicenseNet.ELicenseType type = IsLicenseNet.ELicenseType.PermanentGeneric;
		bool evaluation = false;
		LicenseInfoTypeParser.ParseLicenseType(licenseKey, ref type, ref evaluation);
		char prefix = CharAccessor.GetChar(key, 0);
		string prefixText = CharTextConverter.ToString(ref prefix);
		if (type == IsLicenseNet.ELicenseType.PermanentComputerName)
			ComputerIdProvider2.GetComputerId();
		string decoded = key;
		// The builder starts from key, so characters from position 25 on, and any position the
		// permutation does not target, keep their scrambled-key values.
		System.Text.StringBuilder builder = SeededStringBuilderFactory.Create(key);
		LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(51552), decoded));
		int length = Measure.Length(key);
		// Only keys of 24 or more characters are unscrambled; shorter ones reach Decode as they
		// are. This reverses SignHeader: if scrambleOrder[0] is 7, key character 0 goes back to
		// position 7.
		if (length >= 24) {
			for (int i = 0; i < 25; i++) {
				if (i >= Measure.Length(key))
					continue;
				char c = CharAccessor.GetChar(key, i);
				int position = this.scrambleOrder[i];
				// Target positions at or past the key's end are skipped rather than written.
				if (position >= length)
					continue;
				StringBuilderCharSetter.SetChar(builder, position, c);
			}
			decoded = StringConverter.ConvertToString(builder);
		}
		LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(51472), decoded));
		// The evaluation flag from the prefix is stored before decoding, so it stays set whatever
		// Decode returns.
		LicenseInfoEvaluationSetter.SetEvaluation(this, evaluation);
		return LicenseInfoKeyDecoder.Decode(this, decoded, computerKey, prefixText, type);
	}


	/// <summary>
	/// Produces count signed keys from the current state; without a private key the list comes back
	/// empty.
	/// </summary>
	internal System.Collections.ArrayList ReadStrings(int count) {
		System.Collections.ArrayList list = KeyListFactory.Create();
		if (StringChecker.IsNullOrEmpty(PrivateKeyReader.GetPrivateKey(this.licenceManager)))
			return list;
		string key = string.Empty;
		for (int i = 0; i < count; i++) {
			// An empty result means signing failed, so the header is rebuilt and signed again;
			// each rebuild advances nextLetter and can change the filler letters.
			while (Measure.Length(key) == 0) {
				string header = LicenseInfoHeaderBuilder.BuildHeader(this);
				key = LicenseInfoHeaderSigner.SignHeader(this, header);
			}
			KeyListAppender.Add(list, key);
			key = string.Empty;
		}
		return list;
	}


	internal static void ParseLicenseType(string key, ref IsLicenseNet.ELicenseType type, ref bool evaluation) {
		LicenseInfo3.ELicenseTypePrefix prefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		// An empty or null key makes the read fail; the catch leaves 'G', which yields a
		// non-evaluation generic license.
		try {
			prefix = (LicenseInfo3.ELicenseTypePrefix)CharAccessor.GetChar(key, 0);
		} catch {
		}
		switch (prefix) {
			case LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric:
				type = IsLicenseNet.ELicenseType.PermanentGeneric;
				evaluation = false;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixPermanentActivation:
				type = IsLicenseNet.ELicenseType.PermanentActivation;
				evaluation = false;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationActivation:
				type = IsLicenseNet.ELicenseType.PermanentActivation;
				evaluation = true;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixPermanentComputerName:
				type = IsLicenseNet.ELicenseType.PermanentComputerName;
				evaluation = false;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationComputerName:
				type = IsLicenseNet.ELicenseType.PermanentComputerName;
				evaluation = true;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationGeneric:
			// 70 ('F') has no enum member but maps to a generic evaluation license, like 'E'.
			case (LicenseInfo3.ELicenseTypePrefix)70:
				type = IsLicenseNet.ELicenseType.PermanentGeneric;
				evaluation = true;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixPermanentUserDefined:
				type = IsLicenseNet.ELicenseType.PermanentComputerKey;
				evaluation = false;
				return;
			case LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationUserDefined:
				type = IsLicenseNet.ELicenseType.PermanentComputerKey;
				evaluation = true;
				return;
			// Any unrecognised first character is treated as a generic evaluation license.
			default:
				type = IsLicenseNet.ELicenseType.PermanentGeneric;
				evaluation = true;
				return;
		}
	}


	/// <summary>
	/// Always returns true; the seed falls back to the clock when 0 is passed.
	/// </summary>
	internal bool Store(string machineId, uint seed, int userCount, int productCode, int majorVersion, int[] features, string customerName, System.DateTime expiryDate, int trialDays, int graceDays, IsLicenseNet.ELicenseType licenseType, string licenseKey) {
		if (seed != 0u) {
			this.seed = seed;
		} else {
			// The tick count is cast to uint, so only its low 32 bits become the seed.
			System.DateTime now = Clock.Now();
			this.seed = (uint)DateTimeTicksGetter.GetTicks(ref now);
		}
		LicenseInfoInitializer.Initialize(this, machineId, userCount, productCode, majorVersion, features, customerName, expiryDate, trialDays, graceDays, licenseType, licenseKey);
		return true;
	}


	internal string BuildHeader() {
		int flags = 0;
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.Create();
		// User count, product code and major version are written without zero substitution, and
		// Decode reads each back as 2 characters and parses it directly.
		Appender.Append(stringBuilder, LicenseInfoNumberFormatter.FormatNumber(this, LicenseInfoUserCountReader.GetUserCount(this), StringTable.ouz(51241)));
		Appender.Append(stringBuilder, LicenseInfoNumberFormatter.FormatNumber(this, LicenseInfoProductCodeReader.GetProductCode(this), StringTable.ouz(51241)));
		Appender.Append(stringBuilder, LicenseInfoNumberFormatter.FormatNumber(this, LicenseInfoMajorVersionReader.GetMajorVersion(this), StringTable.ouz(51241)));
		int count = this.graceDays;
		// Decode reads this field as 4 characters, restores the zeros and reads them as hex.
		if (count > 1) {
			string text = LicenseInfoNumberFormatter.FormatNumber(this, count, StringTable.ouz(51417));
			Appender.Append(stringBuilder, LicenseInfoZeroSubstituter.SubstituteZeros(this, text));
			flags |= 2;
		}
		bool evaluation = LicenseInfoPerpetualChecker.IsPerpetual(this);
		// Trial days are written only for an evaluation license with a positive count.
		if (evaluation && LicenseInfoTrialDaysReader.GetTrialDays(this) > 0) {
			int days = LicenseInfoTrialDaysReader.GetTrialDays(this);
			// 4095 is 0xFFF, the largest value in the three characters Decode reads and converts
			// as hex.
			if (days > 4095)
				days = 4095;
			string text = LicenseInfoNumberFormatter.FormatNumber(this, days, StringTable.ouz(51335));
			Appender.Append(stringBuilder, LicenseInfoZeroSubstituter.SubstituteZeros(this, text));
			flags |= 4;
		}
		// One nonzero feature sets flag 1, and then all four are written, 2 characters each.
		for (int i = 0; i < 4; i++)
			if (LicenceFeatureReader.GetFeatures(this.licenceManager, i) != 0)
				flags |= 1;
		if ((flags & 1) == 1) {
			for (int i = 0; i < 4; i++) {
				string text = LicenseInfoNumberFormatter.FormatNumber(this, LicenceFeatureReader.GetFeatures(this.licenceManager, i), StringTable.ouz(50512));
				Appender.Append(stringBuilder, LicenseInfoZeroSubstituter.SubstituteZeros(this, text));
			}
		}
		if (evaluation) {
			System.DateTime dateTime = LicenseInfoExpiryDateReader.GetExpiryDate(this);
			// Expiry is written only for an evaluation license whose date is set and whose year is
			// 2001 through 2999.
			if (DateComparer.Differs(dateTime, System.DateTime.MinValue) && DateTimeYearGetter.GetYear(ref dateTime) > 2000 && DateTimeYearGetter.GetYear(ref dateTime) < 3000) {
				flags |= 8;
				int day = LicenseInfoExpiryDayReader.GetExpiryDay(this);
				int month = LicenseInfoExpiryMonthReader.GetExpiryMonth(this);
				int year = LicenseInfoExpiryYearReader.GetExpiryYear(this);
				// The year is stored as an offset from 2000 and capped at 255 (0xFF, two hex
				// characters); 2025 becomes 25. The month skips zero substitution, and Decode
				// reads its single character without restoring it.
				year -= 2000;
				if (year > 255)
					year = 255;
				Appender.Append(stringBuilder, LicenseInfoNumberFormatter.FormatNumber(this, month, StringTable.ouz(57123)));
				Appender.Append(stringBuilder, LicenseInfoZeroSubstituter.SubstituteZeros(this, LicenseInfoNumberFormatter.FormatNumber(this, day, StringTable.ouz(50512))));
				Appender.Append(stringBuilder, LicenseInfoZeroSubstituter.SubstituteZeros(this, LicenseInfoNumberFormatter.FormatNumber(this, year, StringTable.ouz(50512))));
			}
		}
		// Each insert goes to index 0, in reverse order, so the result reads prefix, version,
		// flags and then the fields, with flags at offset 2 where Decode reads them.
		StringBuilderTextInserter.Insert(stringBuilder, 0, LicenseInfoZeroSubstituter.SubstituteZeros(this, LicenseInfoNumberFormatter.FormatNumber(this, flags, StringTable.ouz(50512))));
		StringBuilderTextInserter.Insert(stringBuilder, 0, LicenseInfoNumberFormatter.FormatNumber(this, 8, StringTable.ouz(57123)));
		StringBuilderCharInserter.Insert(stringBuilder, 0, (char)this.licensePrefix);
		return StringConverter.ConvertToString(stringBuilder);
	}


	internal string SignHeader(string header) {
		StringBuilderFactory.Create();
		string result = string.Empty;
		string key = LicenseInfoKeyReader.GetLicenseKey(this);
		LicenceManagerTracer.Trace(this.licenceManager, StringAppender.Append(StringTable.ouz(57077), PublicKeyReader.GetPublicKey(this.licenceManager)));
		IsLicenseNet.ELicenseType type = LicenseInfoTypeReader.GetLicenseType(this);
		string data = header;
		// For types other than generic and activation, the uppercased stored license key is signed
		// along with the header but not placed in it, so Decode needs the same key in licenseKey
		// to rebuild the signed data.
		if (type != IsLicenseNet.ELicenseType.PermanentGeneric && type != IsLicenseNet.ELicenseType.PermanentActivation && !StringChecker.IsNullOrEmpty(key)) {
			key = LicenseKeyUppercaser.ToUpperInvariant(key);
			data = StringAppender.Append(data, key);
		}
		string signature = CipherDataSigner.SignData(this.cipher, data, PrivateKeyReader.GetPrivateKey(this.licenceManager));
		if (!StringChecker.IsNullOrEmpty(signature)) {
			header = StringAppender.Append(header, signature);
			System.Text.StringBuilder stringBuilder = CapacityStringBuilderFactory.Create(Measure.Length(header));
			int length = Measure.Length(header);
			// The header plus signature must be at least 25 characters long; the shortest header
			// is 10 characters, which gives 26 with the signature.
			for (int i = 0; i < 25; i++) {
				char c = CharAccessor.GetChar(header, this.scrambleOrder[i]);
				// Inserting at i while the builder holds i characters appends, so the output is
				// built left to right.
				StringBuilderTextInserter.Insert(stringBuilder, i, CharTextConverter.ToString(ref c));
			}
			for (int i = 25; i < length; i++) {
				char c = CharAccessor.GetChar(header, i);
				StringBuilderTextInserter.Insert(stringBuilder, i, CharTextConverter.ToString(ref c));
			}
			result = StringConverter.ConvertToString(stringBuilder);
		}
		LicenceManagerTracer.Trace(this.licenceManager, StringAppender.Append(StringTable.ouz(56713), result));
		// An empty string here means signing produced nothing, which ReadStrings treats as a cue
		// to retry.
		return result;
	}


	/// <summary>
	/// Splits text into blockCount pieces of blockSize characters and parses each as an unsigned
	/// 64-bit number. Each value is formatted with a format that depends on the piece's length,
	/// uppercased and appended. Pieces past the end of text are empty and add nothing.
	/// </summary>
	private string EncodeBlocks(string text, int blockCount, int width, int blockSize) {
		string result = string.Empty;
		Measure.Length(text);
		int offset = 0;
		for (int i = 0; i < blockCount; i++) {
			string block = ContentTruncator.SafeSubstring(text, offset, blockSize);
			if (Measure.Length(block) != 0) {
				ulong value = UInt64TextParser.Parse(block);
				string encoded = MessageFormatter.Format(MessageFormatter.Format(StringTable.ouz(56345), (object)Measure.Length(block)), (object)value);
				encoded = EncodedBlockUppercaser.ToUpperInvariant(encoded);
				result = StringAppender.Append(result, encoded);
			}
			offset += blockSize;
		}
		return result;
	}


	/// <summary>
	/// Reads text as blockCount equal hex pieces and appends each value formatted with a format
	/// built from width. Integer division drops any trailing characters, and blockCount must be
	/// nonzero because it is the divisor. Decode always passes 1, so "1F" becomes the value 31;
	/// empty text yields an empty result.
	/// </summary>
	internal string ConvertHexBlocks(string text, int blockCount, int width) {
		string result = string.Empty;
		int blockSize = Measure.Length(text) / blockCount;
		int offset = 0;
		for (int i = 0; i < blockCount; i++) {
			string block = ContentTruncator.SafeSubstring(text, offset, blockSize);
			if (Measure.Length(block) != 0) {
				uint value = UInt32BaseParser.ToUInt32(block, 16);
				string converted = MessageFormatter.Format(MessageFormatter.Format(StringTable.ouz(55804), (object)width), (object)value);
				result = StringAppender.Append(result, converted);
			}
			offset += blockSize;
		}
		return result;
	}


	internal void SetEvaluation(bool value) {
		this.isEvaluation = value;
	}


	/// <summary>
	/// A negative parse result is passed through, and four-character years are returned as they
	/// are. Two-digit years below 96 go to the 2000s and 96 to 99 go to the 1900s: "25" gives 2025
	/// and "97" gives 1997. Other lengths come back unchanged.
	/// </summary>
	private int ParseYear(string text) {
		int num = CharParser.ParseOrMinusOne(text);
		if (num < 0)
			return num;
		if (Measure.Length(text) == 4)
			return num;
		if (Measure.Length(text) == 2) {
			if (num < 96)
				num += 2000;
			else if (num <= 99)
				num += 1900;
			else
				num += 2000;
		}
		return num;
	}


	internal string FormatNumber(int value, string format) {
		return Int32TextFormatter.ToString(ref value, format);
	}


	/// <summary>
	/// Replaces each '0' with the letter at nextLetter and advances it; other characters are
	/// copied. Starting at 72 ('H'), "0A0" becomes "HAJ" and leaves nextLetter at 75.
	/// </summary>
	internal string SubstituteZeros(string text) {
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.Create();
		for (int i = 0; i < Measure.Length(text); i++) {
			char c = CharAccessor.GetChar(text, i);
			if (c == '0') {
				StringBuilderWriter.Append(stringBuilder, (char)this.nextLetter);
				this.nextLetter++;
				// After 'Z' the letters wrap to 'G', and 'I', 'L' and 'O' are skipped, so the
				// filler is always a letter from 'G' to 'Z'.
				if (this.nextLetter > 90)
					this.nextLetter = 71;
				else if (this.nextLetter == 73 || this.nextLetter == 76 || this.nextLetter == 79)
					this.nextLetter++;
			} else {
				StringBuilderWriter.Append(stringBuilder, c);
			}
		}
		return StringConverter.ConvertToString(stringBuilder);
	}


	/// <summary>
	/// Reverses SubstituteZeros: characters below 'G' (digits and A to F) are kept, and every other
	/// character, lowercase included, becomes '0', so "HAJ" gives back "0A0".
	/// </summary>
	internal string RestoreZeros(string text) {
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.Create();
		for (int i = 0; i < Measure.Length(text); i++) {
			char c = CharAccessor.GetChar(text, i);
			if (c < 'G')
				StringBuilderWriter.Append(stringBuilder, c);
			else
				StringBuilderWriter.Append(stringBuilder, '0');
		}
		return StringConverter.ConvertToString(stringBuilder);
	}


	/// <summary>
	/// A set expiry date or a positive trial count marks the license as an evaluation; nothing here
	/// clears that flag. The numeric license type then selects the prefix, and unlisted types are
	/// cast straight to a prefix. For example, type 67 with 30 trial days gives 68 ('D').
	/// </summary>
	internal void UpdatePrefix() {
		if (DateComparer.Differs(this.expiryDate, System.DateTime.MinValue))
			this.isEvaluation = true;
		if (this.trialDays > 0)
			this.isEvaluation = true;
		int num = (int)this.licenseType;
		if (this.isEvaluation) {
			switch (num) {
				case 65:
				case 66:
				case 70:
					this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationActivation;
					return;
				case 67:
					this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationComputerName;
					return;
				case 71:
					this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationGeneric;
					return;
				case 85:
				case 86:
					this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixEvaluationUserDefined;
					return;
				default:
					this.licensePrefix = (LicenseInfo3.ELicenseTypePrefix)this.licenseType;
					return;
			}
		}
		switch (num) {
			case 65:
				this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentActivation;
				return;
			case 67:
				this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentComputerName;
				return;
			case 85:
				this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentUserDefined;
				return;
			case 71:
				this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
				return;
			default:
				this.licensePrefix = (LicenseInfo3.ELicenseTypePrefix)this.licenseType;
				return;
		}
	}


	/// <summary>
	/// When the field would run past the end of text, the method returns an empty string and leaves
	/// position unmoved, so the next read starts at the same place.
	/// </summary>
	internal string ReadField(string text, int length, ref int position) {
		if (position + length > Measure.Length(text))
			return string.Empty;
		string result = ContentTruncator.SafeSubstring(text, position, length);
		position = position + length;
		return result;
	}


	/// <summary>
	/// Returns false on empty, short or unsigned keys, or on any exception. Returns true once every
	/// field is parsed, even when a short trial field has left activated false.
	/// </summary>
	internal bool Decode(string key, string computerKey, string prefix, IsLicenseNet.ELicenseType type) {
		bool valid = true;
		this.activated = false;
		this.licenseType = type;
		try {
			int length = Measure.Length(key);
			if (length == 0) {
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(55152)));
				return false;
			}
			if (length < 17) {
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54613)));
				return false;
			}
			if (StringChecker.IsNullOrEmpty(PublicKeyReader.GetPublicKey(this.licenceManager))) {
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54548)));
				return false;
			}
			// The flags are two characters at offset 2, with zeros restored and read as hex, and
			// they decide how long the signed data is.
			long flags = Int64BaseParser.ToInt64(LicenseInfoZeroRestorer.RestoreZeros(this, ContentTruncator.SafeSubstring(key, 2, 2)), 16);
			// The base is 10 characters: prefix 1, version 1, flags 2, and 2 each for user count,
			// product code and major version. With flags 10 (grace and expiry) the length is
			// 10+4+5=19, and the shortest such key is 35 characters.
			int dataLength = 10;
			if ((flags & 2L) == 2L)
				dataLength += 4;
			if ((flags & 1L) == 1L)
				dataLength += 8;
			if ((flags & 4L) == 4L)
				dataLength += 3;
			if ((flags & 8L) == 8L)
				dataLength += 5;
			if (Measure.Length(key) < dataLength) {
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54589)));
				return false;
			}
			string data = ContentTruncator.SafeSubstring(key, 0, dataLength);
			// The signed data is the first dataLength characters and the signature is always the
			// last 16.
			string signature = ContentTruncator.SafeSubstring(key, length - 16, 16);
			// This matches what SignHeader signs, so the type passed in and the stored key must
			// match those used at signing.
			if (Measure.Length(this.licenseKey) > 0 && type != IsLicenseNet.ELicenseType.PermanentGeneric && type != IsLicenseNet.ELicenseType.PermanentActivation) {
				this.licenseKey = LicenseKeyUppercaser.ToUpperInvariant(this.licenseKey);
				data = StringAppender.Append(data, this.licenseKey);
			}
			if (Measure.Length(signature) != 16)
				return false;
			LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(54773), data));
			try {
				// An exception thrown during verification counts as a failed check.
				if (!CipherSignatureVerifier.VerifySignature(this.cipher, signature, data, PublicKeyReader.GetPublicKey(this.licenceManager))) {
					LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(54689), PublicKeyReader.GetPublicKey(this.licenceManager)));
					return false;
				}
			} catch {
				return false;
			}
			LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54368)));
			SubstringHelper.Substring(key, dataLength, 16);
			// The fields are read again from the start of the full key, with ReadField moving
			// position along.
			string text = key;
			LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(54469), text));
			Measure.Length(text);
			int position = 0;
			LicenseInfoFieldReader.ReadField(this, text, 1, ref position);
			string version = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, LicenseInfoFieldReader.ReadField(this, text, 1, ref position), 1, 4);
			LicenceManagerTracer.Trace(this.licenceManager, MessageFormatter.Format(StringTable.ouz(54288), version));
			LicenseInfoFieldReader.ReadField(this, text, 2, ref position);
			string userCountText = LicenseInfoFieldReader.ReadField(this, text, 2, ref position);
			this.userCount = CharParser.ParseOrMinusOne(userCountText);
			string productCodeText = LicenseInfoFieldReader.ReadField(this, text, 2, ref position);
			this.productCode = CharParser.ParseOrMinusOne(productCodeText);
			string majorVersionText = LicenseInfoFieldReader.ReadField(this, text, 2, ref position);
			this.majorVersion = CharParser.ParseOrMinusOne(majorVersionText);
			// Without flag 2, the grace days are parsed from a fixed default text.
			string graceDaysText = StringTable.ouz(54325);
			if ((flags & 2L) == 2L) {
				string field = LicenseInfoZeroRestorer.RestoreZeros(this, LicenseInfoFieldReader.ReadField(this, text, 4, ref position));
				graceDaysText = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, field, 1, 4);
			}
			this.graceDays = CharParser.ParseOrMinusOne(graceDaysText);
			if ((flags & 4L) == 4L) {
				string field = LicenseInfoZeroRestorer.RestoreZeros(this, LicenseInfoFieldReader.ReadField(this, text, 3, ref position));
				string trialDaysText = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, field, 1, 3);
				// A trial value shorter than three characters marks the key invalid, but decoding
				// carries on.
				if (Measure.Length(trialDaysText) < 3)
					valid = false;
				this.trialDays = CharParser.ParseOrMinusOne(trialDaysText);
			}
			if ((flags & 1L) == 1L) {
				string field = LicenseInfoFieldReader.ReadField(this, text, 8, ref position);
				string[] values = new string[4];
				for (int i = 0; i < 4; i++) {
					// Each feature is two characters, with zeros restored, read as hex and written
					// to the licence manager by index 0 to 3.
					string part = LicenseInfoZeroRestorer.RestoreZeros(this, ContentTruncator.SafeSubstring(field, i * 2, 2));
					values[i] = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, part, 1, 4);
				}
				for (long feature = 0L; feature < 4L; feature++) {
					int value = CharParser.ParseOrMinusOne(values[feature]);
					LicenceFeatureWriter.SetFeature(this.licenceManager, feature, value);
				}
			}
			if ((flags & 8L) == 8L) {
				string field = LicenseInfoFieldReader.ReadField(this, text, 5, ref position);
				if (!StringChecker.IsNullOrEmpty(field)) {
					int offset = 0;
					string monthText = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, ContentTruncator.SafeSubstring(field, offset, 1), 1, 1);
					offset += 1;
					string dayPart = LicenseInfoZeroRestorer.RestoreZeros(this, ContentTruncator.SafeSubstring(field, offset, 2));
					string dayText = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, dayPart, 1, 2);
					offset += 2;
					string yearPart = LicenseInfoZeroRestorer.RestoreZeros(this, ContentTruncator.SafeSubstring(field, offset, 2));
					string yearText = LicenseInfoHexBlockConverter.ConvertHexBlocks(this, yearPart, 1, 2);
					int day = CharParser.ParseOrMinusOne(dayText);
					int month = CharParser.ParseOrMinusOne(monthText);
					// Field "C1F19" gives month 'C' = 12, day "1F" = 31 and year "19" = 25, so
					// 2025; day "HA" is restored to "0A" = 10 before conversion.
					int year = CharParser.ParseOrMinusOne(yearText) + 2000;
					// A day that is in range but too large for its month, such as 31 with month 4,
					// makes the DateTime constructor throw, and the outer catch returns false.
					if (day >= 1 && day <= 31 && month >= 1 && month <= 12 && year >= 1999 && year < 3000)
						this.expiryDate = new System.DateTime(year, month, day, 23, 59, 59);
				}
			}
			if (!valid)
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54518)));
			else
				LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringTable.ouz(54445)));
			// activated takes the validity result, but the method still returns true when valid is
			// false.
			this.activated = valid;
		} catch (System.Exception exception) {
			LicenceManagerTracer.Trace(this.licenceManager, FormatHelper.Format(StringAppender.Append(StringTable.ouz(54113), ExceptionMessageFormatter.GetMessage(exception))));
			this.activated = false;
			return false;
		}
		return true;
	}


	public override bool IsActivated() {
		return this.activated;
	}



	public override string GetMachineId() {
		return this.machineId;
	}



	public override uint GetFeatureMask() {
		return this.featureMask;
	}



	public override int UserCount {
		get {
			return this.userCount;
		}
	}



	public override int ProductCode {
		get {
			return this.productCode;
		}
	}



	public override int MajorVersion {
		get {
			return this.majorVersion;
		}
	}



	public override int GetStatusCode(int code) {
		return LicenceStatusMasker.GetStatusCode(this.licenceManager, code);
	}



	/// <summary>
	/// Returns the expiry month when an expiry date is set, otherwise -1; BuildNumber and
	/// RevisionNumber give the year and day the same way.
	/// </summary>
	public override int MinorVersion {
		get {
			if (DateComparer.Differs(this.expiryDate, System.DateTime.MinValue))
				return DateTimeMonthGetter.GetMonth(ref this.expiryDate);
			return -1;
		}
	}



	public override int BuildNumber {
		get {
			if (DateComparer.Differs(this.expiryDate, System.DateTime.MinValue))
				return DateTimeYearGetter.GetYear(ref this.expiryDate);
			return -1;
		}
	}



	public override int RevisionNumber {
		get {
			if (DateComparer.Differs(this.expiryDate, System.DateTime.MinValue))
				return DateTimeDayGetter.GetDay(ref this.expiryDate);
			return -1;
		}
	}



	public override System.DateTime ExpiryDate {
		get {
			return this.expiryDate;
		}
	}



	public override int TrialDays {
		get {
			return this.trialDays;
		}
	}



	public override int GraceDays {
		get {
			return this.graceDays;
		}
	}



	public override string CustomerName {
		get {
			return this.customerName;
		}
	}



	public override string LicenseKey {
		get {
			return this.licenseKey;
		}
		set {
			this.licenseKey = value;
		}
	}



	public override IsLicenseNet.ELicenseType LicenseType {
		get {
			return this.licenseType;
		}
	}



	/// <summary>
	/// Returns the evaluation flag set by UpdatePrefix or SetEvaluation.
	/// </summary>
	public override bool IsPerpetual {
		get {
			return this.isEvaluation;
		}
	}



	public LicenseInfo3.ELicenseTypePrefix LicensePrefix {
		get {
			return this.licensePrefix;
		}
	}



	public IsLicenseNet.LicenceManager LicenceManager {
		get {
			return this.licenceManager;
		}
		set {
			this.licenceManager = value;
		}
	}
}
