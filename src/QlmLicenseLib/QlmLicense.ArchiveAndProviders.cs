using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Serialization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Principal;
using System.Management;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Security.AccessControl;
using System.IO.IsolatedStorage;
using System.IO.Compression;
using System.DirectoryServices;
using System.Web;
using System.Security.Claims;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Text.Json;

namespace QlmLicenseLib
{
    /// <summary>
    /// QLM License Object
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region	  Archive Licenses as per specified criteria
        /// <summary>
        /// Archive License keys (revoked, expired, deleted) matching specified criteria.
        /// </summary>
        /// <param name="webServiceUrl">License Management URL</param>
        /// <param name="activationKeys">string containing list of encrypted license keys/serial numbers seaparated by LF or CRLF</param>
        /// <param name="revoked">set to true to archive revoked license keys</param>
        /// <param name="expiredTrials">set to true to archive expired trials</param>
        /// <param name="expiredDays">number of days past license key expiry date to trigger archive</param>
        /// <param name="from">Date and time containing start of range of dates for selecting license keys to archive</param>
        /// <param name="to">Date and time containing end of range of dates for selecting license keys to archive</param>
        /// <param name="simulate">set to true to check license keys that would be archived without actually archiving the keys</param>
        /// <param name="response">returned error information</param>
        public void ArchiveLicenses(string webServiceUrl, string activationKeys, bool revoked, bool expiredTrials,
                                    int expiredDays, DateTime from, DateTime to, bool simulate, out string response)
        {
            response = string.Empty;
            // Client state is reset and the service URL is applied before the request, so that
            // each call starts from this URL.
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);
            try
            {
                // The key list is encrypted once and the result is reused by whichever transport
                // is chosen below.
                string encryptedProducts = Encryptor.Encrypt(wsUtils, activationKeys, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                // When ServiceAvailability.IsAvailable succeeds, the call goes through the endpoint from
                // EndpointResolver.Resolve; otherwise it falls back to the SOAP client.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = ArchiveLicensesRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedProducts, revoked, expiredTrials, expiredDays, from, to, simulate);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = ArchiveLicensesResponseReader.Receive(ArchiveLicensesSoapSender.Send(ws, QlmWebServiceUtils.soapExtension, encryptedProducts, revoked, expiredTrials, expiredDays, from, to, simulate)).ArchiveLicensesResult;
                }
            }
            catch (System.Net.WebException ex)
            {
                // Only a WebException is turned into response text; any other exception reaches
                // the caller.
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
                return;
            }
        }
        #endregion

        #region UnArchive Licenses as per specified criteria
        /// <summary>
		/// Unarchive License keys (revoked, expired, deleted) matching specified criteria.
		/// </summary>
		/// <param name="webServiceUrl">License Management URL</param>
		/// <param name="activationKeys">string containing list of encrypted license keys/serial numbers seaparated by LF or CRLF</param>
		/// <param name="response">returned error information</param>
        public void UnarchiveLicenses(string webServiceUrl, string activationKeys, out string response)
		{
			response = string.Empty;
            ClientResetter.Reset(this);
            ServiceUrlSetter.SetUrl(this, webServiceUrl);
			try
			{
				// Same encryption as when archiving, so the server must apply the matching key to
				// both operations.
				string encryptedProducts = Encryptor.Encrypt(wsUtils, activationKeys, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    response = UnarchiveLicensesRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedProducts);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    response = UnarchiveLicensesResponseReader.Receive(UnarchiveLicensesSoapSender.Send(ws, QlmWebServiceUtils.soapExtension, encryptedProducts)).UnarchiveLicensesResult;
                }
			}
			catch (System.Net.WebException ex)
			{
                response = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
                return;
            }
		}
		#endregion

		#region GetGenericEmailProviders
		/// <summary>
		/// Gets a StringCollection containing list of generic email server provider names.
		/// </summary>
		/// <returns>returns a StringCollection containing list of generic email provider names</returns>
		public StringCollection GetGenericEmailProviders(string webServiceUrl)
		{
            string queryResult = string.Empty;
            StringCollection sc = new StringCollection();
            try
			{
				string[] genericEmailProviders = null;
                // The REST path fills the provider array through the ref parameter, while the SOAP
                // path reads it from the response object. Both paths then feed the same collection
                // below.
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    queryResult = GenericEmailProvidersRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), ref genericEmailProviders);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    GetGenericEmailProvidersRequest request = GenericEmailProvidersRequestFactory.Create(QlmWebServiceUtils.soapExtension, genericEmailProviders);
                    GetGenericEmailProvidersResponse listResult = GenericEmailProvidersResponseReader.Receive(GenericEmailProvidersSoapSender.Send(ws, request));
                    genericEmailProviders = listResult.Providers;
                    queryResult = listResult.Source;
                }
				// A null provider list leaves the collection empty rather than failing.
				if (genericEmailProviders != null) EmailProviderCollectionAppender.AddRange(sc, genericEmailProviders);
            }
            catch (System.Net.WebException ex)
			{
                // The error text is kept only locally; callers see an empty collection on a
                // network failure and cannot tell it apart from an empty list.
                queryResult = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
            }
			return (sc);
		}
		#endregion

		#region GetBannedEmailProviders
		/// <summary>
		/// Gets a StringCollection containing list of banned email server provider names.
		/// </summary>
		/// <returns>returns a StringCollection containing list of banned email provider names</returns>
		public StringCollection GetBannedEmailProviders(string webServiceUrl)
		{
            string queryResult = string.Empty;
            StringCollection sc = new StringCollection();
            try
			{
				string[] banedEmailProviders = null;
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    queryResult = BannedEmailProvidersRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), ref banedEmailProviders);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    GetBannedEmailProvidersRequest request = BannedEmailProvidersRequestFactory.Create(QlmWebServiceUtils.soapExtension, banedEmailProviders);
                    GetBannedEmailProvidersResponse listResult = BannedEmailProvidersResponseReader.Receive(BannedEmailProvidersSoapSender.Send(ws, request));
                    banedEmailProviders = listResult.Providers;
                    queryResult = listResult.Source;
                }
                if (banedEmailProviders != null) EmailProviderCollectionAppender.AddRange(sc, banedEmailProviders);
            }
            catch (System.Net.WebException ex)
			{
                queryResult = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
            }
			// Returns an empty collection, never null, when the call fails with a WebException.
			return (sc);
		}
		#endregion

		#region GetNonInstalledOrdersCount (Extended)
		/// <summary>
		/// Gets number of not yet activated orders matching the specified expression.
		/// </summary>
		/// <param name="webServiceUrl">License Management URL</param>
		/// <param name="filter">
		/// This is a string containing a filter expression
		/// Examples of how to create a filter:
		///   Get count of all keys matching product ID 12345 AND serial numbers 7536877 or 7536823 - multiple serial numbers can be seperated by | (double pipe)
		///		string filter = "ProductID=12345 AND (SerialNumber='75368777' OR SerialNumber='7536823')";
		///	  Get count of all keys matching product code STANDARD - user defined key/value pairs can be seperated by a space
		///		string filter = "Code='STANDARD'";
		///	  Get count of all fixed keys that expire before 31 December 2010
		///		string filter = "LicenseModel=0 AND ExpirationDate <= '2010-12-31'";
		/// </param>
		/// <returns>returns a positive 32-bit signed integer containing the count
		/// if operation was successful. returns -1 if operation failed.</returns>
		public int GetNonInstalledOrdersCountEx(string webServiceUrl, string filter)
		{
			// Stays -1 when the response cannot be parsed, including after a WebException, so -1
			// signals failure.
			int returnValue = -1;
			string queryResult = string.Empty;
			try
			{
                ClientResetter.Reset(this);
                // Unlike the archive methods, this uses ArchiveServiceUrlSetter.way rather than
                // ServiceUrlSetter.SetUrl to apply the URL.
                ArchiveServiceUrlSetter.SetServiceUrl(this, webServiceUrl);
                // The filter is encrypted before it is sent, so the server receives the same
                // encrypted form on both the REST and SOAP paths.
                string encryptedFilter = Encryptor.Encrypt(wsUtils, filter, KeyProvider.GetKey(wsUtils), encryptionEncoding);
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    queryResult = NonInstalledOrdersCountExRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), encryptedFilter, ref returnValue);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    queryResult = NonInstalledOrdersCountExResponseReader.Receive(NonInstalledOrdersCountExSoapSender.Send(ws, QlmWebServiceUtils.soapExtension, encryptedFilter)).GetNonInstalledOrdersCountExResult;
                }
			}
			catch (System.Net.WebException ex)
			{
                queryResult = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
            }
            ILicenseInfo li = LicenseInfoFactory.Create();
            string message = string.Empty;
			// Runs on both the success and the error path. An error message from the exception
			// handler normally fails parsing, which leaves returnValue at its earlier value.
			if (LicenseResponseParser.Parse(this, queryResult, ref li, ref message)) returnValue = NonInstalledOrdersCountReader.GetNonInstalledOrdersCount(li);
            return (returnValue);
		}
		#endregion

		#region GetNonInstalledOrdersCount
		/// <summary>
		/// Gets number of not yet activated orders matching the specified criteria.
		/// </summary>
		/// <param name="webServiceUrl">License Management URL</param>
		/// <param name="licenseModel">fixed, floating or concurrent license model.</param>
		/// <param name="minDate">minimum creation date for orders.</param>
		/// <param name="maxDate">maximum creation date for orders.</param>
		/// <returns>returns a positive 32-bit signed integer containing the count of
		/// not yet activated orders matching the specified license model and creation date range.
		/// </returns>
		public int GetNonInstalledOrdersCount(string webServiceUrl, ELicenseModel licenseModel, DateTime minDate, DateTime maxDate)
		{
            // Unlike the extended version, failure here yields 0, which cannot be told apart from
            // a real count of zero.
            int returnValue = 0;
            string queryResult = string.Empty;
			try
			{
                ClientResetter.Reset(this);
                ArchiveServiceUrlSetter.SetServiceUrl(this, webServiceUrl);
                if (ServiceAvailability.IsAvailable(this, webServiceUrl))
                {
                    // The REST path may set returnValue directly; the parsed response below
                    // overrides it when parsing succeeds.
                    queryResult = NonInstalledOrdersCountRestFetcher.Fetch(this, EndpointResolver.Resolve(this, webServiceUrl), (int)licenseModel, minDate, maxDate, ref returnValue);
                }
                else
                {
                    LicenseServiceClient3 ws = SoapClientFactory.Create(this, webServiceUrl, SoapExtensionFactory.Create(this), enableSoapExtension);
                    queryResult = NonInstalledOrdersCountResponseReader.Receive(NonInstalledOrdersCountSoapSender.Send(ws, QlmWebServiceUtils.soapExtension, (LicenseModelCode)licenseModel, minDate, maxDate)).NonInstalledOrdersCountResult;
                }
            }
            catch (System.Net.WebException ex)
			{
                queryResult = ErrorMessageBuilder.Build(this, ErrorContextProvider.GetContext(), ex, webServiceUrl);
            }
            ILicenseInfo li = LicenseInfoFactory.Create();
            string message = string.Empty;
			if (LicenseResponseParser.Parse(this, queryResult, ref li, ref message)) returnValue = NonInstalledOrdersCountReader.GetNonInstalledOrdersCount(li);
			return (returnValue);
		}
		#endregion

		#region GetDaysOffline (int)
		/// <summary>
		/// Gets number of days since last online authentication.
		/// </summary>
		/// <returns>number of days since last authentication.</returns>
		public int GetDaysOffline()
		{
			// Discards the update flag; callers that need to know whether the cookie should be
			// rewritten must use the overload with the out parameter.
			return (this.GetDaysOffline(out bool updateCookie));
		}

		#endregion

		#region ReadCookie (new and legacy with indexing)
		/// <summary>
		/// Read value from hidden cookie location.
		/// </summary>
		/// <param name="newName">new cookie name</param>
		/// <param name="legacyName">alternate cookie name</param>
		/// <param name="index">integer in the range 0 .. 9</param>
		/// <param name="data">out parameter containing the value of the cookie.</param>
		/// <returns>true if operation was successful, false otherwise.</returns>
		public bool ReadCookie(string newName, string legacyName, int index, out string data)
		{
            // Ensures data is empty rather than holding a partial value when neither name is
            // found.
            data = string.Empty;
            bool found = ReadCookie(newName, index, out data);
			// The legacy name is tried only when the new name yields nothing, so the new name wins
			// when both exist.
			if (found == false) found = ReadCookie(legacyName, index, out data);
			return (found);
		}
        #endregion

        #region GetDaysOffline (int, out bool)
        /// <summary>
        /// Gets number of days since last online authentication.
        /// </summary>
        /// <param name="updateCookie">out parameter set to true if a cookie update is required.</param>
        /// <returns>number of days since last authentication.</returns>
        public int GetDaysOffline(out bool updateCookie)
        {
            updateCookie = false;
            int returnValue = 0;
            // Starts as the current clock value, so with no stored validation date both dates
            // match and the elapsed span is zero.
            DateTime cookieValidationDate = Clock.Now();
            bool cookieMissing = false;
            DateTime lastValidationDate;
            // The stored last-validation date is used only when the comparison against
            // DateTime.MinValue succeeds; otherwise the current clock value stands in for it.
            if (DateComparer.Differs(LastSuccessfulServerSideValidation, DateTime.MinValue))
            {
                lastValidationDate = LastSuccessfulServerSideValidation;
                cookieValidationDate = lastValidationDate;
            }
            else lastValidationDate = cookieValidationDate;

            EventLogger.Log(LogLevel.Information, 540, StringTable.ouz(90381), MessageFormatter.Format(StringTable.ouz(90395), DateFormatter.Format(ref lastValidationDate, StringTable.ouz(90585), CultureProvider.GetInvariantCulture())));

	        string lastSessionValidationDate = string.Empty;
            // Cookie slot 0 holds the running offline day count. If this slot is absent,
            // cookieMissing is set, which later forces the cookie update path even when less than
            // a day has elapsed.
            if (ReadCookie(StringTable.ouz(90605), StringTable.ouz(90606), 0, out lastSessionValidationDate))
	        {
		        try
		        {
			        // A value that cannot be parsed is logged and leaves the count at 0; it does
			        // not mark the cookie as missing.
			        returnValue = CharParser.ParseOrMinusOne(lastSessionValidationDate);
		        }
		        catch (Exception ex)
		        {
					EventLogger.Log(LogLevel.Fatal, 541, StringTable.ouz(90381), ErrorMessageFormatter.Format(StringTable.ouz(90618), lastSessionValidationDate, ExceptionMessageFormatter.GetMessage(ex)));
				}
			}
	        else
			{
                cookieMissing = true;
			}

	        // Cleared so that a value left over from slot 0 cannot be mistaken for the slot 1
	        // date.
	        lastSessionValidationDate = string.Empty;
            // Cookie slot 1 holds the date of the last session validation. When it is present, it
            // replaces the clock or stored date as the end point of the elapsed span.
            if (ReadCookie(StringTable.ouz(90605), StringTable.ouz(90606), 1, out lastSessionValidationDate))
	        {
		        try
		        {
                    // Parsing tries the primary date format first and falls back to a second
                    // format. If both fail, the outer handler logs the error and
                    // cookieValidationDate keeps its earlier value.
                    try { cookieValidationDate = NumericConverter.ParseExact(lastSessionValidationDate, StringTable.ouz(90585), CultureProvider.GetInvariantCulture()); }
                    catch
                    {
                        cookieValidationDate = NumericConverter.ParseExact(lastSessionValidationDate, StringTable.ouz(90554), CultureProvider.GetInvariantCulture());
                    }
                }
                catch (Exception ex)
		        {
					EventLogger.Log(LogLevel.Fatal, 542, StringTable.ouz(90381), ErrorMessageFormatter.Format(StringTable.ouz(90183), lastSessionValidationDate, ExceptionMessageFormatter.GetMessage(ex)));
				}
			}
            EventLogger.Log(LogLevel.Information, 545, StringTable.ouz(90381), ErrorMessageFormatter.Format(StringTable.ouz(90114), returnValue, DateFormatter.Format(ref cookieValidationDate, StringTable.ouz(90585), CultureProvider.GetInvariantCulture())));

            // The span is measured between the stored validation date and the cookie date, which
            // is the current clock value unless slot 1 of the cookie was read and parsed.
            TimeSpan timespanSinceLastValidation = DayCounter.Subtract(lastValidationDate, cookieValidationDate);
			// A negative span means the cookie date lies before the stored validation date. The
			// result is then forced one day past the larger of MaxDaysOffline and
			// MaxDaysOfflineDuringTrial, and the cookie is not flagged for update. For example, if
			// those values are 7 and 30, the method returns 31.
			if (QlmTimeSpanTicksReader.GetTicks(ref timespanSinceLastValidation) < 0L)
			{
                int nowDays = MaxDaysOffline > MaxDaysOfflineDuringTrial ? MaxDaysOffline : MaxDaysOfflineDuringTrial;
                returnValue = nowDays + 1;
				EventLogger.Log(LogLevel.Error, 550, StringTable.ouz(90381), MessageFormatter.Format(StringTable.ouz(90306), returnValue));
				return (returnValue);
			}

            // Days are added when the cookie was missing or when at least one whole day has
            // elapsed. A span under one day leaves the count read from the cookie as it is.
            if (cookieMissing || !(QlmTimeSpanDaysReader.GetDays(ref timespanSinceLastValidation) < 1))
            {
                updateCookie = true;
                // Adds the elapsed days to the count read from cookie slot 0. For example, a
                // stored count of 3 plus 2 elapsed days gives 5.
                returnValue += QlmTimeSpanDaysReader.GetDays(ref timespanSinceLastValidation);
                EventLogger.Log(LogLevel.Information, 555, StringTable.ouz(90381), MessageFormatter.Format(StringTable.ouz(90243), returnValue));
            }
            return (returnValue);
        }

        private TimeSpan GetElapsedSinceLastValidation(out DateTime lastValidationDate)
        {
            // A span of TimeSpan.MaxValue marks that no successful server-side validation has been
            // recorded, and lastValidationDate is then DateTime.MinValue. Callers must test for
            // this value before doing arithmetic on it, because adding to it overflows.
            TimeSpan returnValue = new TimeSpan();
            if (DateChecker.AreEqual(lastSuccessfulServerSideValidation, DateTime.MinValue))
            {
                lastValidationDate = DateTime.MinValue;
                returnValue = TimeSpan.MaxValue;
            }
            else
            {
				lastValidationDate = lastSuccessfulServerSideValidation;
				// Elapsed span between the current clock value and the last successful server-side
				// validation.
				TimeSpan timespanSinceLastValidation = DayCounter.Subtract(Clock.Now(), lastSuccessfulServerSideValidation);
				returnValue = timespanSinceLastValidation;
            }
            return (returnValue);
        }
		#endregion
    }
}
