/*
 * Holds client-side licensing helpers for QlmLicense: resolving the service URL, writing log
 * entries to a file, checking the license server's own key, and three login flows. Each login
 * encrypts the password with wsUtils, then either calls a SOAP helper or awaits a generated
 * service client through QlmWebServiceUtils.Receive. On a WebException, the string returned by
 * CatchWebException is used as the session string. That session string always goes to
 * VerifySession, which decides success. Logging shares the static qlmLogFile and qlmLogWriter, and
 * the server-key check caches its success in serverLicenseValid.
 */
using System;
using System.Net;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.IO;

namespace QlmLicenseLib;

public partial class QlmLicense
{
    /// <summary>
    /// The simulateNoConnectivity check runs after the fallback URL is chosen, so it throws
    /// whatever URL is passed. The plain Exception it throws is not a WebException, so it passes
    /// through the WebException handlers in the callers below.
    /// </summary>
    protected string GetWebServiceUrl(string webServiceUrl)
    {
        var actualWebServiceUrl         = webServiceUrl;
        var isWebServiceUrlNotSpecified = String.IsNullOrWhiteSpace(webServiceUrl);

        if (isWebServiceUrlNotSpecified)
        {
            actualWebServiceUrl = SecureData.QLM_ENCRYPTED_SERVER_URL;
        }

        if (simulateNoConnectivity)
        {
            throw new Exception(QlmResources.T94488_SIMULATE_NO_SERVER_CONNECTION);
        }

        return actualWebServiceUrl;
    }


    /// <summary>
    /// For example, featureSet "1" and featureID "4" give "1/ffi/4".
    /// </summary>
    public static string BuildFeatureString(string featureSet, string featureID)
    {
        return $"{featureSet}/ffi/{featureID}";
    }

    /// <summary>
    /// The integer is cast to EventLogEntryType without a range check, so an undefined value is
    /// still passed on and formatted as its number.
    /// </summary>
    public static void LogEvent(int eType, int eventID, string module, string msg)
    {
        LogEvent_Old((EventLogEntryType)eType, eventID, module, msg);
    }

    /// <summary>
    /// Does nothing when qlmLogFile is blank. The writer is opened once, stored in a static field
    /// and set to AutoFlush, so each entry reaches the file at once. Every exception is swallowed,
    /// so logging never fails the caller.
    /// </summary>
    public static void LogEvent_Old(EventLogEntryType eType, int eventID, string module, string msg)
    {
        try
        {
            if (!String.IsNullOrWhiteSpace(qlmLogFile))
            {
                if (qlmLogWriter == null)
                {
                    //Log file upgrade
                    string logFolder    = Path.GetDirectoryName(qlmLogFile);
                    string logName      = Path.GetFileNameWithoutExtension(qlmLogFile);
                    string logExtension = Path.GetExtension(qlmLogFile);
                    int    fileIndex    = 0;

                    // Each failed open replaces qlmLogFile with a name built from the folder, the
                    // base name and the attempt index, then retries. After 100 failures
                    // qlmLogWriter stays null. The WriteLine below then throws, the outer catch
                    // swallows it and the entry is lost.
                    while (true)
                    {
                        try
                        {
                            qlmLogWriter           = new StreamWriter(qlmLogFile, true);
                            qlmLogWriter.AutoFlush = true;
                            break;
                        }
                        catch
                        {
                            qlmLogFile = string.Format(@"{0}_{1}.{2}", logFolder, logName, fileIndex, logExtension);
                        }

                        fileIndex++;

                        if (fileIndex >= 100)
                        {
                            break;
                        }
                    }
                }

                // The resource format receives the timestamp, entry type, event id, module and
                // message as arguments 0 to 4.
                string entry = string.Format(QlmResources.String001003, DateTime.Now, eType, eventID, module, msg);
                qlmLogWriter.WriteLine(entry);
            }
        }
        catch (Exception)
        {
        }
    }


    /// <summary>
    /// Fetches the server's info and checks the returned label (osl) locally with LicenseManager.
    /// Success sets serverLicenseValid, so later calls return without a round trip. It throws
    /// SecurityException when no label arrives, including after a WebException, or when the key is
    /// rejected for a reason other than needing activation.
    /// </summary>
    internal void VerifyLicenseServerKey(string url, ref string errorMessage)
    {
        if (serverLicenseValid)
        {
            return;
        }

        //Check first time if the server is valid
        string osl = string.Empty;

        try
        {
            errorMessage = string.Empty;

            string   serverName  = string.Empty;
            string   name        = string.Empty;
            DateTime startTime   = DateTime.MinValue;
            DateTime endTime     = DateTime.MinValue;
            string   tag         = string.Empty;
            string   description = string.Empty;

            // Only osl is used after this block; the other fetched values are discarded.
            if (UseSoapRequest(url))
            {
                GetServerInfoEx2Soap(GetWebServiceUrl(url), string.Empty, ref serverName, ref name, ref startTime, ref endTime, ref osl,
                                     ref tag, ref description);
            }
            else
            {
                var client  = GetServiceClient(url, GetServiceBinding(), enableSoapExtension);
                // The request is built from the freshly initialised locals, so those fields carry
                // empty strings and DateTime.MinValue.
                var request = new GetServerInfoEx2Request(QlmWebServiceUtils.soapExtension, string.Empty, serverName, name, startTime,
                                                          endTime, osl, tag, description);
                // Blocks on the async call; a fault comes back as the WebException handled below.
                var response = QlmWebServiceUtils.Receive(() => client.GetServerInfoEx2Async(request));

                serverName  = response.ServerName;
                name        = response.Name;
                startTime   = response.StartTime;
                endTime     = response.EndTime;
                osl         = response.Label;
                tag         = response.Tag;
                description = response.Owner;
            }
        }
        catch (WebException wex)
        {
            // osl stays empty here, so the check below throws. The caller still receives this
            // message through the ref parameter.
            errorMessage = QlmWebServiceUtils.CatchWebException("QlmLicense.VerifyLicenseServerKey", wex, url);
        }


        //Validate license received from the server
        if (String.IsNullOrWhiteSpace(osl))
        {
            throw new SecurityException("Invalid server license.");
        }

        var    licenseManager  = new LicenseManager();
        string computerKey     = string.Empty;
        bool   needsActivation = false;

        if (!licenseManager.ProcessKeyInput(osl, string.Empty, ref computerKey, ELicenseBinding.UserDefined, ref needsActivation,
                                            ref errorMessage))
        {
            // A key that only needs activation still counts as a valid server license.
            if (!needsActivation)
            {
                throw new SecurityException(string.Concat(QlmResources.String001001, errorMessage));
            }
        }

        serverLicenseValid = true;
    }

    /// <summary>
    /// Returns true only when VerifySession accepts the session string. errorMessage ends up as
    /// whatever VerifySession reports.
    /// </summary>
    public bool Login(string webServiceUrl, string user, string pwd, out string errorMessage)
    {
        errorMessage = string.Empty;
        string sid = string.Empty;

        // Make a connection the server and authenticate [User/Admin or Concurrent User]
        try
        {
            // The password is encrypted before either transport, so this method never sends pwd as
            // given.
            string encryptedPwd = wsUtils.EncryptString(pwd, wsUtils.EncryptionKey, encryptionEncoding);

            if (UseSoapRequest(webServiceUrl))
            {
                // If url is empty pass in a encrypted url
                string actualWebServiceUrl = GetWebServiceUrl(webServiceUrl);

                sid = LoginSoap(actualWebServiceUrl, user, encryptedPwd);
            }
            else
            {
                var client = GetServiceClient(webServiceUrl, GetServiceBinding(), enableSoapExtension);
                sid = QlmWebServiceUtils.Receive(() => client.LogInAsync(user, encryptedPwd));
            }
        }
        catch (WebException wex)
        {
            // The error text replaces the session string and still goes through VerifySession,
            // which decides how the failure is reported.
            sid = QlmWebServiceUtils.CatchWebException("QlmLicense.Login", wex, webServiceUrl);
        }

        ILicenseInfo licInfo = new LicenseInfo();

        if (VerifySession(sid, out licInfo, out errorMessage))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike Login, an empty session string fails at once with UnknownError, before VerifySession
    /// runs. A rejection copies the server error code from licInfo.
    /// </summary>
    public bool MobileAppLogin(string webServiceUrl, string user, string pwd, string deviceId, string deviceName, bool forceLogin,
                               out string   sessionToken, out string errorMessage, out EServerErrorCode errorCode)
    {
        sessionToken = string.Empty;
        errorMessage = string.Empty;
        errorCode    = EServerErrorCode.NoError;

        string sid = string.Empty;

        // Make a connection the server and authenticate
        try
        {
            string encryptedPwd = wsUtils.EncryptString(pwd, wsUtils.EncryptionKey, encryptionEncoding);

            if (UseSoapRequest(webServiceUrl))
            {
                // if url is null
                string actualWebServiceUrl = GetWebServiceUrl(webServiceUrl);

                // The token written by the SOAP helper is replaced at the end of the method by the
                // token extracted from sid.
                sid = LoginSoap(actualWebServiceUrl, user, encryptedPwd, deviceId, deviceName, forceLogin, out sessionToken);
            }
            else
            {
                var client = GetServiceClient(webServiceUrl, GetServiceBinding(), enableSoapExtension);
                sid = QlmWebServiceUtils.Receive(() => client.MobileAppLoginAsync(user, encryptedPwd, deviceId, deviceName, forceLogin));
            }
        }
        catch (WebException wex)
        {
            // All three login flows report WebExceptions under the same "QlmLicense.Login"
            // context.
            sid = QlmWebServiceUtils.CatchWebException("QlmLicense.Login", wex, webServiceUrl);
        }

        if (String.IsNullOrEmpty(sid))
        {
            errorCode = EServerErrorCode.UnknownError;
            return false;
        }

        ILicenseInfo licInfo = new LicenseInfo();
        if (!VerifySession(sid, out licInfo, out errorMessage))
        {
            errorCode = licInfo.ServerErrorCode;
            return false;
        }

        sessionToken = SessionHelpers.ExtractSessionToken(sid);

        return true;
    }


    /// <summary>
    /// Unlike MobileAppLogin, an empty session string is not short-circuited; VerifySession judges
    /// it and supplies the error code.
    /// </summary>
    public bool MobileAppVerifySession(string webServiceUrl, string user, string pwd, string deviceId, string deviceName,
                                       out string sessionToken, out string errorMessage, out EServerErrorCode errorCode)
    {
        errorMessage = string.Empty;
        errorCode    = EServerErrorCode.NoError;

        string sid = string.Empty;
        sessionToken = string.Empty;

        // Make a connection the server and authenticate [User/Admin or Concurrent User]
        try
        {
            string encryptedPwd = wsUtils.EncryptString(pwd, wsUtils.EncryptionKey, encryptionEncoding);

            if (UseSoapRequest(webServiceUrl))
            {
                //if url is null,
                string actualWebServiceUrl = GetWebServiceUrl(webServiceUrl);

                sid = MobileAppVerifySessionSoap(actualWebServiceUrl, user, encryptedPwd, deviceId, deviceName, out sessionToken);
            }
            else
            {
                var client = GetServiceClient(webServiceUrl, GetServiceBinding(), enableSoapExtension);
                sid = QlmWebServiceUtils.Receive(() => client.MobileAppVerifySessionExAsync(user, encryptedPwd, deviceId, deviceName));
            }

        }
        catch (WebException wex)
        {
            sid = QlmWebServiceUtils.CatchWebException("QlmLicense.Login", wex, webServiceUrl);
        }

        ILicenseInfo licInfo = new LicenseInfo();

        if (VerifySession(sid, out licInfo, out errorMessage))
        {
            // Only success overwrites sessionToken. On failure, the SOAP path leaves whatever
            // MobileAppVerifySessionSoap wrote.
            sessionToken = SessionHelpers.ExtractSessionToken(sid);
            return true;
        }

        errorCode = licInfo.ServerErrorCode;

        return false;
    }

    /// <summary>
    /// Strips any text before the XML, parses it and returns the href of the root's
    /// GetLDStringReturn child. If that is blank, it falls back to the root's "attribute"
    /// attribute. It returns null for null or empty input, unparseable XML or no value.
    /// </summary>
    private static string ExtraerXmlDespuesDeHeaders(string respuesta)
    {
        if (string.IsNullOrEmpty(respuesta))
        {
            return null;
        }

        int pos = respuesta.IndexOf('<');
        // The check uses pos > 0, so nothing is cut when '<' is already first. When there is no
        // '<' (pos -1), the whole string is parsed, throws XmlException and yields null. For
        // example, "HTTP/1.1 200 OK\r\n\r\n<r/>" becomes "<r/>".
        if (pos > 0)
        {
            respuesta = respuesta.Substring(pos);
        }

        try
        {
            XDocument doc = XDocument.Parse(respuesta);

            // Buscar el elemento <GetLDStringReturn> bajo la raíz
            var getLDStringReturnElement = doc.Root.Element("GetLDStringReturn");

            // Buscar el atributo href
            var href = getLDStringReturnElement?.Attribute("href")?.Value;
            if (string.IsNullOrWhiteSpace(href))
            {
                href = doc.Root?.Attribute("attribute")?.Value.Trim();
            }

            // A fallback value made only of whitespace trims to empty and also yields null.
            return string.IsNullOrEmpty(href) ? null : href;
        }
        catch (XmlException)
        {
            // En caso de error durante el parseo XML
            return null;
        }
    }
}
