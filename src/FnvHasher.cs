/*
 * Hashes a string to a 32-bit value, and reinterprets a reference or read-only memory as another
 * element type without copying.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

sealed class FnvHasher
{
   static internal uint ComputeFnvHash(string s)
   {
      uint hash = default;
      int i = default;
      int isNull;
      if (s != null)
      {
         isNull = 0;
      }
      else
      {
         isNull = 1;
      }
      if (isNull == 0)
      {
         // Null returns 0, and the empty string returns this starting value; each UTF-16 char is
         // XORed in whole and then multiplied, with the uint wrapping mod 2^32.
         hash = 2166136261;
         for (i = 0; i < Measure.Length(s); i++)
         {
            hash = (CharAccessor.GetChar(s, i) ^ hash) * 16777619;
         }
      }
      return hash;
   }

   static internal unsafe ReadOnlySpan<TTo> ReinterpretReadOnlySpan<TFrom, TTo>(in TFrom source, int length)
   {
      // net48 form of MemoryMarshal.CreateReadOnlySpan: a span over the same memory.
      return new ReadOnlySpan<TTo>(Unsafe.AsPointer(ref Unsafe.As<TFrom, TTo>(ref Unsafe.AsRef<TFrom>(in source))), length);
   }

   static internal ref TTo ReinterpretRefAt<TFrom, TTo>(ref TFrom source, int elementOffset)
   {
      // elementOffset counts TTo elements, so from byte to int an offset of 2 moves 8 bytes.
      return ref Unsafe.Add<TTo>(ref Unsafe.As<TFrom, TTo>(ref source), elementOffset);
   }
}
