/*
 * Floating-license helpers for QlmLicense: they build product-specific text and paths, read typed
 * values from license XML, and get or set a license's floating location on a web service.
 * GetFloatingLicenseLocation and SetFloatingLicenseLocation share one pattern. They reset the web
 * client, apply the URL options, strip and normalize the activation key, encrypt it, and send it
 * over HTTP or SOAP. They then pass the server's reply, or a WebException converted to text,
 * through DecryptResponse to decide success.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		#region Methods

		protected bool IsAspNet(string webServiceUrl)
		{
			// Returns true for any URL, so the callers below take the HTTP branch.
			var returnValue = true;

			return returnValue;
		}

		private bool PingServer(out string message)
		{
			var returnValue = false;
			message = string.Empty;
			try
			{
				Ping p = new Ping();

				var buffer = new byte[32];

				// A ConnectTimeoutMS of -1 is treated as unset and replaced by a 2000 ms timeout.
				var timeout = ConnectTimeoutMS;
				if (timeout == -1)
				{
					timeout = 2000;
				}
				PingOptions po = new PingOptions();
				var pr = p.Send("4.2.2.2", timeout, buffer, po);
				// Only a Success reply counts; a timeout or unreachable host returns false with an
				// empty message.
				if (pr.Status == IPStatus.Success)
				{
					returnValue = true;
				}
			}
			catch (Exception exc)
			{
				// Exceptions are not rethrown. The text goes back through message and is logged
				// with event id 95.
				message = exc.Message.ToString();
				EventLogger.LogError(Severity.Error, 95, "Ping", exc.Message.ToString());
			}
			return returnValue;
		}

		internal string NormalizeLicenseText()
		{
			var text = LicenseText;

			// A null or empty LicenseText falls back to ProductName, skipping substitution and
			// expansion; the result can be null if ProductName is null.
			if (string.IsNullOrEmpty(text))
			{
				text = ProductName;
			}
			else
			{
				var productName = ProductName;
				// Null product data becomes empty so Regex.Replace gets a non-null replacement and
				// the placeholder is removed instead.
				if (productName == null)
				{
					productName = string.Empty;
				}
				text = Regex.Replace(text, @"-\{00000000-0000-0000-0000-000000000000\}-", productName, RegexOptions.IgnoreCase);

				var productVersion = ProductVersion;
				if (productVersion == null)
				{
					productVersion = string.Empty;
				}
				text = Regex.Replace(text, "UNREADABLE_PATTERN_2", productVersion, RegexOptions.IgnoreCase);

				// Environment expansion runs last, after both placeholders have been substituted.
				text = ArgumentQuoteFormatter.ExpandEnvironmentVariables(text);
			}
			return text;
		}

		internal string BuildLicenseMessage()
		{
			var text = LicenseMessage;

			if (string.IsNullOrEmpty(text))
			{
				text = "UNREADABLE_DEFAULT_MESSAGE";
			}
			else
			{
				var productName = ProductName;
				if (productName == null)
				{
					productName = string.Empty;
				}
				// Replaces every hyphen followed by braced text, whatever is inside the braces.
				// For example, "Welcome to -{x}" with ProductName "MyApp" becomes "Welcome to
				// MyApp".
				text = Regex.Replace(text, @"-\{[^}]*\}", productName, RegexOptions.IgnoreCase);

				var productVersion = ProductVersion;
				if (productVersion == null)
				{
					productVersion = string.Empty;
				}
				text = Regex.Replace(text, "UNREADABLE_PATTERN_4", productVersion, RegexOptions.IgnoreCase);

				text = ArgumentQuoteFormatter.ExpandEnvironmentVariables(text);
			}
			return text;
		}

		internal string EncodeRequestPayload(string fileName)
		{
			var path = CommonDataPath;
			// Keeps the folder and extension of CommonDataPath and swaps in fileName. For example,
			// a path of C:\data\app.xml with fileName "lic" yields C:\data, the separator, "lic"
			// and ".xml" joined.
			var extension = Path.GetExtension(path);
			var directory = Path.GetDirectoryName(path);
			return string.Concat(directory, "UNREADABLE_SEPARATOR", fileName, extension);
		}

		private string SelectXmlString(XmlNamespaceManager nsmgr, XmlNode node, string name, string defaultValue)
		{
			string returnValue = default(string);
			try
			{
				// The "QlmLicense" prefix must be registered in nsmgr. If it is not,
				// SelectSingleNode throws, and the catch returns defaultValue.
				var element = node.SelectSingleNode("QlmLicense:" + name, nsmgr);
				if (element != null)
				{
					returnValue = element.InnerText;
					return returnValue;
				}
			}
			catch { }
			returnValue = defaultValue;
			return returnValue;
		}

		private bool SelectXmlBool(XmlNamespaceManager nsmgr, XmlNode node, string name, bool defaultValue)
		{
			bool returnValue = default(bool);
			try
			{
				var element = node.SelectSingleNode("QlmLicense:" + name, nsmgr);
				if (element != null)
				{
					// Text that bool.Parse rejects, such as "yes", throws, and the method falls
					// back to defaultValue.
					returnValue = bool.Parse(element.InnerText);
					return returnValue;
				}
			}
			catch { }
			returnValue = defaultValue;
			return returnValue;
		}

		private int SelectXmlInt(XmlNamespaceManager nsmgr, XmlNode node, string name, int defaultValue)
		{
			var returnValue = default(int);
			try
			{
				var element = node.SelectSingleNode("QlmLicense:" + name, nsmgr);
				if (element != null)
				{
					// Text such as "12a" or a value outside int's range makes int.Parse throw, so
					// defaultValue is returned.
					returnValue = int.Parse(element.InnerText);
					return returnValue;
				}
			}
			catch { }
			returnValue = defaultValue;
			return returnValue;
		}

		/// <summary>
		/// Gets the floating license location.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="location">The location.</param>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		public bool GetFloatingLicenseLocation(string webServiceUrl, string activationKey, out string location, out string message)
		{
			var returnValue = false;
			var response = string.Empty;
			var isAspNet = default(bool);

			location = string.Empty;
			message = string.Empty;
			string encryptedData = default(string);
			// The client is reset and options applied before the try, so exceptions from these
			// steps reach the caller.
			ResetWebServiceClient();
			ApplyOptions(webServiceUrl);

			try
			{
				activationKey = activationKey.Replace("UNREADABLE_KEY_SEPARATOR", "");
				activationKey = KeyNormalizer.Normalize(activationKey);
				encryptedData = wsUtils.EncryptString(activationKey, wsUtils.EncryptionKey, encryptionEncoding);

				isAspNet = IsAspNet(webServiceUrl);

				if (isAspNet)
				{
					response = HttpGetFloatingLicenseLocation(WebSvcAsmxUrl(webServiceUrl), encryptedData, ref location); //get string value
				}
				else
				{
					LicenseServiceClient3 hs = WebSvcSoapUrl(webServiceUrl, ProductVersion, enableSoapExtension);
					response = hs.GetFloatingLicenseLocation(QlmWebServiceUtils.soapExtension, encryptedData).Result.Message; //get string value
				}

			}
			catch (WebException ex)
			{
				// Only a WebException becomes a response string for decryption. Other failures,
				// such as a null activationKey, propagate.
				response = WebErrorStatus(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
			}

			try
			{
				ILicenseInfo li = new LicenseInfo();
				if (DecryptResponse(response, ref li, ref message))
				{
					// On success the decrypted license info overrides any location the HTTP call
					// set through its ref argument. On failure that earlier value is left in
					// place.
					location = li.FloatingLicenseLocation;
					returnValue = true;
				}
			}
			catch (Exception ex2)
			{
				// Any error while decrypting or reading the reply is reported through message
				// rather than thrown.
				message = "Couldn't set the license file location." + ex2.Message;
			}
			return returnValue;
		}

		/// <summary>
		/// Sets the floating license location.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="location">The location.</param>
		/// <param name="response">The response.</param>
		/// <returns></returns>
		public bool SetFloatingLicenseLocation(string webServiceUrl, string activationKey, string location, out string response)
		{
			var returnValue = false;
			var encryptedData = string.Empty;
			var isAspNet = default(bool);

			response = string.Empty;
			ResetWebServiceClient();
			ApplyOptions(webServiceUrl);

			try
			{
				activationKey = activationKey.Replace("UNREADABLE_KEY_SEPARATOR", "");
				activationKey = KeyNormalizer.Normalize(activationKey);
				encryptedData = wsUtils.EncryptString(activationKey, wsUtils.EncryptionKey, encryptionEncoding);

				isAspNet = IsAspNet(webServiceUrl);

				if (isAspNet)
				{
					response = HttpSetFloatingLicenseLocation(WebSvcAsmxUrl(webServiceUrl), encryptedData, location); //get string value
				}
				else
				{
					LicenseServiceClient3 hs = WebSvcSoapUrl(webServiceUrl, ProductVersion, enableSoapExtension);
					// The SOAP reply's SetLocationResult becomes the raw response string that is
					// decrypted below.
					response = hs.SetFloatingLicenseLocation(QlmWebServiceUtils.soapExtension, encryptedData, location).Result.SetLocationResult; //get string value
				}
			}
			catch (WebException ex)
			{
				response = WebErrorStatus(MethodBase.GetCurrentMethod(), ex, webServiceUrl);
			}

			ILicenseInfo li = new LicenseInfo();
			var message = string.Empty;
			// The outcome depends only on DecryptResponse. Its message is discarded, and the
			// caller keeps the raw server or error text in response.
			returnValue = DecryptResponse(response, ref li, ref message);

			return returnValue;
		}
		/// <summary>
		/// Returns the server property.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="property">The property.</param>
		/// <param name="response">The response.</param>
		/// <returns></returns>
		public string GetServerProperty(string webServiceUrl, string property, out string response)
		{
			var returnValue = string.Empty;

			// Delegates to the shared utility, passing this instance and an empty string as the
			// third argument, and returns its result unchanged.
			returnValue = QlmWebServiceUtils.GetServerProperty(this, webServiceUrl, string.Empty, property, out response);

			return returnValue;
		}
		#endregion
	}
}
