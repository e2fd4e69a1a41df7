using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;


namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// Checks if the specified activation key has been revoked.
		/// </summary>
		/// <param name="webServiceUrl">URL of the license web service</param>
		/// <param name="activationKey">Activation Key</param>
		/// <returns>True if activation key has been revoked, False otherwise.</returns>
		public bool IsLicenseKeyRevoked(string webServiceUrl, string activationKey)
		{
			var responseData = string.Empty;
			var message = string.Empty;
			ILicenseInfo license = new LicenseInfo();

			GetLicenseInfo(webServiceUrl, activationKey, false, out _, out responseData);
			ParseResults(responseData, ref license, ref message);

			// A revoked key is reported as a server error status, so any other error status
			// returned for this key also reads as revoked.
			return license.Status == ReturnStatus.Error;
		}

		private bool ValidateLicenseKey(string webServiceUrl, string activationKey, out EServerErrorCode errCode, out string errorMessage)
		{
			string response;
			errorMessage = string.Empty;

			ILicenseInfo license = new LicenseInfo();
			GetLicenseInfo(webServiceUrl, activationKey, false, out _, out response);
			ParseResults(response, ref license, ref errorMessage);

			errCode = license.ServerErrorCode;
			// Returns true when the server reports an error status; errCode carries the server's
			// error code for that case.
			return license.Status == ReturnStatus.Error;
		}

		/// <summary>
		/// Checks if the specified activation key is activated on the specified machine
		/// </summary>
		/// <param name="webServiceUrl">URL of the license web service</param>
		/// <param name="activationKey">Activation Key</param>
		/// <param name="computerID">Machine ID</param>
		/// <param name="errorMsg">Return Error Message</param>
		public bool IsLicenseKeyActivated(string webServiceUrl, string activationKey, string computerID, out string errorMsg)
		{
			errorMsg = "";

			ConfigWebService();
			ServicePointSetup(webServiceUrl);

			var response = string.Empty; //Server response

			try
			{
				// An empty key is rejected before any service call, so no request is sent and
				// errorMsg holds the invalid-key text.
				if (Utils.IsEmptyKey(activationKey))
				{
					errorMsg = SR.InvalidActivationKey;
					return false;
				}

				// The key is encrypted with the client request key before sending; both the direct
				// call and the client call receive this encrypted form.
				var activationKey1 = wsUtils.EncryptTagValuePairs(activationKey, wsUtils.ClientRequestKey,
					encryptionEncoding);
				
				// When the extension is pending download, the call goes straight to the endpoint
				// URL instead of through a WCF client.
				if (IsExtensionPendingDownload(webServiceUrl))
				{
					response = UtilsIsLicenseActivated(GetEndpointUrl(webServiceUrl), activationKey1, computerID);
				}
				else
				{
					var qlmService = CreateEndpointClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);
					response =
						QlmUtilsv2.UtilsIsLicenseActivated(qlmService,
							QlmWebServiceUtils.soapExtension, activationKey1, computerID).Result.ResultKey;
				}

			}
			catch (WebException webException)
			{
				// Only WebException is caught; the handler turns it into a response string so the
				// tag parse below still runs and fills errorMsg.
				response = HandleWebException(QlmSecurity.MakeWords(), webException, webServiceUrl);
			}

			// Defaults to false when the activated tag is missing or the response holds an error.
			var isActivationValid = GetTagValue(response, QlmTags.TagActivated, false, out errorMsg);

			return isActivationValid;
		}

		/// <summary>
		/// Gets the remaining online activations count for the specified Activation Key.
		/// </summary>
		/// <param name="webServiceUrl">URL of the license web service</param>
		/// <param name="activationKey">Activation Key</param>
		/// <param name="errorMsg">Error Message</param>
		/// <returns>the remaining online activations count for the specified Activation Key; otherwise returns -1.</returns>
		public int GetRemainingActivations(string webServiceUrl, string activationKey, out string errorMsg)
		{
			var response = string.Empty; //Server response
			ConfigWebService();
			ServicePointSetup(webServiceUrl);

			try
			{
				var key = wsUtils.EncryptTagValuePairs(activationKey, wsUtils.ClientRequestKey, encryptionEncoding);
				if (IsExtensionPendingDownload(webServiceUrl))
				{
					response = UtilsGetRemainingActivations(GetEndpointUrl(webServiceUrl), key);
				}
				else
				{
					var qlmService = CreateEndpointClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);
					response =
						QlmUtilsv2.UtilsGetRemainingActivations(qlmService,
							QlmWebServiceUtils.soapExtension, key).Result.UtilsGetRemainingActivationsResult;
				}
			}
			catch (WebException webException)
			{
				response = HandleWebException(QlmSecurity.MakeWords(), webException, webServiceUrl);
			}

			// -1 is returned when the license-available tag cannot be read, matching the
			// documented failure value.
			var remainingLicenses = GetTagValue(response, QlmTags.TagLicenseAvailable, -1, out errorMsg);

			return remainingLicenses;
		}

		/// <summary>
		/// Revoke the license for a specified license key.  
		/// </summary>
		/// <param name="webServiceUrl">URL of the license web service</param>
		/// <param name="activationKey">Activation Key</param>
		/// <param name="revoke">True to revoke, False to undo</param>
		/// <param name="response">Server XML response</param>
		/// <returns>True if succeeded; False otherwise.</returns>
		public bool RevokeLicense(string webServiceUrl, string activationKey, bool revoke, out string response)
		{
			response = String.Empty;
			string requestData;

			// Revoke and undo share one path through ModifyLicense and differ only in the request
			// text sent.
			if (revoke)
				requestData = SR.RevokeRequest;
			else
				requestData = SR.UndoRevokeRequest;

			var success = ModifyLicense(webServiceUrl, activationKey, requestData, out response);

			return success;
		}

		/// <summary>
		/// Creates a basic HTTP binding that will be used for consuming the web services.
		/// </summary>
		/// <param name="https">True to specify HTTPS transport, False otherwise</param>
		public BasicHttpBinding ConfigBinding(bool https)
		{
			BasicHttpBinding binding;
			if (https)
				binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
			else
				binding = new BasicHttpBinding(BasicHttpSecurityMode.None);

			binding.Name = "QlmServiceBinding";
			binding.CloseTimeout = TimeSpan.FromMinutes(1L);
			binding.OpenTimeout = TimeSpan.FromMinutes(1L);

			// Receive and send timeouts are at least 1800000 ms (30 minutes); a larger
			// Timeout raises both, a smaller one is ignored.
			long timeout = 1800000L;
			if (Timeout > timeout)
				timeout = Timeout;

			binding.ReceiveTimeout = TimeSpan.FromMilliseconds(timeout);
			binding.SendTimeout = TimeSpan.FromMilliseconds(timeout);
			binding.AllowCookies = false;
			// Message and buffer limits are set to the Int32 maximum so large server responses are
			// not rejected by size.
			binding.MaxBufferPoolSize = 2147483647L;
			binding.MaxReceivedMessageSize = 2147483647L;
			binding.TextEncoding = Encoding.UTF8;
			binding.UseDefaultWebProxy = true;
			binding.BypassProxyOnLocal = false;
			// Reader quotas cap nesting depth at 32 and bytes per read at 4096 while leaving
			// string and array lengths unbounded.
			binding.ReaderQuotas.MaxDepth = 32;
			binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			binding.ReaderQuotas.MaxBytesPerRead = 4096;
			binding.ReaderQuotas.MaxNameTableCharCount = 163840;

			// The security mode is set again for HTTPS so transport security with no client
			// credential holds even after the settings above.
			if (https)
			{
				binding.Security.Mode = BasicHttpSecurityMode.Transport;
				binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
			}

			return binding;
		}

		public static ContractDescription ConfigContractDescription()
		{
			return ContractDescription.GetContract(typeof(QlmAspService.QlmServiceSoap));
		}

		internal LicenseServiceClient3 CreateServiceClient(string webServiceUrl, string requestHeader)
		{
			var response = CreateEndpointClient(webServiceUrl, requestHeader, enableSoapExtension);

			return response;
		}

		internal LicenseServiceClient3 CreateEndpointClient(string webServiceUrl, string requestHeader, bool useSoapExtension)
		{
			var url = GetEndpointUrl(webServiceUrl);
			var endPoint = new EndpointAddress(url);
			// HTTPS transport is chosen from the URL scheme, compared case-insensitively through
			// ToLower.
			var https = url.ToLower().StartsWith("https");

			var client = new LicenseServiceClient3(ConfigBinding(https), endPoint);
			client.Endpoint.Contract = ConfigContractDescription();
			// The header passed in as requestHeader is not used here; the client is configured
			// with a fresh GetRequestHeader() value.
			wsUtils.ConfigureClient(client, GetRequestHeader(), useSoapExtension);

			// The simulated connectivity failure is raised only after the client is fully built,
			// so callers see the same WebException path as a real network failure.
			if (simulateNoConnectivity)
				throw new WebException("No network connectivity.");

			return client;
		}

		/// <summary>
		/// Checks if the computer is connected to the internet.
		/// </summary>
		/// <param name="webServiceUrl">URL of the license web service</param>
		/// <param name="response">Error Message</param>
		/// <param name="serverDate">Server Date</param>
		/// <returns>True if Available; False otherwise</returns>
		public bool Ping(string webServiceUrl, out string response, out DateTime serverDate)
		{
			var success = false;
			serverDate = DateTime.MinValue; response = string.Empty; //Server response and date
			ConfigWebService();

			var noPing = IsPingNotAvailable;

			// When ping and time are unavailable, a failed local network check ends the call early
			// with response holding its message.
			if (noPing) //Ping and Time service is not available
			{
				if (!IsNetworkAvailable(out response))
					return false;
			}

			try
			{
				if (IsExtensionPendingDownload(webServiceUrl))
				{
					response = UtilsConnectTime(GetEndpointUrl(webServiceUrl));
				}
				else
				{
					var qlmService = CreateEndpointClient(webServiceUrl, GetRequestHeader(), enableSoapExtension);
					response = QlmUtilsv2.UtilsConnectTime(qlmService, QlmWebServiceUtils.soapExtension).Result.PingResult; //Ping the server and get the response.
				}
			}
			catch (WebException webException)
			{
				// The trailing true argument is passed only from Ping; the resulting response is
				// still parsed below.
				response = HandleWebException(QlmSecurity.MakeWords(), webException, webServiceUrl, true);
			}
			catch (Exception ex)
			{
				// Any other exception returns false at once with the full exception text as the
				// response, skipping the parse.
				response = ex.ToString();
				return false;
			}

			//Get the server information.
			ILicenseInfo licenseInfo = new LicenseInfo();
			var message = string.Empty;

			if (ParseResults(response, ref licenseInfo, ref message))
			{
				serverDate = licenseInfo.ActivationDate;
				response = message;
				success = true;
				return success;
			}

			// On a failed parse serverDate still takes the parsed activation date and response the
			// parse message, but the result stays false.
			serverDate = licenseInfo.ActivationDate;
			response = message;

			return success;
		}
	}
}
