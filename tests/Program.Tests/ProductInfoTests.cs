using System;
using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class ProductInfoTests
    {
        [Fact]
        public void ProductResultsFillTheProductInfo()
        {
            // These starting values are all overwritten by the parsed reply.
            IQlmProductInfo info = new ProductInfo("Demo", 1, 1, 0);
            string message = null;

            // ReleaseDate in yyyy/MM/dd form parses to 1 May 2024. Features is copied as the raw
            // string.
            var parsed = new QlmLicense().ParseProductResults(
                "<Product><Id>7</Id><Name>Demo Pro</Name><Url>http://127.0.0.1/demo</Url><Version>2.1</Version><ReleaseDate>2024/05/01</ReleaseDate><Features>1:2:Reports</Features></Product>",
                ref info, ref message);

            Assert.True(parsed);
            Assert.Equal(7, info.ProductID);
            Assert.Equal("Demo Pro", info.ProductName);
            Assert.Equal("2.1", info.LatestVersion);
            Assert.Equal("http://127.0.0.1/demo", info.LatestVersionUrl);
            Assert.Equal(new DateTime(2024, 5, 1), info.ReleaseDate);
            Assert.Equal("1:2:Reports", info.Features);
        }

        [Fact]
        public void MalformedProductResultsFailWithAMessage()
        {
            IQlmProductInfo info = new ProductInfo();
            string message = null;

            // An unclosed element fails the XML parse. The result is false, and the message starts
            // with the fixed parse-error text.
            Assert.False(new QlmLicense().ParseProductResults("<Product>", ref info, ref message));
            Assert.StartsWith("An error occurred parsing license response data.", message);
        }

        [Fact]
        public void ReleaseDateInAnotherFormatIsLeftUnset()
        {
            IQlmProductInfo info = new ProductInfo();
            string message = null;

            // A date in another format does not fail the parse. ReleaseDate stays at
            // DateTime.MinValue.
            Assert.True(new QlmLicense().ParseProductResults("<Product><ReleaseDate>01.05.2024</ReleaseDate></Product>", ref info, ref message));
            Assert.Equal(DateTime.MinValue, info.ReleaseDate);
        }
    }
}
