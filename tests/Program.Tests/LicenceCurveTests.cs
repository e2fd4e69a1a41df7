using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The curve the licence keys are signed over (the 5-byte key size of CipherSettings).
    /// </summary>
    public class LicenceCurveTests
    {
        [Fact]
        public void GeneratorLiesOnTheCurveAndHasItsOrder()
        {
            CryptoEngine engine = new CipherSettings(5).Core;

            Assert.True(engine.Parameters.IsOnCurve(engine.Generator));
            Assert.True(engine.Parameters.IsOnCurve(engine.Parameters.Add(engine.Generator, engine.Generator)));
            // Multiplying the generator by the modulus gives the point at infinity, so the modulus
            // is a multiple of the generator's order.
            Assert.Equal(CipherState.Infinity, engine.Parameters.Multiply(engine.Generator, engine.Modulus));
        }

        [Fact]
        public void PublicKeyOffTheCurveAcceptsNoSignature()
        {
            CryptoEngine engine = new CipherSettings(5).Core;
            // The point (1, 1) is encoded as two coordinates of KeyBytes bytes each. The first
            // curve check must refuse it.
            byte[] offCurve = new CipherPair(1, 1).ToBytes(engine.KeyBytes * 2);
            byte[] signature = new byte[engine.CipherBytes];
            // Two bytes are set to 1, so the signature is not all zero.
            signature[engine.KeyBytes - 1] = 1;
            signature[engine.CipherBytes - 1] = 1;

            Assert.False(engine.VerifySignature(signature, new byte[] { 1, 2, 3 }, offCurve));
            // A signature of 3 bytes is refused even against the generator, which lies on the
            // curve.
            Assert.False(engine.VerifySignature(new byte[3], new byte[] { 1 }, engine.Generator.ToBytes(engine.KeyBytes * 2)));
        }

        [Fact]
        public void UnsupportedKeySizeIsRefused()
        {
            // The supported sizes do not include 7, so construction throws instead of producing an
            // engine.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => new CipherSettings(7));
        }
    }
}
