using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;

using Microsoft.Win32;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
     {
        #region Methods


        public void CreateActivationKeyWithExpiryDateEx5(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats,
            int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID,
            DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateActivationKeyWithExpiryDateEx4(webServiceUrl, securedEmail,
                        wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(),
                        numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense,
                        useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration,
                        string.Empty, 0, comment, (int)licenseModel);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateActivationKeyWithExpiryDateEx4(QlmWebServiceUtils.soapExtension, securedEmail,
                            ProductID, MajorVersion, MinorVersion, string.Join(",", features),
                            numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID,
                            expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel)).ActivationKey;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        public void CreateActivationKeyWithExpiryDateEx6(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, 
            int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, 
            DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateActivationKeyWithExpiryDateEx4(webServiceUrl, securedEmail,
                        wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(),
                        numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense,
                        useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration,
                        string.Empty, (int)orderStatus, comment, (int)licenseModel);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateActivationKeyWithExpiryDateEx4(QlmWebServiceUtils.soapExtension, securedEmail,
                            ProductID, MajorVersion, MinorVersion, string.Join(",", features),
                            numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID,
                            expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel)).ActivationKey;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        /// <summary>
        /// CreateActivationKeyWithExpiryDateEx7 
        /// </summary>
        public void CreateActivationKeyWithExpiryDateEx7(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, 
            int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, 
            DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, string productProperties, out string response)
        {
            CreateActivationKeyWithExpiryDateEx8(webServiceUrl, email, features, numKeysToCreate, numSeats,
                numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID,
                expiryDate, expiryDuration, maintenance, genericLicense, licenseModel, comment, orderStatus, productProperties, string.Empty, out response);
        }

        /// <summary>
        /// UseNetCoreServer 
        /// </summary>
        public bool UseNetCoreServer(string webServiceUrl)
        {
            string url = wsUtils.CorrectWebServiceUrl(webServiceUrl);
            return url.Contains(EVersionPath.EV30.ToString());
        }

        /// <summary>
        /// CreateActivationKeyWithExpiryDateEx8 
        /// </summary>
        public void CreateActivationKeyWithExpiryDateEx8(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, 
            int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, 
            DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, string productProperties, 
            string orderID, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateActivationKeyWithExpiryDateEx5(webServiceUrl, securedEmail,
                        wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(),
                        numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense,
                        useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration,
                        orderID, (int)orderStatus, comment, (int)licenseModel, productProperties);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        // The service has no Ex5 operation: the key goes through Ex4.
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateActivationKeyWithExpiryDateEx4(QlmWebServiceUtils.soapExtension, securedEmail,
                            ProductID, MajorVersion, MinorVersion, string.Join(",", features),
                            numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID,
                            expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel)).ActivationKey;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        public void CreateActivationKeyWithExpiryDateEx9(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, 
            int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, 
            DateTime expiryDate, int expiryDuration, DateTime maintenancePlanExpiryDate, bool genericLicense, ELicenseModel licenseModel,
            string comment, EOrderStatus orderStatus, string productProperties, string orderID, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateActivationKeyWithExpiryDateEx6(webServiceUrl, securedEmail,
                    wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(),
                    numKeysToCreate, numSeats, numFloatingSeats, maintenancePlanExpiryDate, genericLicense,
                    useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration,
                    orderID, (int)orderStatus, comment, (int)licenseModel, productProperties);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        // The service has no Ex6 operation: the key goes through Ex4, with maintenance while a plan date is given.
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateActivationKeyWithExpiryDateEx4(QlmWebServiceUtils.soapExtension, securedEmail,
                            ProductID, MajorVersion, MinorVersion, string.Join(",", features),
                            numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID,
                            expiryDate, expiryDuration, maintenancePlanExpiryDate != DateTime.MinValue, genericLicense, (int)licenseModel)).ActivationKey;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        public void CreateActivationKeyFromArgs(string webServiceUrl, string email, QlmArguments arguments, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateActivationKeyFromArgs(webServiceUrl, securedEmail, arguments);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        ArgumentEnvelope args = ConvertQlmArguments(arguments);
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateActivationKeyFromArgs(QlmWebServiceUtils.soapExtension, securedEmail, args)).KeyResult;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        /// <summary>
        /// CreateOrder 
        /// </summary>
        public void CreateOrderEx(string webServiceUrl, string email, int[] features, int numSeats, 
            bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, 
            DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, out string response)
        {
            response = string.Empty; // ensure a value is always assigned to the out param.
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedEmail = wsUtils.tripleDESEncryptString(email, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateOrderEx(webServiceUrl, securedEmail,
                        wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(), 
                        features, numSeats, useMultipleActivationsKey, qlmVersion, 
                        vendor, userData1, affiliateID, expiryDate, expiryDuration, orderID, orderStatus);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateOrderAsync(QlmWebServiceUtils.soapExtension, securedEmail,
                            ProductID, MajorVersion, MinorVersion,
                            features, numSeats, useMultipleActivationsKey, qlmVersion, 
                            vendor, userData1, affiliateID, expiryDate, expiryDuration, orderID, orderStatus)).CreateOrderResult;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }
        }

        #if !QlMServer
              
        /// <summary>
        /// CreateComputerBoundTrialKey 
        /// </summary>
        public string CreateComputerBoundTrialKey(string webServiceUrl, string computerID, string computerName, string email, string features, 
            string affiliateID, string userData1, out string response)
        {
            response = string.Empty;  // ensure a value is always assigned to the out param.
            string returnValue = string.Empty;
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                string securedComputerID = wsUtils.tripleDESEncryptString(computerID, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = wsUtils.CreateComputerBoundTrialKey(webServiceUrl, securedComputerID, computerName,
                        wsUtils.GetPublicEncryptionKey(), wsUtils.GetPublicEncryptionModulus(), wsUtils.GetPublicEncryptionExponent(),
                        email, features, affiliateID, userData1, wsUtils.GetCodeExpiryDateTime());
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        response = QlmWebServiceUtils.Receive(() => ws13.CreateComputerBoundTrialKey(QlmWebServiceUtils.soapExtension, securedComputerID, computerName, 
                            ProductID, MajorVersion, MinorVersion,
                            email, features, affiliateID, userData1)).TrialKey;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }

            ILicenseInfo bd = null;
            string errorMessage = string.Empty;
            bool decoded = false;

            try
            {
                bd = new LicenseInfo();

                decoded = wsUtils.Decode(response, out bd, out errorMessage);

                if (decoded)
                    returnValue = bd.ComputerKey;
            }
            catch (System.Net.WebException e)
            {
                response = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }

            return returnValue;
        }

        /// <summary>
        /// GetProductFeatures 
        /// </summary>
        public string GetProductFeatures(string webServiceUrl, string productName, int productID, int majorVersion, int minorVersion, out string errorMessage)
        {
            errorMessage = string.Empty;

            string encryptedProductName = wsUtils.tripleDESEncryptString(productName, encryptionEncoding);

            string returnValue = string.Empty;
            try
            {
                BasicHttpBinding ctx = null;

                webServiceUrl = wsUtils.CorrectWebServiceUrl(webServiceUrl);

                if (UseNetCoreServer(webServiceUrl))
                {
                    returnValue = wsUtils.GetProductFeatures(webServiceUrl, encryptedProductName, productID, majorVersion, minorVersion);
                }
                else
                {
                    ctx = wsUtils.CreateBasicHttpBinding(webServiceUrl, wsUtils.GetCurrentMaxReceivedMessageSize(), enableSoapExtension);
                    using (LicenseServiceClient3 ws13 = new LicenseServiceClient3(ctx, new System.ServiceModel.EndpointAddress(webServiceUrl)))
                    {
                        returnValue = QlmWebServiceUtils.Receive(() => ws13.FetchProductFeaturesAsync(QlmWebServiceUtils.soapExtension, encryptedProductName, productID, majorVersion, minorVersion))
                            .FeatureList;
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                returnValue = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }

            string returnValueInternal = string.Empty;
            ILicenseInfo bd = null;
            bool decoded = false;

            try
            {
                bd = new LicenseInfo();

                decoded = wsUtils.Decode(returnValue, out bd, out errorMessage);

                if (decoded)
                    returnValueInternal = bd.Features;
            }
            catch (System.Net.WebException e)
            {
                errorMessage = errorMessageHandle(EErrorLocation.QlmSoapClient, e, webServiceUrl);
            }

            return returnValueInternal;
        }

#endif
        #endregion 
    }
}
