/*
 * Reports use of this license to a server and formats error details as XML.
 * PublishAnalyticsToServer asks the web service for a key saved by an earlier publish: with no key
 * it publishes a new use record and saves the returned key, and otherwise it updates the record
 * under that key. UnpublishAnalyticsFromServer removes the record under the same saved key, so
 * that saved key links the calls. Both return at once when publishAnalytics is false.
 * CheckTerminalServerLimit compares a computer count with MaxTerminalServerInstances, and the
 * error formatters build a QlmError document through GetOrAppendXmlNode.
 */
using System;
using System.Collections;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace QlmLicenseLib
{
  public partial class QlmLicense
  {
    /// <summary>
    /// Failures never reach the caller: any exception is logged and passed to
    /// ServerErrors.ConnectionToServerHasFailedOccurred instead.
    /// </summary>
    public void PublishAnalyticsToServer(string activationKey,
                                         string computerKey,
                                         string computerID,
                                         string customData1,
                                         string customData2,
                                         string customData3)
    {
      if (publishAnalytics == false)
        return;

      try
      {
        EventLogger.LogMessage(EventLoggerType.Info, 225, LogSource, "Entering PublishAnalyticsToServer activation key='" + activationKey + "'\nComputerKey='" + computerKey + "'\nComputerID='" + computerID + "'");

        LicenseComClient service = GetWebService();
        string response = null;
        // An empty or whitespace result means no use has been published from here yet, which
        // selects the publish branch below rather than the update branch.
        string publishedKey = service.Applicationserver_GetPublishedKey(ref response);
        // The computer key is preferred when present; for example an empty computerKey with
        // activationKey "A" sets selectedKey to "A", and only the chosen key is tested for being
        // an activation key.
        string selectedKey = string.IsNullOrWhiteSpace(computerKey) ? activationKey : computerKey;
        bool bIsActivationKey = LicenseComputerIDActivationKey.IsValidActivationKey(selectedKey);
        EventLogger.LogMessage(EventLoggerType.Info, 230, LogSource, "Published key found on the server: " + publishedKey);

        if (string.IsNullOrWhiteSpace(publishedKey))
        {
          EventLogger.LogMessage(EventLoggerType.Info, 475, LogSource, "No published key found. Publishing a new use.");
          // publishedKey is passed by ref and receives the key the server assigns to the new
          // record.
          bool published = service.Applicationserver_PublishUseCount(AdvancementActivationKey,
                                                                     service.GetUserAuthentication(),
                                                                     Environment.MachineName,
                                                                     computerID,
                                                                     activationKey,
                                                                     computerKey,
                                                                     bIsActivationKey,
                                                                     IsTerminalServerRunning(),
                                                                     AdvancementH,
                                                                     AdvancementU,
                                                                     customData1,
                                                                     customData2,
                                                                     customData3,
                                                                     ref publishedKey);
          if (published)
          {
            EventLogger.LogMessage(EventLoggerType.Info, 485, LogSource, "Successfully published use for activation key: " + publishedKey);
            // Saving the key makes the next call take the update branch and lets
            // UnpublishAnalyticsFromServer find the record.
            service.Applicationserver_SavePublishedKey(publishedKey, ref response);
          }
          else
          {
            EventLogger.LogMessage(EventLoggerType.Error, 490, LogSource, "Unable to process use because: " + response);
          }
        }
        else
        {
          EventLogger.LogMessage(EventLoggerType.Info, 480, LogSource, "Updating published use for key: " + publishedKey);
          // The update sends the same fields as the publish plus the existing key, and saves
          // nothing because the key is already stored.
          bool updated = service.Applicationserver_UpdateUseCount(publishedKey,
                                                                  AdvancementActivationKey,
                                                                  service.GetUserAuthentication(),
                                                                  Environment.MachineName,
                                                                  computerID,
                                                                  activationKey,
                                                                  computerKey,
                                                                  bIsActivationKey,
                                                                  IsTerminalServerRunning(),
                                                                  AdvancementH,
                                                                  AdvancementU,
                                                                  customData1,
                                                                  customData2,
                                                                  customData3);
          if (updated)
          {
            EventLogger.LogMessage(EventLoggerType.Info, 500, LogSource, "Successfully updated use for key: " + publishedKey);
          }
          else
          {
            EventLogger.LogMessage(EventLoggerType.Error, 505, LogSource, "Unable to update the published use.");
          }
        }
      }
      catch (Exception ex)
      {
        EventLogger.LogMessage(EventLoggerType.Error, 240, LogSource, "Unable to process consumption record event. Exception: " + GetExceptionMessageAndStackTrace(ex));
        ServerErrors.ConnectionToServerHasFailedOccurred(GetExceptionMessageAndStackTrace(ex));
      }
    }

    /// <summary>
    /// Does nothing when no key has been published; any error, including a failed connection, is
    /// swallowed without logging.
    /// </summary>
    public void UnpublishAnalyticsFromServer()
    {
     if (publishAnalytics == false)
        return;

      try
      {
        LicenseComClient service = GetWebService();
        string response = null;
        string publishedKey = service.Applicationserver_GetPublishedKey(ref response);
        if (!string.IsNullOrWhiteSpace(publishedKey))
        {
          service.Applicationserver_UnpublishUseCount(publishedKey, ref response);
        }
      }
      catch { }
    }

    /// <summary>
    /// Returns token unchanged unless the web session call yields a non-empty result; "true"
    /// selects GetDateString and "false" selects GetDateStringV2. A result that bool.Parse rejects
    /// throws inside the try, so token is returned in that case too.
    /// </summary>
    internal string GetComputerKey(string activationKey, string computerID, string parameters, string token)
    {
      string webservice_url = null;
      string webserviceSessResult = "";
      string expirationDate = token;
      try
      {
        webserviceSessResult = GetExpirationFromWebSession(activationKey, computerID, parameters, ref webservice_url);
        if (!string.IsNullOrWhiteSpace(webserviceSessResult))
        {
          bool success = bool.Parse(webserviceSessResult);
          if (success == true)
          {
            expirationDate = QlmLicenseLib.QlmFolderLocations.GetDateString(wsUtils);
          }
          else
          {
            expirationDate = QlmLicenseLib.QlmFolderLocations.GetDateStringV2(wsUtils);
          }
        }
      }
      catch { }
      return expirationDate;
    }

    /// <summary>
    /// Returns false with an empty resultString when the limit is switched off; on an unexpected
    /// error the exception is logged and false is returned.
    /// </summary>
    private bool CheckTerminalServerLimit(out string resultString)
    {
      bool limitReached = false;
      Hashtable ht = null;
      resultString = string.Empty;
      if (limitTerminalServerInstances == false)
      {
        return false;
      }

      try
      {
        // ht is passed by ref so CountNonNullComputers can fill it; its keys are read as
        // ProcessInfo below.
        int compCount = CountNonNullComputers(ref ht);
        // The limit is reached only when the count exceeds the maximum; with a maximum of 2, two
        // computers pass and three set limitReached.
        if (compCount > MaxTerminalServerInstances)
        {
          StringBuilder computerKeys = new StringBuilder();
          string sid = string.Empty;
          try
          {
            // Any failure while listing entries is ignored so the limit result still stands; sid
            // keeps the value from the last entry read, or stays empty if none was read.
            foreach (DictionaryEntry entry in ht)
            {
              ProcessInfo processInfo = (ProcessInfo)entry.Key;
              sid = processInfo.SidType;
              computerKeys.AppendFormat("{0}|{1}|{2}|{3},", sid, processInfo.ProcessName, processInfo.SessionId, processInfo.ProcessId);
            }
          }
          catch { }

          // resultString carries sid, the count and the maximum after a fixed prefix, and is
          // logged as information rather than as an error.
          resultString = string.Format("Error:Limit Exceeded:MaxTerminalServerHosts:{0}:{1}:{2}", sid, compCount, MaxTerminalServerInstances, computerKeys.ToString());
          EventLogger.LogMessage(EventLoggerType.Info, 100, LogSource, resultString);
          limitReached = true;
        }
      }
      catch (Exception e)
      {
        EventLogger.LogMessage(EventLoggerType.Error, 110, LogSource, "An unexpected error has occurred in GetMachineListFromStringDictionary. Details: " + GetExceptionMessageAndStackTrace(e));
      }

      return limitReached;
    }

    /// <summary>
    /// Always creates a new element and appends it to the document itself when parentNode is null,
    /// else to parentNode. If creation or appending throws, the exception is swallowed and the node
    /// made so far, or null, is returned.
    /// </summary>
    private static XmlNode GetOrAppendXmlNode(XmlDocument xmlDoc, XmlNode parentNode, string nodeName)
    {
      XmlNode node = null;
      try
      {
        node = xmlDoc.CreateElement(nodeName);
        if (parentNode == null)
        {
          xmlDoc.AppendChild(node);
        }
        else
        {
          parentNode.AppendChild(node);
        }
      }
      catch (Exception) { }
      return node;
    }

    /// <summary>
    /// Same as the four-argument overload with includeInnerException set to false.
    /// </summary>
    protected string ConstructErrorResponse(string message, WebException ex, string webServiceUrl)
    {
      return ConstructErrorResponse(message, ex, webServiceUrl, false);
    }

    /// <summary>
    /// The message text starts with the escaped message; when ex is given it adds the escaped
    /// exception text, its Status and, if requested and present, the inner exception, each followed
    /// by " - ", and it always ends with the URL.
    /// </summary>
    protected string ConstructErrorResponse(string message, WebException ex, string webServiceUrl, bool includeInnerException)
    {
      XmlDocument xmlDoc = new XmlDocument();
      XmlNode rootNode = GetOrAppendXmlNode(xmlDoc, null, "QlmError");
      XmlNode messageNode = GetOrAppendXmlNode(xmlDoc, rootNode, "Message");
      string errorMessage = SecurityElement.Escape(message);
      if (ex != null)
      {
        errorMessage += SecurityElement.Escape(GetExceptionMessageAndStackTrace(ex));
        errorMessage += " - ";
        errorMessage += SecurityElement.Escape(ex.Status.ToString());
        errorMessage += " - ";
        if (includeInnerException && ex.InnerException != null)
        {
          errorMessage += SecurityElement.Escape(ex.InnerException.ToString());
          errorMessage += " - ";
        }
      }
      errorMessage += " Url: " + webServiceUrl;
      messageNode.InnerText = errorMessage;

      XmlNode codeNode = GetOrAppendXmlNode(xmlDoc, rootNode, "ErrorCode");
      // The code is fixed at 100 for every error this method builds, unlike FormatServerError,
      // which writes the caller's code.
      int errorCode = 100;
      codeNode.InnerText = errorCode.ToString();

      if (ex != null)
      {
        // Status is written only when ex is present, so readers of this XML must allow for its
        // absence.
        XmlNode statusNode = GetOrAppendXmlNode(xmlDoc, rootNode, "Status");
        statusNode.InnerText = ex.Status.ToString();
      }

      return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Shorthand that tags the error with ConnectionToServer_Error.
    /// </summary>
    internal static string FormatConnectionError(string message, Exception ex, string webServiceUrl)
    {
      return FormatServerError(message, ex, webServiceUrl, EServerErrorCode.ConnectionToServer_Error);
    }

    /// <summary>
    /// Unlike ConstructErrorResponse, this accepts any Exception, adds no Status element, and
    /// writes the ToString text of errorCode as the ErrorCode element.
    /// </summary>
    internal static string FormatServerError(string message, Exception ex, string webServiceUrl, EServerErrorCode errorCode)
    {
      XmlDocument xmlDoc = new XmlDocument();
      XmlNode rootNode = GetOrAppendXmlNode(xmlDoc, null, "QlmError");
      XmlNode messageNode = GetOrAppendXmlNode(xmlDoc, rootNode, "Message");
      string errorMessage = SecurityElement.Escape(message);
      if (ex != null)
      {
        errorMessage += SecurityElement.Escape(GetExceptionMessageAndStackTrace(ex));
        errorMessage += " - ";
      }
      errorMessage += " Url: " + webServiceUrl;
      messageNode.InnerText = errorMessage;

      XmlNode codeNode = GetOrAppendXmlNode(xmlDoc, rootNode, "ErrorCode");
      codeNode.InnerText = errorCode.ToString();

      return xmlDoc.OuterXml;
    }
  }
}
