using System.Xml;
using Xunit;

namespace Program.Tests
{
    public class XmlHelpersTests
    {
        [Fact]
        public void WrittenElementsAreReadBackWithDefaultsForMissingOnes()
        {
            XmlStreamWriter writer = new XmlStreamWriter();
            writer.WriteStartElement("LicenseResponse");
            writer.WriteElementString("status", "3");
            writer.WriteElementString("activationKey", "A1B2-C3D4");
            writer.WriteEndElement();

            XmlDocument document = new XmlDocument();
            document.LoadXml(writer.GetXml());
            XmlNode node = document.SelectSingleNode("LicenseResponse");

            Assert.Equal(3, XmlHelpers.ReadIntNodeValue(node, "status", 0));
            Assert.Equal("A1B2-C3D4", XmlHelpers.ReadStringNodeValue(node, "activationKey", ""));
            Assert.Equal(-1, XmlHelpers.ReadIntNodeValue(node, "duration", -1));
        }
    }
}
