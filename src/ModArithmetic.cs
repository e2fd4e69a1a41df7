static class ModArithmetic
{
   static public BigNumber ModReduce(BigNumber value, BigNumber modulus)
   {
      int isValid;
      if (SharedInstanceHolder194.acoa(modulus, 0L))
      {
         isValid = 0;
      }
      else
      {
         isValid = 1;
      }
      if (isValid == 0)
      {
         throw ArgumentErrorFactory.rsv(StringTable.ouz(62836), modulus, StringTable.ouz(62736));
      }
      if (SharedInstanceHolder015.acag(ref value) < 0)
      {
         return SharedInstanceHolder038.acca(SharedInstanceHolder034.acbs(SharedInstanceHolder038.acca(value, modulus), modulus), modulus);
      }
      return SharedInstanceHolder038.acca(value, modulus);
   }

   static public BigNumber ModPow(BigNumber value, BigNumber exponent, BigNumber modulus)
   {
      int isValidExponent;
      if (SharedInstanceHolder225.acqk(exponent, 0L))
      {
         isValidExponent = 0;
      }
      else
      {
         isValidExponent = 1;
      }
      if (isValidExponent == 0)
      {
         throw ArgumentErrorFactory.rsv(StringTable.ouz(62760), exponent, StringTable.ouz(62771));
      }
      int isValidModulus;
      if (SharedInstanceHolder194.acoa(modulus, 0L))
      {
         isValidModulus = 0;
      }
      else
      {
         isValidModulus = 1;
      }
      if (isValidModulus == 0)
      {
         throw ArgumentErrorFactory.rsv(StringTable.ouz(62927), modulus, StringTable.ouz(62935));
      }
      int isNonZeroExponent;
      if (SharedInstanceHolder010.abzw(exponent, 0L))
      {
         isNonZeroExponent = 0;
      }
      else
      {
         isNonZeroExponent = 1;
      }
      if (isNonZeroExponent == 0)
      {
         return SharedInstanceHolder039.accc(1);
      }
      value = SharedInstanceHolder180.acmy(value, modulus);
      return SharedInstanceHolder229.acqs(value, exponent, modulus);
   }

   static public BigNumber ModInverse(BigNumber value, BigNumber modulus)
   {
      int isValid;
      if (SharedInstanceHolder194.acoa(modulus, 0L))
      {
         isValid = 0;
      }
      else
      {
         isValid = 1;
      }
      if (isValid == 0)
      {
         throw ArgumentErrorFactory.rsv(StringTable.ouz(62961), modulus, StringTable.ouz(62886));
      }
      return SharedInstanceHolder230.acqu(value, SharedInstanceHolder035.acbu(modulus, SharedInstanceHolder039.accc(2)), modulus);
   }
}
