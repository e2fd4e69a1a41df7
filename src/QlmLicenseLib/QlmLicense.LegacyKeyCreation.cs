/*
 * Requests new license activation keys from a license web service and exposes a few configuration
 * properties on the shared QlmLicense instance. Every key-creation method follows the same
 * sequence: it rejects an empty URL, makes sure a machine code is available, encrypts the email
 * into an authentication string, and then sends the request. When CheckIfSecureServiceEndpoint
 * accepts the URL, the request goes through netLicenseMgr; otherwise it goes through a proxy
 * object built from the URL. The created key comes back through the out parameter. Early failures
 * are reported through QlmLicenseOutput and leave that parameter empty.
 */
using System;
using System.Net;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web;
using System.Security.Cryptography;
using System.Resources;


namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// The getter returns false whatever was assigned, and the setter discards its value, so
		/// this setting cannot be turned on through the property.
		/// </summary>
		public bool RegistrationFreeAssembly
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		/// <summary>
		/// Like RegistrationFreeAssembly, this reads as false regardless of any assignment, because
		/// the setter ignores its value.
		/// </summary>
		public bool FavorLoadDllFromMemory
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		/// <summary>
		/// Stores the flag in the enableFastPing field shared across this partial class, so other
		/// members of QlmLicense read whatever was last set here.
		/// </summary>
		public bool EnableFastPing
		{
			get
			{
				return enableFastPing;
			}
			set
			{
				enableFastPing = value;
			}
		}
		/// <summary>
		/// Reads and writes go straight to netLicenseMgr, so the simulated time lives in that
		/// object rather than in this class.
		/// </summary>
		public DateTime SimulatedDateTime
		{
			get
			{
				return netLicenseMgr.SimulatedDateTime;
			}
			set
			{
				// DateTime.MinValue passes silently. Any other value writes the permission
				// message, but the assignment below still runs in both cases, so the value always
				// reaches netLicenseMgr.
				if (value != DateTime.MinValue)
				{
					QlmLicenseOutput("You don't have permission to access this simulation function.");
				}
				netLicenseMgr.SimulatedDateTime = value;
			}
		}
		/// <summary>
		/// Delegates to CreateActivationKeyWithExpiryDateEx3 with fixed arguments: one key,
		/// numSeats as the seat count, 0 floating seats, multiple-activations enabled, empty vendor
		/// and affiliate, and maintenance and generic flags both false. For example, numSeats 5
		/// becomes a single key with 5 seats.
		/// </summary>
		public void CreateFloatingLicenseKey(string webServiceUrl, string email, string features, int numSeats, string qlmVersion, string userData1, DateTime expiryDate, int expiryDuration, out string results)
		{
			CreateActivationKeyWithExpiryDateEx3(webServiceUrl, email, features, 1, numSeats, 0, true, qlmVersion, "", userData1, "", expiryDate, expiryDuration, false, false, out results);
		}
		/// <param name="webServiceUrl">URL to the QLM Web Service (Looks like this WebServiceProvider.asmx)</param>
		/// <param name="response">XML fragment with the Activation Key that was created.</param>
		public void CreateActivationKeyEx(string webServiceUrl, string email, int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, out string response)
		{
			// Requests a key for the int[] feature list without an expiry. The steps below run in
			// order, and each check returns before any network call is made.
			string strAuth = null;
			bool bResult = false;
			// Assigned first so that every early return leaves an empty string in the out
			// parameter rather than null.
			response = "";

			if (string.IsNullOrEmpty(webServiceUrl))
			{
				QlmLicenseOutput("requires a valid Web Service URL.");
				return;
			}

			// An empty string from this helper is treated as failure to get a machine code, and
			// the method stops with an empty response.
			if (Functions.RequestCurrentMachineCodeIfEmpty(this) == "")
			{
				QlmLicenseOutput("Not able to obtain a Your Machine Code.");
				return;
			}

			try
			{
				// The email is encrypted with the fingerprint hash type and this instance's
				// encryptionEncoding, and the result is sent as the authentication argument. Any
				// exception here aborts the request.
				strAuth = QlmWebServiceUtils.GetEncryptedString(email, Constants.NETWORK_HASH_TYPE_FINGERPRINT, encryptionEncoding);
			}
			catch(Exception ex)
			{
				QlmLicenseOutput("not able to encrypt string.\r\nError: " + ex.Message);
				return;
			}

			// Chooses the route. A true result sends the request through netLicenseMgr, which also
			// receives the URL. A false result builds a WebServiceProvider proxy from the URL.
			bResult = QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
			if (bResult)
			{
				// GetFeatures() supplies this instance's feature data, which is sent alongside the
				// caller's features array.
				response = netLicenseMgr.CreateActivationKeyEx(webServiceUrl, strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features,
					 numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID);
			}
			else
			{
				// Create an instance of the web service
				WebServiceProvider webService = CreateWebServiceInstance(webServiceUrl);
				try
				{
					var results = webService.CreateActivationKeyEx(strAuth, GetApplicationGUID(), GetProductGUID(),GetFeatures(), features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID);
					// Value holds the XML fragment with the created key, which becomes the
					// method's response.
					response = results.Value;
				}
				catch (WebException webEx)
				{
					// Only WebException is caught, so on a network failure response holds a
					// formatted error message instead of a key. Other exceptions from the proxy
					// call reach the caller.
					response = QlmWebServiceUtils.GetErrorMsg("CreateActivationKeyEx", WebServiceExceptionType.WebException, webEx, webServiceUrl);
				}
			}
		}
		/// <param name="webServiceUrl">URL to the QLM Web Service (Looks like this WebServiceProvider.asmx)</param>
		/// <param name="response">XML fragment with the Activation Key that was created.</param>
		public void CreateActivationKeyWithExpiryDateEx(string webServiceUrl, string email, int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, out string response)
		{
			// Follows the same steps as CreateActivationKeyEx and additionally forwards expiryDate
			// and expiryDuration unchanged on both routes.
			string strAuth = null;
			bool bResult = false;
			response = "";

			if (string.IsNullOrEmpty(webServiceUrl))
			{
				QlmLicenseOutput("requires a valid Web Service URL.");
				return;
			}
			if (Functions.RequestCurrentMachineCodeIfEmpty(this) == "")
			{
				QlmLicenseOutput("Not able to obtain a Your Machine Code.");
				return;
			}

			try
			{
				strAuth = QlmWebServiceUtils.GetEncryptedString(email, Constants.NETWORK_HASH_TYPE_FINGERPRINT, encryptionEncoding);
			}
			catch (Exception ex)
			{
				QlmLicenseOutput("not able to encrypt string.\r\nError: " + ex.Message);
				return;
			}

			bResult = QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
			if (bResult)
			{
				response = netLicenseMgr.CreateActivationKeyWithExpiryDateEx(webServiceUrl, strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features,
					 numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
			}
			else
			{
				// Create an instance of the web service
				WebServiceProvider webService = CreateWebServiceInstance(webServiceUrl);
				try
				{
					var results = webService.CreateActivationKeyWithExpiryDateEx(strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features,
					 numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
					response = results.Value;
				}
				catch (WebException webEx)
				{
					response = QlmWebServiceUtils.GetErrorMsg("CreateActivationKeyWithExpiryDateEx", WebServiceExceptionType.WebException, webEx, webServiceUrl);
				}
			}
		}
		/// <param name="webServiceUrl">URL to the QLM Web Service (OnlineActivation.asmx)</param>
		/// <param name="response">XML fragment with the Activation Key that was created.</param>
		public void CreateActivationKeyWithExpiryDateEx2(string webServiceUrl, string email, string features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, out string response)
		{
			// Differs from CreateActivationKeyWithExpiryDateEx in taking features as a string
			// instead of an int[] and in using an OnlineActivation proxy on the non-secure route.
			string strAuth = null;
			bool bResult = false;
			response = "";

			if (string.IsNullOrEmpty(webServiceUrl))
			{
				QlmLicenseOutput("requires a valid Web Service URL.");
				return;
			}
			if (Functions.RequestCurrentMachineCodeIfEmpty(this) == "")
			{
				QlmLicenseOutput("Not able to obtain a Your Machine Code.");
				return;
			}

			try
			{
				strAuth = QlmWebServiceUtils.GetEncryptedString(email, Constants.NETWORK_HASH_TYPE_FINGERPRINT, encryptionEncoding);
			}
			catch (Exception ex)
			{
				QlmLicenseOutput("not able to encrypt string.\r\nError: " + ex.Message);
				return;
			}

			bResult = QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
			if (bResult)
			{
				response = netLicenseMgr.CreateActivationKeyWithExpiryDateEx2(webServiceUrl, strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features,
					 numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
			}
			else
			{
				// Create an instance of the web service
				OnlineActivation webService = CreateOnlineActivationInstance(webServiceUrl);
				try
				{
					var results = webService.CreateActivationKeyWithExpiryDateEx2(strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features,
					 numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
					response = results.Value;
				}
				catch (WebException webEx)
				{
					// The error message is labelled "CreateActivationKeyWithExpiryDateEx", the
					// same label the Ex, Ex3 and Ex4 handlers pass.
					response = QlmWebServiceUtils.GetErrorMsg("CreateActivationKeyWithExpiryDateEx", WebServiceExceptionType.WebException, webEx, webServiceUrl);
				}
			}
		}
		/// <param name="webServiceUrl">URL to the QLM Web Service (OnlineActivation.asmx)</param>
		/// <param name="response">XML fragment with the Activation Key that was created.</param>
		public void CreateActivationKeyWithExpiryDateEx3(string webServiceUrl, string email, string features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, out string response)
		{
			// Extends Ex2 with numKeysToCreate, numFloatingSeats, maintenance and genericLicense,
			// and forwards them in the same positions on both routes. CreateFloatingLicenseKey
			// reaches this method with numKeysToCreate 1 and numFloatingSeats 0.
			string strAuth = null;
			bool bResult = false;
			response = "";

			if (string.IsNullOrEmpty(webServiceUrl))
			{
				QlmLicenseOutput("requires a valid Web Service URL.");
				return;
			}
			if (Functions.RequestCurrentMachineCodeIfEmpty(this) == "")
			{
				QlmLicenseOutput("Not able to obtain a Your Machine Code.");
				return;
			}

			try
			{
				strAuth = QlmWebServiceUtils.GetEncryptedString(email, Constants.NETWORK_HASH_TYPE_FINGERPRINT, encryptionEncoding);
			}
			catch (Exception ex)
			{
				QlmLicenseOutput("not able to encrypt string.\r\nError: " + ex.Message);
				return;
			}

			bResult = QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
			if (bResult)
			{
				// The argument order matters: numKeysToCreate follows features, and numSeats comes
				// before numFloatingSeats. Swapping two int arguments would still compile but
				// would change the request.
				response = netLicenseMgr.CreateActivationKeyWithExpiryDateEx3(webServiceUrl, strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features, numKeysToCreate,
					 numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense);
			}
			else
			{
				// Create an instance of the web service
				OnlineActivation webService = CreateOnlineActivationInstance(webServiceUrl);
				try
				{
					var results = webService.CreateActivationKeyWithExpiryDateEx3(strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features, numKeysToCreate,
					 numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense);

					response = results.Value;
				}
				catch (WebException webEx)
				{
					response = QlmWebServiceUtils.GetErrorMsg("CreateActivationKeyWithExpiryDateEx", WebServiceExceptionType.WebException, webEx, webServiceUrl);
				}
			}
		}
		/// <param name="webServiceUrl">URL to the QLM Web Service (OnlineActivation.asmx)</param>
		/// <param name="response">XML fragment with the Activation Key that was created.</param>
		public void CreateActivationKeyWithExpiryDateEx4(string webServiceUrl, string email, string features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, out string response)
		{
			// Extends Ex3 with a license model and otherwise repeats its validation, encryption
			// and routing.
			string strAuth = null;
			bool bResult = false;
			response = "";

			if (string.IsNullOrEmpty(webServiceUrl))
			{
				QlmLicenseOutput("requires a valid Web Service URL.");
				return;
			}
			if (Functions.RequestCurrentMachineCodeIfEmpty(this) == "")
			{
				QlmLicenseOutput("Not able to obtain a Your Machine Code.");
				return;
			}

			try
			{
				strAuth = QlmWebServiceUtils.GetEncryptedString(email, Constants.NETWORK_HASH_TYPE_FINGERPRINT, encryptionEncoding);
			}
			catch (Exception ex)
			{
				QlmLicenseOutput("not able to encrypt string.\r\nError: " + ex.Message);
				return;
			}

			bResult = QlmLicense.CheckIfSecureServiceEndpoint(webServiceUrl);
			if (bResult)
			{
				// licenseModel is cast to int, so the enum's underlying numeric value is what
				// netLicenseMgr receives.
				response = netLicenseMgr.CreateActivationKeyWithExpiryDateEx4(webServiceUrl, strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features, numKeysToCreate,
					 numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel);
			}
			else
			{
				// Create an instance of the web service
				OnlineActivation webService = CreateOnlineActivationInstance(webServiceUrl);
				try
				{
                    // The proxy call also receives the int value of licenseModel, keeping both
                    // routes in agreement. A renumbered enum member would change the value sent on
                    // either route.
                    var results = webService.CreateActivationKeyWithExpiryDateEx4(strAuth, GetApplicationGUID(), GetProductGUID(), GetFeatures(), features, numKeysToCreate,
					 numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel);

					response = results.Value;
				}
				catch (WebException webEx)
				{
					// As in the other methods, only WebException becomes an error message in
					// response. The label text here is the same as in Ex, Ex2 and Ex3.
					response = QlmWebServiceUtils.GetErrorMsg("CreateActivationKeyWithExpiryDateEx", WebServiceExceptionType.WebException, webEx, webServiceUrl);
				}
			}
		}
	}
}
