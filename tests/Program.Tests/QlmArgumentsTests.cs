using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class QlmArgumentsTests
    {
        [Fact]
        public void QueryStringArgumentsAreFoundByNameAndWrittenBack()
        {
            QlmArguments arguments = new QlmArguments();
            arguments.DeserializeQueryString("?email=user%40example.com&seats=5");

            // Names are matched ignoring case, and the value comes back as the type of the
            // default. A missing name yields the default. ToQueryString drops the leading '?' and
            // re-encodes '@' as %40.
            Assert.Equal(5, arguments.GetArgumentValue("SEATS", 0));
            Assert.Equal("user@example.com", arguments.GetArgumentValue("email", string.Empty));
            Assert.Equal("none", arguments.GetArgumentValue("product", "none"));
            Assert.Equal("email=user%40example.com&seats=5", arguments.ToQueryString());
        }
    }
}
