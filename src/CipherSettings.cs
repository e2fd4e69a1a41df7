/*
 * Holds one CryptoEngine and turns its byte-based key, signing and checking work into calls on
 * encoded text and UTF-8 strings. The engine comes either from a caller or from one of three fixed
 * parameter sets, chosen by key size 5, 10 or 16, which are the only sizes the static constructor
 * lists as valid. Keys made by ExportKeyPair come back through the import methods, which check
 * them against the same engine. SignData and VerifySignature then decode that text again on every
 * call. A decoding failure becomes a key error on import and signing, but a false result on
 * verification.
 */
using System.Numerics;
using System.Collections.Generic;
using System.Collections.ObjectModel;

class CipherSettings
{
   /// <summary>
   /// Filled once by the static constructor with 5, 10 and 16 in that order, and the size-taking
   /// constructor rejects anything not in it.
   /// </summary>
   static public ReadOnlyCollection<int> ValidKeySizes;

   /// <summary>
   /// Set only in the constructors, and the key and signature methods get their engine by passing
   /// this instance to CipherSettingsCoreReader.GetCore.
   /// </summary>
   private readonly CryptoEngine engine;

   internal static CryptoEngine CreateSmallEngine()
   {
      // Every value of this set fits in a long, so it is built from literals, while the other two
      // sets are parsed from text.
      BigInteger prime = Int64BigIntegerFactory.Create(609974289077L);
      BigInteger coefficientA = Int64BigIntegerFactory.Create(255468607911L);
      BigInteger coefficientB = Int32BigIntegerFactory.Create(619685643);
      BigInteger order = Int64BigIntegerFactory.Create(609972751777L);
      BigInteger generatorX = Int64BigIntegerFactory.Create(387449541599L);
      BigInteger generatorY = Int64BigIntegerFactory.Create(343490943736L);
      CipherState curve = CipherStateFactory.Create(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 5;
      return CryptoEngineFactory.Create(curve, order, generator, keySize);
   }

   internal static CryptoEngine CreateMediumEngine()
   {
      // The six values are parsed from string-table entries and go to the factories in the same
      // order as in CreateSmallEngine.
      BigInteger prime = BigIntegerParser.Parse(StringTable.ouz(14698));
      BigInteger coefficientA = BigIntegerParser.Parse(StringTable.ouz(14050));
      BigInteger coefficientB = BigIntegerParser.Parse(StringTable.ouz(14626));
      BigInteger order = BigIntegerParser.Parse(StringTable.ouz(14597));
      BigInteger generatorX = BigIntegerParser.Parse(StringTable.ouz(14027));
      BigInteger generatorY = BigIntegerParser.Parse(StringTable.ouz(13930));
      CipherState curve = CipherStateFactory.Create(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 10;
      return CryptoEngineFactory.Create(curve, order, generator, keySize);
   }

   internal static CryptoEngine CreateLargeEngine()
   {
      BigInteger prime = BigIntegerParser.Parse(StringTable.ouz(13651));
      BigInteger coefficientA = BigIntegerParser.Parse(StringTable.ouz(13420));
      BigInteger coefficientB = BigIntegerParser.Parse(StringTable.ouz(13720));
      BigInteger order = BigIntegerParser.Parse(StringTable.ouz(13330));
      BigInteger generatorX = BigIntegerParser.Parse(StringTable.ouz(13688));
      BigInteger generatorY = BigIntegerParser.Parse(StringTable.ouz(13601));
      CipherState curve = CipherStateFactory.Create(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 16;
      return CryptoEngineFactory.Create(curve, order, generator, keySize);
   }

   public CryptoEngine Core
   {
      get
      {
         return engine;
      }
   }

   public CipherSettings(int keySize = 5)
   {
      // Membership is checked first, so with ValidKeySizes holding only 5, 10 and 16 the branches
      // below always assign engine; any other size, including 0 or a negative, throws with that
      // size attached.
      if ((!KeySizeListChecker.Contains(ValidKeySizes, keySize) ? 0 : 1) == 0)
      {
         throw ArgumentErrorFactory.Create(StringTable.ouz(13516), keySize, StringTable.ouz(13547));
      }

      if (keySize == 5)
      {            
         this.engine = SmallCurveEngineFactory.CreateSmallEngine();
      }
      else
      {
         if (keySize == 10)
         {
            this.engine = MediumCurveEngineFactory.CreateMediumEngine();
         }
         else if (keySize == 16)
         {
            this.engine = LargeCurveEngineFactory.CreateLargeEngine();
         }
      }
   }


   public CipherSettings(CryptoEngine engine)
   {
      // Null is refused, so Core never returns null for an instance built this way.
      if ((engine == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(13117));
      }
      this.engine = engine;
   }

   public void ExportKeyPair(out string privateKey, out string publicKey)
   {
      // Both arrays start null and are filled through ref; the private bytes are cleared over
      // their full length once their text exists, while the public bytes are left as they are.
      byte [] privateKeyBytes = null, publicKeyBytes = null;
      CryptoEngineKeyGenerator.GenerateKeys(CipherSettingsCoreReader.GetCore(this), ref privateKeyBytes, ref publicKeyBytes);
      privateKey = Base32TextEncoder.EncodeBase32(privateKeyBytes);
      publicKey = Base32TextEncoder.EncodeBase32(publicKeyBytes);
      KeyBytesClearer.Clear(privateKeyBytes, 0, privateKeyBytes.Length);
   }

   public string ImportPrivateKey(string privateKey)
   {
      if ((privateKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(12754));
      }
      // The trimmed text, not the caller's original, is what gets decoded, validated and returned,
      // so callers should keep the returned value.
      string result = CipherKeyTrimmer.Trim(this, privateKey);
      byte [] keyBytes;
      try
      {
         keyBytes = Base32KeyTextDecoder.DecodeBase32(result);
      }
      catch (System.FormatException ex)
      {
         throw CipherKeyErrorFactory.Create(StringTable.ouz(12795), ex);
      }
      // The bytes are checked by the engine before the text is accepted, and ImportPublicKey runs
      // the pair check instead.
      CryptoEngineCiphertextValidator.ValidateCiphertext(CipherSettingsCoreReader.GetCore(this), keyBytes);
      return result;
   }


   public string ImportPublicKey(string publicKey)
   {
      if ((publicKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(12717));
      }
      string result = CipherKeyTrimmer.Trim(this, publicKey);
      byte [] keyBytes;
      try
      {
         keyBytes = Base32KeyTextDecoder.DecodeBase32(result);
      }
      catch (System.FormatException ex)
      {
         throw CipherKeyErrorFactory.Create(StringTable.ouz(12352), ex);
      }
      CryptoEnginePairValidator.ValidatePairBytes(CipherSettingsCoreReader.GetCore(this), keyBytes);
      return result;
   }

   public string SignData(string data, string key)
   {
      if ((data == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(12381));
      }
      if ((key == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(12389));
      }
      byte [] keyBytes, dataBytes;
      try
      {
         // The key is decoded as given, with no trimming, so it should already be in the form that
         // ImportPrivateKey returns.
         keyBytes = Base32KeyTextDecoder.DecodeBase32(key);
      }
      catch (System.FormatException ex)
      {
         throw CipherKeyErrorFactory.Create(StringTable.ouz(12398), ex);
      }
      // Uses the same UTF-8 conversion as VerifySignature, so both sides work on identical bytes
      // for a string.
      dataBytes = TextByteEncoder.GetBytes(Utf8EncodingProvider.GetUtf8(), data);
      string signature = Base32SignatureEncoder.EncodeBase32(CryptoEngineEncryptor.Encrypt(CipherSettingsCoreReader.GetCore(this), dataBytes, keyBytes));
      KeyBytesClearer.Clear(keyBytes, 0, keyBytes.Length);
      return signature;
   }


   public bool VerifySignature(string publicKey, string data, string signature)
   {
      if ((publicKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(12514));
      }
      if ((data == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(52925));
      }
      if ((signature == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.Create(StringTable.ouz(52058));
      }
      byte [] signatureBytes;
      byte [] publicKeyBytes;

      // The signature is decoded before the public key, and the public key goes through a
      // different decoder than import and signing use.
      try
      {
         signatureBytes = Base32KeyTextDecoder.DecodeBase32(signature);
         publicKeyBytes = Base32PublicKeyDecoder.DecodeBase32(publicKey);            
      }
      catch (System.FormatException)
      {
         return false;
      }

      byte [] dataBytes = TextByteEncoder.GetBytes(Utf8EncodingProvider.GetUtf8(), data);
      return CryptoEngineSignatureVerifier.VerifySignature(CipherSettingsCoreReader.GetCore(this), publicKeyBytes, dataBytes, signatureBytes);
   }

   /// <summary>
   /// Runs before the first use of the class, so ValidKeySizes is filled before any constructor
   /// checks it; only the read-only wrapper of the local list is kept, so the accepted sizes cannot
   /// be changed through that collection.
   /// </summary>
   static CipherSettings()
   {
      List<int> sizes = KeySizeListFactory.Create();
      KeySizeListAppender.Add(sizes, 5);
      KeySizeListAppender.Add(sizes, 10);
      KeySizeListAppender.Add(sizes, 16);
      ValidKeySizes = KeySizeListReadOnlyWrapper.AsReadOnly(sizes);
   }
}
