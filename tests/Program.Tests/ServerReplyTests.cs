using System;
using System.IO;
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
        public void NoErrorServerCodeIsASuccess()
        {
            ILicenseInfo info = new LicenseInfo();
            string message = null;

            Assert.True(new QlmLicense().ParseResults("<QlmLicenseResult><errorServer>0</errorServer></QlmLicenseResult>", ref info, ref message));
            Assert.Equal(ReturnStatus.Success, info.Status);
        }

        [Fact]
        public void ParseAllResults_CompanyKeepsTheComputerKey()
        {
            bool hasErrors = false;

            QlmLicense.ParseAllResults("<LicenseResponse><ComputerKeyContents>CK-1</ComputerKeyContents><Company>Acme</Company></LicenseResponse>",
                string.Empty, null, out string keys, ref hasErrors);

            Assert.Equal("CK-1", keys);
        }

        [Fact]
        public void StatusNodeWithoutPriorityTakesItFromItsStage()
        {
            Assert.Equal(2, new TreeNode("a", -1, TreeNode.Stage2.Done).Priority);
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

    /// <summary>
    /// A reply parser of LicenseExtensions, on a reply file in the form it reads.
    /// </summary>
    public class LicenseExtensionsReplyTests
    {
        [Fact]
        public void TryReadLicenseDate_ReadsTheDateKeyAndMessage()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<Reply><Expiry>2027-03-01T00:00:00Z</Expiry><S24614>KEY-1</S24614><S24794>note</S24794></Reply>");
                DateTime date = DateTime.MinValue;
                string key = null;
                string message;

                bool read = LicenseExtensions.TryReadLicenseDate(path, "expiry", ref date, ref key, out message);

                Assert.True(read);
                Assert.Equal(new DateTime(2027, 3, 1, 0, 0, 0, DateTimeKind.Utc), date);
                Assert.Equal("KEY-1", key);
                Assert.Equal("<S24794>note</S24794>", message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TryReadLicenseDate_MissingReply_IsFalseAndLeavesTheDate()
        {
            DateTime date = new DateTime(2020, 1, 1);
            string key = "old";
            string message;

            Assert.False(LicenseExtensions.TryReadLicenseDate(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), "expiry", ref date, ref key, out message));
            Assert.Equal(new DateTime(2020, 1, 1), date);
            Assert.Equal("old", key);
        }
    }
}
