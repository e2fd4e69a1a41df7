/*
 * Fetches license files, product properties and organization data from a license web service, then
 * either hands the reply to StoreLicenseData or writes it to a configured file whose path
 * ResolveLicenseFile completes. Each organization method calls ResetClient and SetWebServiceUrl
 * first, then takes one of two routes chosen by IsExtensionPendingDownload: a call built from
 * GetEndpointUrl, or a SOAP call through a client from CreateCallClient. Values sent to the server
 * are first encrypted with wsUtils.EncryptText under wsUtils.EncryptionKey. Most failures are
 * returned as text in out or ref strings rather than thrown, though some methods catch only
 * WebException.
 */
using System;
using System.Reflection;
using System.Text;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Expands environment variables in the name, and if the result has no directory part it is
        /// merged with the directory of the executing assembly. For example, a bare name such as
        /// license.xml yields an empty folder, so it is placed next to the library's assembly.
        /// </summary>
        private string ResolveLicenseFile(string fileName, bool createFolder)
        {
            string filePath = ArgumentQuoteFormatter.ExpandEnvironmentVariables(fileName);
            string folder = DirectoryNameReader.GetDirectory(filePath);

            if (string.IsNullOrEmpty(folder))
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                folder = DirectoryNameReader.GetDirectory(AssemblyLocationReader.GetLocation(assembly));
                filePath = StringMerger.Merge(folder, filePath);
            }

            // A failure to create the folder is only logged, and the path is still returned, so
            // the error shows up later when the caller tries to write the file.
            if (createFolder && !DirectoryExistenceChecker.Exists(folder))
            {
                try
                {
                    DirectoryCreator.Create(folder);
                }
                catch (Exception ex)
                {
                    string message = string.Format(StringTable.Get(44505), folder, ex.Message);
                    EventLogger.Log(1, 730, StringTable.Get(44427), message);
                }
            }

            return filePath;
        }

        /// <summary>
        /// The third argument is passed as an empty string. On success the reply goes to the
        /// registry-style store when LicenseFilePath is empty, or otherwise to that file. On
        /// failure the reply text itself becomes errorMessage.
        /// </summary>
        public bool DownloadLicenseFileFromServer(string webServiceUrl, string ak, string computerID, out string errorMessage)
        {

            bool result = false;
            errorMessage = string.Empty;

            string response = null;
            bool removeProductFeatures = false;
            bool removeOrganizationEntry = false;

            bool stat = DownloadLicenseFileFromWebService(webServiceUrl, ak, "", computerID, ref response);
            if (stat)
            {
                try
                {
                    // An empty LicenseFilePath selects StoreLicenseData with a fixed string-table
                    // name, and any other value selects writing to a file.
                    if (string.IsNullOrEmpty(LicenseFilePath))
                    {
                        result = StoreLicenseData(response, StringTable.Get(44105), 0, ref removeProductFeatures, ref removeOrganizationEntry, ref errorMessage);
                    }
                    else
                    {
                        string filePath = ResolveLicenseFile(LicenseFilePath, true);

                        try
                        {
                            // The file is written as UTF-8 without a byte order mark and replaces
                            // any existing file at that path.
                            System.IO.File.WriteAllText(filePath, response, new UTF8Encoding(false));
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = string.Format(StringTable.Get(44106), filePath, ex.Message);
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                errorMessage = response;
            }

            return result;

        }

        public bool DownloadProductPropertiesFromServer(string webServiceUrl, string ak, out string errorMessage)
        {

            bool result = false;
            errorMessage = string.Empty;

            string id = null;
            // GetProductProperties returns the properties payload, and its out id holds the
            // server's XML reply, which is what the success check below reads.
            string productProperties = GetProductProperties(webServiceUrl, ak, out id);

            // The downloaded properties are saved only when the server's reply reports success, as
            // SetProductProperties checks it; otherwise the method returns false with the reply's
            // error in errorMessage.
            bool stat = wsUtils.ParseResponseCode(wsUtils.ParseXMLResponse(id).response, ref errorMessage);
            if (stat)
            {
                bool removeProductFeatures = false;
                bool removeOrganizationEntry = false;

                try
                {
                    if (string.IsNullOrEmpty(ProductPropertiesFilePath))
                    {
                        // Follows the same store-or-file choice as the license download, keyed on
                        // ProductPropertiesFilePath and its own string-table name.
                        result = StoreLicenseData(productProperties, StringTable.Get(44086), 0, ref removeProductFeatures, ref removeOrganizationEntry, ref errorMessage);
                    }
                    else
                    {
                        string filePath = ResolveLicenseFile(ProductPropertiesFilePath, true);

                        try
                        {
                            System.IO.File.WriteAllText(filePath, productProperties, new UTF8Encoding(false));
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = string.Format(StringTable.Get(44091), filePath, ex.Message);
                        }
                    }
                }
                catch
                {
                }
            }

            return result;

        }


        /// <summary>
        /// Despite its name, adds no entity references: it only drops characters. Every '&amp;' is
        /// removed, along with any character outside the XML 1.0 Char ranges. For example,
        /// "A&amp;B" followed by control character 0x01 and then "C" becomes "ABC". A null or empty
        /// input returns an empty string.
        /// </summary>
        internal static string EscapeXmlText(string unescaped)
        {
            var sb = new StringBuilder();
            try
            {
                if (unescaped == null || string.Equals(unescaped, string.Empty))
                {
                    return string.Empty;
                }

                for (int i = 0; i < unescaped.Length; ++i)
                {
                    char character = unescaped[i];
                    if (character == '&')
                    {
                        continue;
                    }

                    // Because a char is a single UTF-16 code unit, the 0x10000–0x10FFFF test never
                    // matches. Surrogate halves (0xD800–0xDFFF) fall outside the other ranges, so
                    // characters above U+FFFF are dropped too.
                    if (character == '\x9' /*== #x9*/ ||
                        character == '\xA' /*== #xA*/ ||
                        character == '\xD' /*== #xD*/ ||
                (character >= '\x20' /*>= #x20*/ && character <= '\xD7FF' /*<= #xD7FF*/) ||
                (character >= '\xE000' /*>= #xE000*/ && character <= '\xFFFD' /*<= #xFFFD*/) ||
                (character >= 0x10000 /*>= #x10000*/ && character <= 0x10FFFF /*<= #x10FFFF*/))
                    {
                        sb.Append(character);
                    }
                }
            }
            catch
            {
            }
            return sb.ToString();
        }

        private string ParseSoapValue(string value)
        {
            // Decodes HTML and XML character references, so "&lt;" becomes "<".
            return System.Net.WebUtility.HtmlDecode(value);
        }

        /// <summary>
        /// lastUpdate is sent to the server and replaced by the date it returns. dataSet is filled
        /// afterwards from the returned organization text through GetLicenseFileMetaInfo, which
        /// runs even after an error, when that text is still empty.
        /// </summary>
        public void DownloadOrganizations(string webServiceUrl, ref DateTime lastUpdate, ref string dataSet, out string response)
        {
            response = string.Empty;

            // Setup the web service object
            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            string lastUpdateStr = string.Empty;

            try
            {
                // Setup the soap extension section
                string encryptedComputerID = wsUtils.EncryptText(StringTable.Get(44220), wsUtils.EncryptionKey, encryptionEncoding);

                if (IsExtensionPendingDownload(webServiceUrl))
                {
                    response = DownloadOrganizationsFromEComWeb(GetEndpointUrl(webServiceUrl), encryptedComputerID, ref lastUpdate, ref lastUpdateStr);
                }
                else
                {
                    LicenseServiceClient3 client = CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);

                    DownloadOrganizationsRequest request = new DownloadOrganizationsRequest(QlmWebServiceUtils.soapExtension, encryptedComputerID, lastUpdate, lastUpdateStr);

                    // Blocks until the asynchronous call completes. GetAwaiter().GetResult()
                    // rethrows the task's own exception rather than an AggregateException, so the
                    // WebException handler below can match it.
                    DownloadOrganizationsResponse service_Resp = client.DownloadOrganizationsAsync(request).GetAwaiter().GetResult();

                    // The reply's fields are mapped crosswise: Date feeds lastUpdate, Organization
                    // holds the data that becomes dataSet, and Location becomes the response
                    // message.
                    lastUpdate = service_Resp.Date;
                    lastUpdateStr = service_Resp.Organization;
                    response = service_Resp.Location;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = QlmWebServiceUtils.CatchWebException(QlmWebServiceUtils.GetProxySettings(), ex, webServiceUrl);
            }
            catch (Exception ex)
            {
                // Unlike the other organization methods, every exception type is turned into
                // response text here, so this method does not throw for a failed call.
                response = QlmWebServiceUtils.GetErrorMsg(QlmWebServiceUtils.GetProxySettings(), WebServiceExceptionType.Exception, ex, webServiceUrl);
            }

            string key = string.Empty; // we don't need the customer's key here
            // Only dataSet is used from the metadata, and the extracted key is discarded.
            wsUtils.GetLicenseFileMetaInfo(lastUpdateStr, wsUtils.EncryptionKey, encryptionEncoding, ref dataSet, ref key);


        }


        /// <summary>
        /// dataSet is both sent with the SOAP request and overwritten afterwards by
        /// GetLicenseFileMetaInfo from the returned Result. Only WebException is caught, so other
        /// failures, such as one during encryption, propagate to the caller.
        /// </summary>
        public void GetOrganizations(string webServiceUrl, string filter, ref string dataSet, out string response)
        {
            response = string.Empty;

            // Setup the web service object
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);

            string lastUpdateStr = string.Empty;

            try
            {
                // The filter is encrypted before leaving the process, just as the organization
                // names are in the update methods.
                string encryptedFilter = wsUtils.EncryptText(filter, wsUtils.EncryptionKey, encryptionEncoding);

                if (IsExtensionPendingDownload(webServiceUrl))
                {
                    response = GetOrganizationsFromEComWeb(GetEndpointUrl(webServiceUrl), encryptedFilter, ref lastUpdateStr);
                }
                else
                {
                    LicenseServiceClient3 client = CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);

                    GetOrganizationsRequest request = new GetOrganizationsRequest(QlmWebServiceUtils.soapExtension, encryptedFilter, dataSet);

                    GetOrganizationsResponse service_Resp = QlmWebServiceUtils.Receive(() => client.GetOrganizationsAsync(request));

                    response = service_Resp.Message;
                    lastUpdateStr = service_Resp.Result;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = QlmWebServiceUtils.CatchWebException(QlmWebServiceUtils.GetProxySettings(), ex, webServiceUrl);
            }

            string key = string.Empty;//we don't need the customer's key here
            wsUtils.GetLicenseFileMetaInfo(lastUpdateStr, wsUtils.EncryptionKey, encryptionEncoding, ref dataSet, ref key);

        }

        /// <summary>
        /// The server's reply is parsed by ParseResults into a new license info object that is then
        /// discarded. Only the bool result and the output text reach the caller.
        /// </summary>
        public bool UpdateCustomersOrganizationByDomain(string webServiceUrl, string organization, out string output)
        {
            bool result = false;
            string email = string.Empty;
            output = string.Empty;


            // Setup the web service object
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);


            try
            {
                //Encrypt data before passing It to the Web Service
                string codeOrg = wsUtils.EncryptText(organization, wsUtils.EncryptionKey, encryptionEncoding);


                if (IsExtensionPendingDownload(webServiceUrl))
                {
                    email = UpdateCustomersOrganizationByDomainFromEComWeb(GetEndpointUrl(webServiceUrl), codeOrg);
                }
                else
                {

                    LicenseServiceClient3 client = CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);

                    // The Result of the reply is the text that ParseResults reads.
                    email = QlmWebServiceUtils.Receive(() => client.UpdateCustomersOrganizationByDomainAsync(QlmWebServiceUtils.soapExtension, codeOrg)).Result;
                }

                ILicenseInfo lcInfo = LicenseInfoFactory.Create();

                result = ParseResults(email, ref lcInfo, ref output);
            }

            catch (System.Net.WebException ex)
            {
                output = QlmWebServiceUtils.CatchWebException(QlmWebServiceUtils.GetProxySettings(), ex, webServiceUrl);
            }

            return result;
        }

        /// <summary>
        /// Only the organization is encrypted, while customerEmail is sent as given. As in the
        /// domain-based update, only WebException is converted into output text.
        /// </summary>
        public bool UpdateCustomerOrganization(string webServiceUrl, string organization, string customerEmail, out string output)
        {
            bool result = false;
            string email = string.Empty;
            output = string.Empty;

            // Setup the web service object
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);

            try
            {
                //Encrypt data before passing It to the Web Service
                string codeOrg = wsUtils.EncryptText(organization, wsUtils.EncryptionKey, encryptionEncoding);

                if (IsExtensionPendingDownload(webServiceUrl))
                {
                    email = UpdateCustomerOrganizationFromEComWeb(GetEndpointUrl(webServiceUrl), codeOrg, customerEmail);
                }
                else
                {

                    LicenseServiceClient3 client = CreateCallClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);

                    email = QlmWebServiceUtils.Receive(() => client.UpdateCustomerOrganizationAsync(QlmWebServiceUtils.soapExtension, codeOrg, customerEmail)).Result;

                }

                ILicenseInfo lcInfo = LicenseInfoFactory.Create();

                // lcInfo exists only to satisfy ParseResults' ref parameter. The returned bool and
                // output are what the caller receives.
                result = ParseResults(email, ref lcInfo, ref output);
            }

            catch (System.Net.WebException ex)
            {
                output = QlmWebServiceUtils.CatchWebException(QlmWebServiceUtils.GetProxySettings(), ex, webServiceUrl);
            }

            return result;
        }
    }
}
