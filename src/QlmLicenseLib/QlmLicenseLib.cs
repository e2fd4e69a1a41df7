/*** Qlm C# Wrappers Lib ***/
using System;
using System.Web;
using System.IO;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

#pragma warning disable CS8981,SYSLIB0011,SYSLIB0023,SYSLIB0045

namespace QlmLicenseLib
{
    /// <summary>
    /// QlmLicense is a COM compatible assembly registered with COM using RegAsm.exe eg RegAsm QLMLicenseLib.dll /tlb:QlmLicenseLib.tlb /codebase
    /// </summary> 
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns the contents of QlmLicenseLib.QlmLicense.ActivatedLicenseFileName or "" if it does not exist.
        /// </summary>
        /// <returns>The contents of the currently installed QlmLicense.ActivatedLicenseFileName.</returns>
        public string ReadActivatedLicenseFile()
        {
            string licenseXml = string.Empty;
            // ActivatedLicenseFileName decides where the license is kept. An empty or null name
            // means stored values, otherwise a file found through GetLicenseFilePath.
            bool bNoFileName = String.IsNullOrEmpty(ActivatedLicenseFileName);

            // Without a file name the license text comes from a stored value instead of a file.
            // Both paths return the same kind of string.
            if (bNoFileName)
            {
                ReadStoredValue(StringTable.Get(62348), StringTable.Get(62353), 0, ref licenseXml);
            }
            else
            {
                string filePath = GetLicenseFilePath(ActivatedLicenseFileName, false);
                try
                {
                    // A missing file is not an error here. The method simply returns an empty
                    // string.
                    if (File.Exists(filePath))
                        licenseXml = File.ReadAllText(filePath, DefaultEncodingProvider.GetDefault());
                }
                catch(Exception ex)
                {
                    // Read failures are logged and then swallowed, so the caller sees the same
                    // empty string as for a missing file.
                    EventLogger.Log(1, 735, StringTable.Get(62365), ErrorMessageFormatter.Format(StringTable.Get(62379), filePath, ex.Message));
                }
            }
            return licenseXml;
        }

        /// <summary>
        /// Verifies that QlmLicenseLib.QlmLicense.ActivatedLicenseFileName is correct and returns the activated licensing information if it is
        /// </summary>
        /// <returns>If QlmLicenseLib.QlmLicense.ActivatedLicenseFileName is verified by QlmLicenseLib.QlmLicense.VerifyActivatedLicenseFile returns a licenseinfo object representing the licensing information. It will always be Nothing if the licensing information is invalid.</returns>
        /// <remarks></remarks>
        public ILicenseInfo VerifyActivatedLicenseFile(string activationKey, string computerKey, string computerID, out string errorMessage)
        {
            errorMessage = String.Empty;
            ILicenseInfo licenseInfo = null;
            string licenseXml = ReadActivatedLicenseFile();
            if (!String.IsNullOrEmpty(licenseXml))
            {
                licenseInfo = ReadLicenseXml(licenseXml, computerID, out errorMessage);
                // A parsed license counts as usable only if it has no error and its status is none
                // of the six rejected states below. In those states the stored copy is treated as
                // if it were missing, so the restore path below runs.
                if (licenseInfo != null && licenseInfo.Status == ReturnStatus.Error)
                    licenseInfo = null;
                else if (licenseInfo != null && ((ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_LicenseIsForAnotherComputer || (ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_NotSet
                    || (ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_LicenseVersionIsInvalid
                    || (ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_LicenseHasBeenRevoked
                    || (ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_LicenseIsExpiredOrHasReachedMaximumVersionNumber
                    || (ELicenseStatus)licenseInfo.LicenseStatus == ELicenseStatus.eLicenseStatus_LicenseHasReachedActivationLimit))
                    licenseInfo = null;
            }

            // When no usable license was read, this branch restores the activated license, reads
            // it again and parses it. The result is kept only if its activation key and computer
            // key match the ones the caller passed in. Any mismatch leaves licenseInfo null and
            // puts the reason in errorMessage.
            if (licenseInfo == null)
            {
                // An empty first argument is passed together with the caller's activationKey and
                // computerID. Any error from the restore goes into errorMessage through ref.
                RestoreActivatedLicense(string.Empty, activationKey, computerID, ref errorMessage);
                licenseXml = ReadActivatedLicenseFile();
                // This overwrites the errorMessage that RestoreActivatedLicense set by ref, so
                // only the parse result's message reaches the caller.
                licenseInfo = ReadLicenseXml(licenseXml, computerID, out errorMessage);

                //check to make sure the license on file is for the same activation id provided by the developer
                string fileActivationKey = StringReplacer.Replace(licenseInfo.ActivationKey, StringTable.Get(61970), "");
                string fileComputerKey = StringReplacer.Replace(licenseInfo.ComputerKey, StringTable.Get(61970), "");
                // The same StringTable.Get(61970) text is removed from the stored and the supplied
                // keys. That way both sides are compared in the same normalized form.
                string providedActivationKey = StringReplacer.Replace(activationKey, StringTable.Get(61970), "");
                string providedComputerKey = StringReplacer.Replace(computerKey, StringTable.Get(61970), "");
                // The activation key is compared first. When both keys differ, only the activation
                // key mismatch is reported.
                if (fileActivationKey != providedActivationKey)
                {
                    errorMessage = ErrorMessageFormatter.Format(ActivationKeyMismatchMessage.ActivationKeyMismatchFormat(), providedActivationKey, fileActivationKey);
                    licenseInfo = null;
                }
                else if (fileComputerKey != providedComputerKey)
                {
                    errorMessage = ErrorMessageFormatter.Format(ComputerKeyMismatchMessage.ComputerKeyMismatchFormat(), providedComputerKey, fileComputerKey);
                    licenseInfo = null;
                }
            }
            return licenseInfo;
        }

        /// <summary>
        /// This method reads and parses the licensedata.xml file as specified by LicenseFile and returns the information in an ILicenseInfo interface.
        /// </summary>
        /// <param name="licenseFile">The full path to a license file locally on the computer</param>
        /// <returns>Returns the license information in an ILicenseInfo interface. </returns>
        public ILicenseInfo ReadLicenseFile(string licenseFile, string computerID, out string errorMessage)
        {
            // A fresh instance is created before the try block so that the catch can record the
            // error on it. If the file cannot be opened or read, the caller still gets a non-null
            // object in the Error state.
            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            errorMessage = string.Empty;
            licenseInfo.Status = ReturnStatus.NotSet;
            try
            {
                // The last argument, true, lets StreamReader detect the encoding from a byte order
                // mark. DefaultEncodingProvider's encoding is used only when the file has none.
                using (StreamReader sr = new StreamReader(licenseFile, DefaultEncodingProvider.GetDefault(), true))
                {
                    var licenseXml = sr.ReadToEnd();
                    // On success the object from ReadLicenseXml replaces the one created above, so
                    // its own error state and message are what get returned.
                    licenseInfo = ReadLicenseXml(licenseXml, computerID, out errorMessage);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                licenseInfo.Status = ReturnStatus.Error;
                ((LicenseInfo)licenseInfo).ErrorMessage = (errorMessage);
            }
            return licenseInfo;
        }

        /// <summary>
        /// This method parses the license data passed in as XML.
        /// </summary>
        /// <param name="licenseXml">The license data in XML format.</param>
        /// <returns></returns>
        public ILicenseInfo ReadLicenseXml(string licenseXml, string computerID, out string errorMessage)
        {
            errorMessage = string.Empty;
            ILicenseInfo licenseInfo = LicenseInfoFactory.Create();
            // Status is set to NotSet before anything else touches licenseInfo, so that reading
            // its properties behaves the same on every path. On failure it becomes Error, which
            // callers such as VerifyActivatedLicenseFile test.
            licenseInfo.Status = ReturnStatus.NotSet;//must be set before checking props 
            try
            {
                // The data is parsed only after its signature checks out against PublicKey. If the
                // check fails, licenseInfo carries no parsed fields, only the error state and
                // message.
                if (VerifyLicenseXmlSignature(licenseXml, PublicKey, out errorMessage))
                {
                    //Fill up the licenseInfo with parsed data
                    ((LicenseInfo)licenseInfo).LoadLicenseXml(licenseXml, computerID);
                }
                else
                {
                    licenseInfo.Status = ReturnStatus.Error;
                    ((LicenseInfo)licenseInfo).ErrorMessage = errorMessage;
                }
            }
            catch (Exception e)
            {
                //this will be returned back
                errorMessage = e.Message;
                licenseInfo.Status = ReturnStatus.Error;
                ((LicenseInfo)licenseInfo).ErrorMessage = errorMessage;
            }
            return licenseInfo;
        }

        /// <summary>
        /// Removes the stored activated license file. Returns true when there is nothing to delete
        /// or the delete succeeded, and false with errorMessage set when deleting threw.
        /// </summary>
        private bool DeleteActivatedLicenseFile(out string errorMessage)
        {
            errorMessage = string.Empty;
            bool bRetval = false;
            // With no file name configured there is no file to remove. This is logged and counted
            // as success.
            if (String.IsNullOrEmpty(ActivatedLicenseFileName))
            {
                MessageLogger.Log(this, StringTable.Get(61797));
                bRetval = true;
            }
            else
            {
                string filePath = GetLicenseFilePath(ActivatedLicenseFileName, false);
                try
                {
                    // File.Delete does not throw when the file is already gone, so a missing file
                    // also counts as success. A locked file or denied access ends up in the catch
                    // block.
                    File.Delete(filePath);
                    bRetval = true;
                }
                catch (Exception ex)
                {
                    errorMessage = ErrorMessageFormatter.Format(StringTable.Get(61737), filePath, ex.Message);
                    // The failure is written to the event log as well as returned through
                    // errorMessage.
                    EventLogger.Log(1, 740, StringTable.Get(61721), errorMessage);
                }
            }
            return bRetval;
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="webServiceUrl">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicense(string webServiceUrl, string activationKey, string computerID, string computerName, string qlmVersion, string userData1, out string response)
        {
            // Passes an empty string in the slot that follows userData1 and forwards the rest
            // unchanged.
            ExecuteQlmActivate(webServiceUrl, activationKey, computerID, computerName, qlmVersion, userData1, string.Empty, out response);
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="webServiceUrl">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseEx(string webServiceUrl, string activationKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, out string response)
        {
            // Passes an empty e-mail, so this request is not tied to a user.
            ExecuteQlmActivateForUser(webServiceUrl, activationKey, string.Empty, computerID, computerName, qlmVersion, userData1, affiliateID, out response);
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl using the user's email as a way to determine how many times they have activated thier computers.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="activationWebAddress">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseForUser(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, out string response)
        {
            // The computer type comes from the ComputerType property instead of a parameter. The
            // false that follows is passed for the same flag that the Ex2 and later overloads
            // expose as privacyConsent.
            var computerType = ComputerType;
            ExecuteQlmActivateForUser(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
        }


        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl using the user's email as a way to determine how many times they have activated thier computers.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="activationWebAddress">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseForUserEx(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, out string response)
        {
            // response is assigned here because it is an out parameter. The callee overwrites it.
            response = string.Empty;
            ExecuteQlmActivateForUser(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl using the user's email as a way to determine how many times they have activated thier computers.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="activationWebAddress">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseForUserEx2(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, out string response)
        {
            response = string.Empty;
            // Activation count incrementing is always requested on this path. Use Ex3 to control
            // it.
            ExecuteQlmActivateForUserEx(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, privacyConsent, true, out response);
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl using the user's email as a way to determine how many times they have activated thier computers.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="activationWebAddress">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseForUserEx3(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, bool incrementActivationCount, out string response)
        {
            response = string.Empty;
            // No product properties are enforced. Ex4 takes them as a comma-separated name=value
            // list.
            ExecuteQlmActivateForUserEx(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, privacyConsent, incrementActivationCount, string.Empty, out response);
        }

        /// <summary>
        /// Use this method to request an activation key for Qdp the specified webServiceUrl using the user's email as a way to determine how many times they have activated thier computers.
        /// </summary>
        /// <param name="activationKey">The activation key that the user wants to be activated. </param>
        /// <param name="activationWebAddress">The web service URL</param>
        /// <param name="computerID">The ID for the computer being evaluated.</param>
        /// <param name="computerName">The computer name for the computer being evaluated.</param>
        /// <param name="qlmVersion">The version of QLM that the computer is running.  For use only by QLM during activation.  After activation, the server uses the version QLM.</param>
        /// <param name="userData1">User data to be sent to the web service.  After creating a webservice, the developer can opt to require additional information to be sent along with floating license activation request.</param>
        /// <param name="enforceProductProperties">A comma seperated list of name value product properties to be enforced. Eg. "MaxConcurrentUsers=3, FloatingSessionIdleTimeout=15"</param>
        /// <param name="response">The response from the web service that was called in the activation request.  Can be true, false, or an error message.</param>
        public void ActivateLicenseForUserEx4(string webServiceUrl, string activationKey, string email, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, bool privacyConsent, bool incrementActivationCount, string enforceProductProperties, out string response)
        {
            ExecuteQlmActivateForUserEx(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, privacyConsent, incrementActivationCount, enforceProductProperties, out response);
        }
    }
}
