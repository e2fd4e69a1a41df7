using System;
using IsLicenseNet;

namespace QlmLicenseLib
{
    /// <summary>
    /// The reply of a key request: the text the server answered with.
    /// </summary>
    public sealed class ProviderResult
    {
        /// <summary>
        /// Value is set once and may be null if the server's reply field was null.
        /// </summary>
        public ProviderResult(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// The activation key requests of the first service versions (QlmLicense.LegacyKeyCreation), sent through the
    /// SOAP client (LicenseServiceClient3) for the product given; a refusal of the server comes back
    /// as a WebException. The application and product GUIDs and the licensed features of the old
    /// requests are not part of the service's operations and are not sent.
    /// </summary>
    public class WebServiceProvider
    {
        protected readonly LicenseServiceClient3 client;
        protected readonly int productID;
        protected readonly int majorVersion;
        protected readonly int minorVersion;

        /// <summary>
        /// The product and version are fixed for the life of the instance and go with every request
        /// it sends.
        /// </summary>
        public WebServiceProvider(LicenseServiceClient3 client, int productID, int majorVersion, int minorVersion)
        {
            this.client = client;
            this.productID = productID;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
        }

        /// <summary>
        /// Only email, features, seats, the multiple-activations flag, the version text, vendor,
        /// userData1 and affiliateID are sent, together with the stored product and version. The
        /// GUIDs and licensedFeatures are accepted but ignored.
        /// </summary>
        public ProviderResult CreateActivationKeyEx(string email, string applicationGuid, string productGuid, int[] licensedFeatures, int[] features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID)
        {
            // The header is the static QlmWebServiceUtils.soapExtension, not one given by the
            // caller, so every provider sends the same one.
            return new ProviderResult(QlmWebServiceUtils.Receive(() => client.CreateActivationKeyAsync(QlmWebServiceUtils.soapExtension, email, productID, majorVersion, minorVersion,
                features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID)).Result);
        }

        /// <summary>
        /// The features go as text (CreateActivationKeyWithExpiryDateEx2).
        /// </summary>
        public ProviderResult CreateActivationKeyWithExpiryDateEx(string email, string applicationGuid, string productGuid, int[] licensedFeatures, int[] features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration)
        {
            // The features are joined with commas, so {2, 3} gives "2,3" and null gives "". The
            // request then reaches the server exactly as CreateActivationKeyWithExpiryDateEx2
            // sends that text.
            return new ProviderResult(QlmWebServiceUtils.Receive(() => client.CreateActivationKeyWithExpiryDateEx2(QlmWebServiceUtils.soapExtension, email, productID, majorVersion, minorVersion,
                string.Join(",", features ?? new int[0]), numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration)).Ex2KeyResult);
        }
    }

    /// <summary>
    /// The online activation service of the first service versions (QlmLicense.LegacyKeyCreation): its key
    /// requests with an expiry date, sent as WebServiceProvider sends them.
    /// </summary>
    public class OnlineActivation : WebServiceProvider
    {
        public OnlineActivation(LicenseServiceClient3 client, int productID, int majorVersion, int minorVersion)
            : base(client, productID, majorVersion, minorVersion)
        {
        }

        /// <summary>
        /// The features text is sent as given, without checking or reformatting.
        /// </summary>
        public ProviderResult CreateActivationKeyWithExpiryDateEx2(string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration)
        {
            return new ProviderResult(QlmWebServiceUtils.Receive(() => client.CreateActivationKeyWithExpiryDateEx2(QlmWebServiceUtils.soapExtension, email, productID, majorVersion, minorVersion,
                features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration)).Ex2KeyResult);
        }

        /// <summary>
        /// This adds the number of keys, the floating seats and the maintenance and generic flags.
        /// The key comes from Ex3KeyResult.
        /// </summary>
        public ProviderResult CreateActivationKeyWithExpiryDateEx3(string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features, int numKeysToCreate,
            int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            bool maintenance, bool genericLicense)
        {
            return new ProviderResult(QlmWebServiceUtils.Receive(() => client.CreateActivationKeyWithExpiryDateEx3(QlmWebServiceUtils.soapExtension, email, productID, majorVersion, minorVersion,
                features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration,
                maintenance, genericLicense)).Ex3KeyResult);
        }

        /// <summary>
        /// This is as Ex3 plus licenseModel, but here the key comes from the reply's ActivationKey
        /// field.
        /// </summary>
        public ProviderResult CreateActivationKeyWithExpiryDateEx4(string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features, int numKeysToCreate,
            int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            bool maintenance, bool genericLicense, int licenseModel)
        {
            return new ProviderResult(QlmWebServiceUtils.Receive(() => client.CreateActivationKeyWithExpiryDateEx4(QlmWebServiceUtils.soapExtension, email, productID, majorVersion, minorVersion,
                features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration,
                maintenance, genericLicense, licenseModel)).ActivationKey);
        }
    }

    /// <summary>
    /// The key requests the engine sends to a secure (https) endpoint: the same requests, for the
    /// engine's product, through a client of that address.
    /// </summary>
    internal static class LicenceManagerKeyRequests
    {
        /// <summary>
        /// A new client and service object are built on every call, and nothing is cached. The
        /// product and version are read from the manager each time, so a change there applies to
        /// the next request.
        /// </summary>
        private static OnlineActivation Service(LicenceManager manager, string webServiceUrl)
            => new OnlineActivation(new QlmWebServiceUtils().CreateWebServiceReference(webServiceUrl, null, false), manager.ProductID, manager.MajorVersion, manager.MinorVersion);

        /// <summary>
        /// Only the key text is returned, and it may be null. A failed call ends in whatever
        /// Receive raises rather than in a result.
        /// </summary>
        public static string CreateActivationKeyEx(this LicenceManager manager, string webServiceUrl, string email, string applicationGuid, string productGuid, int[] licensedFeatures, int[] features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID)
            => Service(manager, webServiceUrl).CreateActivationKeyEx(email, applicationGuid, productGuid, licensedFeatures, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID).Value;

        public static string CreateActivationKeyWithExpiryDateEx(this LicenceManager manager, string webServiceUrl, string email, string applicationGuid, string productGuid, int[] licensedFeatures, int[] features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration)
            => Service(manager, webServiceUrl).CreateActivationKeyWithExpiryDateEx(email, applicationGuid, productGuid, licensedFeatures, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration).Value;

        public static string CreateActivationKeyWithExpiryDateEx2(this LicenceManager manager, string webServiceUrl, string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features,
            int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration)
            => Service(manager, webServiceUrl).CreateActivationKeyWithExpiryDateEx2(email, applicationGuid, productGuid, licensedFeatures, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration).Value;

        public static string CreateActivationKeyWithExpiryDateEx3(this LicenceManager manager, string webServiceUrl, string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features, int numKeysToCreate,
            int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            bool maintenance, bool genericLicense)
            => Service(manager, webServiceUrl).CreateActivationKeyWithExpiryDateEx3(email, applicationGuid, productGuid, licensedFeatures, features, numKeysToCreate, numSeats, numFloatingSeats,
                useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense).Value;

        public static string CreateActivationKeyWithExpiryDateEx4(this LicenceManager manager, string webServiceUrl, string email, string applicationGuid, string productGuid, int[] licensedFeatures, string features, int numKeysToCreate,
            int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration,
            bool maintenance, bool genericLicense, int licenseModel)
            => Service(manager, webServiceUrl).CreateActivationKeyWithExpiryDateEx4(email, applicationGuid, productGuid, licensedFeatures, features, numKeysToCreate, numSeats, numFloatingSeats,
                useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, licenseModel).Value;
    }
}
