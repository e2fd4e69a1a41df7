/*
 * Encodes and decodes integers in the ASN.1 DER INTEGER layout: tag byte 0x02, a short or long
 * form length, then big-endian two's complement content. Encoding reverses the converted bytes so
 * the most significant byte comes first, and decoding reverses them back before building a
 * BigInteger. ToFixedLengthBytes and FromUnsignedBytes convert between non-negative values and
 * unsigned big-endian byte arrays of a set width.
 */
using System.Numerics;
using System;

internal static class IntegerCodec
{
    public static byte[] EncodeInteger(BigInteger value)
    {
        byte[] content = BigIntegerByteConverter.ToByteArray(ref value);
        Array.Reverse(content);
        if (content.Length > int.MaxValue)
        {
            throw IntegerRangeErrorFactory.Create($"{StringTable.ouz(10582)}{int.MaxValue}{StringTable.ouz(10700)}");
        }

        int lengthSize = 0;

        byte[] encoded;
        // Zero gets no content bytes at all, so it encodes as just 02 00.
        if (BigIntegerEqualityCheck.IsEqual(value, 0L))
        {
            encoded = new byte[2];
            encoded[1] = 0;
        }
        else if (content.Length < 0x80)
        {
            encoded = new byte[2 + content.Length];
            encoded[1] = (byte)content.Length;
        }
        else
        {
            // Long form: the low bits of the second byte count how many big-endian length bytes
            // follow, at most four. For example, 300 content bytes give 82 01 2C.
            if (content.Length <= 0xFF)
            {
                lengthSize = 1;
            }
            else if (content.Length <= 0xFFFF)
            {
                lengthSize = 2;
            }
            else if (content.Length <= 0xFFFFFF)
            {
                lengthSize = 3;
            }
            else
            {
                lengthSize = 4;
            }

            encoded = new byte[2 + lengthSize + content.Length];
            encoded[1] = (byte)(lengthSize | 0x80);
            for (int i = 0; i < lengthSize; i++)
            {
                encoded[i + 2] = (byte)((content.Length >> ((lengthSize - i - 1) * 8)) & 0xFF);
            }
        }

        encoded[0] = 0x02;

        // Only a nonzero value has room for content, so zero skips the copy.
        if (BigIntegerInequalityCheck.IsNotEqual(value, 0L))
        {
            Buffer.BlockCopy(content, 0, encoded, 2 + lengthSize, content.Length);
        }

        return encoded;
    }

    public static BigInteger DecodeInteger(byte[] encoded)
    {
        if (encoded == null)
        {
            throw ArgumentNullThrower.Create(StringTable.ouz(10278));
        }

        if (encoded.Length < 2)
        {
            throw IntegerFormatErrorFactory.Create(StringTable.ouz(10300));
        }

        if (encoded[0] is not 0x02)
        {
            throw IntegerFormatErrorFactory.Create(StringTable.ouz(10092));
        }

        int length = 0;
        int size = 0;
        // A set high bit marks the long form, whose low seven bits count the length bytes that
        // follow.
        if ((encoded[1] & 0x80) is not 0)
        {
            size = encoded[1] & 0x7F;
            if (size > 4)
            {
                throw IntegerFormatErrorFactory.Create($"{StringTable.ouz(8978)}{int.MaxValue}{StringTable.ouz(9478)}");
            }

            for (int i = 0; i < size; i++)
            {
                length = (length << 8) | encoded[i + 2];
            }

            // Four length bytes starting 0x80 or above overflow int into a negative length, which
            // is rejected here.
            if (length < 0)
            {
                throw IntegerFormatErrorFactory.Create($"{StringTable.ouz(8978)}{int.MaxValue}{StringTable.ouz(9478)}");
            }
        }
        else
        {
            length = encoded[1];
        }

        if (length is 0)
        {
            return BigIntegerZeroProvider.GetZero();
        }

        // The content must fit in what follows the header; any bytes past the declared length are
        // ignored.
        if (length > (encoded.Length - size) - 2)
        {
            throw IntegerFormatErrorFactory.Create(StringTable.ouz(9169));
        }

        byte[] content = new byte[length];
        Buffer.BlockCopy(encoded, 2 + size, content, 0, length);
        // The content is reversed back to little-endian order for the BigInteger constructor.
        Array.Reverse(content);
        return new(content);
    }

    public static byte[] ToFixedLengthBytes(BigInteger value, int length)
    {
        byte[] result;

        if (BigIntegerSignReader.GetSign(ref value) < 0)
        {
            throw ArgumentErrorFactory.Create(StringTable.ouz(8863), value, StringTable.ouz(8891));
        }

        if (length <= 0)
        {
            throw ArgumentErrorFactory.Create(StringTable.ouz(8532), length, StringTable.ouz(8541));
        }

        byte[] magnitude = BigIntegerByteConverter.ToByteArray(ref value);
        // The converted bytes may hold one extra most significant zero sign byte. For example, if
        // 255 converts to FF 00, width 1 passes and yields FF after the reversal and the offset-1
        // copy.
        if ((magnitude.Length > length + 1)
            || ((magnitude.Length == length + 1) && (magnitude[length] != 0)))
        {
            throw ArgumentErrorFactory.Create(StringTable.ouz(8532), length, StringTable.ouz(8565));
        }

        Array.Reverse(magnitude);
        result = new byte[length];
        if (magnitude.Length == length + 1)
        {
            Buffer.BlockCopy(magnitude, 1, result, 0, length);
        }
        else
        {
            // Shorter values are left-padded with zeros, so 1 at width 4 becomes 00 00 00 01.
            Buffer.BlockCopy(magnitude, 0, result, length - magnitude.Length, magnitude.Length);
        }

        return result;
    }

    // Converts the specified byte array to its equivalent positive number.
    public static BigInteger FromUnsignedBytes(byte[] bytes)
    {
        if (bytes == null)
        {
            throw ArgumentNullThrower.Create(StringTable.ouz(8595));
        }

        // A set top bit would read as negative, so a leading zero byte is prepended. Otherwise the
        // caller's own array is reversed in place.
        if ((bytes[0] & 0x80) is 0x80)
        {
            byte[] padded = new byte[bytes.Length + 1];
            Buffer.BlockCopy(bytes, 0, padded, 1, bytes.Length);
            bytes = padded;
        }
        Array.Reverse(bytes);
        return new(bytes);
    }
}
