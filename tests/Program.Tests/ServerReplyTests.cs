using QlmLicenseLib;
using Xunit;

namespace Program.Tests
{
    public class ServerReplyTests
    {
        [Fact]
        public void ErrorReplyIsReadAsAnError()
        {
            ILicenseInfo info = new LicenseInfo();
            string message = null;

            var parsed = new QlmLicense().ParseResults(
                "<QlmLicenseResult><HasError>Key unknown</HasError><error>Key unknown</error><errorServer>3</errorServer></QlmLicenseResult>",
                ref info, ref message);

            Assert.False(parsed);
            Assert.Equal(ReturnStatus.Error, info.Status);
            Assert.Equal("Key unknown", info.ErrorMessage);
            Assert.Equal((EServerErrorCode)3, info.ServerErrorCode);
            Assert.StartsWith("Key unknown", message);
        }

        [Fact]
        public void ReplyWithoutErrorsSetsItsFields()
        {
            ILicenseInfo info = new LicenseInfo();
            string message = null;

            var parsed = new QlmLicense().ParseResults(
                "<QlmLicenseResult><email>user@example.org</email><machine>BUILD-01</machine><errorServerplus>0</errorServerplus></QlmLicenseResult>",
                ref info, ref message);

            Assert.True(parsed);
            Assert.Equal(ReturnStatus.Success, info.Status);
            Assert.Equal("user@example.org", ((LicenseInfo)info).GetEmail());
            Assert.Equal("BUILD-01", ((LicenseInfo)info).ComputerName);
        }

        [Fact]
        public void EmptyReplyIsNotRead()
        {
            ILicenseInfo info = new LicenseInfo();
            string message = "earlier";

            Assert.False(new QlmLicense().ParseResults(string.Empty, ref info, ref message));
            Assert.Equal(string.Empty, message);
        }
    }
}
