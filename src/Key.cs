/*
 * Implements a BigInteger public-key engine over fixed group parameters. CryptoEngine holds a
 * CipherState, a modulus, a generator point and a byte width. CipherPair is the two-coordinate
 * value it computes with and serializes as two equal halves. GenerateKeys draws a secret scalar
 * and derives the public point from it. Encrypt turns a message and a secret scalar into an r||s
 * signature, and VerifySignature checks that signature against a public point. The Validate
 * methods and Decrypt check or rebuild key material. One RNG and one SHA1 instance belong to the
 * engine and are reused by every call.
 */
using System.Numerics;
using System;
using System.Security.Cryptography;
using IsCryptoNet;

internal sealed class CryptoEngine : IDisposable
{
    readonly CipherState id;
    readonly BigInteger q;
    readonly CipherPair p;
    /// <summary>
    /// Byte width of one scalar. Every scalar encoding and each half of a point encoding uses this
    /// width.
    /// </summary>
    readonly int qLen;
    /// <summary>
    /// Twice qLen, which is the width of the r||s output of Encrypt.
    /// </summary>
    readonly int pLen;

    public CipherState Parameters => id;

    public BigInteger Modulus => q;

    public CipherPair Generator => p;

    public int KeyBytes => qLen;

    public int CipherBytes => pLen;

    private readonly RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider();
    private readonly SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();

    public CryptoEngine(CipherState id, BigInteger q, CipherPair p, int qLen)
    {
        if (id == null)
            throw new ArgumentNullException("id");

        if (q <= 0)
            throw new ArgumentOutOfRangeException("q", q, "q should be a power of 2");

        if (p.First >= q || p.Second >= q)
            throw new ArgumentOutOfRangeException("p", (object)p, "p should be 1 * k * q");

        // Caps qLen at int.MaxValue / 8 so that qLen * 8 in the next check cannot overflow int.
        if (qLen > int.MaxValue >> 3)
            throw new ArgumentOutOfRangeException("qLen", (object)qLen, string.Concat("qLen should be smaller than ", int.MaxValue));

        // Requires q to fit in qLen bytes. For example, with qLen = 32, q must be below 2^256.
        if (q >= BigInteger.One << (qLen * 8))
            throw new ArgumentOutOfRangeException("qLen", (object)qLen, "qLen should be chosen so that us < 2^(8*qLen)");

        this.id = id;
        this.p = p;
        this.q = q;
        this.qLen = qLen;
        this.pLen = 2 * qLen;
    }

    private BigInteger CreateSecret()
    {
        return CreateSecret(null);
    }

    /// <summary>
    /// Returns a value in 1..Modulus-1; for Modulus 11, any value reduced mod 10 and plus one lands
    /// in 1..10. Without a seed, the random bytes are reduced directly. With a seed, its bytes are
    /// XORed into the first KeyBytes random bytes and the SHA-1 digest is reduced instead, so the
    /// result depends on both.
    /// </summary>
    private BigInteger CreateSecret(byte[] seed)
    {
        // The seed must be exactly KeyBytes long, which GetChallenge output always is.
        if (seed != null && seed.Length != this.KeyBytes)
        {
            throw new ArgumentOutOfRangeException("first", (object)seed, "first should have length equal to second.");
        }

        // One byte wider than KeyBytes, so before reduction the random value spans well beyond the
        // modulus, which is below 2^(8*KeyBytes).
        byte[] bytes = new byte[this.KeyBytes + 1];
        this.RNG.GetBytes(bytes);

        if (seed != null)
        {
            int index = 0;
            while (index < this.KeyBytes)
            {
                bytes[index] ^= seed[index];
                index++;
            }
            bytes = SHA1.ComputeHash(bytes);
        }

        return Arithmetic.ToPositiveInteger(bytes) % (this.Modulus - 1) + 1;
    }

    /// <summary>
    /// Hashes the message with SHA-1 and keeps the first KeyBytes digest bytes. It then shifts the
    /// integer right by one, so the value is below 2^(8*KeyBytes-1), and re-encodes it to exactly
    /// KeyBytes bytes.
    /// </summary>
    private byte[] GetChallenge(byte[] message)
    {
        if (message == null)
        {
            throw new ArgumentNullException("message");
        }

        byte[] hash = SHA1.ComputeHash(message);
        byte[] hash_expanded = new byte[this.KeyBytes];
        Array.Copy(hash, hash_expanded, this.KeyBytes);
        return (Arithmetic.ToPositiveInteger(hash_expanded) >> 1).ToPositiveByteArray(this.KeyBytes);
    }

    /// <summary>
    /// Accepts y only in 1..Modulus-1 and coprime with Modulus. With Modulus 10, 3 passes and 4
    /// fails on the shared factor 2.
    /// </summary>
    private bool VerifyProof(BigInteger y)
    {
        return y > 0
            && y < this.Modulus
            && BigInteger.GreatestCommonDivisor(y, this.Modulus) == 1;
    }

    /// <summary>
    /// The checks short-circuit in order, so Multiply only runs on points that IsOnCurve has
    /// accepted.
    /// </summary>
    private bool IsValidPoint(CipherPair point)
    {
        return point != CipherState.Infinity
            && this.Parameters.IsOnCurve(point)
            && this.Parameters.Multiply(point, 1) == point
            && this.Parameters.Multiply(point, this.Modulus) == CipherState.Infinity;
    }

    /// <summary>
    /// One attemptNo counter is shared by secret draws and point checks. The inner do-while
    /// increments it after testing, so starting from 0, six rejected draws in a row leave it at 6
    /// and end the outer loop. A rejected point adds one more. Running out by either route throws
    /// KeyGenerationException; otherwise x and y from the last pass are encoded.
    /// </summary>
    public void GenerateKeys(out byte[] privateKey, out byte[] publicKey)
    {
        BigInteger x = BigInteger.One;
        CipherPair y = CipherState.Infinity;
        int maxAttempts = 5;
        int attemptNo = 0;

        while (attemptNo < maxAttempts)
        {
            try
            {
                do
                {
                    x = CreateSecret();
                    // Leaves the do-while without incrementing, so an accepted draw costs no
                    // attempt.
                    if (VerifyProof(x))
                        break;
                } while (attemptNo++ < maxAttempts);
            }
            catch (CryptographicException ex)
            {
                throw new KeyGenerationException("Secret key could not be generated.", ex);
            }

            // True here only when the inner loop ran out of draws.
            if (attemptNo >= maxAttempts)
                break;

            y = this.Parameters.Multiply(this.Generator, x);
            if (IsValidPoint(y))
                break;

            attemptNo++;
        }

        if (attemptNo >= maxAttempts)
            throw new KeyGenerationException(string.Concat("No suitable secret key found after ", maxAttempts));

        try
        {
            // The private key is encoded without a fixed width, unlike the 2 * KeyBytes public
            // key.
            privateKey = x.ToPositiveByteArray();
        }
        catch (ArgumentOutOfRangeException ex)
        {
            throw new KeyGenerationException("Challenge creation failed.", ex);
        }

        try
        {
            // Each coordinate of y takes KeyBytes bytes. A coordinate too wide for that comes out
            // of ToBytes as ArgumentOutOfRangeException and is rewrapped below.
            publicKey = y.ToBytes(2 * this.KeyBytes);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            throw new KeyGenerationException("Signature creation failed.", ex);
        }
    }

    /// <summary>
    /// Parses message as a scalar, checks it the way a secret is checked, and returns Generator
    /// times that scalar in the 2 * KeyBytes form. Given the same scalar as GenerateKeys, it
    /// computes and encodes the same point as that method's public key.
    /// </summary>
    public byte[] Decrypt(byte[] message)
    {
        if (message == null)
            throw new ArgumentNullException("message");

        BigInteger x;
        CipherPair y;
        try
        {
            x = Arithmetic.ParsePositiveInteger(message);
        }
        catch (FormatException ex)
        {
            throw new ArgumentException("Positive integer value expected.", ex);
        }

        if (!VerifyProof(x))
            throw new ArgumentException("Invalid secret.");

        y = this.Parameters.Multiply(this.Generator, x);
        if (!IsValidPoint(y))
            throw new ArgumentException("Invalid point.");

        return y.ToBytes(this.KeyBytes * 2);
    }

    /// <summary>
    /// Checks each argument on its own first, then requires the pair to equal Generator times the
    /// secret. A well-formed pair that belongs to a different secret fails only at that last
    /// comparison.
    /// </summary>
    public void ValidateKeys(byte[] secret, byte[] pair)
    {
        ValidateCiphertext(secret);
        ValidatePairBytes(pair);

        BigInteger x = Arithmetic.ParsePositiveInteger(secret);
        if (CipherPair.FromBytes(pair) != this.Parameters.Multiply(this.Generator, x))
            throw new ArgumentException("Invalid message signature.");
    }

    public void ValidateCiphertext(byte[] secret)
    {
        if (secret == null)
        {
            throw new ArgumentNullException("e");
        }

        BigInteger b;
        try
        {
            b = Arithmetic.ParsePositiveInteger(secret);
        }
        catch (FormatException ex)
        {
            throw new ArgumentException("Invalid e.", ex);
        }
        if (!VerifyProof(b))
        {
            throw new ArgumentException("Invalid e.");
        }
    }

    public void ValidatePairBytes(byte[] signature)
    {
        if (signature == null)
        {
            throw new ArgumentNullException("signature");
        }

        // Length is checked before parsing, because FromBytes by itself accepts any even length.
        if (signature.Length != this.KeyBytes * 2)
        {
            throw new ArgumentException("Invalid signature.");
        }

        var point = CipherPair.FromBytes(signature);
        if (!IsValidPoint(point))
        {
            throw new ArgumentException("Invalid message.");
        }
    }

    /// <summary>
    /// Produces an r||s signature with key as the secret scalar d. The nonce k comes from
    /// CreateSecret seeded with the message challenge, so it mixes fresh random bytes with the
    /// digest. r is the first coordinate of Generator*k plus the challenge h, and s = k - d*r, both
    /// reduced modulo Modulus.
    /// </summary>
    public byte[] Encrypt(byte[] message, byte[] key)
    {
        if (message == null)
            throw new ArgumentNullException("message");

        if (key == null)
            throw new ArgumentNullException("key");

        BigInteger d;
        try
        {
            d = Arithmetic.ParsePositiveInteger(key);
        }
        catch (FormatException ex)
        {
            throw new ArgumentException("Invalid key.", ex);
        }

        if (!VerifyProof(d))
            throw new ArgumentException("Invalid key.");

        byte[] challenge = GetChallenge(message);
        BigInteger k = CreateSecret(challenge);
        CipherPair point = this.Parameters.Multiply(this.Generator, k);
        BigInteger r = point.First;
        BigInteger h = Arithmetic.ToPositiveInteger(challenge);
        r = (r + h) % this.Modulus;
        // BigInteger % keeps the sign of the dividend, so adding Modulus and reducing again brings
        // a negative difference into 0..Modulus-1. For example, k=3, d=2, r=4 and Modulus 7 give
        // -5 and then 2.
        BigInteger s = ((k - d * r) % this.Modulus + this.Modulus) % this.Modulus;

        // r fills the first KeyBytes bytes and s the next KeyBytes, matching the split in
        // VerifySignature.
        byte[] result = new byte[this.CipherBytes];
        byte[] rBytes = r.ToPositiveByteArray(this.KeyBytes);
        byte[] sBytes = s.ToPositiveByteArray(this.KeyBytes);
        Buffer.BlockCopy(rBytes, 0, result, 0, this.KeyBytes);
        Buffer.BlockCopy(sBytes, 0, result, this.KeyBytes, this.KeyBytes);
        return result;
    }

    /// <summary>
    /// Returns false, rather than throwing, for wrong lengths, an invalid public point or
    /// out-of-range r or s. Only null arguments throw.
    /// </summary>
    public bool VerifySignature(byte[] signature, byte[] message, byte[] key)
    {
        if (signature == null)
            throw new ArgumentNullException("signature");

        if (message == null)
            throw new ArgumentNullException("message");

        if (key == null)
            throw new ArgumentNullException("key");

        if (signature.Length != this.CipherBytes)
            return false;

        if (key.Length != this.KeyBytes * 2)
            return false;

        CipherPair publicPoint = CipherPair.FromBytes(key);
        if (!IsValidPoint(publicPoint))
            return false;

        // Recomputes the same challenge value that Encrypt added into r.
        BigInteger h = Arithmetic.ToPositiveInteger(GetChallenge(message));

        byte[] rBytes = new byte[this.KeyBytes];
        byte[] sBytes = new byte[this.KeyBytes];
        Buffer.BlockCopy(signature, 0, rBytes, 0, this.KeyBytes);
        Buffer.BlockCopy(signature, this.KeyBytes, sBytes, 0, this.KeyBytes);
        BigInteger r = Arithmetic.ToPositiveInteger(rBytes);
        BigInteger s = Arithmetic.ToPositiveInteger(sBytes);

        if (r < 1 || r >= this.Modulus || s < 1 || s >= this.Modulus)
            return false;

        // For a public point d*Generator, the sum is (s + d*r)*Generator, and Encrypt chose s so
        // that s + d*r is congruent to k modulo Modulus. The final comparison rebuilds r from that
        // point's first coordinate plus h.
        CipherPair sG = this.Parameters.Multiply(this.Generator, s);
        CipherPair rQ = this.Parameters.Multiply(publicPoint, r);
        CipherPair sum = this.Parameters.Add(sG, rQ);
        return r == (sum.First + h) % this.Modulus;
    }

    /// <summary>
    /// Explicit interface implementation, so it is reached through IDisposable or a using block. It
    /// clears the shared SHA1 instance.
    /// </summary>
    void IDisposable.Dispose()
    {
        this.SHA1.Clear();
    }
}
/// <summary>
/// Value type holding two BigInteger coordinates, with X and Y as aliases of First and Second.
/// </summary>
internal struct CipherPair
{
    readonly BigInteger s;
    readonly BigInteger v;

    public readonly BigInteger First => s;

    public readonly BigInteger Second => v;

    public readonly BigInteger X => s;

    public readonly BigInteger Y => v;

    public CipherPair(BigInteger s, BigInteger v)
    {
        this.s = s;
        this.v = v;
    }

    /// <summary>
    /// BigInteger % keeps the sign of the dividend, so a negative s or v stays negative after
    /// reduction.
    /// </summary>
    public CipherPair(BigInteger s, BigInteger v, BigInteger n)
    {
        if (n <= 0)
            throw new ArgumentOutOfRangeException("n", n, "should be > 0.");

        this.s = s % n;
        this.v = v % n;
    }

    /// <summary>
    /// Splits length evenly: with length 64, s fills bytes 0..31 and v fills bytes 32..63. Any
    /// ArgumentOutOfRangeException from encoding a half is rethrown against length.
    /// </summary>
    public byte[] ToBytes(int length)
    {
        if (length <= 0)
            throw new ArgumentOutOfRangeException("length", (object)length, "length should be positive.");

        if (length % 2 != 0)
            throw new ArgumentOutOfRangeException("length", (object)length, "length should be even.");

        byte[] id = new byte[length];
        var len = length / 2;
        byte[] tmp, tmp1;
        try
        {
            tmp = s.ToPositiveByteArray(len);
            tmp1 = v.ToPositiveByteArray(len);
        }
        catch (ArgumentOutOfRangeException)
        {
            throw new ArgumentOutOfRangeException("length", (object)length, "The length of the s and v should be smaller than the length");
        }

        tmp.CopyTo(id, 0);
        tmp1.CopyTo(id, len);
        return id;
    }

    public static CipherPair FromBytes(byte[] id)
    {
        if (id == null)
        {
            throw new ArgumentNullException("id");
        }

        // An odd length cannot split into two equal halves. Each half is then parsed on its own.
        if (id.Length % 2 == 1)
        {
            throw new ArgumentOutOfRangeException("id", id, "Invalid id.");
        }

        int len = id.Length / 2;
        byte[] s = new byte[len];
        Buffer.BlockCopy(id, 0, s, 0, len);

        byte[] v = new byte[len];
        Buffer.BlockCopy(id, len, v, 0, len);

        return new CipherPair(Arithmetic.ToPositiveInteger(s), Arithmetic.ToPositiveInteger(v));
    }

    public bool IsEqualTo(CipherPair other)
    {
        return s == other.s && v == other.v;
    }

    public static bool operator ==(CipherPair left, CipherPair right)
    {
        return left.IsEqualTo(right);
    }

    public static bool operator !=(CipherPair left, CipherPair right)
    {
        return !left.IsEqualTo(right);
    }

    /// <summary>
    /// A boxed CipherPair compares by value, while null or any other type gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is CipherPair ? this == (CipherPair)obj : false;
    }

    /// <summary>
    /// XOR keeps equal pairs hashing equally, but (a, b) and (b, a) always collide.
    /// </summary>
    public override int GetHashCode()
    {
        return s.GetHashCode() ^ v.GetHashCode();
    }

    public override string ToString()
    {
        return string.Concat("(", s, ", ", v, ")");
    }
}
