using System;
using System.ComponentModel;
using System.Management;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Xml.Serialization;






namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense
    {
        private void ActivateLicenseByKeyCommon(string webServiceUrl, string productKey, string username, string email,
                                              string computerID, string computerName, string qlmVersion,
                                              string userData1, string affiliateID, EComputerType computerType, bool incrementEmail, bool enableOffline,
                                              string notes, out string response)
        {
            string encProductKey;
            ILicenseInfo licInfo;
            string str;
            String key = null;

            response = string.Empty;

            if(IsProductKeyEncryptable(productKey) == false)
            {
                response = GenerateResponse(QlmLicense.QLM_BADPRODUCTKEYIDFORMAT, null, "String format of ProductKey is not encryptable");
                return;
            }

            try
            {
                //First encrypt the product key because the server will decrypt it.
                encProductKey = QlmLicenseEncryption.EncryptPassword(productKey, wsUtils.GetEncryptionIV(), encryptionEncoding);

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.ActivateLicenseByKeyEx(
						this, 
						webServiceUrl, 
						encProductKey, 
						username, 
						email, 
						computerID, 
						computerName, 
						LicenseProductID, 
						GetWinPlatformID(), 
						LicenseBuildVersion, 
						qlmVersion,
						userData1,
						affiliateID,
						(int)computerType,
						incrementEmail);
				}
				else
#endif
                {
                    LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);

                    try
                    {
                        response = qlmServer.ActivateKeyForUserEx6(
                            QlmWebServiceUtils.soapExtension,
                            encProductKey,
                            username,
                            computerID,
                            email,
                            LicenseProductID,
                            GetWinPlatformID(),
                            LicenseBuildVersion,
                            qlmVersion,
                            userData1,
                            affiliateID,
                            (int)computerType,
                            incrementEmail,
                            notes,
                            enableOffline,
                            GetAppTag()).GetAwaiter().GetResult().ActivatedKey;
                    }
                    catch (Exception ex)
                    {
                        int hRes = Marshal.GetHRForException(ex);
                        bool isNullRef = (hRes == -2146233088) ? true : false;

                        if (isNullRef)
                        {
                            response = qlmServer.ActivateKeyForUserEx5(
                            QlmWebServiceUtils.soapExtension,
                            encProductKey,
                            username,
                            computerID,
                            email,
                            LicenseProductID,
                            GetWinPlatformID(),
                            LicenseBuildVersion,
                            qlmVersion,
                            userData1,
                            affiliateID,
                            (int)computerType,
                            incrementEmail,
                            computerName,
                            enableOffline).GetAwaiter().GetResult().ActivatedKey;
                        }
                        else
                        {
                            response = qlmServer.ActivateKeyForUserEx4(
                            QlmWebServiceUtils.soapExtension,
                            encProductKey,
                            username,
                            computerID,
                            email,
                            LicenseProductID,
                            GetWinPlatformID(),
                            LicenseBuildVersion,
                            qlmVersion,
                            userData1,
                            affiliateID,
                            (int)computerType,
                            incrementEmail,
                            computerName).GetAwaiter().GetResult().ActivatedKey;
                        }
                    }
                }

                licInfo = new QlmLicenseInfo();
                if (QlmLicenseInfo.TryParseResponse(response, ref licInfo, ref key))
                {
                    SaveOfflineLicenseInfo(webServiceUrl, productKey, email, ref licInfo);
                }
            }
            catch(System.Net.WebException eWeb2)
            {
                response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
                return;
            }
            catch(Exception e2)
            {
                int hRes = Marshal.GetHRForException(e2);
                const int COR_E_INVALIDCAST = -2147467262;

                if(hRes == COR_E_INVALIDCAST)
                {
                    // Cast fails during SOAP because Server and Client Proxy are different versions
                    str = GenerateResponse(QlmLicense.QLM_WEBSERVICEBADREQUEST,null,"SOAP response is invalid");
                }
                else
                {
                    str = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, e2.Message);
                }

                response = str;
                return;
            }
        }

        public void ActivateLicenseByField(string webServiceUrl, string fieldName, string fieldValue, string email, string computerID,
                                           string computerName, string qlmVersion, string userData1, string affiliateID,
                                           EComputerType computerType, out string response)
        {
            response = string.Empty;

            try
            {
                //First encrypt the field name because the server will decrypt it.
                string encFieldName = QlmLicenseEncryption.EncryptPassword(fieldName, wsUtils.GetEncryptionIV(), encryptionEncoding);


#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.ActivateLicenseByField2(
						this,
						webServiceUrl, 
						encFieldName,
						fieldValue,
						email, 
						computerID, 
						computerName, 
						LicenseProductID, 
						GetWinPlatformID(), 
						LicenseBuildVersion, 
						qlmVersion,
						userData1,
						affiliateID,
						(int)computerType);
				}
				else
#endif
                {
                    LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
                    response = qlmServer.ActivateKeyByFieldAsync(QlmWebServiceUtils.soapExtension,
                                                        encFieldName,
                                                        fieldValue,
                                                        email,
                                                        computerID,
                                                        computerName,
                                                        LicenseProductID,
                                                        GetWinPlatformID(),
                                                        LicenseBuildVersion,
                                                        qlmVersion,
                                                        userData1,
                                                        affiliateID,
                                                        (int)computerType).GetAwaiter().GetResult().ActivateKeyByFieldResult;

                }

            }
            catch (System.Net.WebException eWeb2)
            {
                response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
                return;
            }
            catch (Exception ex)
            {
                response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
                return;
            }

        }

		/// <summary>
		/// (Incremental Requests) Request an authorization code for a specific user. A new authorization code will be generated for this email address.
		/// The authorization code will be returned by email as well as in the response parameter.
		/// </summary>
		/// <param name="webServiceUrl">The QLM Web Service URL</param>
		/// <param name="email">The email address associated with the license</param>
		/// <param name="mobile">The mobile number to send the authorization code to</param>
		/// <param name="computerID">The unique computer ID generated by calling GetComputerID</param>
		/// <param name="response">License response object returned by reference</param>
		public void RequestAuthorizationCodeForActivation(string webServiceUrl, string email, string mobile, string computerID,
			out string response)
		{
			response = string.Empty;

			try
			{
				//First encrypt the email because the server will decrypt it.
				string encEmail = QlmLicenseEncryption.EncryptPassword(email, wsUtils.GetEncryptionIV(), encryptionEncoding);

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.RequestAuthorizationCode(
						this,
						webServiceUrl,
						encEmail,
						mobile,
						computerID,
						LicenseProductID,
						GetWinPlatformID(),
						LicenseBuildVersion
					);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response =
						qlmServer.RequestAuthorizationCodeForActivationAsync(
							QlmWebServiceUtils.soapExtension,
							encEmail,
							mobile,
							computerID,
							LicenseProductID,
							GetWinPlatformID(),
							LicenseBuildVersion
						).GetAwaiter().GetResult().AuthorizationCodeResult;
				}
			}
			catch(System.Net.WebException eWeb2)
			{
				response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
			}
			catch(Exception ex)
			{
				response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
			}
		}

		public void RequestAuthorizationCodeForActivationEx(string webServiceUrl, string email, string mobile, string computerID, EAuthProvider authProvider, string accessToken,
		                                                    out string response)
		{
			response = string.Empty;

			try
			{
				//First encrypt the email because the server will decrypt it.
				string encEmail = QlmLicenseEncryption.EncryptPassword(email, wsUtils.GetEncryptionIV(), encryptionEncoding);

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.RequestAuthorizationCodeEx(
						this,
						webServiceUrl,
						encEmail,
						mobile,
						computerID,
						LicenseProductID,
						GetWinPlatformID(),
						LicenseBuildVersion,
						authProvider,
						accessToken
						);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response =
						qlmServer.RequestAuthorizationCodeForActivationExAsync(
							QlmWebServiceUtils.soapExtension,
							encEmail,
							mobile,
							computerID,
							LicenseProductID,
							GetWinPlatformID(),
							LicenseBuildVersion,
							(int)authProvider,
							accessToken
							).GetAwaiter().GetResult().AuthorizationCodeExResult;
				}
			}
			catch(System.Net.WebException eWeb2)
			{
				response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
			}
			catch(Exception ex)
			{
				response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
			}
		}

		/// <summary>
		/// Activate a QLM License Server protected app by using an AuthorizationCode
		/// 
		/// Method is a proxy call to ActivateLicenseByAuthorizationCodeEx
		/// </summary>
		/// <param name="webServiceUrl"></param>
		/// <param name="authorizationCode"></param>
		/// <param name="computerID"></param>
		/// <param name="computerName"></param>
		/// <param name="qlmVersion"></param>
		/// <param name="userData1"></param>
		/// <param name="affiliateID"></param>
		/// <param name="response"></param>
        public void ActivateLicenseByAuthorizationCode(string webServiceUrl, string authorizationCode, string computerID, string computerName, string qlmVersion, string userData1,
            string affiliateID,
            out string response)
        {
			ActivateLicenseByAuthorizationCodeEx(
				webServiceUrl, 
				authorizationCode, 
				computerID, 
				computerName, 
				qlmVersion, 
				userData1, 
				affiliateID,
				string.Empty,			//string email
				out response
				);
        }

		/// <summary>
		/// Activate a QLM License Server protected app by using an AuthorizationCode
		/// 
		/// Method is a proxy call to ActivateLicenseByAuthorizationCodeEx2
		/// </summary>
		/// <param name="webServiceUrl"></param>
		/// <param name="authorizationCode"></param>
		/// <param name="computerID"></param>
		/// <param name="computerName"></param>
		/// <param name="qlmVersion"></param>
		/// <param name="userData1"></param>
		/// <param name="affiliateID"></param>
		/// <param name="email"></param>
		/// <param name="response"></param>
		public void ActivateLicenseByAuthorizationCodeEx(string webServiceUrl, string authorizationCode, string computerID, string computerName, string qlmVersion, string userData1,
			string affiliateID,
			string email,
			out string response)
        {
			ActivateLicenseByAuthorizationCodeEx2(
				webServiceUrl, 
				authorizationCode, 
				computerID, 
				computerName, 
				qlmVersion, 
				userData1, 
				affiliateID,
				email,
				true,					//bool incrementActivationCount
				out response
				);
        }

		/// <summary>
		/// Activate a QLM License Server protected app by using an AuthorizationCode
		/// </summary>
		/// <param name="webServiceUrl"></param>
		/// <param name="authorizationCode"></param>
		/// <param name="computerID"></param>
		/// <param name="computerName"></param>
		/// <param name="qlmVersion"></param>
		/// <param name="userData1"></param>
		/// <param name="affiliateID"></param>
		/// <param name="email"></param>
		/// <param name="incrementActivationCount"></param>
		/// <param name="response"></param>
		public void ActivateLicenseByAuthorizationCodeEx2(
            string webServiceUrl, 
            string authorizationCode, 
            string computerID, 
            string computerName, 
            string qlmVersion, 
            string userData1,
            string affiliateID,
			string email,
			bool incrementActivationCount,
			out string response
			)
        {
            response = string.Empty;

            try
            {
                //First encrypt the authorization code because the server will decrypt it.
                string encAuthorizationCode = QlmLicenseEncryption.EncryptPassword(authorizationCode, wsUtils.GetEncryptionIV(), encryptionEncoding);

				EComputerType computerType = GetComputerType();

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.ActivateLicenseByAuthorizationCodeEx(
						this,
						webServiceUrl, 
						encAuthorizationCode, 
						computerID, 
						computerName, 
						LicenseProductID, 
						GetWinPlatformID(), 
						LicenseBuildVersion, 
						qlmVersion,
                        userData1,
                        affiliateID,
                        (int)computerType,
						email,
						GetAppTag(),
						incrementActivationCount
					);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response =
						((QlmAspService.QlmServiceSoap)qlmServer).ActivateKeyByAuthorizationCodeEx2Async(new ActivateKeyByAuthorizationCodeEx2Request(
							QlmWebServiceUtils.soapExtension,
							encAuthorizationCode,
							computerID,
							computerName,
							LicenseProductID,
							GetWinPlatformID(),
							LicenseBuildVersion,
							qlmVersion,
                            userData1,
                            affiliateID,
                            (int)computerType,
							email,
						GetAppTag(),
						incrementActivationCount
						)).GetAwaiter().GetResult().ResultKey;
				}
            }
            catch(System.Net.WebException eWeb2)
            {
                response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
            }
            catch(Exception ex)
            {
                response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
            }
		}

		/// <summary>
		/// Activate a QLM License Server protected app by using a username / password (Basic authentication)
		/// </summary>
		/// <param name="webServiceUrl"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="computerID"></param>
		/// <param name="computerName"></param>
		/// <param name="qlmVersion"></param>
		/// <param name="userData1"></param>
		/// <param name="affiliateID"></param>
		/// <param name="incrementActivationCount"></param>
		/// <param name="response"></param>
		public void ActivateLicenseByBasicAuthentication(
			string webServiceUrl, 
			string username, 
			string password, 
			string computerID, 
			string computerName, 
			string qlmVersion, 
			string userData1,
			string affiliateID,
			bool incrementActivationCount,
			out string response
			)
		{
			response = string.Empty;

			try
			{
				//First encrypt the password because the server will decrypt it.
				string encPassword = QlmLicenseEncryption.EncryptPassword(password, wsUtils.GetEncryptionIV(), encryptionEncoding);

				EComputerType computerType = GetComputerType();

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.ActivateLicenseByBasicAuthentication(
						this,
						webServiceUrl,
						username,
						encPassword,
						computerID,
						computerName,
						LicenseProductID,
						GetWinPlatformID(),
						LicenseBuildVersion,
						qlmVersion,
						userData1,
						affiliateID,
						(int)computerType,
						GetAppTag(),
						incrementActivationCount
					);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response =
						qlmServer.ActivateKeyWithCredentials(
							QlmWebServiceUtils.soapExtension,
							username,
							encPassword,
							computerID,
							computerName,
							LicenseProductID,
							GetWinPlatformID(),
							LicenseBuildVersion,
							qlmVersion,
							userData1,
							affiliateID,
							(int)computerType,
						    GetAppTag(),
						    incrementActivationCount
					).GetAwaiter().GetResult().ResultKey;
				}
			}
			catch(System.Net.WebException eWeb2)
			{
				response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
			}
			catch(Exception ex)
			{
				response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
			}
		}


		/// <summary>
		/// This method is used by custom applications to authenticate a user using HTTP Post Form-based authentication. Before this method can be used, the End Users form must be enabled and configured within an Instance License Server. For additional information about form-based authentication, please contact technical support.
		/// </summary>
		/// <param name="webServiceUrl">The QLM Web Service URL</param>
		/// <param name="username">The users username</param>
		/// <param name="password">The users password</param>
		/// <param name="response">A response string that indicates if the user has authenticated successfully or was rejected.</param>
		public void AuthenticateUser(string webServiceUrl, string username, string password, out string response)
		{
			response = string.Empty;

			try
			{
				//First encrypt the password because the server will decrypt it.
				string encPassword = QlmLicenseEncryption.EncryptPassword(password, wsUtils.GetEncryptionIV(), encryptionEncoding);

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.AuthenticateUser(
						this, 
						webServiceUrl, 
						username, 
						encPassword
					);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response =
						((QlmAspService.QlmServiceSoap)qlmServer).AuthenticateUserAsync(new AuthenticateUserRequest(
							QlmWebServiceUtils.soapExtension, 
							username, 
							encPassword
						)).GetAwaiter().GetResult().ResultKey;
				}
            }
            catch(System.Net.WebException eWeb2)
            {
                response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
            }
            catch(Exception ex)
            {
                response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
            }
        }


        /// <summary>
        /// Releases a license on a specific computer.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="activationKey"></param>
        /// <param name="computerID"></param>
        /// <param name="response"></param>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, out string response)
		{
			response = string.Empty;

			try
			{
				//First encrypt the activation key because the server will decrypt it.
				string encActivationKey = QlmLicenseEncryption.EncryptPassword(activationKey, wsUtils.GetEncryptionIV(), encryptionEncoding);
				string encComputerID = QlmLicenseEncryption.EncryptPassword(computerID, wsUtils.GetEncryptionIV(), encryptionEncoding);

#if USEQLMWS
				if(IsRawSoap(this, webServiceUrl))
				{
					response = SoapHelperManual.ReleaseLicense(this, webServiceUrl, encActivationKey, encComputerID, string.Empty);
				}
				else
#endif
				{
					LicenseServiceClient3 qlmServer = GetWebService(webServiceUrl);
					response = qlmServer.ReleaseLicenseKeyAsync(QlmWebServiceUtils.soapExtension,
											 encActivationKey,
											 encComputerID,
											 string.Empty).GetAwaiter().GetResult().ReleaseStatus;
				}
			}
			catch(System.Net.WebException eWeb2)
			{
				response = GenerateNoConnectionResponse(NoConnectionResponse(), eWeb2, webServiceUrl);
			}
			catch(Exception ex)
			{
				response = GenerateResponse(QlmLicense.QLM_WEBSERVICENOCONNECTION, null, ex.Message);
			}
		}
    }
}
