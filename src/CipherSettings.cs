using System.Collections.Generic;
using System.Collections.ObjectModel;

class CipherSettings
{
   static public ReadOnlyCollection<int> ValidKeySizes;

   private readonly CryptoEngine engine;

   internal static CryptoEngine CreateSmallEngine()
   {
      BigNumber prime = SharedInstanceHolder042.acci(609974289077L);
      BigNumber coefficientA = SharedInstanceHolder042.acci(255468607911L);
      BigNumber coefficientB = SharedInstanceHolder039.accc(619685643);
      BigNumber order = SharedInstanceHolder042.acci(609972751777L);
      BigNumber generatorX = SharedInstanceHolder042.acci(387449541599L);
      BigNumber generatorY = SharedInstanceHolder042.acci(343490943736L);
      CipherState curve = SharedInstanceHolder231.acqw(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 5;
      return SharedInstanceHolder232.acqy(curve, order, generator, keySize);
   }

   internal static CryptoEngine CreateMediumEngine()
   {
      BigNumber prime = SharedInstanceHolder233.acra(StringTable.ouz(14698));
      BigNumber coefficientA = SharedInstanceHolder233.acra(StringTable.ouz(14050));
      BigNumber coefficientB = SharedInstanceHolder233.acra(StringTable.ouz(14626));
      BigNumber order = SharedInstanceHolder233.acra(StringTable.ouz(14597));
      BigNumber generatorX = SharedInstanceHolder233.acra(StringTable.ouz(14027));
      BigNumber generatorY = SharedInstanceHolder233.acra(StringTable.ouz(13930));
      CipherState curve = SharedInstanceHolder231.acqw(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 10;
      return SharedInstanceHolder232.acqy(curve, order, generator, keySize);
   }

   internal static CryptoEngine CreateLargeEngine()
   {
      BigNumber prime = SharedInstanceHolder233.acra(StringTable.ouz(13651));
      BigNumber coefficientA = SharedInstanceHolder233.acra(StringTable.ouz(13420));
      BigNumber coefficientB = SharedInstanceHolder233.acra(StringTable.ouz(13720));
      BigNumber order = SharedInstanceHolder233.acra(StringTable.ouz(13330));
      BigNumber generatorX = SharedInstanceHolder233.acra(StringTable.ouz(13688));
      BigNumber generatorY = SharedInstanceHolder233.acra(StringTable.ouz(13601));
      CipherState curve = SharedInstanceHolder231.acqw(prime, coefficientA, coefficientB);
      CipherPair generator = new CipherPair(generatorX, generatorY, prime);
      int keySize = 16;
      return SharedInstanceHolder232.acqy(curve, order, generator, keySize);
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
      if ((!SharedInstanceHolder234.acrc(ValidKeySizes, keySize) ? 0 : 1) == 0)
      {
         throw ArgumentErrorFactory.rsv(StringTable.ouz(13516), keySize, StringTable.ouz(13547));
      }

      if (keySize == 5)
      {            
         this.engine = SharedInstanceHolder235.acre();
      }
      else
      {
         if (keySize == 10)
         {
            this.engine = SharedInstanceHolder236.acrg();
         }
         else if (keySize == 16)
         {
            this.engine = SharedInstanceHolder237.acri();
         }
      }
   }


   public CipherSettings(CryptoEngine engine)
   {
      if ((engine == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(13117));
      }
      this.engine = engine;
   }

   public void ExportKeyPair(out string privateKey, out string publicKey)
   {
      byte [] privateKeyBytes = null, publicKeyBytes = null;
      SharedInstanceHolder239.acrm(SharedInstanceHolder238.acrk(this), ref privateKeyBytes, ref publicKeyBytes);
      privateKey = Decoder.sjm(privateKeyBytes);
      publicKey = Decoder.sjm(publicKeyBytes);
      SharedInstanceHolder145.ackg(privateKeyBytes, 0, privateKeyBytes.Length);
   }

   public string ImportPrivateKey(string privateKey)
   {
      if ((privateKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(12754));
      }
      string result = SharedInstanceHolder242.acrs(this, privateKey);
      byte [] keyBytes;
      try
      {
         keyBytes = bui.skc(result);
      }
      catch (System.FormatException ex)
      {
         throw SharedInstanceHolder218.acpw(StringTable.ouz(12795), ex);
      }
      SharedInstanceHolder243.acru(SharedInstanceHolder238.acrk(this), keyBytes);
      return result;
   }


   public string ImportPublicKey(string publicKey)
   {
      if ((publicKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(12717));
      }
      string result = SharedInstanceHolder242.acrs(this, publicKey);
      byte [] keyBytes;
      try
      {
         keyBytes = bui.skc(result);
      }
      catch (System.FormatException ex)
      {
         throw SharedInstanceHolder218.acpw(StringTable.ouz(12352), ex);
      }
      SharedInstanceHolder244.acrw(SharedInstanceHolder238.acrk(this), keyBytes);
      return result;
   }

   public string SignData(string data, string key)
   {
      if ((data == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(12381));
      }
      if ((key == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(12389));
      }
      byte [] keyBytes, dataBytes;
      try
      {
         keyBytes = bui.skc(key);
      }
      catch (System.FormatException ex)
      {
         throw SharedInstanceHolder218.acpw(StringTable.ouz(12398), ex);
      }
      dataBytes = Encoder.sje(bvl.smi(), data);
      string signature = SharedInstanceHolder246.acsa(SharedInstanceHolder245.acry(SharedInstanceHolder238.acrk(this), dataBytes, keyBytes));
      SharedInstanceHolder145.ackg(keyBytes, 0, keyBytes.Length);
      return signature;
   }


   public bool VerifySignature(string publicKey, string data, string signature)
   {
      if ((publicKey == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(12514));
      }
      if ((data == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(52925));
      }
      if ((signature == null ? 0 : 1) == 0)
      {
         throw ArgumentNullThrower.rtp(StringTable.ouz(52058));
      }
      byte [] signatureBytes;
      byte [] publicKeyBytes;

      try
      {
         signatureBytes = bui.skc(signature);
         publicKeyBytes = SharedInstanceHolder247.acsc(publicKey);            
      }
      catch (System.FormatException)
      {
         return false;
      }

      byte [] dataBytes = Encoder.sje(bvl.smi(), data);
      return SharedInstanceHolder248.acse(SharedInstanceHolder238.acrk(this), publicKeyBytes, dataBytes, signatureBytes);
   }

   static CipherSettings()
   {
      List<int> sizes = SharedInstanceHolder249.acsg();
      SharedInstanceHolder250.acsi(sizes, 5);
      SharedInstanceHolder250.acsi(sizes, 10);
      SharedInstanceHolder250.acsi(sizes, 16);
      ValidKeySizes = SharedInstanceHolder251.acsk(sizes);
   }
}
