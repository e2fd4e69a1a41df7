/*
 * Wraps a licensing web service for administrative calls. Most public methods reset this client,
 * point it at the given URL, send one request over REST when the server offers it and over a
 * generated SOAP client otherwise, and pass the reply string to LicenseResponseParser, whose
 * result becomes the method's success flag and error message. Many methods first encrypt their
 * main argument with the inherited wsUtils helper and encryptionEncoding. The order is always
 * reset, set URL, request, then parse, and most helpers receive this instance as the state they
 * share. Network exceptions and all other exceptions are caught in two nested handlers, turned
 * into a message and logged, so failures inside those blocks come back as return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QlmLicenseLib;
using BraraVio;

/// <summary>
/// Derives from QlmLicense, so fields used below without a declaration here, such as wsUtils,
/// encryptionEncoding and enableSoapExtension, come from the base class;
/// QlmWebServiceUtils.soapExtension is a static member passed into every SOAP request builder or
/// invoker that takes one.
/// </summary>
internal class LicenseServiceClient2 : QlmLicenseLib.QlmLicense
{
    private const string ProductCode = "QlmAdminLicense";

    //************* Constructors *************

    public LicenseServiceClient2() : base()
    {
    }

    // Takes over the settings of an existing license instance
    public LicenseServiceClient2(QlmLicenseLib.QlmLicense wsLic) : base()
    {
        // Copies state from wsLic onto this newly constructed instance, after base() has run: the
        // settings and the options first, then the default web service URL, then the proxy host,
        // port and user together with three further values in one initializer call.
        SettingsWriter.Write(this, SettingsReader.Read(wsLic));
        OptionsWriter.Write(this, OptionsReader.Read(wsLic));
        LicenseStateStore.Store(this, DefaultWebServiceUrlReader.Read(wsLic));
        // All six values are read from wsLic at this point and handed to the initializer in one
        // call, so anything changed on wsLic afterwards does not reach this instance through this
        // constructor.
        ServiceSettingsInitializer.Initialize(this, ProxyHostReader.Read(wsLic), ProxyPortReader.Read(wsLic), ProxyUserReader.Read(wsLic), ExtraValueReader.Read(wsLic), OptionValueReader.Read(wsLic), FlagValueReader.Read(wsLic));
    }

    /// <summary>
    /// Hands the whole exchange to SchemaRequester with a fixed string-table name; this body does
    /// no reset, URL setup or catching of its own, unlike the methods further down.
    /// </summary>
    public bool QueryProductState(string url, out string schema, out string errorMsg)
    {
        // Out parameters must be assigned before they can be passed by ref, so both start empty
        // and SchemaRequester fills them in place.
        schema = string.Empty;
        errorMsg = string.Empty;
        return SchemaRequester.Request(this, url, StringTable.Get(18745), ref schema, ref errorMsg);
    }

    // Reads the schema of the given table from the server
    public bool ActivateWithKey(string url, string tableName, out string schema, out string errorMsg)
    {
        // schema and errorMsg start empty so they are defined on every return path; bRes stays
        // false unless the parser call below runs and accepts the reply.
        schema = string.Empty;
        errorMsg = string.Empty;
        bool bRes = false;
        string response = string.Empty;

        try
        {
            // ClientResetter and ServiceUrlSetter run in this order, inside the outer try and
            // before any request; an exception from either skips the request entirely and is
            // handled by the outer catch with its plainer message.
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The REST path accepts any table name and lets SchemaRestClient return the reply
                // while filling schema through ref; the SOAP path below only knows a fixed set of
                // names.
                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = SchemaRestClient.GetSchema(this, EndpointResolver.Resolve(this, url), tableName, ref schema);
                }
                else
                {
                    // A SOAP client is built for this call from the URL, a fresh SOAP extension
                    // and the inherited enableSoapExtension flag; it lives in a local and is not
                    // stored on the instance by this method.
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    string name = tableName;

                    // Picks the request type by comparing the name with string-table entries; this
                    // first branch accepts either of two names. When no entry matches, nothing is
                    // sent, schema and response stay empty, and the parser below still runs, on an
                    // empty reply.
                    if (EmptyStringChecker.AreEqual(name, StringTable.Get(18455)) || EmptyStringChecker.AreEqual(name, StringTable.Get(18680)))
                    {
                        // Each branch builds its own request from the static soapExtension and the
                        // current schema, invokes it on the client and unpacks two fields of the
                        // reply; which field feeds schema and which feeds response differs by
                        // type, so check the property names when adding a branch.
                        LicenseInfoSchemaRequest request = LicenseInfoSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        LicenseInfoSchemaResponse result = LicenseInfoSchemaResultReader.Read(LicenseInfoSchemaInvoker.Invoke(client, request));
                        // For this reply type the version string is what the parser judges, while
                        // the schema text goes back to the caller.
                        response = result.Version;
                        schema = result.Schema;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16738)))
                    {
                        CustomersSchemaRequest request = CustomersSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        CustomersSchemaResponse result = CustomersSchemaResultReader.Read(CustomersSchemaInvoker.Invoke(client, request));
                        schema = result.Schema;
                        response = result.Version;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16676)))
                    {
                        ActivationAttemptsSchemaRequest request = ActivationAttemptsSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        ActivationAttemptsSchemaResponse result = ActivationAttemptsSchemaResultReader.Read(ActivationAttemptsSchemaInvoker.Invoke(client, request));
                        // From this branch on, the reply's name field, not a version, is what
                        // reaches the parser, and the XML field becomes the schema.
                        schema = result.AttemptsSchemaXml;
                        response = result.AttemptsSchemaName;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16776)))
                    {
                        AnalyticsInstallsSchemaRequest request = AnalyticsInstallsSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        AnalyticsInstallsSchemaResponse result = AnalyticsInstallsSchemaResultReader.Read(AnalyticsInstallsSchemaInvoker.Invoke(client, request));
                        schema = result.AnalyticsSchemaResponseXml;
                        response = result.AnalyticsSchemaResponseName;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16810)))
                    {
                        AuditTrailSchemaRequest request = AuditTrailSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        AuditTrailSchemaResponse result = AuditTrailSchemaResultReader.Read(AuditTrailSchemaInvoker.Invoke(client, request));
                        schema = result.AuditSchemaResponseXml;
                        response = result.AuditSchemaResponseName;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16823)))
                    {
                        LicenseHistoryInfoSchemaRequest request = LicenseHistorySchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        LicenseHistoryInfoSchemaResponse result = LicenseHistorySchemaResultReader.Read(LicenseHistorySchemaInvoker.Invoke(client, request));
                        schema = result.LicenseSchemaResponseXml;
                        response = result.LicenseSchemaResponseName;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16461)))
                    {
                        IllegalComputersSchemaRequest request = IllegalComputersSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        IllegalComputersSchemaResponse result = IllegalComputersSchemaResultReader.Read(IllegalComputersSchemaInvoker.Invoke(client, request));
                        schema = result.IllegalSchemaResponseXml;
                        response = result.IllegalSchemaResponseName;
                    }
                    else if (EmptyStringChecker.AreEqual(name, StringTable.Get(16593)))
                    {
                        ActivationLogSchemaRequest request = ActivationLogSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                        ActivationLogSchemaResponse result = ActivationLogSchemaResultReader.Read(ActivationLogSchemaInvoker.Invoke(client, request));
                        schema = result.LogSchemaResponseXml;
                        response = result.LogSchemaResponseName;
                    }
                }

                // The parser works on a fresh license object that is discarded afterwards; only
                // its bool result and the message it writes through errorMsg reach the caller.
                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                // A network failure gets a message built from the current error context, the
                // exception and the URL; the inner and outer handlers log under the same
                // string-table entry but pass different numbers, 5 here and 10 below, so entries
                // from the two paths differ.
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 5, StringTable.Get(16519), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            // Any other exception ends here, including ones thrown by reset, URL setup, encryption
            // or by the inner WebException handler itself, and the message is only the formatted
            // exception text.
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 10, StringTable.Get(16519), errorMsg);
        }

        // bRes is assigned only by the parser call, so any caught exception returns false together
        // with the handler's message.
        return bRes;
    }

    /// <summary>
    /// Same shape as QueryProductState, but SchemaRequester is asked with a different string-table
    /// name.
    /// </summary>
    public bool QueryLicenseDetails(string url, out string schema, out string errorMsg)
    {
        schema = string.Empty;
        errorMsg = string.Empty;
        return SchemaRequester.Request(this, url, StringTable.Get(23948), ref schema, ref errorMsg);
    }

    /// <summary>
    /// Always uses SOAP: there is no REST check, and it sends the same request type as one of
    /// ActivateWithKey's branches, reading Schema into schema and Version into the text the parser
    /// judges.
    /// </summary>
    public bool FetchLicenseData(string url, out string schema, out string errorMsg)
    {
        schema = string.Empty;
        errorMsg = string.Empty;
        bool bRes = false;

        try
        {
            string response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The client and the request are built inside the inner try, so a WebException
                // raised here is reported with the URL context, while any other failure falls to
                // the outer handler.
                LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                CustomersSchemaRequest request = CustomersSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, schema);
                CustomersSchemaResponse result = CustomersSchemaResultReader.Read(CustomersSchemaInvoker.Invoke(client, request));
                schema = result.Schema;
                response = result.Version;

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // Logged with 15 from the network handler and 20 from the outer one, under a
                // string-table entry shared by both.
                EventLogger.Log(1, 15, StringTable.Get(23596), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 20, StringTable.Get(23596), errorMsg);
        }

        return bRes;
    }

    public bool ActivateLicenseKey(string url, string dataSetName, out string schema, out string errorMsg)
    {
        bool bRes = false;
        schema = string.Empty;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The data set name is encrypted with the key from KeyProvider and the inherited
                // encryptionEncoding before either transport sees it, so only the encrypted form
                // is sent; a failure in encryption that is not a WebException lands in the outer
                // handler.
                string encryptedName = Encryptor.Encrypt(wsUtils, dataSetName, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // REST returns the reply text and fills schema through ref, with the endpoint
                    // taken from EndpointResolver rather than the raw URL.
                    response = DataSetSchemaRestClient.GetSchema(this, EndpointResolver.Resolve(this, url), encryptedName, ref schema);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP request carries the encrypted name and the current schema, still
                    // empty at this point; the reply's SchemaName, not its schema, is what the
                    // parser checks.
                    DataSetSchemaRequest request = DataSetSchemaRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, encryptedName, schema);
                    GetDataSetSchemaResponse result = DataSetSchemaResultReader.Read(DataSetSchemaInvoker.Invoke(client, request));
                    schema = result.Schema;
                    response = result.SchemaName;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // This method's handlers log with 182 and 183 under their own string-table entry.
                EventLogger.Log(1, 182, StringTable.Get(23470), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 183, StringTable.Get(23470), errorMsg);
        }

        return bRes;
    }

    public bool ListLicenses(string url, string customer, out List<QlmLicenseLib.ILicenseInfo> licenses, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;
        // licenses stays null, not an empty list, on every exception path and whenever the parser
        // rejects the reply, so callers must check for null as well as the bool.
        licenses = null;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string dataXml = string.Empty;
                // The query filter is built from the customer value placed between two
                // string-table fragments; the customer text is passed to CustomerQueryBuilder as
                // given, without encryption.
                string filter = CustomerQueryBuilder.Build(StringTable.Get(22556), customer, StringTable.Get(22715));
                // One query fills two outputs through ref: dataXml receives the data and response
                // receives the status text the parser checks. The query goes through
                // DataQueryClient on both transports, with no REST or SOAP branch in this method.
                DataQueryClient.Query(this, url, StringTable.Get(22716), filter, 1, string.Empty, string.Empty, ref dataXml, ref response);

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
                // Rows are parsed only after the status reply is accepted; LicenseParser gets
                // errorMsg by ref, so it may write its own message even when bRes is already true.
                if (bRes)
                {
                    licenses = LicenseParser.Parse(dataXml, ref errorMsg);
                }
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 175, StringTable.Get(22349), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 180, StringTable.Get(22349), errorMsg);
        }

        return bRes;
    }

    public bool SubmitLicenseFile(string url, byte[] fileData, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The encrypted value here is a fixed string-table entry, not caller input;
                // fileData itself is passed to both transports as given.
                string encrypted = Encryptor.Encrypt(wsUtils, StringTable.Get(22083), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = SubmitFileRestClient.Submit(this, EndpointResolver.Resolve(this, url), encrypted, fileData);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP invoker takes the client, static extension, encrypted value and
                    // file bytes directly, without a request builder, and the reply's UploadResult
                    // is the text that decides success.
                    response = SubmitFileResultReader.Read(SubmitFileInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, fileData)).UploadResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 25, StringTable.Get(22113), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 30, StringTable.Get(22113), errorMsg);
        }

        return bRes;
    }

    public bool RefreshLicenseFile(string url, ref byte[] emailTemplates, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // As in SubmitLicenseFile, the encrypted value is a fixed string-table entry
                // rather than anything the caller passed.
                string encrypted = Encryptor.Encrypt(wsUtils, StringTable.Get(22263), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // emailTemplates is ref on both paths: REST updates it through the client,
                    // SOAP sends it in the request and then replaces it with the reply's array. If
                    // an exception is thrown before that assignment, the caller keeps its original
                    // array.
                    response = DownloadEmailTemplatesRestClient.Download(this, EndpointResolver.Resolve(this, url), encrypted, ref emailTemplates);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    DownloadEmailTemplatesRequest request = DownloadEmailTemplatesRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, emailTemplates);
                    DownloadEmailTemplatesResponse result = DownloadEmailTemplatesResultReader.Read(DownloadEmailTemplatesInvoker.Invoke(client, request));
                    emailTemplates = result.emailTemplates;
                    // The reply's TemplateSetName is the text the parser judges; the template
                    // bytes themselves only go back to the caller.
                    response = result.TemplateSetName;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 35, StringTable.Get(21837), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(21837), errorMsg);
        }

        return bRes;
    }

    public bool ExchangeLicenseToken(string url, ref string templateNames, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Another fixed string-table entry is the encrypted value; templateNames travels
                // by ref in the same way emailTemplates does in RefreshLicenseFile.
                string encrypted = Encryptor.Encrypt(wsUtils, StringTable.Get(28115), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = TemplateNamesRestClient.Download(this, EndpointResolver.Resolve(this, url), encrypted, ref templateNames);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    DownloadEmailTemplatesNamesRequest request = TemplateNamesRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, templateNames);
                    DownloadEmailTemplatesNamesResponse result = TemplateNamesResultReader.Read(TemplateNamesInvoker.Invoke(client, request));
                    // Names goes back to the caller through the ref parameter and NamesPage is
                    // what the parser judges.
                    templateNames = result.Names;
                    response = result.NamesPage;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // Uses 35 and 40 as RefreshLicenseFile does, but under its own string-table entry.
                EventLogger.Log(1, 35, StringTable.Get(28143), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(28143), errorMsg);
        }

        return bRes;
    }

    public bool CreateLicenseRequest(string url, string address, string subject, string message, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Only address is encrypted; subject and message travel as given, in the same
                // order on the REST and SOAP paths.
                string encrypted = Encryptor.Encrypt(wsUtils, address, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = SendMailRestClient.Send(this, EndpointResolver.Resolve(this, url), encrypted, subject, message);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The reply's Result field becomes the text the parser judges; there is no
                    // separate request builder for this call.
                    SendMailResponse result = SendMailResultReader.Read(SendMailInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, subject, message));
                    response = result.Result;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 35, StringTable.Get(27894), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(27894), errorMsg);
        }

        return bRes;
    }

    public bool DeactivateLicense(string url, string licenseKey, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The license key is encrypted before either transport sees it; nothing else is
                // sent besides the endpoint or client.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = DeactivateRestClient.Deactivate(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The SOAP call here takes just the client and the encrypted key, and the
                    // reply is read by ActivationResponseReader straight into a string.
                    response = ActivationResponseReader.Read(DeactivateInvoker.Invoke(client, encrypted));
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 25, StringTable.Get(25808), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 30, StringTable.Get(25808), errorMsg);
        }

        return bRes;
    }

    // Returns an empty string on success, otherwise the error message
    public string RepairLicense(string url, string licenseKey, QlmLicenseLib.ERepairOptions repairCode, out string response)
    {
        // Unlike its neighbours this method returns the error text and hands the server's reply
        // back through response; the license key is sent unencrypted on both paths.
        response = string.Empty;
        string errorMsg = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // The repair option enum is sent as its integer value on both transports.
                    response = RepairRestClient.Repair(this, EndpointResolver.Resolve(this, url), licenseKey, (int)repairCode);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The repair call has its own try so that one specific AggregateException can
                    // switch to the plainer restore call on the same client without leaving the
                    // SOAP branch.
                    try
                    {
                        response = RepairResultReader.Read(RepairInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, licenseKey, (int)repairCode)).RepairResult;
                    }
                    catch (System.AggregateException ex)
                    {
                        // Servers without repair options support only the plain call
                        if (ExceptionHelper.GetHResult(ex) == -2146233088)
                        {
                            // The fallback sends only the key, without repairCode, and its
                            // RestoreResult becomes the reply. With any other HResult the
                            // exception goes no further and response keeps its earlier value, here
                            // still empty, which the parser then judges.
                            response = RestoreResultReader.Read(RestoreInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, licenseKey)).RestoreResult;
                        }
                    }
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                // A parser success clears errorMsg, so an empty return means success; on rejection
                // the parser's message is what the caller gets back.
                if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg))
                {
                    errorMsg = string.Empty;
                }
            }
            catch (System.Net.WebException ex)
            {
                // This network handler formats the exception alone, without the error context and
                // URL that the other methods add through ErrorMessageBuilder.
                errorMsg = ExceptionMessageFormatter.Format(ex);
                EventLogger.Log(1, 45, StringTable.Get(25550), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 50, StringTable.Get(25550), errorMsg);
        }

        return errorMsg;
    }

    public bool TransferLicense(string url, string licenseKey, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The key is encrypted once and the same string goes to whichever transport is
                // chosen.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = TransferRestClient.Transfer(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The reply's TransferResult is the text judged by the parser; the call passes
                    // only the static extension and the encrypted key.
                    response = TransferResultReader.Read(TransferInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).TransferResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 55, StringTable.Get(25145), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 60, StringTable.Get(25145), errorMsg);
        }

        return bRes;
    }

    public bool ReturnLicense(string url, int count, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // count is turned into text through ByRefConverter, which receives it by ref, and
                // that text is what gets encrypted; the number itself is never sent unencrypted.
                string encrypted = Encryptor.Encrypt(wsUtils, ByRefConverter.ToText(ref count), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = ReturnRestClient.Return(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The reply's ReturnResult is the text the parser judges.
                    response = ReturnResultReader.Read(ReturnInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).ReturnResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // Uses 55 and 60, as TransferLicense does, under this method's own string-table
                // entry.
                EventLogger.Log(1, 55, StringTable.Get(31552), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 60, StringTable.Get(31552), errorMsg);
        }

        return bRes;
    }

    public bool ReleaseLicenseSeat(string url, string licenseKey, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Same sequence as TransferLicense: encrypt the key, send it alone, and let the
                // parser judge the reply, here ReleaseResult on the SOAP path.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = ReleaseRestClient.Release(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ReleaseResultReader.Read(ReleaseInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).ReleaseResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 65, StringTable.Get(31272), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 70, StringTable.Get(31272), errorMsg);
        }

        return bRes;
    }

    public bool UpgradeLicense2(string url, string licenseKey, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Same single-argument pattern; on SOAP the reply's UpgradeResult is what the
                // parser judges.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = UpgradeRestClient.Upgrade(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = UpgradeResultReader.Read(UpgradeInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).UpgradeResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // Uses 65 and 70, as ReleaseLicenseSeat does, under a different string-table
                // entry.
                EventLogger.Log(1, 65, StringTable.Get(31392), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 70, StringTable.Get(31392), errorMsg);
        }

        return bRes;
    }

    public bool RequestLicenseExtension(string url, string licenseKey, string extensionValue, string extensionNote, int extensionCount, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Only the license key is encrypted; extensionValue, extensionNote and
                // extensionCount go out as given, in the same order on both paths.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = ExtensionRestClient.Request(this, EndpointResolver.Resolve(this, url), encrypted, extensionValue, extensionNote, extensionCount);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    // The reply's ExtensionResult is the text the parser judges.
                    response = ExtensionResultReader.Read(ExtensionInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, extensionValue, extensionNote, extensionCount)).ExtensionResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 165, StringTable.Get(30744), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 170, StringTable.Get(30744), errorMsg);
        }

        return bRes;
    }

    public bool GetMachineCode(string url, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // Nothing besides the endpoint is sent. The machine code read from the reply
                    // is only passed to the parser, so the caller receives just the success flag
                    // and message.
                    response = MachineCodeRestClient.Get(this, EndpointResolver.Resolve(this, url));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = MachineCodeResultReader.Read(MachineCodeInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension)).MachineCode;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 75, StringTable.Get(30522), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 80, StringTable.Get(30522), errorMsg);
        }

        return bRes;
    }

    public bool GetActivationCode(string url, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // Same pattern as GetMachineCode: the activation code from the reply feeds the
                    // parser and is not returned as a value.
                    response = ActivationCodeRestClient.Get(this, EndpointResolver.Resolve(this, url));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ActivationCodeResultReader.Read(ActivationCodeInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension)).ActivationCode;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 85, StringTable.Get(30711), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 90, StringTable.Get(30711), errorMsg);
        }

        return bRes;
    }

    public bool GetProductVersion(string url, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // The product version string is again only the parser's input; the caller
                    // learns whether it was accepted and any message.
                    response = ProductVersionRestClient.Get(this, EndpointResolver.Resolve(this, url));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ProductVersionResultReader.Read(ProductVersionInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension)).ProductVersion;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 95, StringTable.Get(3614), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 100, StringTable.Get(3614), errorMsg);
        }

        return bRes;
    }

    public bool NotifyLicenseChange(string url, string firstValue, string secondValue, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Each value is passed to Encryptor as both the data and the key argument, rather
                // than with KeyProvider's key, and the two encrypted strings are sent side by
                // side.
                string encryptedFirst = Encryptor.Encrypt(wsUtils, firstValue, firstValue, encryptionEncoding);
                string encryptedSecond = Encryptor.Encrypt(wsUtils, secondValue, secondValue, encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = NotifyRestClient.Notify(this, EndpointResolver.Resolve(this, url), encryptedFirst, encryptedSecond);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = NotifyResultReader.Read(NotifyInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encryptedFirst, encryptedSecond)).NotifyResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 105, StringTable.Get(3406), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 110, StringTable.Get(3406), errorMsg);
        }

        return bRes;
    }

    // Returns the number of portal CALs, or -1 when unknown
    public int GetLicenseStatusCode(string url, out string errorMsg)
    {
        errorMsg = string.Empty;
        string response = string.Empty;
        // calCount starts at -1, so every failure path returns -1 unless a transport call has
        // already set it.
        int calCount = -1;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The encrypted value is the id returned by ComputerIdProvider2, not caller input;
                // it is computed inside the inner try, so a failure there that is not a
                // WebException goes to the outer handler.
                string computerId = Encryptor.Encrypt(wsUtils, ComputerIdProvider2.GetComputerId(), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // REST fills calCount through ref; SOAP sends the current -1 in the request
                    // and takes PortalCalCount from the reply, with Status as the text the parser
                    // judges.
                    response = PortalCalsRestClient.Get(this, EndpointResolver.Resolve(this, url), computerId, ref calCount);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    GetNumberOfPortalCALsRequest request = PortalCalsRequestBuilder.Build(QlmLicenseLib.QlmWebServiceUtils.soapExtension, computerId, calCount);
                    GetNumberOfPortalCALsResponse result = PortalCalsResultReader.Read(PortalCalsInvoker.Invoke(client, request));
                    calCount = result.PortalCalCount;
                    response = result.Status;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                // The parse result does not affect the return value: for example, a reply with
                // PortalCalCount 5 and a status the parser rejects returns 5, along with whatever
                // message the parser wrote into errorMsg.
                LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 115, StringTable.Get(1145), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 120, StringTable.Get(1145), errorMsg);
        }

        return calCount;
    }

    public bool SendLicenseReport(string url, string report, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The report text is encrypted whole before being sent; the reply's ReportResult
                // decides success on the SOAP path.
                string encrypted = Encryptor.Encrypt(wsUtils, report, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = ReportRestClient.Send(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ReportResultReader.Read(ReportInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).ReportResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 125, StringTable.Get(1085), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 130, StringTable.Get(1085), errorMsg);
        }

        return bRes;
    }

    public bool ValidateLicenseOnline(string url, string licenseKey, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Encrypts the key and sends it alone; on SOAP the reply's ValidationResult is
                // what the parser judges.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = ValidationRestClient.Validate(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ValidationResultReader.Read(ValidationInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).ValidationResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 135, StringTable.Get(840), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 140, StringTable.Get(840), errorMsg);
        }

        return bRes;
    }

    public bool LoadLicenseInfo(string url, string licenseKey, ref QlmLicenseLib.ILicenseInfo licenseInfo)
    {
        bool bRes = false;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = LoadLicenseRestClient.Load(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = LoadLicenseResultReader.Read(LoadLicenseInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).LoadResult;
                }

                // The parser fills the caller's licenseInfo directly; its message goes into this
                // local and is then dropped, so the method reports only through the bool and the
                // license object.
                string errorMsg = string.Empty;
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                // Error text is only logged; licenseInfo is left as the caller passed it, since
                // the parser never ran.
                string connectError = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 145, StringTable.Get(706), connectError);
            }
        }
        catch (System.Exception ex)
        {
            // The outer handler logs the formatted exception directly and, like the inner one,
            // leaves licenseInfo untouched.
            EventLogger.Log(1, 150, StringTable.Get(706), ExceptionMessageFormatter.Format(ex));
        }

        return bRes;
    }

    public bool LookupLicenseInfo(string url, string licenseKey, ref QlmLicenseLib.ILicenseInfo licenseInfo)
    {
        bool bRes = false;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = LookupLicenseRestClient.Lookup(this, EndpointResolver.Resolve(this, url), encrypted);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = LookupLicenseResultReader.Read(LookupLicenseInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted)).LookupResult;
                }

                string errorMsg = string.Empty;
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                // Unlike LoadLicenseInfo, a failure is recorded into the caller's licenseInfo
                // through LicenseErrorRecorder, and the log entry is built from that object rather
                // than from the message.
                LicenseErrorRecorder.Record(licenseInfo, ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url));
                EventLogger.Log(1, 155, StringTable.Get(647), LicenseKeyFormatter.Format(licenseInfo));
            }
        }
        catch (System.Exception ex)
        {
            LicenseErrorRecorder.Record(licenseInfo, ExceptionMessageFormatter.Format(ex));
            EventLogger.Log(1, 160, StringTable.Get(647), LicenseKeyFormatter.Format(licenseInfo));
        }

        return bRes;
    }

    public bool CreateLicenseFromParams(string url, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options, out QlmLicenseLib.ILicenseInfo licenseInfo)
    {
        bool bRes = false;
        string errorMsg = string.Empty;
        string response = string.Empty;
        // licenseInfo stays null if anything throws before the parse step, because it is only
        // created once the reply has arrived; callers must check it for null when false comes
        // back.
        licenseInfo = null;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Only the key is encrypted; computerId, productId, both version numbers and
                // options are sent as given on both paths.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = CreateLicenseRestClient.Create(this, EndpointResolver.Resolve(this, url), encrypted, computerId, productId, majorVersion, minorVersion, options);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = CreateLicenseResultReader.Read(CreateLicenseInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, computerId, productId, majorVersion, minorVersion, options)).CreateResult;
                }

                licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                // errorMsg is a local here, so the text built in either handler is logged and then
                // lost to the caller.
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 145, StringTable.Get(6447), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 150, StringTable.Get(6447), errorMsg);
        }

        return bRes;
    }

    public bool CreateLicenseFromTemplate(string url, string licenseKey, string computerId, int productId, int majorVersion, int minorVersion, string options, out QlmLicenseLib.ILicenseInfo licenseInfo)
    {
        bool bRes = false;
        string errorMsg = string.Empty;
        string response = string.Empty;
        // licenseInfo is created before anything else, unlike CreateLicenseFromParams, so both
        // handlers can record an error on it and the caller never receives null.
        licenseInfo = LicenseInfoFactory.Create();

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // Encryption here uses the key from EncryptionKeyProvider rather than KeyProvider.
                string encrypted = Encryptor.Encrypt(wsUtils, licenseKey, EncryptionKeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = TemplateLicenseRestClient.Create(this, EndpointResolver.Resolve(this, url), encrypted, computerId, productId, majorVersion, minorVersion, options);
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = TemplateLicenseResultReader.Read(TemplateLicenseInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, computerId, productId, majorVersion, minorVersion, options)).TemplateResult;
                }

                // The parser writes straight into the out object created above, so on success the
                // caller receives the filled license.
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                EventLogger.Log(1, 146, StringTable.Get(11616), ExceptionMessageFormatter.Format(ex));
                LicenseErrorRecorder.Record(licenseInfo, ExceptionMessageFormatter.Format(ex));
                // Both handlers set ConnectionToServer_Error, so a non-network exception is
                // reported on the license object with the same code as a connection failure.
                ServerErrorSetter.SetError(licenseInfo, QlmLicenseLib.EServerErrorCode.ConnectionToServer_Error);
            }
        }
        catch (System.Exception ex)
        {
            LicenseErrorRecorder.Record(licenseInfo, ExceptionMessageFormatter.Format(ex));
            ServerErrorSetter.SetError(licenseInfo, QlmLicenseLib.EServerErrorCode.ConnectionToServer_Error);
            EventLogger.Log(1, 150, StringTable.Get(11616), ExceptionMessageFormatter.Format(ex));
        }

        return bRes;
    }

    public List<LicenseData> ReadLicenseList(string url, out string errorMsg)
    {
        errorMsg = string.Empty;
        string response = string.Empty;
        // The list is created empty and returned on every path, so failures yield an empty or
        // partly filled list rather than null.
        List<LicenseData> licenses = new List<LicenseData>();

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string dataXml = string.Empty;
                // One request fills two outputs through ref: dataXml with the data and response
                // with the status text the parser checks.
                LicenseListRequester.Request(this, url, StringTable.Get(11285), string.Empty, ref dataXml, ref response);

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                // Rows are read only when the parser accepts the status reply and dataXml is not
                // empty.
                if (LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg))
                {
                    if (!StringChecker.IsEmpty(dataXml))
                    {
                        DataSet ds = DataSetParser.Parse(dataXml);
                        // Only the first table is read; a missing data set, no tables or zero rows
                        // all leave the list empty without an error message.
                        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            DataRowCollection rows = ds.Tables[0].Rows;
                            if (rows != null)
                            {
                                foreach (DataRow row in rows)
                                {
                                    LicenseData license = new LicenseData();
                                    // Each row maps four columns, named by string-table entries,
                                    // onto a new LicenseData. The id column is cast directly to
                                    // int, so a null or non-integer value throws; the outer
                                    // handler catches it and the rows added before that point are
                                    // still returned, e.g. a failure on the third row returns two
                                    // items with an error message.
                                    IdWriter.Write(license, (int)row[StringTable.Get(10386)]);
                                    NameWriter.Write(license, StringConverter.ToText(row[StringTable.Get(11070)]));
                                    ValueWriter.Write(license, StringConverter.ToText(row[StringTable.Get(11318)]));
                                    DetailWriter.Write(license, StringConverter.ToText(row[StringTable.Get(11425)]));
                                    licenses.Add(license);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 35, StringTable.Get(16256), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(16256), errorMsg);
        }

        return licenses;
    }

    public bool ActivateFromAssembly(string url, LicenseData template, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                // The product value read from template is the encrypted part; the key and customer
                // values are read from template and sent as given.
                string encrypted = Encryptor.Encrypt(wsUtils, ProductReader.Read(template), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    response = AddTemplateRestClient.Add(this, EndpointResolver.Resolve(this, url), encrypted, KeyReader.Read(template), CustomerReader.Read(template));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    AddLicenseSettingsTemplateResponse result = AddTemplateResultReader.Read(AddTemplateInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, KeyReader.Read(template), CustomerReader.Read(template)));
                    // The reply's AddTemplateResult is the text the parser judges.
                    response = result.AddTemplateResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 35, StringTable.Get(15769), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(15769), errorMsg);
        }

        return bRes;
    }

    public bool ValidateAssemblyLicense(string url, LicenseData template, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string encrypted = Encryptor.Encrypt(wsUtils, ProductReader.Read(template), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // Sends an update with a seat value as well as the key and customer, all read
                    // from template; on SOAP the reply's SettingsTemplate is what the parser
                    // checks.
                    response = UpdateTemplateRestClient.Update(this, EndpointResolver.Resolve(this, url), encrypted, SeatReader.Read(template), KeyReader.Read(template), CustomerReader.Read(template));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    UpdateLicenseSettingsTemplateResponse result = UpdateTemplateResultReader.Read(UpdateTemplateInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, SeatReader.Read(template), KeyReader.Read(template), CustomerReader.Read(template)));
                    response = result.SettingsTemplate;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                EventLogger.Log(1, 35, StringTable.Get(15491), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(15491), errorMsg);
        }

        return bRes;
    }

    public bool CheckAssemblyLicense(string url, LicenseData template, out string errorMsg)
    {
        bool bRes = false;
        errorMsg = string.Empty;
        string response = string.Empty;

        try
        {
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, url);
            try
            {
                string encrypted = Encryptor.Encrypt(wsUtils, ProductReader.Read(template), KeyProvider.GetKey(wsUtils), encryptionEncoding);

                if (ServiceAvailability.IsRestAvailable(this, url))
                {
                    // Sends a delete request carrying the encrypted product and the seat value
                    // from template; the reply's DeleteResult is judged by the parser.
                    response = DeleteTemplateRestClient.Delete(this, EndpointResolver.Resolve(this, url), encrypted, SeatReader.Read(template));
                }
                else
                {
                    LicenseServiceClient3 client = SoapClientFactory.Create(this, url, SoapExtensionFactory.Create(this), enableSoapExtension);
                    DeleteLicenseSettingsTemplateResponse result = DeleteTemplateResultReader.Read(DeleteTemplateInvoker.Invoke(client, QlmLicenseLib.QlmWebServiceUtils.soapExtension, encrypted, SeatReader.Read(template)));
                    response = result.DeleteResult;
                }

                QlmLicenseLib.ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
                bRes = LicenseResponseParser.Parse(this, response, ref licenseInfo, ref errorMsg);
            }
            catch (System.Net.WebException ex)
            {
                errorMsg = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, url);
                // Uses 35 and 40 like the two methods above, under this method's own string-table
                // entry.
                EventLogger.Log(1, 35, StringTable.Get(14957), errorMsg);
            }
        }
        catch (System.Exception ex)
        {
            errorMsg = ExceptionMessageFormatter.Format(ex);
            EventLogger.Log(1, 40, StringTable.Get(14957), errorMsg);
        }

        return bRes;
    }
}
