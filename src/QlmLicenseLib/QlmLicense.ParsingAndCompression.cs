/*
 * Sends a mobile app logout to a license web service and checks the signed reply. It also reads
 * typed values out of server response XML and moves data between gzip-compressed bytes, files and
 * strings. The logout picks one of two transports by URL, then passes either the reply or a web
 * error's text into signature verification. Both parse helpers load the XML, look under
 * ServerResponse/SignedXML, copy out any Error text and fall back to a caller default on failure.
 * The compression helpers share CopyStream and use UTF-8 for text.
 */
namespace QlmLicenseLib
{
    using System;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Text;
    using System.Xml;

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Only a WebException is turned into response text; any other exception from encryption or
        /// the service call reaches the caller. The result is whatever VerifyXmlSignature returns,
        /// and errorCode is taken from the parsed reply only when that check fails, so it stays
        /// NoError on success.
        /// </summary>
        public bool MobileAppLogout(string webServiceUrl, string user, string deviceId, string sessionToken, out string errorMessage, out EServerErrorCode errorCode)
        {
            LicenseServiceClient3 service = null;
            errorMessage = string.Empty;
            errorCode = EServerErrorCode.NoError;
            string results = string.Empty;
            try
            {
                // The user name is encrypted before either transport sees it, while deviceId and
                // sessionToken are sent as given.
                string encryptedUser = PortableCrypto.Encrypt(wsUtils, user, PortableCrypto.GService1Key(wsUtils), encryptionEncoding);
                if (UseService1(webServiceUrl))
                {
                    results = Service1MobileAppLogout(GetService1Url(webServiceUrl), encryptedUser, deviceId, sessionToken);
                }
                else
                {
                    service = CreateLicenseService(webServiceUrl, GetServiceKey(), enableSoapExtension);
                    results = QlmWebServiceUtils.Receive(() => service.MobileAppLogoutAsync(encryptedUser, deviceId, sessionToken));
                }
            }
            catch (WebException ex)
            {
                // The error text still goes through signature verification below, so a server
                // fault reply yields false along with its error code.
                results = GetResultsFromException(GetErrorContext(), ex, webServiceUrl);
            }
            ILicenseInfo xmlResults = new LicenseInfo();
            bool validSignature = VerifyXmlSignature(results, ref xmlResults, ref errorMessage);
            if (!validSignature)
            {
                errorCode = xmlResults.ServerErrorCode;
            }
            return validSignature;
        }

        /// <summary>
        /// Returns defaultValue unless a tag node under SignedXML holds text Convert.ToBoolean
        /// accepts; "True" or "false" parse, but "1" or "yes" leave the default. Every exception,
        /// malformed XML included, is swallowed, so the method never throws.
        /// </summary>
        protected bool ParseBooleanResult(string results, string tag, bool defaultValue, out string errorMsg)
        {
            var retVal = defaultValue;
            errorMsg = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(results))
                {
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    xml.XmlResolver = null;
                    xml.LoadXml(results);
                    XmlNode signedXML = xml.SelectSingleNode("ServerResponse/SignedXML");
                    // Only the presence of the node is checked here; no signature is verified.
                    bool signatureOK = signedXML != null;
                    if (signatureOK)
                    {
                        XmlNode error = signedXML.SelectSingleNode("Error");
                        var isError = error != null;
                        if (isError)
                        {
                            // An Error element fills errorMsg even when the tag is also present
                            // and parsed.
                            errorMsg = error.InnerText;
                        }
                        XmlNode node = signedXML.SelectSingleNode(tag);
                        bool exists = node != null;
                        if (exists)
                        {
                            try
                            {
                                retVal = Convert.ToBoolean(node.InnerText);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// Same flow as ParseBooleanResult; "42" gives 42, while "12.5", an empty node or a value
        /// beyond Int32 range throws inside and leaves defaultValue.
        /// </summary>
        protected int ParseIntResult(string results, string tag, int defaultValue, out string errorMsg)
        {
            var retVal = defaultValue;
            errorMsg = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(results))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(results);
                    XmlNode signedXML = xml.SelectSingleNode("ServerResponse/SignedXML");
                    bool signatureOK = signedXML != null;
                    if (signatureOK)
                    {
                        XmlNode error = signedXML.SelectSingleNode("Error");
                        var isError = error != null;
                        if (isError)
                        {
                            errorMsg = error.InnerText;
                        }
                        XmlNode node = signedXML.SelectSingleNode(tag);
                        bool exists = node != null;
                        if (exists)
                        {
                            try
                            {
                                retVal = Convert.ToInt32(node.InnerText);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// Reads 100-byte blocks at the running offset until Read returns 0 and returns the byte
        /// count; the caller's array may be replaced by a larger one. It doubles once fewer than
        /// 100 bytes of room would remain: with 300 bytes, after 200 are read 200+100 &gt;= 300, so
        /// it grows to 600.
        /// </summary>
        private static int DecompressIntoBuffer(GZipStream stream, ref byte[] buffer)
        {
            int count = 0;
            int totalRead = 0;
            int bufferSize = buffer.Length;
            int blockSize = 100;

            while (true)
            {
                int read = stream.Read(buffer, count, blockSize);
                if (read == 0)
                    break;

                count += read;
                totalRead += read;
                if ((totalRead + blockSize) >= bufferSize)
                {
                    bufferSize *= 2;
                    Array.Resize(ref buffer, bufferSize);
                }
            }
            return totalRead;
        }

        /// <summary>
        /// ReadXml in Auto mode uses an inline schema or infers one; the "ns" prefix is predeclared
        /// so documents using it undeclared still parse.
        /// </summary>
        private DataSet ParseDataSet(string XMLString)
        {
            var retVal = new DataSet();
            var nt = new NameTable();
            var nsmgr = new XmlNamespaceManager(nt);
            nsmgr.AddNamespace("ns", "urn:example");
            var context = new XmlParserContext(null, nsmgr, null, XmlSpace.None);
            XmlTextReader reader = new XmlTextReader(XMLString, XmlNodeType.Document, context);
            reader.XmlResolver = null;

            retVal.ReadXml(reader, XmlReadMode.Auto);

            return retVal;
        }

        /// <summary>
        /// Each pair of bytes becomes one UTF-16 char in machine byte order, so 4 bytes give 2
        /// chars.
        /// </summary>
        private string BytesToString(byte[] raw)
        {
            char[] chars = new char[raw.Length / 2];
            Buffer.BlockCopy(raw, 0, chars, 0, raw.Length);
            return new string(chars);
        }

        private void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[4096];
            // Read returning 0 marks end of input; a short nonzero read is written out as is.
            for (int size; (size = input.Read(buffer, 0, buffer.Length)) != 0; )
            {
                output.Write(buffer, 0, size);
            }
        }

        private void DecompressFile(string inFile, string outFile)
        {
            // FileMode.Create overwrites any existing output file.
            using (var sourceStream = System.IO.File.OpenRead(inFile))
            using (var destStream = System.IO.File.Open(outFile, FileMode.Create, FileAccess.Write))
            using (GZipStream output = new GZipStream(sourceStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                output.CopyTo(destStream);
            }
        }

        private string DecompressToString(byte[] xmlBytesToDecompress)
        {
            string retVal;
            using (var originalFileStream = new System.IO.MemoryStream(xmlBytesToDecompress))
                    {
                using (var decompressedFileStream = new System.IO.MemoryStream())
                            {
                    using (var decompressor = new GZipStream(originalFileStream, System.IO.Compression.CompressionMode.Decompress))
                                {
                        // Decompression finishes before the collected bytes are decoded as UTF-8
                        // below.
                        this.CopyStream(decompressor, decompressedFileStream);
                                }

                    retVal = Encoding.UTF8.GetString(decompressedFileStream.ToArray());
                            }
            }
            return retVal;
                    }

        private byte[] CompressString(string xmlToCompress)
        {
            byte[] raw = Encoding.UTF8.GetBytes(xmlToCompress);
            byte[] retVal;

            using (var originalFileStream = new System.IO.MemoryStream(raw))
            {
                using (var compressedFileStream = new System.IO.MemoryStream())
                {
                    // The compressor must be disposed before ToArray so the gzip footer is flushed
                    // into the memory stream; ToArray still works after the compressor closes that
                    // stream.
                    using (var compressor = new GZipStream(compressedFileStream, System.IO.Compression.CompressionMode.Compress))
                    {
                        this.CopyStream(originalFileStream, compressor);
                    }

                    retVal = compressedFileStream.ToArray();
                }
            }
            return retVal;
        }
    }
}
