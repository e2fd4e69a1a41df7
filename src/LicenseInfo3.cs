internal class LicenseInfo3 : LicenseInfo2 {
	private const int KeyLengthShort = 21;
	private const int KeyLengthLong = 26;
	private const int FlagsOffset = 2;
	private const int ExpiryFieldLength = 5;
	private const int GraceFieldLength = 4;
	private const int ReservedLengthA = 6;
	private const int ReservedLengthB = 4;
	private const int ReservedLengthC = 4;
	private const int ReservedLengthD = 6;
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

	private const int KeyFormatVersion = 8;

	private const int HexBase = 16;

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

	private const int ScrambledLength = 25;

	private CipherSettings cipher;

	private int[] scrambleOrder;

	private int[] checkOrder;

	private int nextLetter;

	private string machineId;

	private uint featureMask;

	private int userCount;

	private int productCode;

	private int majorVersion;

	private int[] features;

	private System.DateTime expiryDate;

	private int trialDays;

	private int graceDays;

	private bool activated;

	private string customerName;

	private string licenseKey;

	private IsLicenseNet.ELicenseType licenseType;

	private bool isEvaluation;

	private LicenseInfo3.ELicenseTypePrefix licensePrefix;

	private uint seed;

	private IsLicenseNet.LicenceManager licenceManager;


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
		SharedInstanceHolder293.acvq(this);
		return;
	}


	/// <summary>
	/// Reset uses -1 for the user count and trial days as "not set", and keeps grace days at the
	/// default of 1.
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
		SharedInstanceHolder293.acvq(this);
		return;
	}


	internal void ResetWithKey(string key) {
		this.productCode = 0;
		this.majorVersion = 0;
		this.features = new int[4];
		this.customerName = string.Empty;
		this.expiryDate = System.DateTime.MinValue;
		this.trialDays = -1;
		this.graceDays = 1;
		this.licenseKey = string.Empty;
		this.activated = false;
		this.licenseType = IsLicenseNet.ELicenseType.PermanentGeneric;
		this.isEvaluation = false;
		this.licensePrefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		SharedInstanceHolder294.acvs(this, key, "", "", IsLicenseNet.ELicenseType.PermanentGeneric);
		return;
	}


	/// <summary>
	/// VerifyActivation undoes the scrambling and hands the result to the decode step together with
	/// the type and evaluation state read from the prefix.
	/// </summary>
	public override bool VerifyActivation(string licenseKey, string computerKey) {
		if (StringChecker.pfo(licenseKey))
			return false;
		string key = licenseKey;
		key = StringReplacer.rlw(key, StringTable.ouz(51550), "");
		SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(51842), licenseKey));
		IsLicenseNet.ELicenseType type = IsLicenseNet.ELicenseType.PermanentGeneric;
		bool evaluation = false;
		SharedInstanceHolder295.acvu(licenseKey, ref type, ref evaluation);
		char prefix = CharAccessor.sgq(key, 0);
		string prefixText = SharedInstanceHolder259.acta(ref prefix);
		if (type == IsLicenseNet.ELicenseType.PermanentComputerName)
			ComputerIdProvider2.rhc();
		string decoded = key;
		System.Text.StringBuilder builder = caw.sxf(key);
		SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(51552), decoded));
		int length = Measure.ran(key);
		// Keys shorter than 24 characters are decoded without unscrambling.
		if (length >= 24) {
			for (int i = 0; i < 25; i++) {
				if (i >= Measure.ran(key))
					continue;
				char c = CharAccessor.sgq(key, i);
				int position = this.scrambleOrder[i];
				if (position >= length)
					continue;
				// This is the inverse of SignHeader: key character i goes back to position
				// scrambleOrder[i]. Positions beyond the key length are skipped.
				SharedInstanceHolder260.actc(builder, position, c);
			}
			decoded = StringConverter.pjs(builder);
		}
		SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(51472), decoded));
		SharedInstanceHolder296.acvw(this, evaluation);
		return SharedInstanceHolder294.acvs(this, decoded, computerKey, prefixText, type);
	}


	/// <summary>
	/// ReadStrings returns an empty list when no private key is set. Otherwise it repeats header
	/// building and signing until each entry is non-empty.
	/// </summary>
	internal System.Collections.ArrayList ReadStrings(int count) {
		System.Collections.ArrayList list = SingletonHolder1283.aaru();
		if (StringChecker.pfo(PrivateKeyReader.yvn(this.licenceManager)))
			return list;
		string key = string.Empty;
		for (int i = 0; i < count; i++) {
			while (Measure.ran(key) == 0) {
				string header = SharedInstanceHolder297.acvy(this);
				key = SharedInstanceHolder298.acwa(this, header);
			}
			SingletonHolder1293.aarw(list, key);
			key = string.Empty;
		}
		return list;
	}


	/// <summary>
	/// ParseLicenseType reads the license type and the evaluation state from the first character of
	/// the key. The enum values are the character codes of those prefixes.
	/// </summary>
	internal static void ParseLicenseType(string key, ref IsLicenseNet.ELicenseType type, ref bool evaluation) {
		LicenseInfo3.ELicenseTypePrefix prefix = LicenseInfo3.ELicenseTypePrefix.PrefixPermanentGeneric;
		try {
			// On an empty key the exception is swallowed, and the prefix stays permanent generic.
			prefix = (LicenseInfo3.ELicenseTypePrefix)CharAccessor.sgq(key, 0);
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
			// Code 70 is accepted as a generic evaluation prefix even though it has no enum name.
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
			default:
				// Any unknown prefix is treated as a generic evaluation.
				type = IsLicenseNet.ELicenseType.PermanentGeneric;
				evaluation = true;
				return;
		}
	}


	/// <summary>
	/// A seed of zero means "derive one from the current time".
	/// </summary>
	internal bool Store(string machineId, uint seed, int userCount, int productCode, int majorVersion, int[] features, string customerName, System.DateTime expiryDate, int trialDays, int graceDays, IsLicenseNet.ELicenseType licenseType, string licenseKey) {
		if (seed != 0u) {
			this.seed = seed;
		} else {
			System.DateTime now = Clock.skw();
			this.seed = (uint)SingletonHolder0533.aama(ref now);
		}
		SharedInstanceHolder299.acwc(this, machineId, userCount, productCode, majorVersion, features, customerName, expiryDate, trialDays, graceDays, licenseType, licenseKey);
		return true;
	}


	/// <summary>
	/// BuildHeader builds the unsigned header. Optional fields are appended first, and then the
	/// flags, format version and prefix character are each inserted at index 0. Because of that,
	/// the final order is prefix, version, flags, fields.
	/// </summary>
	internal string BuildHeader() {
		int flags = 0;
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.rpn();
		Appender.rpp(stringBuilder, SharedInstanceHolder300.acwe(this, SharedInstanceHolder265.actm(this), StringTable.ouz(51241)));
		Appender.rpp(stringBuilder, SharedInstanceHolder300.acwe(this, SharedInstanceHolder267.actq(this), StringTable.ouz(51241)));
		Appender.rpp(stringBuilder, SharedInstanceHolder300.acwe(this, SharedInstanceHolder268.acts(this), StringTable.ouz(51241)));
		int count = this.graceDays;
		// Grace days are written only above 1. Decode falls back to its default otherwise, so 1
		// never needs storing.
		if (count > 1) {
			string text = SharedInstanceHolder300.acwe(this, count, StringTable.ouz(51417));
			Appender.rpp(stringBuilder, SharedInstanceHolder301.acwg(this, text));
			flags |= 2;
		}
		bool evaluation = SharedInstanceHolder270.actw(this);
		if (evaluation && SharedInstanceHolder271.acty(this) > 0) {
			int days = SharedInstanceHolder271.acty(this);
			// The cap of 4095 is the largest value that three hex digits can hold (FFF), matching
			// the 3-character trial field.
			if (days > 4095)
				days = 4095;
			string text = SharedInstanceHolder300.acwe(this, days, StringTable.ouz(51335));
			Appender.rpp(stringBuilder, SharedInstanceHolder301.acwg(this, text));
			flags |= 4;
		}
		// The features flag is set if any of the four values is nonzero. When it is set, all four
		// are written so that Decode can read a fixed 8 characters.
		for (int i = 0; i < 4; i++)
			if (SharedInstanceHolder272.acua(this.licenceManager, i) != 0)
				flags |= 1;
		if ((flags & 1) == 1) {
			for (int i = 0; i < 4; i++) {
				string text = SharedInstanceHolder300.acwe(this, SharedInstanceHolder272.acua(this.licenceManager, i), StringTable.ouz(50512));
				Appender.rpp(stringBuilder, SharedInstanceHolder301.acwg(this, text));
			}
		}
		if (evaluation) {
			System.DateTime dateTime = SharedInstanceHolder273.acuc(this);
			// Expiry is written only for evaluations with a set date whose year lies strictly
			// between 2000 and 3000.
			if (DateComparer.rim(dateTime, System.DateTime.MinValue) && SharedInstanceHolder274.acue(ref dateTime) > 2000 && SharedInstanceHolder274.acue(ref dateTime) < 3000) {
				flags |= 8;
				int day = SharedInstanceHolder275.acug(this);
				int month = SharedInstanceHolder276.acui(this);
				int year = SharedInstanceHolder277.acuk(this);
				year -= 2000;
				// The year is stored in two hex digits, so the offset from 2000 is capped at 255.
				if (year > 255)
					year = 255;
				Appender.rpp(stringBuilder, SharedInstanceHolder300.acwe(this, month, StringTable.ouz(57123)));
				Appender.rpp(stringBuilder, SharedInstanceHolder301.acwg(this, SharedInstanceHolder300.acwe(this, day, StringTable.ouz(50512))));
				Appender.rpp(stringBuilder, SharedInstanceHolder301.acwg(this, SharedInstanceHolder300.acwe(this, year, StringTable.ouz(50512))));
			}
		}
		// The flags go in only after every optional field has been appended, because the appends
		// decide which bits are set.
		SharedInstanceHolder278.acum(stringBuilder, 0, SharedInstanceHolder301.acwg(this, SharedInstanceHolder300.acwe(this, flags, StringTable.ouz(50512))));
		SharedInstanceHolder278.acum(stringBuilder, 0, SharedInstanceHolder300.acwe(this, 8, StringTable.ouz(57123)));
		SharedInstanceHolder279.acuo(stringBuilder, 0, (char)this.licensePrefix);
		return StringConverter.pjs(stringBuilder);
	}


	/// <summary>
	/// SignHeader signs the header, appends the signature, and then scrambles the first 25
	/// characters. On an empty signature it returns an empty string.
	/// </summary>
	internal string SignHeader(string header) {
		StringBuilderFactory.rpn();
		string result = string.Empty;
		string key = SharedInstanceHolder280.acuq(this);
		SharedInstanceHolder257.acsw(this.licenceManager, StringAppender.pgy(StringTable.ouz(57077), PublicKeyReader.yvr(this.licenceManager)));
		IsLicenseNet.ELicenseType type = SharedInstanceHolder281.acus(this);
		string data = header;
		// A type-specific key is mixed into the signed data but not into the key text. The
		// verifier has to supply it again, as Decode does.
		if (type != IsLicenseNet.ELicenseType.PermanentGeneric && type != IsLicenseNet.ELicenseType.PermanentActivation && !StringChecker.pfo(key)) {
			key = SharedInstanceHolder282.acuu(key);
			data = StringAppender.pgy(data, key);
		}
		string signature = SharedInstanceHolder283.acuw(this.cipher, data, PrivateKeyReader.yvn(this.licenceManager));
		if (!StringChecker.pfo(signature)) {
			header = StringAppender.pgy(header, signature);
			System.Text.StringBuilder stringBuilder = IntMapper.rwp(Measure.ran(header));
			int length = Measure.ran(header);
			// Output position i takes the header character at scrambleOrder[i], so scrambleOrder
			// must hold valid indices for the first 25 positions. Characters from 25 onward are
			// copied unchanged.
			for (int i = 0; i < 25; i++) {
				char c = CharAccessor.sgq(header, this.scrambleOrder[i]);
				SharedInstanceHolder278.acum(stringBuilder, i, SharedInstanceHolder259.acta(ref c));
			}
			for (int i = 25; i < length; i++) {
				char c = CharAccessor.sgq(header, i);
				SharedInstanceHolder278.acum(stringBuilder, i, SharedInstanceHolder259.acta(ref c));
			}
			result = StringConverter.pjs(stringBuilder);
		}
		SharedInstanceHolder257.acsw(this.licenceManager, StringAppender.pgy(StringTable.ouz(56713), result));
		return result;
	}


	/// <summary>
	/// EncodeBlocks processes the text in blocks of blockSize characters. Empty blocks past the end
	/// are skipped, but the offset still advances.
	/// </summary>
	private string EncodeBlocks(string text, int blockCount, int width, int blockSize) {
		string result = string.Empty;
		Measure.ran(text);
		int offset = 0;
		for (int i = 0; i < blockCount; i++) {
			string block = ContentTruncator.rap(text, offset, blockSize);
			if (Measure.ran(block) != 0) {
				ulong value = SingletonHolder1213.aarg(block);
				string encoded = MessageFormatter.pgw(MessageFormatter.pgw(StringTable.ouz(56345), (object)Measure.ran(block)), (object)value);
				encoded = SingletonHolder1743.aavi(encoded);
				result = StringAppender.pgy(result, encoded);
			}
			offset += blockSize;
		}
		return result;
	}


	internal string ConvertHexBlocks(string text, int blockCount, int width) {
		string result = string.Empty;
		// ConvertHexBlocks uses integer division for the block size, so any remainder characters
		// past blockCount blocks are ignored.
		int blockSize = Measure.ran(text) / blockCount;
		int offset = 0;
		for (int i = 0; i < blockCount; i++) {
			string block = ContentTruncator.rap(text, offset, blockSize);
			if (Measure.ran(block) != 0) {
				uint value = SharedInstanceHolder284.acuy(block, 16);
				string converted = MessageFormatter.pgw(MessageFormatter.pgw(StringTable.ouz(55804), (object)width), (object)value);
				result = StringAppender.pgy(result, converted);
			}
			offset += blockSize;
		}
		return result;
	}


	internal void SetEvaluation(bool value) {
		this.isEvaluation = value;
	}


	/// <summary>
	/// ParseYear returns negative parse results unchanged and leaves four-digit years as they are.
	/// Two-digit years below 96 map to 20xx, 96 to 99 map to 19xx, and "95" becomes 2095.
	/// </summary>
	private int ParseYear(string text) {
		int num = CharParser.sdn(text);
		if (num < 0)
			return num;
		if (Measure.ran(text) == 4)
			return num;
		if (Measure.ran(text) == 2) {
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
		return SingletonHolder3083.abfq(ref value, format);
	}


	/// <summary>
	/// SubstituteZeros replaces each '0' with a rotating letter, from 'G' to 'Z', skipping 'I', 'L'
	/// and 'O'. After 'Z' it wraps back to 'G'. For example, "A0B0" with nextLetter at 'G' gives
	/// "AGBH".
	/// </summary>
	internal string SubstituteZeros(string text) {
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.rpn();
		for (int i = 0; i < Measure.ran(text); i++) {
			char c = CharAccessor.sgq(text, i);
			if (c == '0') {
				StringBuilderWriter.sxj(stringBuilder, (char)this.nextLetter);
				this.nextLetter++;
				// The rotation state lives in nextLetter and is carried across calls, so identical
				// inputs can produce different text.
				if (this.nextLetter > 90)
					this.nextLetter = 71;
				else if (this.nextLetter == 73 || this.nextLetter == 76 || this.nextLetter == 79)
					this.nextLetter++;
			} else {
				StringBuilderWriter.sxj(stringBuilder, c);
			}
		}
		return StringConverter.pjs(stringBuilder);
	}


	/// <summary>
	/// RestoreZeros treats any character at or above 'G' as '0'. This only works because hex digits
	/// and 'A' to 'F' all sort below 'G'.
	/// </summary>
	internal string RestoreZeros(string text) {
		System.Text.StringBuilder stringBuilder = StringBuilderFactory.rpn();
		for (int i = 0; i < Measure.ran(text); i++) {
			char c = CharAccessor.sgq(text, i);
			if (c < 'G')
				StringBuilderWriter.sxj(stringBuilder, c);
			else
				StringBuilderWriter.sxj(stringBuilder, '0');
		}
		return StringConverter.pjs(stringBuilder);
	}


	/// <summary>
	/// UpdatePrefix works out the prefix from the license type. A set expiry date or a positive
	/// trial count forces the evaluation variant, even when isEvaluation was false.
	/// </summary>
	internal void UpdatePrefix() {
		if (DateComparer.rim(this.expiryDate, System.DateTime.MinValue))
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
					// Types without a mapping use their own numeric value as the prefix.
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
	/// ReadField returns an empty string and leaves position unchanged when the field would run
	/// past the end of the text.
	/// </summary>
	internal string ReadField(string text, int length, ref int position) {
		if (position + length > Measure.ran(text))
			return string.Empty;
		string result = ContentTruncator.rap(text, position, length);
		position = position + length;
		return result;
	}


	internal bool Decode(string key, string computerKey, string prefix, IsLicenseNet.ELicenseType type) {
		bool valid = true;
		this.activated = false;
		this.licenseType = type;
		try {
			// Decode checks the signature and then reads the header fields back. An empty key, one
			// under 17 characters, or a missing public key fails before any parsing. Any exception
			// is logged and returns false with activated cleared.
			int length = Measure.ran(key);
			if (length == 0) {
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(55152)));
				return false;
			}
			if (length < 17) {
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54613)));
				return false;
			}
			if (StringChecker.pfo(PublicKeyReader.yvr(this.licenceManager))) {
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54548)));
				return false;
			}
			// The two characters at offset 2 hold the flag bits in hex. They pass through the same
			// character mapping that was applied when they were written, so they parse as hex.
			long flags = cbj.syf(SharedInstanceHolder302.acwi(this, ContentTruncator.rap(key, 2, 2)), 16);
			// The unsigned part is 10 characters, plus 4 for grace days, 8 for features, 3 for
			// trial days and 5 for expiry. With flags 0x0F that is 10+4+8+3+5 = 30 characters.
			int dataLength = 10;
			if ((flags & 2L) == 2L)
				dataLength += 4;
			if ((flags & 1L) == 1L)
				dataLength += 8;
			if ((flags & 4L) == 4L)
				dataLength += 3;
			if ((flags & 8L) == 8L)
				dataLength += 5;
			if (Measure.ran(key) < dataLength) {
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54589)));
				return false;
			}
			string data = ContentTruncator.rap(key, 0, dataLength);
			// The signature is always the last 16 characters, whatever the flags say.
			string signature = ContentTruncator.rap(key, length - 16, 16);
			// For types other than generic and activation, the stored license key is appended to
			// the signed data. SignHeader appends the same value, so the two must stay in step or
			// every such key fails.
			if (Measure.ran(this.licenseKey) > 0 && type != IsLicenseNet.ELicenseType.PermanentGeneric && type != IsLicenseNet.ELicenseType.PermanentActivation) {
				this.licenseKey = SharedInstanceHolder282.acuu(this.licenseKey);
				data = StringAppender.pgy(data, this.licenseKey);
			}
			if (Measure.ran(signature) != 16)
				return false;
			SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(54773), data));
			try {
				if (!SharedInstanceHolder286.acvc(this.cipher, signature, data, PublicKeyReader.yvr(this.licenceManager))) {
					SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(54689), PublicKeyReader.yvr(this.licenceManager)));
					return false;
				}
			} catch {
				return false;
			}
			SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54368)));
			SubstringHelper.ytx(key, dataLength, 16);
			string text = key;
			SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(54469), text));
			Measure.ran(text);
			int position = 0;
			// The fields are read in the order BuildHeader wrote them: prefix, format version,
			// flags, three two-character counts, then grace, trial, features and expiry. Each
			// field is present only when its flag bit is set.
			SharedInstanceHolder303.acwk(this, text, 1, ref position);
			string version = SharedInstanceHolder304.acwm(this, SharedInstanceHolder303.acwk(this, text, 1, ref position), 1, 4);
			SharedInstanceHolder257.acsw(this.licenceManager, MessageFormatter.pgw(StringTable.ouz(54288), version));
			SharedInstanceHolder303.acwk(this, text, 2, ref position);
			string userCountText = SharedInstanceHolder303.acwk(this, text, 2, ref position);
			this.userCount = CharParser.sdn(userCountText);
			string productCodeText = SharedInstanceHolder303.acwk(this, text, 2, ref position);
			this.productCode = CharParser.sdn(productCodeText);
			string majorVersionText = SharedInstanceHolder303.acwk(this, text, 2, ref position);
			this.majorVersion = CharParser.sdn(majorVersionText);
			// When the grace flag is absent, grace days come from a fixed default text instead of
			// the key.
			string graceDaysText = StringTable.ouz(54325);
			if ((flags & 2L) == 2L) {
				string field = SharedInstanceHolder302.acwi(this, SharedInstanceHolder303.acwk(this, text, 4, ref position));
				graceDaysText = SharedInstanceHolder304.acwm(this, field, 1, 4);
			}
			this.graceDays = CharParser.sdn(graceDaysText);
			if ((flags & 4L) == 4L) {
				string field = SharedInstanceHolder302.acwi(this, SharedInstanceHolder303.acwk(this, text, 3, ref position));
				string trialDaysText = SharedInstanceHolder304.acwm(this, field, 1, 3);
				// A trial field that decodes to fewer than three digits leaves the method
				// returning true, but with activated false.
				if (Measure.ran(trialDaysText) < 3)
					valid = false;
				this.trialDays = CharParser.sdn(trialDaysText);
			}
			if ((flags & 1L) == 1L) {
				string field = SharedInstanceHolder303.acwk(this, text, 8, ref position);
				string[] values = new string[4];
				for (int i = 0; i < 4; i++) {
					string part = SharedInstanceHolder302.acwi(this, ContentTruncator.rap(field, i * 2, 2));
					values[i] = SharedInstanceHolder304.acwm(this, part, 1, 4);
				}
				// All four feature values are written back to the licence manager, including
				// zeros.
				for (long feature = 0L; feature < 4L; feature++) {
					int value = CharParser.sdn(values[feature]);
					SharedInstanceHolder289.acvi(this.licenceManager, feature, value);
				}
			}
			if ((flags & 8L) == 8L) {
				string field = SharedInstanceHolder303.acwk(this, text, 5, ref position);
				if (!StringChecker.pfo(field)) {
					int offset = 0;
					string monthText = SharedInstanceHolder304.acwm(this, ContentTruncator.rap(field, offset, 1), 1, 1);
					offset += 1;
					string dayPart = SharedInstanceHolder302.acwi(this, ContentTruncator.rap(field, offset, 2));
					string dayText = SharedInstanceHolder304.acwm(this, dayPart, 1, 2);
					offset += 2;
					string yearPart = SharedInstanceHolder302.acwi(this, ContentTruncator.rap(field, offset, 2));
					string yearText = SharedInstanceHolder304.acwm(this, yearPart, 1, 2);
					int day = CharParser.sdn(dayText);
					int month = CharParser.sdn(monthText);
					// The year is stored as an offset from 2000. A date outside the accepted
					// ranges leaves the earlier expiry value unchanged.
					int year = CharParser.sdn(yearText) + 2000;
					if (day >= 1 && day <= 31 && month >= 1 && month <= 12 && year >= 1999 && year < 3000)
						this.expiryDate = new System.DateTime(year, month, day, 23, 59, 59);
				}
			}
			if (!valid)
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54518)));
			else
				SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringTable.ouz(54445)));
			// activated reflects field validity. The return value only reports that the signature
			// and parsing succeeded.
			this.activated = valid;
		} catch (System.Exception exception) {
			SharedInstanceHolder257.acsw(this.licenceManager, FormatHelper.rko(StringAppender.pgy(StringTable.ouz(54113), ExceptionMessageFormatter.phu(exception))));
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
		return SingletonHolder226.vxu(this.licenceManager, code);
	}



	/// <summary>
	/// MinorVersion, BuildNumber and RevisionNumber return values taken from the expiry date, or -1
	/// when the date is unset.
	/// </summary>
	public override int MinorVersion {
		get {
			if (DateComparer.rim(this.expiryDate, System.DateTime.MinValue))
				return SharedInstanceHolder290.acvk(ref this.expiryDate);
			return -1;
		}
	}



	public override int BuildNumber {
		get {
			if (DateComparer.rim(this.expiryDate, System.DateTime.MinValue))
				return SharedInstanceHolder274.acue(ref this.expiryDate);
			return -1;
		}
	}



	public override int RevisionNumber {
		get {
			if (DateComparer.rim(this.expiryDate, System.DateTime.MinValue))
				return SharedInstanceHolder291.acvm(ref this.expiryDate);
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
