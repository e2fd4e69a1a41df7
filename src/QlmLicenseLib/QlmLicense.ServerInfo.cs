/*
 * Queries a license web service for server and product details, and uploads data set files to it,
 * over one of two transports. Each call first runs ResetClient and SetServiceUrl. When
 * WebServiceIsAlive reports the URL reachable, requests go through the GetQlmWebService helpers;
 * otherwise they go through a LicenseServiceClient3 whose async calls are waited on with .Result.
 * GetServerInfo and GetServerInfoEx hand off to GetServerInfoEx2, which tries the newest request
 * shape first and falls back to an older one when the call fails with one particular HResult.
 * GetServerInfoEx5 and UpdateDataSet fall back in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns only the four leading values of GetServerInfoEx2; its other seven outputs land
        /// in locals and are dropped, and its boolean result is passed back unchanged.
        /// </summary>
        public bool GetServerInfo(string webServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate)
        {
            string serverLicenseKey;
            string portalLicenseKey;
            string webServiceVersion;
            string portalLicenseKeys;
            DateTime dateLastCustomersUpdate;
            DateTime dateLastOrganizationsUpdate;
            DateTime dateLastEmailTemplatesUpdate;

            return GetServerInfoEx2(webServiceUrl, out qlmVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate, out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys, out dateLastCustomersUpdate, out dateLastOrganizationsUpdate, out dateLastEmailTemplatesUpdate);
        }
        /// <summary>
        /// Fetches four server values over whichever transport applies. Outputs start as empty
        /// strings or DateTime.MinValue so they are defined on every return, and any exception
        /// leaves success false.
        /// </summary>
        private bool QueryServerLicense(string qlmWebServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate)
        {
            bool success = false;
            qlmVersion = String.Empty;
            productVersion = String.Empty;
            productLastUpdate = DateTime.MinValue;
            affiliatesLastUpdate = DateTime.MinValue;
            try
            {
                ResetClient();
                SetServiceUrl(qlmWebServiceUrl);
                // A reachable URL uses the direct fetch helper; otherwise a generated client is
                // built with the current SOAP extension setting.
                if (WebServiceIsAlive(qlmWebServiceUrl))
                {
                    FetchServerInfo(GetQlmWebService(qlmWebServiceUrl), out qlmVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate);
                    success = true;
                }
                else
                {
                    LicenseServiceClient3 service = GetQlmWebServiceClient(qlmWebServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    // The outputs, still empty or MinValue, go in as the request's initial fields;
                    // the reply's fields map back by position, e.g. ServerName to qlmVersion and
                    // EndTime to affiliatesLastUpdate.
                    var request = new GetServerInfoExRequest(QlmWebServiceUtils.soapExtension, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate);
                    // .Result blocks until the call completes and wraps a failure in
                    // AggregateException, which the general catch below absorbs.
                    GetServerInfoExResponse Response = service.GetServerInfoExAsync(request).Result;
                    qlmVersion = Response.ServerName;
                    productVersion = Response.Category;
                    productLastUpdate = Response.StartTime;
                    affiliatesLastUpdate = Response.EndTime;
                    success = true;
                }
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
            return success;
        }
        /// <summary>
        /// Same as GetServerInfoEx2 but discards the three last-update dates; the assignments here
        /// are overwritten because GetServerInfoEx2 assigns every output itself.
        /// </summary>
        public bool GetServerInfoEx(string webServiceUrl,
                                            out string qlmVersion,
                                            out string productVersion,
                                            out DateTime productLastUpdate,
                                            out DateTime affiliatesLastUpdate,
                                            out string serverLicenseKey,
                                            out string portalLicenseKey,
                                            out string webServiceVersion,
                                            out string portalLicenseKeys)
        {
            qlmVersion = String.Empty;
            productVersion = String.Empty;
            productLastUpdate = DateTime.MinValue;
            affiliatesLastUpdate = DateTime.MinValue;
            serverLicenseKey = string.Empty;
            portalLicenseKey = string.Empty;
            webServiceVersion = string.Empty;
            portalLicenseKeys = string.Empty;
            DateTime dateLastCustomersUpdate = DateTime.MinValue;
            DateTime dateLastOrganizationsUpdate = DateTime.MinValue;
            DateTime dateLastEmailTemplatesUpdate = DateTime.MinValue;

            return GetServerInfoEx2(webServiceUrl, out qlmVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate, out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys, out dateLastCustomersUpdate, out dateLastOrganizationsUpdate, out dateLastEmailTemplatesUpdate);
        }
        /// <summary>
        /// Eleven outputs, all set to empty or DateTime.MinValue before the try, so a false result
        /// always comes with these defaults unless a value was copied before a failure.
        /// </summary>
        public bool GetServerInfoEx2(string webServiceUrl,
                                            out string qlmVersion,
                                            out string productVersion,
                                            out DateTime productLastUpdate,
                                            out DateTime affiliatesLastUpdate,
                                            out string serverLicenseKey,
                                            out string portalLicenseKey,
                                            out string webServiceVersion,
                                            out string portalLicenseKeys,
                                            out DateTime dateLastCustomersUpdate,
                                            out DateTime dateLastOrganizationsUpdate,
                                            out DateTime dateLastEmailTemplatesUpdate)
        {
            bool success = false;
            qlmVersion = string.Empty;
            productVersion = string.Empty;
            productLastUpdate = DateTime.MinValue;
            affiliatesLastUpdate = DateTime.MinValue;
            serverLicenseKey = string.Empty;
            portalLicenseKey = string.Empty;
            webServiceVersion = string.Empty;
            portalLicenseKeys = string.Empty;
            dateLastCustomersUpdate = DateTime.MinValue;
            dateLastOrganizationsUpdate = DateTime.MinValue;
            dateLastEmailTemplatesUpdate = DateTime.MinValue;
            try
            {
                ResetClient();
                SetServiceUrl(webServiceUrl);
                LicenseManager licenseManager = new LicenseManager();
                // The customer name of a new LicenseManager, encrypted with the utility key, is
                // passed only on the client path; since it is built before the reachability check,
                // a failure here ends in the outer catch with false.
                string encryptionKey = wsUtils.Encrypt(licenseManager.CustomerName, wsUtils.GetEncryptionKey(), encryptionEncoding);
                if (WebServiceIsAlive(webServiceUrl))
                {
                    DbInfo Response = FetchServerInfoDetails(GetQlmWebService(webServiceUrl));
                    // A null result leaves success false and every output at its default.
                    if (Response != null)
                    {
                        // DbInfo fields map by position, e.g. Server to qlmVersion, BackupPath to
                        // serverLicenseKey, ArchivedAt to dateLastEmailTemplatesUpdate.
                        qlmVersion = Response.Server;
                        productVersion = Response.Database;
                        productLastUpdate = Response.FinishedAt;
                        affiliatesLastUpdate = Response.ScheduledAt;
                        serverLicenseKey = Response.BackupPath;
                        portalLicenseKey = Response.UserName;
                        webServiceVersion = Response.Version;
                        portalLicenseKeys = Response.Comment;
                        dateLastCustomersUpdate = Response.LastModified;
                        dateLastOrganizationsUpdate = Response.ExpiresAt;
                        dateLastEmailTemplatesUpdate = Response.ArchivedAt;
                        success = true;
                    }
                }
                else
                {
                    LicenseServiceClient3 service = GetQlmWebServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                    try
                    {
                        // The Ex3 exchange carries eight values and none of the three last-update
                        // dates, so on this path those stay DateTime.MinValue.
                        var request = new GetServerInfoEx3Request(QlmWebServiceUtils.soapExtension, encryptionKey, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate, serverLicenseKey, portalLicenseKey, webServiceVersion, portalLicenseKeys);
                        GetServerInfoEx3Response Response = service.GetServerInfoEx3Async(request).Result;
                        qlmVersion = Response.ProductName;
                        productVersion = Response.ProductVersion;
                        productLastUpdate = Response.LicenseIssued;
                        affiliatesLastUpdate = Response.LicenseExpires;
                        serverLicenseKey = Response.Edition;
                        portalLicenseKey = Response.Platform;
                        webServiceVersion = Response.Region;
                        portalLicenseKeys = Response.Build;
                    }
                    catch (AggregateException ex)
                    {
                        int hr = ex.HResult;
                        // Only this HResult triggers the older Ex2 request; any other
                        // AggregateException is swallowed with outputs still at their defaults,
                        // because the Ex3 assignments come after the failing .Result.
                        if (hr == -2146233088)
                        {
                            // The Ex2 request has no portalLicenseKeys field, so that output stays
                            // empty after this fallback.
                            var request2 = new GetServerInfoEx2Request(QlmWebServiceUtils.soapExtension, encryptionKey, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate, serverLicenseKey, portalLicenseKey, webServiceVersion);
                            GetServerInfoEx2Response Response2 = service.GetServerInfoEx2Async(request2).Result;
                            qlmVersion = Response2.ServerName;
                            productVersion = Response2.Name;
                            productLastUpdate = Response2.StartTime;
                            affiliatesLastUpdate = Response2.EndTime;
                            serverLicenseKey = Response2.Label;
                            portalLicenseKey = Response2.Tag;
                            webServiceVersion = Response2.Owner;
                        }
                    }
                    // Set once the inner try/catch finishes without an exception escaping it; an
                    // exception thrown by the Ex2 retry skips this and reaches the outer catches.
                    success = true;
                }
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
            return success;
        }
        /// <summary>
        /// Returns a DbInfo holding either a server message or, after the fallback, the
        /// GetServerInfoEx2 values; returns null when neither is obtained or an exception is
        /// caught.
        /// </summary>
        public DbInfo GetServerInfoEx5(string webServiceUrl)
        {
            string encryptionKey;
            DbInfo Response = null;
            string serverMessage = string.Empty;
            try
            {
                ResetClient();
                SetServiceUrl(webServiceUrl);
                try
                {
                    LicenseManager licenseManager = new LicenseManager();
                    encryptionKey = wsUtils.Encrypt(licenseManager.CustomerName, wsUtils.GetEncryptionKey(), encryptionEncoding);
                    if (WebServiceIsAlive(webServiceUrl))
                    {
                        // The direct path fetches only the message; Response stays null unless
                        // that message is non-empty.
                        FetchServerMessage(GetQlmWebService(webServiceUrl), encryptionKey, out serverMessage);
                    }
                    else
                    {
                        LicenseServiceClient3 service = GetQlmWebServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                        try
                        {
                            var request = new GetServerInfoEx5Request(QlmWebServiceUtils.soapExtension, encryptionKey, serverMessage);
                            GetServerInfoEx5Response Response2 = service.GetServerInfoEx5Async(request).Result;
                            serverMessage = Response2.ServerMessage;
                        }
                        catch (AggregateException ex)
                        {
                            int hr = ex.HResult;
                            // With this HResult the method falls back to GetServerInfoEx2, writing
                            // straight into the new DbInfo's members through out, which C# only
                            // allows for fields; that call runs ResetClient and SetServiceUrl
                            // again for the same URL.
                            if (hr == -2146233088)
                            {
                                Response = new DbInfo();
                                GetServerInfoEx2(webServiceUrl, out Response.Server, out Response.Database, out Response.FinishedAt, out Response.ScheduledAt, out Response.BackupPath, out Response.UserName, out Response.Version, out Response.Comment, out Response.LastModified, out Response.ExpiresAt, out Response.ArchivedAt);
                            }
                        }
                    }
                }
                catch (WebException)
                {
                }
                // A non-empty message replaces any DbInfo built by the fallback, so the returned
                // object then carries ServerMessage and none of the fallback values.
                if (!string.IsNullOrEmpty(serverMessage))
                {
                    Response = new DbInfo();
                    Response.ServerMessage = serverMessage;
                }
            }
            catch (Exception)
            {
            }
            return Response;
        }
        /// <summary>
        /// Uploads a data set file to the service for the named table. Excel files up to the size
        /// limit go up in one call as raw bytes; larger Excel files are preprocessed and split into
        /// batch files; any other extension is read as a single document to decrypt, parse and
        /// re-encode. success reflects the last server reply handled, and errorMessage collects
        /// rejection and network messages.
        /// </summary>
        public bool UpdateDataSet(string webServiceUrl, string dataSetFile, string table, int batchSize, out string errorMessage)
        {
            bool success = false;
            errorMessage = string.Empty;
            // A missing or zero-length file throws ApplicationException before the try, so these
            // cases are not turned into a false result.
            if (File.Exists(dataSetFile) == false)
            {
                throw new ApplicationException($"The specified {dataSetFile} does not exists.");
            }
            FileInfo fi = new FileInfo(dataSetFile);
            if (fi.Length == 0)
            {
                throw new ApplicationException($"The specified {dataSetFile} size is zero.");
            }
            bool useParmValues = false;
            bool isBig = false;
            string regSessionId = string.Empty;
            byte[] fileContentAsByteArray = null;
            // 1,048,576 bytes: a 900,000-byte .xlsx is sent directly, a 2,000,000-byte one takes
            // the batch path.
            int sizeLimit = 1024 * 1024; //1mb

            try
            {
                // Lower-casing lets .XLSX match as well; any other extension sets neither flag and
                // reaches the per-file document path with just the given file.
                string ext = Path.GetExtension(dataSetFile).ToLower();
                if ((ext == ".xls") || (ext == ".xlsx"))
                {
                    if (fi.Length > sizeLimit)
                    {
                        isBig = true;
                    }
                    else
                    {
                        useParmValues = true;
                        fileContentAsByteArray = File.ReadAllBytes(dataSetFile);
                    }
                }

                if (useParmValues)
                {
                    // Only the table name is encrypted; the workbook bytes are sent as read, with
                    // false as the final argument.
                    string dataSet_base64 = wsUtils.Encrypt(table, wsUtils.GetEncryptionKey(), encryptionEncoding);

                    if (WebServiceIsAlive(webServiceUrl))
                    {
                        regSessionId = SendDataSet(GetQlmWebService(webServiceUrl), dataSet_base64, fileContentAsByteArray, false);
                    }
                    else
                    {
                        LicenseServiceClient3 service = GetQlmWebServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                        regSessionId = service.UpdateDataSetExAsync2(QlmWebServiceUtils.soapExtension, dataSet_base64, fileContentAsByteArray, false).Result.Result;
                    }

                    ILicenseInfo li = QlmLicenseInfo.Create();
                    string msg = String.Empty;
                    // The reply is validated; on rejection its message is appended to
                    // errorMessage. The parsed license info in li is not used further.
                    if (IsValidResponse(regSessionId, out li, out msg))
                    {                        
                        success = true;
                    }
                    else
                    {
                        errorMessage += msg;
                        success = false;
                    }
                }
                else
                {
                    List<string> files = null;
                    bool usedDocument = false;
                    if (isBig)
                    {
                        // The workbook is preprocessed into a temporary document at src, merged
                        // with MergeDataToPreviousDocument, then Helper.Proc builds the file list
                        // using batchSize and sets errorMessage; src is deleted afterwards with
                        // any delete error ignored.
                        string src = Helper.PreProcessXlsDocument(dataSetFile, "");
                        if ((ext == ".xls") || (ext == ".xlsx"))
                        {
                            MergeDataToPreviousDocument(dataSetFile, src);
                        }
                        files = Helper.Proc(src, "RegisterDataSet", batchSize, out errorMessage);
                        if ((ext == ".xls") || (ext == ".xlsx"))
                        {
                            try { File.Delete(src); } catch { };
                        }
                        usedDocument = true;
                    }
                    else
                    {
                        files = new List<string>();
                        files.Add(dataSetFile);
                    }
                    // An empty file list counts as success with nothing sent.
                    if (files.Count > 0)
                    {
                        // False for the first upload and true after the first accepted one, so
                        // only the first call of a run passes false as its last argument.
                        bool optionsRecordSent = false;
                        foreach (string f in files)
                        {
                            XmlDocument document = new XmlDocument();
                            // With no resolver, LoadXml fetches no external DTDs or entities
                            // referenced by the decrypted text.
                            document.XmlResolver = null;
                            string xmlData = File.ReadAllText(f);
                            // The file text passes through DecryptData before parsing; the parsed
                            // document's OuterXml is then turned into bytes by EncodeDataSet for
                            // the upload.
                            string decryptedXml = DecryptData(xmlData);
                            document.LoadXml(decryptedXml);

                            string encryptedTable = wsUtils.Encrypt(table, wsUtils.GetEncryptionKey(), encryptionEncoding);
                            byte[] dataSetContent = EncodeDataSet(document.OuterXml);
                            string xml = string.Empty;
                            if (WebServiceIsAlive(webServiceUrl))
                            {
                                xml = SendDataSet(GetQlmWebService(webServiceUrl), encryptedTable, dataSetContent, optionsRecordSent);
                            }
                            else
                            {
                                LicenseServiceClient3 service = GetQlmWebServiceClient(webServiceUrl, CreateSoapExtension(), enableSoapExtension);
                                xml = service.UpdateDataSetExAsync2(QlmWebServiceUtils.soapExtension, encryptedTable, dataSetContent, optionsRecordSent).Result.Result;
                            }

                            ILicenseInfo li = QlmLicenseInfo.Create();                            
                            string accessKeyMessageDetails = string.Empty;

                            if (IsValidResponse(xml, out li, out accessKeyMessageDetails))
                            {
                                optionsRecordSent = true;
                                success = true;
                            }
                            else
                            {
                                errorMessage += accessKeyMessageDetails;
                                success = false;
                                // The first rejected file stops the loop with success false; files
                                // already accepted by the server are not rolled back.
                                break;
                            }
                            if (usedDocument)
                            {
                                // Batch files from Helper.Proc are deleted once their upload is
                                // accepted; the caller's own file is never deleted, since
                                // usedDocument stays false for it.
                                try { File.Delete(f); } catch { };
                            }
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }

            } catch (WebException exc)
            {
                // Network failures append the message on a new line and return false.
                errorMessage += string.Format(Environment.NewLine + exc.Message);
            } catch (AggregateException ex)
            {
                int hr = ex.HResult;
                // For this HResult, as raised by a failed .Result above, the whole file is resent
                // through RegisterDataSetEx2 and its reply validated; other AggregateExceptions
                // return false without a message, and exceptions of any other type reach the
                // caller.
                if (hr == -2146233088)
                {
                    string response;
                    RegisterDataSetEx2(webServiceUrl, dataSetFile, table, out response);
                    ILicenseInfo li = QlmLicenseInfo.Create();
                    string accessKeyMessageDetails = string.Empty;
                    if (IsValidResponse(response, out li, out accessKeyMessageDetails))
                    {
                        success = true;
                    }
                    else
                    {
                        errorMessage += accessKeyMessageDetails;
                        success = false;
                    }
                }
            }
            return success;
        }
    }
}
