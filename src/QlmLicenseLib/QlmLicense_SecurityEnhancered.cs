/*
 * Fetches license-server data as DataSets, sending each request to either a REST endpoint or a
 * SOAP client as UseRestService decides for the URL. GetDataSetBatched pages through a table:
 * GetLicenseCount first runs a one-row query to get a key value, then each pass appends a key
 * filter to the caller's query, asks GetDataSet for up to batchSize rows, checks the reply with
 * ProcessWebResponse, parses it with XMLParser and merges the batches into one DataSet serialized
 * back to XML. The customer lookups call ResetClient and SetWebServiceUrl first, encrypt their
 * argument with wsUtils and the shared encryptionEncoding, and key the first parsed table. Most
 * failures are logged through EventLogger or turned into response text rather than thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Windows.Forms;

namespace QlmLicenseLib
{
#pragma warning disable SYSLIB0011 // Type or member is obsolete
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns the key column value from the first row of a one-row query, or -1 when the reply
        /// is rejected, the parse yields no table or rows, or any exception occurs, which is
        /// logged.
        /// </summary>
        private Int64 GetLicenseCount(string webServiceUrl, string tableName, string columnName)
        {
            string dataSet;
            string response = null;
            ILicenseInfo license;
            string errorMessage;
            DataSet ds;
            bool ret;
            Int64 licenseCount = -1;
            string query = string.Empty;

            try
            {
                // licenseCount still holds its initial -1 when it is formatted into the query.
                query = string.Format(Res.QlmLicense360, columnName, licenseCount);

                dataSet = string.Empty;
                // The row limit of 1 asks GetDataSet for a single row; the XML and the reply text
                // come back by ref.
                GetDataSet(webServiceUrl, tableName, query, 1, ref dataSet, ref response);
                license = new LicenseInfo();
                errorMessage = string.Empty;
                // Only a reply that ProcessWebResponse accepts is parsed; otherwise the -1 is
                // returned.
                ret = ProcessWebResponse(response, ref license, ref errorMessage);

                if (ret)
                {
                    ds = (System.Data.DataSet)XMLParser(dataSet);

                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];

                            if (dt != null)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    // Convert.ToInt64 takes an Int32 or Int64 column value alike;
                                    // a DBNull value throws, is caught and logged, and leaves -1.
                                    licenseCount = Convert.ToInt64(ds.Tables[0].Rows[0][columnName]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // query is still empty here if the format step itself threw.
                string sError = string.Format(Res.OperationFailed, query, ex.GetExceptionMessage());
                EventLogger.Log(1, 610, "QlmLicense360", sError);
            }

            return licenseCount;
        }

        /// <summary>
        /// ret becomes true once any batch reply is accepted, even one with no rows; dataSet stays
        /// empty unless some batch yields rows, and errorMessage keeps whatever the last
        /// ProcessWebResponse wrote.
        /// </summary>
        public bool GetDataSetBatched(string webServiceUrl, string tableName, string primaryKey, int batchSize, string query, out string dataSet, out string errorMessage)
        {
            bool ret = false;
            System.Data.DataSet ds = null;
            Int64 row = 0;
            Int64 lastRow = 0;
            // iterations is the row limit passed to GetDataSet; it drops to -1 when a key value
            // cannot be cast, which also stops later key reads.
            int iterations = batchSize;
            string qry = string.Empty;
            ILicenseInfo license;
            bool fRet;
            bool endLoop = false;
            string sResponse = null;

            errorMessage = string.Empty;
            dataSet = string.Empty;

            // lastRow may be -1 if the count lookup failed; it is used only in the first-pass
            // filter.
            lastRow = GetLicenseCount(webServiceUrl, tableName, primaryKey);

            try
            {
                // Grab the records
                do
                {
                    // Each pass rebuilds the filter from the caller's query, joined with Res.AND
                    // when that query is non-empty.
                    qry = query;

                    if (!string.IsNullOrEmpty(qry))
                        qry = qry + Res.AND;

                    // row == 0 marks a first pass; later passes ask for keys above the last key of
                    // the previous batch.
                    if (row == 0)
                        qry = qry + string.Format(Res.PrimaryKeyRowNumberAND, primaryKey, lastRow);
                    else
                    {
                        qry = qry + string.Format("AND t.[{0}] > {1} ", primaryKey, row, lastRow);
                        // Resetting row to 0 means a batch that returns no rows leaves it at 0,
                        // which ends the loop.
                        row = 0;
                    }

                    endLoop = false;

                    GetDataSet(webServiceUrl, tableName, qry, iterations, ref dataSet, ref sResponse);
                    license = new LicenseInfo();
                    fRet = ProcessWebResponse(sResponse, ref license, ref errorMessage);

                    if (fRet)
                    {
                        ret = true;
                        System.Data.DataSet dsBatch = (System.Data.DataSet)XMLParser(dataSet);

                        if (dsBatch != null)
                        {
                            if (dsBatch.Tables.Count > 0)
                            {
                                DataTable dt = dsBatch.Tables[0];
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    int rowCnt = dt.Rows.Count;

                                    if (iterations != -1)
                                    {
                                        object value = dt.Rows[rowCnt - 1][primaryKey];

                                        if (value != null)
                                        {
                                            try
                                            {
                                                // A boxed Int32 must be unboxed as int before
                                                // widening, since casting a boxed int straight to
                                                // Int64 throws InvalidCastException.
                                                if (value.GetType().ToString() == Res.Int32TypeName)
                                                    row = (int)value;
                                                else
                                                    row = (Int64)value;
                                            }
                                            catch
                                            {
                                                // continue jumps to the while test with row at 0 and
                                                // endLoop true, so one more pass runs with the
                                                // first-pass filter and a limit of -1; that batch
                                                // skips the key read, is merged, and the loop ends
                                                // because endLoop is reset and row is not positive.
                                                // The batch that failed the cast is not merged.
                                                iterations = -1;
                                                endLoop = true;
                                                continue;
                                            }
                                        }
                                    }

                                    // Example: batchSize 100 and 37 rows sets row to -1 and stops
                                    // after this merge, while a full 100 rows keeps row at the
                                    // last key, say 4512, so the next pass asks for keys above
                                    // 4512.
                                    if (rowCnt < batchSize)
                                        row = -1;

                                    // The first batch with rows becomes the accumulator and later
                                    // ones are merged into it.
                                    if (ds == null)
                                        ds = dsBatch;
                                    else
                                        ds.Merge(dsBatch);
                                }
                            }
                        }
                    }
                } while (row > 0 || endLoop);

                if (ds != null)
                    dataSet = SerializeDataSet(ds);
            }
            catch (Exception ex)
            {
                // An exception ends the paging; it is logged and ret keeps whatever value it had.
                EventLogger.Log(1, 615, "QlmLicense361", ex.GetExceptionMessage());
            }

            return ret;
        }

        /// <summary>
        /// Returns the DataSet parsed from the emails XML, with its first table keyed on
        /// Res.CustomerEmailsKeyColumn; a WebException is swallowed and emails keep their empty
        /// value before parsing.
        /// </summary>
        public System.Data.DataSet GetCustomerEmails(string webServiceUrl)
        {
            string emails = string.Empty;
            System.Data.DataSet ds = null;

            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                string argument = Res.CustomerEmailsArgument;
                // The argument is encrypted with wsUtils' key and the shared encryptionEncoding
                // before it goes out by either transport.
                string encryptedArgument = wsUtils.Encrypt(argument, wsUtils.EncryptionKey, encryptionEncoding);
                string response = string.Empty;
                string options = Res.CustomerEmailsOptions;

                if (UseRestService(webServiceUrl))
                {
                    response = GetCustomersEmailsRest(GetRestServiceUrl(webServiceUrl), encryptedArgument, options, ref emails);
                }
                else
                {
                    LicenseServiceClient3 client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    GetCustomersEmailsRequest request = new GetCustomersEmailsRequest(QlmWebServiceUtils.soapExtension, encryptedArgument, options);
                    // Receive hands a fault back as the WebException caught below.
                    GetCustomersEmailsResponse result = QlmWebServiceUtils.Receive(() => client.GetCustomersEmailsAsync(request));
                    emails = result.Emails;
                    response = result.Continuation;
                }
            }
            catch (System.Net.WebException)
            {
            }

            // Parsing sits outside the try, so it runs even after a swallowed WebException.
            ds = (System.Data.DataSet)XMLParser(emails);

            if (ds != null)
            {
                try
                {
                    DataColumn[] keys = new DataColumn[1];
                    // If the first table is missing or the key cannot be set, the exception is
                    // logged and the DataSet is returned without a primary key.
                    keys[0] = ds.Tables[0].Columns[Res.CustomerEmailsKeyColumn];
                    ds.Tables[0].PrimaryKey = keys;
                }
                catch (Exception ex)
                {
                    EventLogger.Log(1, 585, Res.GetCustomerEmailsSource, string.Format(Res.GetCustomerEmailsFailed, ex.GetExceptionMessage()));
                }
            }

            return ds;
        }

        /// <summary>
        /// response carries either the service's reply text or a formatted WebException message,
        /// and the result is the parsed customer XML with its first table keyed on
        /// Res.CustomersInfoKeyColumn.
        /// </summary>
        public System.Data.DataSet GetCustomersInfo(string webServiceUrl, string fieldName, string fieldOperator, string fieldValue, out string response)
        {
            string customersInfo = string.Empty;
            System.Data.DataSet ds = null;

            response = string.Empty;
            ResetClient();
            SetWebServiceUrl(webServiceUrl);

            try
            {
                // Only the field name is encrypted; the operator and value are sent as given.
                string encryptedFieldName = wsUtils.Encrypt(fieldName, wsUtils.EncryptionKey, encryptionEncoding);

                if (UseRestService(webServiceUrl))
                {
                    response = GetCustomersInfoRest(GetRestServiceUrl(webServiceUrl), encryptedFieldName, fieldOperator, fieldValue, ref customersInfo);
                }
                else
                {
                    LicenseServiceClient3 client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    CustomersInfoRequest request = new CustomersInfoRequest(QlmWebServiceUtils.soapExtension, encryptedFieldName, fieldOperator, fieldValue, customersInfo);
                    CustomersInfoResponse result = QlmWebServiceUtils.Receive(() => client.GetCustomersInfoAsync(request));
                    response = result.CustomerEmail;
                    // The SOAP reply's CustomerEmail becomes response and its CustomerName becomes
                    // the XML that is parsed below.
                    customersInfo = result.CustomerName;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = FormatWebException(GetErrorContext(), ex, webServiceUrl);
            }

            ds = (System.Data.DataSet)XMLParser(customersInfo);

            if (ds != null)
            {
                try
                {
                    DataColumn[] keys = new DataColumn[1];
                    keys[0] = ds.Tables[0].Columns[Res.CustomersInfoKeyColumn];
                    ds.Tables[0].PrimaryKey = keys;
                }
                catch (Exception ex)
                {
                    EventLogger.Log(1, 585, Res.GetCustomersInfoSource, string.Format(Res.GetCustomersInfoFailed, ex.GetExceptionMessage()));
                }
            }

            return ds;
        }

        #region helpers

        /// <summary>
        /// XmlSerializer writes the DataSet through a StreamWriter over a memory stream, and the
        /// bytes are decoded with Encoding.Default; any exception yields an empty string.
        /// </summary>
        private static string SerializeDataSet(DataSet dataSet)
        {
            try
            {
                using (System.IO.MemoryStream memStream = new System.IO.MemoryStream())
                {
                    using (System.IO.TextWriter writer = new StreamWriter(memStream))
                    {
                        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Data.DataSet));
                        xmlSerializer.Serialize(writer, dataSet);
                        return Encoding.Default.GetString(memStream.ToArray());
                    }
                }
            }
            catch (Exception)
            { }

            return string.Empty;
        }

        /// <summary>
        /// Reads a file, encrypts data, and uploads both through REST PostFileData or the SOAP
        /// UploadEmailTemplatesAsync call, putting the server reply or a formatted WebException
        /// message in response.
        /// </summary>
        private bool TryCallWebService(string webServiceUrl, string filePath, string data, out string response)
        {
            bool ret = false;
            response = string.Empty;

            // A missing file throws ArgumentException before any request is made.
            if (!File.Exists(filePath))
            {
                throw new ArgumentException(string.Format(Res.QlmLicenseSourceFileCouldNotBeFound, filePath));
            }

            byte[] fileData = null;
            // The extension is lowercased before it is compared with the two binary extensions.
            string ext = Path.GetExtension(filePath).ToLower();

            if (ext == Res.BinaryFileExtension || ext == Res.BinaryFileExtension2)
            {
                // Binary files go byte for byte; other files are read as text with
                // Encoding.Default and converted by EncodeFileContent.
                fileData = File.ReadAllBytes(filePath);
            }
            else
            {
                using (StreamReader reader = new StreamReader(filePath, Encoding.Default))
                {
                    string content = reader.ReadToEnd();
                    fileData = EncodeFileContent(content);
                }
            }

            try
            {
                string encryptedData = wsUtils.Encrypt(data, wsUtils.EncryptionKey, encryptionEncoding);

                if (UseRestService(webServiceUrl))
                {
                    response = PostFileData(GetRestServiceUrl(webServiceUrl), encryptedData, fileData);
                }
                else
                {
                    LicenseServiceClient3 client = CreateSoapClient(webServiceUrl, GetSoapExtension(), enableSoapExtension);
                    response = QlmWebServiceUtils.Receive(() => client.UploadEmailTemplatesAsync(QlmWebServiceUtils.soapExtension, encryptedData, fileData)).UploadResult;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = FormatWebException(GetErrorContext(), ex, webServiceUrl);
            }

            return ret;
        }

        #endregion

    }

#pragma warning restore SYSLIB0011 // Type or member is obsolete
}
