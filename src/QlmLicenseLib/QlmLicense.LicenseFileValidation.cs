using IsLicenseNet;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace QlmLicenseLib
{
    /// <summary>
    /// QLM License .NET Library.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Creates an activation key
        /// </summary>
        /// <param name="webServiceUrl">url of the web service api</param>
        /// <param name="email">Email of the customer.</param>
        /// <param name="features">Optional features the license holder can access.<see cref="IQlmProductSettings"/> for predefined feature value constants that are defined in the product properties file.</param>
        /// <param name="numSeats">Number of computer seats. 0 for unlimited seats.</param>
        /// <param name="useMultipleActivationsKey">Indicates if the same key can be used to activate multiple computers. Deactivations will not consume seats if this is enabled.</param>   
        ///  <param name="qlmVersion">Required internal version number (for example required product2022 (14.0.20251.6))</param>
        /// <param name="vendor"> Vendor/Organization the issues the request.</param>
        /// <param name="userData1"> User provided field one .</param>
        /// <param name="affiliateID">Affiliate id of the enduser of the requested key.</param>
        /// <param name="response">contains any logged warnings or errors.</param>
        public void CreateActivationKey(string webServiceUrl, string email, int features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, out string response)
        {
            response = string.Empty;
            // Only the first of the four feature slots is set. The other slots are sent as zero.
            int[] featSet = new int[4] { features, 0, 0, 0 };
            CreateActivationKeyEx(webServiceUrl, email, featSet, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, out response);
        }

        /// <summary>
        /// Creates an activation key with expiration set to a specific date.
        /// </summary>
        /// <param name="webServiceUrl">url of the web service api</param>
        /// <param name="email">Email of the customer.</param>
        /// <param name="features">Optional features the license holder can access.<see cref="IQlmProductSettings"/>  for predefined feature value constants that are defined in the product properties file.</param>
        /// <param name="numSeats">Number of computer seats. 0 for unlimited seats.</param>
        /// <param name="useMultipleActivationsKey">Indicates if the same key can be used to activate multiple computers. Deactivations will not consume seats if this is enabled.</param>   
        /// <param name="qlmVersion">Required internal version number (for example required product2022 (14.0.20251.6))</param>
        /// <param name="vendor"> Vendor/Organization the issues the request.</param>
        /// <param name="userData1"> User provided field one .</param>
        /// <param name="affiliateID">Affiliate id of the enduser of the requested key.</param>
        /// <param name="expiryDate">Expiration date in UTC for specifc date.</param>
        /// <param name="expiryDuration">Expiration duration in seconds after first software activation.</param>
        /// <param name="response">contains any logged warnings or errors.</param>
        public void CreateActivationKeyWithExpiryDate(string webServiceUrl, string email, int features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, out string response)
        {
            response = string.Empty;
            // Only the first of the four feature slots is set. The other slots are sent as zero.
            int[] featSet = new int[4] { features, 0, 0, 0 };
            CreateActivationKeyWithExpiryDateEx(webServiceUrl, email, featSet, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, out response);
        }

        /// <summary>
        /// Creates an order in LicenseServer.
        /// </summary>
        /// <param name="webServiceUrl">url of the web service api</param>
        /// <param name="email">Email of the customer.</param>
        /// <param name="features">Optional features the license holder can access.<see cref="IQlmProductSettings"/> for predefined feature value constants that are defined in the product properties file.</param>
        /// <param name="numSeats">Number of computer seats. 0 for unlimited seats.</param>       
        /// <param name="qlmVersion">Required internal version number (QLM 9: 14.0.20251.6)</param>
        /// <param name="vendor"> Vendor/Organization the issues the request.</param>
        /// <param name="userData1"> User provided field one .</param>
        /// <param name="affiliateID">Affiliate id of the enduser of the requested key.</param>
        /// <param name="useMultipleActivationsKey">Indicates if the same key can be used to activate multiple computers. Deactivations will not consume seats if this is enabled.</param>
        /// <param name="expiryDate">Expiration date in UTC for specifc date. Use DateTime.MinValue for non expiry date. Note: When using named users, use DateTime.MinValue and pass a positive value for the second parameter.</param>
        /// <param name="expiryDuration">Expiration duration in seconds after first software activation. Note: When using named users, use 0. To configure a named user expiry date, pass DateTime.MinValue.</param>
        /// <param name="orderID">Internal order id.</param>
        ///  <param name="orderStatus">Internal order status.</param>
        /// <param name="response">contains any logged warnings or errors.</param>
        public void CreateOrder(string webServiceUrl, string email, int features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, out string response)
        {
            response = string.Empty;
            // Only the first of the four feature slots is set. The other slots are sent as zero.
            int[] featSet = new int[4] { features, 0, 0, 0 };
            CreateOrderEx(webServiceUrl, email, featSet, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, orderID, orderStatus, out response);
        }

        /// <summary>
        /// Writes the product properties contained in an activation key to a file.
        /// </summary>
        public bool WriteProductPropertiesFile(string activationKey, string licenseFile, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool status = false;
            try
            {
                string content = string.Empty;
                // An empty result means the key could not be verified or decoded. The decoded
                // content output is not used here.
                string productPropertiesXml = GetProductProperties(string.Empty, activationKey, out content);
                if (string.IsNullOrEmpty(productPropertiesXml))
                {
                    errorMessage = Resources.ResourceManager.GetString("Encryption_Failed");
                    return false;
                }

                ProductProperties productProperties = new ProductProperties();

                //Prevent Hacking product properties file.
                if (!productProperties.ImportAllXml(productPropertiesXml, RsaPublicKey, out errorMessage))
                {
                    EventLogger.Log((int)TraceLevel.Verbose, 255, "WriteProductPropertiesFile", string.Format("Validation of product properties failed. '{0}'.", RsaPublicKey));
                    EventLogger.Log((int)TraceLevel.Verbose, 260, "WriteProductPropertiesFile", string.Format("Validation of product properties failed. '{0}'.", productPropertiesXml));
                    EventLogger.Log((int)TraceLevel.Error, 265, "WriteProductPropertiesFile", string.Format("Validation of product properties failed. '{0}'.", errorMessage));
                    // The detailed validation error was logged above. The caller receives only the
                    // generic invalid-signature message.
                    errorMessage = Resources.ResourceManager.GetString("Validation_InvalidLicenseSignature");
                    return false;
                }

                // The file is written as UTF-8 without a byte order mark and overwrites any
                // existing file.
                File.WriteAllText(licenseFile, productPropertiesXml, new UTF8Encoding(false));

                status = true;                
            }
            catch (Exception ex)
            {
                errorMessage = ExceptionMessageFormatter.GetMessage(ex);
            }
            return status;
        }

        /// <summary>
        /// Reads the product properties from an external product properties file.
        /// </summary>
        public IQlmProductProperties ReadProductPropertiesFile(string productPropertiesFileName, out string errorMessage)
        {
            errorMessage = string.Empty;
            IQlmProductProperties productProperties = new ProductProperties();
            try
            {
                if (File.Exists(productPropertiesFileName))
                {
                    // A byte order mark, if present, decides the encoding. Without one, the system
                    // default encoding is used.
                    using (StreamReader sr = new StreamReader(productPropertiesFileName, Encoding.Default, true))
                    {
                        string xmlprodf = sr.ReadToEnd();

                        productProperties = ParseProductProperties(xmlprodf, out errorMessage);
                    }
                }
                else
                {
                    errorMessage = string.Format(Resources.ResourceManager.GetString("Access_FileNotFound"), productPropertiesFileName);
                }
            }
            catch (Exception ex)
            {
                errorMessage = ExceptionMessageFormatter.GetMessage(ex);
            }

            // The result is never null here, even when the file is missing or a read fails. In
            // those cases it is an empty ProductProperties, so callers must check errorMessage. A
            // failed parse can still return null.
            return productProperties;
        }

        /// <summary>
        /// Parses a string of product properties as produced by the
        /// 'IQlmProductSettings.AllSettingsXml()' property.
        /// Returns null if parsing failed.
        /// </summary>
        public IQlmProductProperties ParseProductProperties(string productPropertiesXml, out string errorMessage)
        {
            errorMessage = string.Empty;
            IQlmProductProperties productProperties = new ProductProperties();
            try
            {
                // Parsing fails with null only when the signature check fails. An exception after
                // that returns the object built so far, with errorMessage set.
                if (!productProperties.ImportAllXml(productPropertiesXml, RsaPublicKey, out errorMessage))
                {
                    return null;
                }

                // The individual properties are imported only after the whole XML has passed
                // verification.
                productProperties.ImportPropertiesXml(productPropertiesXml);
            }
            catch (Exception ex)
            {
                errorMessage = ExceptionMessageFormatter.GetMessage(ex);
            }

            return productProperties;
        }

        /// <summary>
        /// Validates a given XML string against a given public key in XML string format.
        /// </summary>
        /// <param name="xmlValue">XML string to be checked.</param>
        /// <param name="publicKey">Public key in XML format used to check the signature.</param>
        /// <param name ="errorMessage">Contains error message details if validation failed.</param>
        public bool ValidateSignature(string xmlValue, string publicKey, out string errorMessage)
        {
            bool valid = false;

            errorMessage = string.Empty;
            // Empty input returns false with an empty errorMessage, unlike a bad signature.
            if (string.IsNullOrEmpty(publicKey) || string.IsNullOrEmpty(xmlValue))
            {
                return false;
            }


            try
            {
                // The RSA key size is read from the public key, so the signer matches the key
                // size. For example, a 2048-bit key gives a 2048-bit signer.
                int keySize = RsaKeySigner.ChooseKeySize(publicKey);
                using (RsaKeySigner rsa = new RsaKeySigner(keySize))
                {
                    rsa.KeyName = publicKey;
                    valid = rsa.VerifySignature(xmlValue);

                    if (!valid)
                    {
                        errorMessage = Resources.ResourceManager.GetString("Validation_InvalidLicenseSignature");
                    }
                }

            }
            catch (Exception ex)
            {
                errorMessage = ExceptionMessageFormatter.GetMessage(ex);
            }
            return valid;
        }

        /// <summary>
        /// Checks the validity of a license (based on a license file stored on the local file system)
        /// 
        /// Notes: 
        ///  - valid online activation for lifetime license based on the product version as defined in the 'product properties' file.
        ///  - check proper expiration date
        ///  - internet connection required to activate license. 
        /// </summary>
        /// <param name="webServiceUrl">url of the web service api</param>
        /// <param name="licenseFileName">Full path license file name.</param>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerID">Computer fingerprint. Use an empty string to calculate a computer fingerprint based on the product's settings ini file.</param>
        /// <param name="licenseBinding">Indicates what level of tollerance to license changes to the machine signature.</param>
        /// <param name="licenseInfo">License information to be persisted for subsequent license checks.</param>  
        public virtual bool ValidateLicenseFile(string webServiceUrl, string licenseFileName, string activationKey, string computerID, ELicenseBinding licenseBinding, out ILicenseInfo licenseInfo)
        {
            bool status = false;

            // A missing file yields Status 0 and an error message. Otherwise licenseInfo is
            // replaced by the result of the content check.
            licenseInfo = new LicenseInfo();

            if (File.Exists(licenseFileName))
            {
                // The file is read with the system default encoding, while
                // WriteProductPropertiesFile writes UTF-8.
                string licenseFileContent = File.ReadAllText(licenseFileName, Encoding.Default);
                status = ValidateLicenseFileContent(webServiceUrl, licenseFileContent, activationKey, computerID, licenseBinding, out licenseInfo);
            }
            else
            {
                licenseInfo.ErrorMessage = string.Format(Resources.ResourceManager.GetString("Access_FileNotFound"), licenseFileName);
                licenseInfo.Status = 0;
                status = false;
            }

            return status;
        }


        /// <summary>
        /// Checks the validity of a license (based on a license file content)
        /// 
        /// Notes: 
        ///  -online activation and second license verification online based on the product version as defined in the 'product properties' file.
        ///  - check proper expiration date
        ///  - internet connection required to activate license. 
        /// </summary>
        /// <param name="webServiceUrl">url of the web service api</param>
        /// <param name="licenseFileContent">License file content.</param>
        /// <param name="activationKey">Activation key.</param>
        /// <param name="computerID">Computer fingerprint. Use an empty string to calculate a computer fingerprint based on the product's settings ini file.</param>
        /// <param name="licenseBinding">Indicates what level of tollerance to license changes to the machine signature.</param>
        /// <param name="licenseInfo">License information to be persisted for subsequent license checks.</param>  
        public virtual bool ValidateLicenseFileContent(string webServiceUrl, string licenseFileContent, string activationKey, string computerID, ELicenseBinding licenseBinding, out ILicenseInfo licenseInfo)
        {
            bool status = false;
            bool serverUpdateRequired = false;
            bool isFreeSeat = false;
            string errorMessage = string.Empty;
            string licenseActivationKey = string.Empty;
            bool isExpired = false;
            EServerErrorCode serverError = EServerErrorCode.NoError;
            string webError = string.Empty;

            licenseInfo = new LicenseInfo();
            // Trimming here keeps surrounding whitespace from failing the key comparison below.
            activationKey = (activationKey ?? string.Empty).Trim();
            // An empty computerID is replaced by the fingerprint computed for the requested
            // binding, so every later check uses a concrete value.
            if (string.IsNullOrEmpty(computerID))
            {
                computerID = GetComputerID(licenseBinding);
            }

            // Empty content fails before any signature or server work is done.
            if (string.IsNullOrEmpty(licenseFileContent))
            {
                licenseInfo.ErrorMessage = Resources.ResourceManager.GetString("Validation_InvalidLicenseFileFormat");
                return status;
            }

            // If the signature check fails and an activation key is available, a fresh license is
            // fetched once and checked again. When the key is empty or debug licensing is on, the
            // first failure is final.
            bool signatureValid = ValidateSignature(licenseFileContent, RsaPublicKey, out errorMessage);
            if (!signatureValid)
            {
                //Try to obtain a new license file from the server.
                if (!DebugMode && !string.IsNullOrEmpty(activationKey))
                {
                    if (DownloadLicenseFileFromWebService(webServiceUrl, activationKey, string.Empty, computerID, ref licenseFileContent))
                    {
                        signatureValid = ValidateSignature(licenseFileContent, RsaPublicKey, out errorMessage);
                    }
                }
            }

            // errorMessage holds the result of the last signature check or activation attempt.
            if (!signatureValid)
            {
                licenseInfo.ErrorMessage = errorMessage;
                return status;
            }

            // The license data is loaded only after its signature has been checked.
            ((LicenseInfo)licenseInfo).LoadLicenseXml(licenseFileContent, computerID);
            licenseActivationKey = (licenseInfo.ActivationKey ?? string.Empty).Trim();

            // The key inside the license is compared only when the caller supplied a key. An empty
            // key accepts whatever key the license holds. Both sides are trimmed, and the
            // comparison is exact and case-sensitive.
            if (!string.IsNullOrEmpty(activationKey))
            {
                if (!activationKey.Equals(licenseActivationKey))
                {
                    licenseInfo.ErrorMessage = string.Format(Resources.ResourceManager.GetString("Validation_ActivationCodeFormat"), activationKey, licenseActivationKey);
                    return false;
                }
            }

            string computerKey = licenseInfo.ComputerKey;
            int licenseStatus = 1;
            // computerID is passed by ref and may come back changed. That changed value is what
            // the server check and reactivation calls below receive. licenseStatus starts at 1 and
            // is used only on the failure branch.
            status = IsOnlineLicense(licenseActivationKey, computerKey, ref computerID, licenseBinding, ref isFreeSeat,
                ref errorMessage, ref isExpired, ref licenseStatus);

            if (status && !DebugMode)
            {
                ILicenseInfo serverLicenseInfo = new LicenseInfo();

                // The license passed the local checks, so it is now confirmed with the server
                // using the key, computer key, fingerprint and machine name. The empty first
                // argument means this call does not receive webServiceUrl.
                if (!ValidateLicenseOnServerEx2(string.Empty, licenseActivationKey, computerKey, computerID, Environment.MachineName, true, ref serverLicenseInfo, out serverError, out webError))
                {
                    // After a failed server check, a successful reactivation returns true at once.
                    // That skips the later expiry reactivation and the free-seat counter update.
                    if ((licenseInfo.ServerErrorCode == EServerErrorCode.License_ComputerKeyMismatch) &&
                       ReActivate(webServiceUrl, licenseActivationKey, computerID))
                    {
                        return true;
                    }

                    // The server's web error and error code replace any earlier message in
                    // licenseInfo.
                    licenseInfo.ErrorMessage = webError;
                    licenseInfo.ServerErrorCode = serverError;
                    return false;
                }

                if (serverError == EServerErrorCode.NoError)
                {
                    // Reactivation is requested when the server record has no fixed expiry date,
                    // is tied to an order, or has an expiry duration other than -1. This is only
                    // evaluated when the server reported no error.
                    serverUpdateRequired = serverLicenseInfo.ExpiryDate == DateTime.MinValue ||
                                           !string.IsNullOrEmpty(serverLicenseInfo.OrderID) ||
                                           ((LicenseInfo)serverLicenseInfo).Duration != -1;
                }
            }
            else
            {
                licenseInfo.ErrorMessage = errorMessage;
                licenseInfo.LicenseStatus = licenseStatus;
                if (isFreeSeat)
                {
                    // Status 512 for a free seat overrides the status returned by the online
                    // license check.
                    licenseInfo.LicenseStatus = 512;
                }
            }

            // Reactivation replaces the earlier result, so an expired license can still return
            // true if the server reactivates it. Debug licensing never contacts the server here.
            if ((isExpired || serverUpdateRequired) && !DebugMode)
            {
                status = ReActivate(webServiceUrl, licenseActivationKey, computerID);
            }

            // This only runs when a free seat was detected and the license data holds a key. Any
            // exception is swallowed, so a failure here cannot change the returned status.
            if (isFreeSeat && !string.IsNullOrEmpty(licenseInfo.ActivationKey))
            {
                try
                {
                    netLicenseMgr.maxOnline = licenseInfo.NumLicenses;
                    netLicenseMgr.onlineCount = licenseInfo.ActivationCount;
                    netLicenseMgr.offlineCountMax = ((LicenseInfo)licenseInfo).FloatingSeats;
                }
                catch
                {
                }
            }

            return status;
        }
    }
}
