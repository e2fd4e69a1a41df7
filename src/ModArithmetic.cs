/*
 * Modular helpers on BigInteger: a reduction into [0, modulus), a power that reduces its base
 * first, and an inverse built on that power. All three refuse a modulus of zero or below before
 * doing any work.
 */
using System.Numerics;
static class ModArithmetic
{
   static public BigInteger ModReduce(BigInteger value, BigInteger modulus)
   {
      int isValid;
      if (BigIntegerAtMostCheck.IsLessThanOrEqual(modulus, 0L))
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
      // A remainder keeps the dividend's sign, so a negative value gets one extra add and reduce:
      // for -7 mod 5 the remainder is -2, adding 5 gives 3, and reducing again gives 3.
      if (BigIntegerSignReader.GetSign(ref value) < 0)
      {
         return BigIntegerRemainderCalculator.Remainder(BigIntegerAdder.Add(BigIntegerRemainderCalculator.Remainder(value, modulus), modulus), modulus);
      }
      return BigIntegerRemainderCalculator.Remainder(value, modulus);
   }

   static public BigInteger ModPow(BigInteger value, BigInteger exponent, BigInteger modulus)
   {
      int isValidExponent;
      if (BigIntegerBelowCheck.IsLessThan(exponent, 0L))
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
      if (BigIntegerAtMostCheck.IsLessThanOrEqual(modulus, 0L))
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
      if (BigIntegerEqualityCheck.IsEqual(exponent, 0L))
      {
         isNonZeroExponent = 0;
      }
      else
      {
         isNonZeroExponent = 1;
      }
      // A zero exponent returns 1 straight away, before the base is reduced.
      if (isNonZeroExponent == 0)
      {
         return Int32BigIntegerFactory.Create(1);
      }
      value = ModArithmeticReducer.ModReduce(value, modulus);
      return BigIntegerModPowCalculator.ModPow(value, exponent, modulus);
   }

   static public BigInteger ModInverse(BigInteger value, BigInteger modulus)
   {
      int isValid;
      if (BigIntegerAtMostCheck.IsLessThanOrEqual(modulus, 0L))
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
      // Raises value to the power modulus minus 2, which gives an inverse only for a prime modulus
      // and a value not divisible by it: 3 mod 7 gives 3^5 = 243, which is 5, and 3*5 = 15 is 1
      // mod 7.
      return ModArithmeticPowCalculator.ModPow(value, BigIntegerSubtractor.Subtract(modulus, Int32BigIntegerFactory.Create(2)), modulus);
   }
}
