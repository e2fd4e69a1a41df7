/*
 * Wraps the license server's data queries and account operations, and every public method follows
 * one pattern. Each clears its outputs, resets the shared client and points it at the given URL,
 * and RSA-encrypts the sensitive argument. It then dispatches to a Web API helper or to the SOAP
 * client, depending on IsWebApiEnabled for that URL. WebExceptions from either path become error
 * text in the response output rather than being thrown. The compressed methods chain:
 * GetCompressedDataSet calls GetCompressedDataSetEx, which calls GetCompressedDataSetEx2 and
 * converts the returned bytes into a dataset string.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// GetDataSetEx2
        /// </summary>
        public void GetDataSetEx2(
            string webServiceUrl,
            string table,
            string filter,
            int maxRecords,
            string distinctFieldValue,
            string uniqueIDField,
            ref string dataSet,
            out string response)
        {
            // Both outputs are cleared first, so a failed call leaves empty strings rather than
            // the caller's earlier values; this also means the dataSet value passed in is never
            // what gets sent in the request.
            response = string.Empty;
            dataSet = string.Empty;
            // ResetClient and then UpdateWebServiceUrl prepare the shared client for this URL; the
            // GetWebApiClient and GetWebServiceClient calls below rely on them having run first.
            this.ResetClient();
            this.UpdateWebServiceUrl(webServiceUrl);
            try
            {
                // Normalises the filter: it is trimmed, and unless it already starts with WHERE in
                // any case it gets the prefix "and ". For example, "status = 1" becomes "and
                // status = 1", while " where id > 5" becomes "where id > 5". Null or empty filters
                // pass through unchanged.
                if (!string.IsNullOrEmpty(filter))
                {
                    filter = filter.Trim();
                    if (!filter.ToUpper().StartsWith("WHERE"))
                    {
                        filter = String.Concat("and ", filter);
                    }
                }

                // Only the table name is RSA-encrypted with the public key; filter, maxRecords and
                // the two field arguments travel as given.
                var tableRsa = wsUtils.EncryptAsRsaString(table, wsUtils.GetRsaPublicKey(), encryptionEncoding);
                // The Web API helper returns the status string directly and fills dataSet by ref;
                // on the SOAP path both come from fields of the reply object.
                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.GetDataSetEx2WebApi(this.GetWebApiClient(webServiceUrl), tableRsa, filter, maxRecords, distinctFieldValue, uniqueIDField, ref dataSet);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    var request = new global::GetDataSetEx2(QlmWebServiceUtils.soapExtension, tableRsa, filter, maxRecords, distinctFieldValue, uniqueIDField, dataSet);
                    // A fault comes back from Receive as the WebException caught below.
                    var result = QlmWebServiceUtils.Receive(() => ws.GetDataSetEx2Async(request));
                    response = result.Ex2Status;
                    dataSet = result.Ex2Data;
                }
            }
            catch (WebException ex)
            {
                // The error becomes text in response and dataSet stays empty from the reset above;
                // exception types other than WebException are not caught here and reach the
                // caller.
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
        }

        /// <summary>
        /// GetCompressedDataSet
        /// </summary>
        public void GetCompressedDataSet(
            string webServiceUrl,
            string table,
            string filter,
            ref string dataSet,
            out string response)
        {
            // Passes -1 as maxRecords; response and dataSet are then produced by
            // GetCompressedDataSetEx.
            response = string.Empty;
            GetCompressedDataSetEx(webServiceUrl, table, filter, -1, ref dataSet, out response);
        }

        /// <summary>
        /// GetCompressedDataSetEx
        /// </summary>
        public void GetCompressedDataSetEx(
            string webServiceUrl,
            string table,
            string filter,
            int maxRecords,
            ref string dataSet,
            out string response)
        {
            byte[] compressedDataSet = null;

            response = String.Empty;
            dataSet = string.Empty;
            // compressedDataSet stays null when the call fails, so dataSet remains the empty
            // string and only response reports the outcome.
            GetCompressedDataSetEx2(webServiceUrl, table, filter, maxRecords, out compressedDataSet, out response);
            if (compressedDataSet != null)
            {
                // ConvertToDataSetString turns the server's bytes into the dataset string handed
                // back through the ref parameter.
                dataSet = ConvertToDataSetString(compressedDataSet);
            }
        }

        /// <summary>
        /// GetCompressedDataSetEx2
        /// </summary>
        public void GetCompressedDataSetEx2(
            string webServiceUrl,
            string table,
            string filter,
            int maxRecords,
            out byte[] compressedDataSet,
            out string response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            compressedDataSet = null;
            try
            {
                // Unlike GetDataSetEx2, the filter is prefixed with "backup=" unless its trimmed,
                // upper-cased form begins with FULL or DIFF. For example, "abc" becomes
                // "backup=abc" while "Full" is left as is. The trimmed copy is only used for the
                // test, so the sent value keeps any original whitespace.
                if (!string.IsNullOrEmpty(filter))
                {
                    if (!filter.ToUpper().Trim().StartsWith("FULL") &&
                        !filter.ToUpper().Trim().StartsWith("DIFF"))
                    {
                        filter = String.Concat("backup=", filter);
                    }
                }

                var tableRsa = wsUtils.EncryptAsRsaString(table, wsUtils.GetRsaPublicKey(), encryptionEncoding);

                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.GetCompressedDataSetEx2WebApi(this.GetWebApiClient(webServiceUrl), tableRsa, filter, maxRecords, ref compressedDataSet);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    // compressedDataSet is still null at this point, so the request carries no
                    // byte payload.
                    var mp = new GetCompressedDataSetExRequest(QlmWebServiceUtils.soapExtension, tableRsa, filter, maxRecords, compressedDataSet);
                    try {
                        // Send returns a task, and reading .Result blocks until it completes and
                        // wraps any fault in an AggregateException; that is why this inner catch
                        // handles AggregateException rather than WebException.
                        var result = QlmWebServiceUtils.Send(() => ws.GetCompressedDataSetExAsync(mp)).Result;
                        response = result.Message;
                        compressedDataSet = result.compressedDataSet;
                    }
                    catch (AggregateException ex)
                    {
                        int errorCode = ex.HResult;
                        // Only this one HResult triggers the fallback to the GetCompressedDataSet
                        // operation, whose request has no maxRecords, so the limit is not passed
                        // on that path. Any other AggregateException is absorbed here, leaving
                        // response empty and compressedDataSet null.
                        if (errorCode == -2146233088)
                        {
                            var mp2 = new GetCompressedDataSetRequest(QlmWebServiceUtils.soapExtension, tableRsa, filter, compressedDataSet);
                            var result = QlmWebServiceUtils.Receive(() => ws.GetCompressedDataSetAsync(mp2));
                            // On the fallback path, response receives the reply's SetName field.
                            response = result.SetName;
                            compressedDataSet = result.compressedDataSet;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
        }

        /// <summary>
        /// GetTableDataForBackup
        /// </summary>
        public void GetTableDataForBackup(
            string webServiceUrl,
            string table,
            string filter,
            int maxRecords,
            out byte[] compressedDataSet,
            out string response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            compressedDataSet = null;
            try
            {
                // Same FULL/DIFF/"backup=" filter rule as GetCompressedDataSetEx2, applied
                // identically.
                if (!string.IsNullOrEmpty(filter))
                {
                    if (!filter.ToUpper().Trim().StartsWith("FULL") &&
                        !filter.ToUpper().Trim().StartsWith("DIFF"))
                    {
                        filter = String.Concat("backup=", filter);
                    }
                }

                var tableRsa = wsUtils.EncryptAsRsaString(table, wsUtils.GetRsaPublicKey(), encryptionEncoding);

                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.GetTableDataForBackupWebApi(this.GetWebApiClient(webServiceUrl), tableRsa, filter, maxRecords, ref compressedDataSet);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    // The request is built from the same encrypted table, tagged filter and
                    // maxRecords as the compressed dataset call, but targets the backup operation.
                    var mp = new global::GetTableDataForBackup(QlmWebServiceUtils.soapExtension, tableRsa, filter, maxRecords, compressedDataSet);
                    try {
                        var result = QlmWebServiceUtils.Send(() => ws.GetTableDataForBackupAsync(mp)).Result;
                        // Here response comes from the reply's Result member, which is a field of
                        // the reply object, not the task's result.
                        response = result.Result;
                        compressedDataSet = result.compressedDataSet;
                    }
                    catch (AggregateException ex)
                    {
                        int errorCode = ex.HResult;
                        // Same HResult fallback as GetCompressedDataSetEx2: the backup operation
                        // is replaced by the generic GetCompressedDataSet request, again without
                        // maxRecords.
                        if (errorCode == -2146233088)
                        {
                            var mp2 = new GetCompressedDataSetRequest(QlmWebServiceUtils.soapExtension, tableRsa, filter, compressedDataSet);
                            var result = QlmWebServiceUtils.Receive(() => ws.GetCompressedDataSetAsync(mp2));
                            response = result.SetName;
                            compressedDataSet = result.compressedDataSet;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
        }

        /// <summary>
        /// CancelMaintenancePlan
        /// </summary>
        public bool CancelMaintenancePlan(
            string webServiceUrl,
            string activationKey,
            out string response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            try
            {
                // The activation key is encrypted with the general RSA public key, unlike
                // GetActivationLog and GetActivatedSystems, which use the datasource key.
                var ak = wsUtils.EncryptAsRsaString(activationKey, wsUtils.GetRsaPublicKey(), encryptionEncoding);
                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.CancelMaintenancePlanWebApi(this.GetWebApiClient(webServiceUrl), ak);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    var result = QlmWebServiceUtils.Receive(() => ws.CancelMaintenancePlanByKeyAsync(QlmWebServiceUtils.soapExtension, ak));
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
            // Returns true on every path, including after a WebException, so callers must inspect
            // response to learn the outcome.
            return true;
        }

        /// <summary>
        /// EnableGeneric
        /// </summary>
        public bool EnableGeneric(
            string webServiceUrl,
            string fieldName,
            string fieldValue,
            bool enable,
            out string response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            try
            {
                // Only fieldValue is encrypted; fieldName and enable are sent as given.
                var fv = wsUtils.EncryptAsRsaString(fieldValue, wsUtils.GetRsaPublicKey(), encryptionEncoding);
                if (this.IsWebApiEnabled(webServiceUrl))
                    response = this.EnableGenericWebApi(this.GetWebApiClient(webServiceUrl), fieldName, fv, enable);
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    // Receive yields the reply itself, and its Result member supplies the response
                    // text.
                    response = QlmWebServiceUtils.Receive(() => ws.EnableGenericAsync2(QlmWebServiceUtils.soapExtension, fieldName, fv, enable)).Result;
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }

            // The boolean result is whether TryGetLicenseInfo accepts response; the parsed object
            // and msg are discarded. After a WebException, the error text is what gets parsed.
            var activationLicenseInfo = QlmLicenseInfo.GetLicenseInfoObject();
            string msg = string.Empty;

            return TryGetLicenseInfo(response, ref activationLicenseInfo, ref msg);
        }

        /// <summary>
        /// GetActivationLog
        /// </summary>
        public void GetActivationLog(
            string webServiceUrl,
            string activationKey,
            ref string dataSet,
            out string response)
        {
            response = string.Empty;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            try
            {
                // Encrypted with the datasource RSA public key rather than the key used by the
                // other methods in this class.
                var ak = wsUtils.EncryptAsRsaString(activationKey, wsUtils.GetDatasourceRsaPublicKey(), encryptionEncoding);
                // dataSet is not cleared in this method, so the SOAP request sends the caller's
                // incoming value. On failure, dataSet keeps that value.
                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.GetActivationLogWebApi(this.GetWebApiClient(webServiceUrl), ak, ref dataSet);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    var request = new GetActivationLogRequest(QlmWebServiceUtils.soapExtension, ak, dataSet);
                    var result = QlmWebServiceUtils.Receive(() => ws.GetActivationLogAsync(request));
                    response = result.ActivationLogCursor;
                    dataSet = result.ActivationLog;
                }
            }
            catch (WebException ex)
            {
                response = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
        }

        /// <summary>
        /// GetActivatedSystems
        /// </summary>
        public ILicenseInfo[] GetActivatedSystems(
            string webServiceUrl,
            string activationKey,
            out string message)
        {
            // response carries the status returned by the server, and msg carries the systems
            // list; message is the caller-facing text set either by TryGetLicenseInfo or by the
            // WebException handler.
            var response = string.Empty;
            string msg = string.Empty;
            message = string.Empty;
            List<ILicenseInfo> licenses = null;
            this.ResetClient();
            this.SetWebServiceUrl(webServiceUrl);
            try
            {
                var ak = wsUtils.EncryptAsRsaString(activationKey, wsUtils.GetDatasourceRsaPublicKey(), encryptionEncoding);
                if (this.IsWebApiEnabled(webServiceUrl))
                {
                    response = this.GetActivatedSystemsWebApi(this.GetWebApiClient(webServiceUrl), ak, ref msg);
                }
                else
                {
                    var ws = this.GetWebServiceClient(webServiceUrl, this.CreateSoapExtension(), enableSoapExtension);
                    var request = new GetActivatedSystemsRequest(QlmWebServiceUtils.soapExtension, ak, msg);
                    var result = QlmWebServiceUtils.Receive(() => ws.GetActivatedSystemsAsync(request));
                    response = result.ActivatedSystemsNext;
                    msg = result.ActivatedSystems;
                }

                var activationLicenseInfo = QlmLicenseInfo.GetLicenseInfoObject();
                // The systems list in msg is parsed only when the status in response is accepted
                // and msg is non-empty; otherwise licenses stays null.
                var success = TryGetLicenseInfo(response, ref activationLicenseInfo, ref message);
                if (success)
                {
                    if (!String.IsNullOrEmpty(msg))
                    {
                        string parseError = null;
                        // Any parse error lands in parseError and is not reported to the caller.
                        licenses = QlmLicenseInfo.XmlString2LicenseInfo(msg, ref parseError);
                    }
                }
            }
            catch (WebException ex)
            {
                // On a WebException licenses stays null, so the method returns null with the error
                // text in message.
                message = GetWebExceptionError(GetErrorPrefix(), ex, webServiceUrl);
            }
            // A null return means no list was obtained; callers get an array only when the status
            // was accepted and the XML list was parsed.
            return licenses != null ? licenses.ToArray() : null;
        }
    }
}
