static class ModArithmetic
{
   static public BigNumber ModReduce(BigNumber value, BigNumber modulus)
   {
      int isValid;
      if (BigNumberAtMostCheck.IsLessThanOrEqual(modulus, 0L))
      {
         isValid = 0;
      }
      else
      {
         isValid = 1;
      }
      if (isValid == 0)
      {
         throw ArgumentErrorFactory.Create(StringTable.ouz(62836), modulus, StringTable.ouz(62736));
      }
      if (BigNumberSignReader.GetSign(ref value) < 0)
      {
         return BigNumberRemainderCalculator.Remainder(BigNumberAdder.Add(BigNumberRemainderCalculator.Remainder(value, modulus), modulus), modulus);
      }
      return BigNumberRemainderCalculator.Remainder(value, modulus);
   }

   static public BigNumber ModPow(BigNumber value, BigNumber exponent, BigNumber modulus)
   {
      int isValidExponent;
      if (BigNumberBelowCheck.IsLessThan(exponent, 0L))
      {
         isValidExponent = 0;
      }
      else
      {
         isValidExponent = 1;
      }
      if (isValidExponent == 0)
      {
         throw ArgumentErrorFactory.Create(StringTable.ouz(62760), exponent, StringTable.ouz(62771));
      }
      int isValidModulus;
      if (BigNumberAtMostCheck.IsLessThanOrEqual(modulus, 0L))
      {
         isValidModulus = 0;
      }
      else
      {
         isValidModulus = 1;
      }
      if (isValidModulus == 0)
      {
         throw ArgumentErrorFactory.Create(StringTable.ouz(62927), modulus, StringTable.ouz(62935));
      }
      int isNonZeroExponent;
      if (BigNumberEqualityCheck.IsEqual(exponent, 0L))
      {
         isNonZeroExponent = 0;
      }
      else
      {
         isNonZeroExponent = 1;
      }
      if (isNonZeroExponent == 0)
      {
         return Int32BigNumberFactory.Create(1);
      }
      value = ModArithmeticReducer.ModReduce(value, modulus);
      return BigNumberModPowCalculator.ModPow(value, exponent, modulus);
   }

   static public BigNumber ModInverse(BigNumber value, BigNumber modulus)
   {
      int isValid;
      if (BigNumberAtMostCheck.IsLessThanOrEqual(modulus, 0L))
      {
         isValid = 0;
      }
      else
      {
         isValid = 1;
      }
      if (isValid == 0)
      {
         throw ArgumentErrorFactory.Create(StringTable.ouz(62961), modulus, StringTable.ouz(62886));
      }
      return ModArithmeticPowCalculator.ModPow(value, BigNumberSubtractor.Subtract(modulus, Int32BigNumberFactory.Create(2)), modulus);
   }
}
