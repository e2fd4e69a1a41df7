/*
 * Converts byte arrays to and from Base32 text, and does point arithmetic on an elliptic curve
 * modulo a number. Base32Encoding's static constructor loads its alphabet and builds a forward and
 * a reverse lookup map, which EncodeBase32 and DecodeBase32 depend on. Encoding reads 5-byte
 * groups and writes 8 characters per group, padding a short final group. Decoding stops at the
 * first padding character. CipherState builds scalar multiplication from repeated Add calls and
 * uses the shared Infinity point as the identity.
 */
using System.Numerics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class Base32Encoding
{
    private static char[] alphabet;
    private static char paddingChar;
    private static Dictionary<int, char> indexToChar;
    private static Dictionary<char, int> charToIndex;

    /// <summary>
    /// Encoding looks up values 0 to 31, so the alphabet needs at least 32 characters.
    /// </summary>
    private static Dictionary<int, char> BuildIndexToChar()
    {
        Dictionary<int, char> map = new Dictionary<int, char>(alphabet.Length);
        for (int i = 0; i < alphabet.Length; i++)
        {
            map.Add(i, alphabet[i]);
        }
        return map;
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated character, so the alphabet must hold distinct
    /// characters.
    /// </summary>
    private static Dictionary<char, int> BuildCharToIndex()
    {
        Dictionary<char, int> map = new Dictionary<char, int>(alphabet.Length);
        for (int i = 0; i < alphabet.Length; i++)
        {
            map.Add(alphabet[i], i);
        }
        return map;
    }

    public static string EncodeBase32(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(StringTable.ouz(16253));
        }

        StringBuilder builder = new StringBuilder();
        using (MemoryStream stream = new MemoryStream(data))
        {
            byte[] buffer = new byte[5];
            while (stream.Position < stream.Length)
            {
                int count;
                // Full groups take 5 bytes and the last group takes what is left, so 7 input bytes
                // become groups of 5 and 2.
                if (stream.Position <= stream.Length - 5L)
                {
                    stream.Read(buffer, 0, 5);
                    count = 5;
                }
                else
                {
                    count = (int)(stream.Length - stream.Position);
                    stream.Read(buffer, 0, count);
                }

                // Once done is set, each remaining slot of the 8 is filled with paddingChar.
                bool done = false;
                for (int i = 0; i < 8; i++)
                {
                    if (done)
                    {
                        builder.Append(paddingChar);
                        continue;
                    }

                    // Character i covers bits 5i to 5i+4 of the group. For i = 1, byteIndex is 0,
                    // startBit is 5 and endBit is 2, so it spans bytes 0 and 1.
                    int byteIndex = i * 5 / 8;
                    int startBit = i * 5 % 8;
                    int endBit = (i + 1) * 5 % 8;
                    int index;
                    // In the spanning case, the low bits of the current byte move up by endBit and
                    // the next byte's top endBit bits fill the gap. If the next byte is past
                    // count, the character keeps zero low bits and padding follows. One input byte
                    // gives 2 characters and 6 padding characters.
                    if (endBit <= startBit)
                    {
                        index = (buffer[byteIndex] & 255 >> startBit) << endBit;
                        if (byteIndex + 1 >= count)
                        {
                            done = true;
                        }
                        else
                        {
                            index |= buffer[byteIndex + 1] >> 8 - endBit;
                        }
                    }
                    else
                    {
                        // Shifting right by 8 - endBit and masking with 31 isolates five bits. For
                        // example, i = 0 takes the top 5 bits.
                        index = buffer[byteIndex] >> 8 - endBit & 31;
                    }
                    builder.Append(indexToChar[index]);
                }
            }
        }
        // Empty input yields an empty string.
        return builder.ToString();
    }

    public static byte[] DecodeBase32(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(StringTable.ouz(15949));
        }

        List<byte> values = new List<byte>(text.Length);
        try
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != paddingChar)
                {
                    values.Add((byte)charToIndex[text[i]]);
                    continue;
                }

                // Padding that starts after 1, 3 or 6 characters of a group cannot end on a whole
                // byte, so it is rejected.
                int position = i % 8;
                if (position == 1 || position == 3 || position == 6)
                {
                    throw new FormatException(StringTable.ouz(15874));
                }
                break;
            }
        }
        catch (KeyNotFoundException ex)
        {
            // A character outside the alphabet makes the reverse lookup throw. It is rethrown as a
            // FormatException that wraps the original.
            throw new FormatException(StringTable.ouz(15281), ex);
        }

        // Leftover bits that don't fill a byte are dropped: 2 values give 10 bits, which is 1
        // byte.
        byte[] result = new byte[values.Count * 5 / 8];
        for (int i = 0; i < values.Count; i++)
        {
            int byteIndex = i * 5 / 8;
            int startBit = i * 5 % 8;
            int endBit = (i + 1) * 5 % 8;
            int shift = 8 - endBit;
            // A straddling value puts its top bits in byteIndex and its low bits at the top of the
            // next byte, if that byte exists.
            if (startBit >= endBit)
            {
                result[byteIndex] |= (byte)(values[i] >> endBit);
                if (byteIndex + 1 < result.Length)
                {
                    result[byteIndex + 1] |= (byte)(values[i] << shift & 255);
                }
            }
            else
            {
                result[byteIndex] |= (byte)(values[i] << shift);
            }
        }
        return result;
    }

    static Base32Encoding()
    {
        // alphabet must be set before both builders run, since they read it.
        alphabet = StringTable.ouz(14667).ToCharArray();
        paddingChar = '=';
        indexToChar = BuildIndexToChar();
        charToIndex = BuildCharToIndex();
    }
}

internal class CipherState
{
    private readonly BigInteger modulus;
    private readonly BigInteger coefficientA;
    private readonly BigInteger coefficientB;

    public BigInteger Modulus
    {
        get { return modulus; }
    }

    public BigInteger CoefficientA
    {
        get { return coefficientA; }
    }

    public BigInteger CoefficientB
    {
        get { return coefficientB; }
    }

    public CipherState(BigInteger modulus, BigInteger coefficientA, BigInteger coefficientB)
    {
        this.modulus = modulus;
        // BigInteger % keeps the dividend's sign, so a negative coefficient stays negative.
        this.coefficientA = coefficientA % modulus;
        this.coefficientB = coefficientB % modulus;
    }

    public bool IsOnCurve(CipherPair point)
    {
        BigInteger xCubed = BigInteger.Pow(point.X, 3);
        // Checks that y² - x³ - a·x - b is divisible by Modulus. The remainder's sign does not
        // affect the zero test.
        return (BigInteger.Pow(point.Y, 2) - xCubed - CoefficientA * point.X - CoefficientB) % Modulus == 0L;
    }

    public CipherPair Add(CipherPair first, CipherPair second)
    {
        if (first == Infinity)
        {
            return second;
        }
        if (second == Infinity)
        {
            return first;
        }

        BigInteger slope;
        if (first == second)
        {
            if (first.Y == 0L)
            {
                return Infinity;
            }
            // Doubling uses the tangent slope (3x² + a)/(2y). A point with y = 0 has a vertical
            // tangent, so the sum is Infinity.
            slope = ((BigInteger)3 * BigInteger.Pow(first.X, 2) + CoefficientA) * ((BigInteger)2 * first.Y).ModInverse(Modulus);
        }
        else
        {
            // Distinct points with equal x lie on a vertical line, so their sum is Infinity.
            // Otherwise the chord slope is used, with division done through ModInverse.
            if (first.X == second.X)
            {
                return Infinity;
            }
            slope = (second.Y - first.Y) * (second.X - first.X).ModInverse(Modulus);
        }

        BigInteger x = BigInteger.Pow(slope, 2) - first.X - second.X;
        BigInteger y = slope * (first.X - x) - first.Y;
        // The new coordinates are passed to CipherPair unreduced, together with Modulus.
        return new CipherPair(x, y, Modulus);
    }

    public CipherPair Multiply(CipherPair point, BigInteger scalar)
    {
        if (scalar.Sign < 0)
        {
            throw new ArgumentOutOfRangeException(StringTable.ouz(15013), scalar, StringTable.ouz(15023));
        }
        if (scalar.IsZero)
        {
            return Infinity;
        }

        // Recursive double-and-add, so the recursion depth equals the scalar's bit length. For 5:
        // 0 gives Infinity, 1 gives P, 2 gives P + P, and 5 gives 2P + 2P + P.
        CipherPair result = Multiply(point, scalar / (BigInteger)2);
        result = Add(result, result);
        if (!scalar.IsEven)
        {
            result = Add(result, point);
        }
        return result;
    }

    /// <summary>
    /// Add and Multiply compare against this shared identity point with ==.
    /// </summary>
    public static readonly CipherPair Infinity = new CipherPair((BigInteger)0, (BigInteger)1);
}
