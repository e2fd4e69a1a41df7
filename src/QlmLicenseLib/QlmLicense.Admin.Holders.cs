using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    /// <summary>
    /// The steps of the catalogue calls (QlmLicense.Catalogue) under the names they are called by:
    /// the REST request, the SOAP request through the client (LicenseServiceClient3) and the wait
    /// for its reply, which reports a refusal as a WebException.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>
        /// A reply of the catalogue calls that carries one text.
        /// </summary>
        private sealed class CatalogueReply
        {
            /// <summary>
            /// This holds whichever reply field the reader picked, so callers read every
            /// single-text catalogue reply through this one name.
            /// </summary>
            public string ResponseResult;

            public CatalogueReply(string result)
            {
                ResponseResult = result;
            }
        }

        // TestUrl
        private static class TestUrlRestCall
        {
            /// <summary>
            /// TestUrl takes no parameters, so the REST body is an empty dictionary.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl) => license.Rest(endpointUrl, "TestUrl", new Dictionary<string, object>());
        }

        private static class TestUrlSoapCall
        {
            /// <summary>
            /// Send starts the call and hands back its task without waiting. The reply is read
            /// later by a Receive on that task, as in the ReplyReader classes.
            /// </summary>
            public static Task<string> Invoke(LicenseServiceClient3 client) => QlmWebServiceUtils.Send(() => client.TestUrlAsync());
        }

        // IsOperationEnabled
        private static class IsOperationEnabledRestCall
        {
            public static string Invoke(QlmLicense license, string endpointUrl, string operation)
                => license.Rest(endpointUrl, "IsOperationEnabled", new Dictionary<string, object> { { "operation", operation } });
        }

        private static class IsOperationEnabledSoapCall
        {
            public static Task<IsOperationEnabledResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string operation)
                => QlmWebServiceUtils.Send(() => client.CheckOperationEnabledAsync(header, operation));
        }

        private static class IsOperationEnabledReplyReader
        {
            /// <summary>
            /// The IsEnabled value is kept as text and is not turned into a bool.
            /// </summary>
            public static CatalogueReply Invoke(Task<IsOperationEnabledResponse> call) => new CatalogueReply(QlmWebServiceUtils.Receive(call).IsEnabled);
        }

        // DownloadProducts: the REST reply is the (encrypted) data set.
        private static class DownloadProductsRestCall
        {
            /// <summary>
            /// serverDate is only read here and never written, though it is passed by ref. dataSet
            /// and the return value are the same reply text.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl, string secret, ref DateTime serverDate, ref string dataSet)
            {
                // This is assigned before returning, so a caller that ignores the return still
                // gets the data set through the ref argument.
                dataSet = license.Rest(endpointUrl, "DownloadProducts", new Dictionary<string, object> { { "secret", secret }, { "serverDate", serverDate } });
                return dataSet;
            }
        }

        private static class DownloadProductsSoapCall
        {
            public static Task<DownloadProductsResponse> Invoke(LicenseServiceClient3 client, DownloadProductsRequest request)
                => QlmWebServiceUtils.Send(() => client.DownloadProductsAsync(request));
        }

        private static class DownloadProductsReplyReader
        {
            public static DownloadProductsResponse Invoke(Task<DownloadProductsResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        /// <summary>
        /// Decrypts a downloaded data set.
        /// </summary>
        private static class DataSetDecryptor
        {
            /// <summary>
            /// The bool is ReadEncryptedData's own result, and dataSet and errorMessage hold
            /// whatever it wrote.
            /// </summary>
            public static bool Invoke(QlmWebServiceUtils utils, string data, string key, System.Text.Encoding encoding, ref string dataSet, ref string errorMessage)
                => utils.ReadEncryptedData(data, key, encoding, ref dataSet, ref errorMessage);
        }

        // UploadProducts (with and without the overwrite flag)
        private static class UploadProductsRestCall
        {
            /// <summary>
            /// Both SOAP variants share this one REST operation, which always carries the overwrite
            /// value.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl, string productName, string productsXml, DateTime updatedUtcDate, bool overwrite)
            {
                return license.Rest(endpointUrl, "UploadProducts", new Dictionary<string, object>
                {
                    { "productName", productName }, { "productsXml", productsXml }, { "updatedUtcDate", updatedUtcDate }, { "overwrite", overwrite }
                });
            }
        }

        /// <summary>
        /// This variant sends the overwrite flag, and its reply's UploadResult becomes the
        /// CatalogueReply text.
        /// </summary>
        private static class UploadProductsEx2SoapCall
        {
            public static Task<UploadProductsEx2ResponseMessage> Invoke(LicenseServiceClient3 client, LoginSettings header, string productName, string productsXml, DateTime updatedUtcDate, bool overwrite)
                => QlmWebServiceUtils.Send(() => client.UploadProductsDetailedAsync(header, productName, productsXml, updatedUtcDate, overwrite));
        }

        private static class UploadProductsEx2ReplyReader
        {
            public static CatalogueReply Invoke(Task<UploadProductsEx2ResponseMessage> call) => new CatalogueReply(QlmWebServiceUtils.Receive(call).UploadResult);
        }

        /// <summary>
        /// This variant sends no overwrite flag. Its reply's UploadStatus, not UploadResult,
        /// becomes the CatalogueReply text, so callers read either variant the same way.
        /// </summary>
        private static class UploadProductsExSoapCall
        {
            public static Task<UploadProductsExResponseMessage> Invoke(LicenseServiceClient3 client, LoginSettings header, string productName, string productsXml, DateTime updatedUtcDate)
                => QlmWebServiceUtils.Send(() => client.UploadProductsSimpleAsync(header, productName, productsXml, updatedUtcDate));
        }

        private static class UploadProductsExReplyReader
        {
            public static CatalogueReply Invoke(Task<UploadProductsExResponseMessage> call) => new CatalogueReply(QlmWebServiceUtils.Receive(call).UploadStatus);
        }

        // UpdateProductLatestVersionInformation
        private static class UpdateProductLatestVersionInformationRestCall
        {
            public static string Invoke(QlmLicense license, string endpointUrl, string versionInformation, int productID, int majorVersion, int minorVersion)
            {
                return license.Rest(endpointUrl, "UpdateProductLatestVersionInformation", new Dictionary<string, object>
                {
                    { "versionInformation", versionInformation }, { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion }
                });
            }
        }

        private static class UpdateProductLatestVersionInformationSoapCall
        {
            /// <summary>
            /// On SOAP the update goes out through QueryProductsAsync, with the same four values in
            /// the same order as the REST call.
            /// </summary>
            public static Task<UpdateProductLatestVersionInformationResponseMessage> Invoke(LicenseServiceClient3 client, LoginSettings header, string versionInformation, int productID, int majorVersion, int minorVersion)
                => QlmWebServiceUtils.Send(() => client.QueryProductsAsync(header, versionInformation, productID, majorVersion, minorVersion));
        }

        private static class UpdateProductLatestVersionInformationReplyReader
        {
            public static UpdateProductLatestVersionInformationResponseMessage Invoke(Task<UpdateProductLatestVersionInformationResponseMessage> call) => QlmWebServiceUtils.Receive(call);
        }

        // DownloadAffiliates: the REST reply is the (encrypted) data set.
        private static class DownloadAffiliatesRestCall
        {
            /// <summary>
            /// lastUpdate is only read and never written. dataSet and the return value are the same
            /// reply text.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl, string secret, ref DateTime lastUpdate, ref string dataSet)
            {
                dataSet = license.Rest(endpointUrl, "DownloadAffiliates", new Dictionary<string, object> { { "secret", secret }, { "lastUpdate", lastUpdate } });
                return dataSet;
            }
        }

        private static class DownloadAffiliatesSoapCall
        {
            public static Task<DownloadAffiliatesResponse> Invoke(LicenseServiceClient3 client, DownloadAffiliatesRequest request)
                => QlmWebServiceUtils.Send(() => client.DownloadAffiliatesAsync(request));
        }

        private static class DownloadAffiliatesReplyReader
        {
            public static DownloadAffiliatesResponse Invoke(Task<DownloadAffiliatesResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        // GetUserGroup
        private static class GetUserGroupRestCall
        {
            /// <summary>
            /// The reply is stored in dataSet and also returned, so both hold the same text.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl, string userGroup, ref string dataSet)
            {
                dataSet = license.Rest(endpointUrl, "GetUserGroup", new Dictionary<string, object> { { "userGroup", userGroup } });
                return dataSet;
            }
        }

        private static class GetUserGroupSoapCall
        {
            public static Task<GetUserGroupResponse> Invoke(LicenseServiceClient3 client, GetUserGroupRequest request)
                => QlmWebServiceUtils.Send(() => client.GetUserGroupAsync(request));
        }

        private static class GetUserGroupReplyReader
        {
            public static GetUserGroupResponse Invoke(Task<GetUserGroupResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        // DownloadComputerProperties
        private static class DownloadComputerPropertiesRestCall
        {
            /// <summary>
            /// As above, dataSet and the return value are the same reply text.
            /// </summary>
            public static string Invoke(QlmLicense license, string endpointUrl, string activationKey, ref string dataSet)
            {
                dataSet = license.Rest(endpointUrl, "DownloadComputerProperties", new Dictionary<string, object> { { "activationKey", activationKey } });
                return dataSet;
            }
        }

        private static class DownloadComputerPropertiesSoapCall
        {
            /// <summary>
            /// This is called through the QlmServiceSoap contract, which takes the whole request
            /// message.
            /// </summary>
            public static Task<DownloadComputerPropertiesResponse> Invoke(LicenseServiceClient3 client, DownloadComputerPropertiesRequest request)
                => QlmWebServiceUtils.Send(() => ((QlmAspService.QlmServiceSoap)client).DownloadComputerPropertiesAsync(request));
        }

        private static class DownloadComputerPropertiesReplyReader
        {
            public static DownloadComputerPropertiesResponse Invoke(Task<DownloadComputerPropertiesResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        /// <summary>
        /// The error reply for a call that failed: where, and why.
        /// </summary>
        private static class ConnectionErrorReplyBuilder
        {
            /// <summary>
            /// Every failure gets the same code, QLM_WEBSERVICENOCONNECTION, whatever the
            /// exception. Only the message, built from the location and the exception, tells
            /// failures apart.
            /// </summary>
            public static string Invoke(string location, Exception exception)
                => ErrorReply(QLM_WEBSERVICENOCONNECTION, QlmWebServiceUtils.GetErrorMsg(location, WebServiceExceptionType.Exception, exception, string.Empty));
        }

        // UpdateOrderStatus
        private static class UpdateOrderStatusRestCall
        {
            public static string UpdateOrderStatus(QlmLicense license, string endpointUrl, string orderID, int orderStatus)
                => license.Rest(endpointUrl, "UpdateOrderStatus", new Dictionary<string, object> { { "orderID", orderID }, { "orderStatus", orderStatus } });
        }

        private static class UpdateOrderStatusSoapCall
        {
            /// <summary>
            /// UpdateOrderStatus already returns a task, so Send takes it like the Async calls.
            /// </summary>
            public static Task<UpdateOrderStatusResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string orderID, int orderStatus)
                => QlmWebServiceUtils.Send(() => client.UpdateOrderStatus(header, orderID, orderStatus));
        }

        private static class UpdateOrderStatusReplyReader
        {
            public static UpdateOrderStatusResponse GetResult(Task<UpdateOrderStatusResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        // UpgradeLicense / UpgradeLicenseEx (the features as an integer array)
        private static class UpgradeLicenseRestCall
        {
            public static string UpgradeLicense(QlmLicense license, string endpointUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime expiryDate, int expiryDuration, string comment)
                => UpgradeRequest(license, endpointUrl, "UpgradeLicense", activationKey, productID, majorVersion, minorVersion, qlmVersion, features, expiryDate, expiryDuration, comment);
        }

        private static class UpgradeLicenseExRestCall
        {
            public static string UpgradeLicenseEx(QlmLicense license, string endpointUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime expiryDate, int expiryDuration, string comment)
                => UpgradeRequest(license, endpointUrl, "UpgradeLicenseEx", activationKey, productID, majorVersion, minorVersion, qlmVersion, features, expiryDate, expiryDuration, comment);
        }

        /// <summary>
        /// This is shared by UpgradeLicense and UpgradeLicenseEx, which differ only in the
        /// operation name. The features go as one comma-joined text: {1, 4, 9} gives "1,4,9", and a
        /// null or empty array gives "".
        /// </summary>
        private static string UpgradeRequest(QlmLicense license, string endpointUrl, string operation, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime expiryDate, int expiryDuration, string comment)
        {
            return license.Rest(endpointUrl, operation, new Dictionary<string, object>
            {
                { "activationKey", activationKey }, { "productID", productID }, { "majorVersion", majorVersion }, { "minorVersion", minorVersion },
                { "qlmVersion", qlmVersion }, { "features", string.Join(",", features ?? new int[0]) }, { "expiryDate", expiryDate },
                { "expiryDuration", expiryDuration }, { "comment", comment }
            });
        }

        /// <summary>
        /// The service's UpgradeLicense takes no arguments; the upgrade goes through UpgradeLicenseEx.
        /// </summary>
        private static class UpgradeLicenseExSoapCall
        {
            /// <summary>
            /// Unlike REST, the SOAP upgrade sends the features as the integer array itself, not
            /// joined.
            /// </summary>
            public static Task<UpgradeLicenseExResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime expiryDate, int expiryDuration, string comment)
                => QlmWebServiceUtils.Send(() => client.UpgradeLicenseAsync2(header, activationKey, productID, majorVersion, minorVersion, qlmVersion, features, expiryDate, expiryDuration, comment));
        }

        private static class UpgradeLicenseExReplyReader
        {
            /// <summary>
            /// The reply's UpgradedLicense text is exposed as UpgradeLicenseResult.
            /// </summary>
            public static UpgradeReply GetResult(Task<UpgradeLicenseExResponse> call) => new UpgradeReply(QlmWebServiceUtils.Receive(call).UpgradedLicense);
        }

        private sealed class UpgradeReply
        {
            public string UpgradeLicenseResult;

            public UpgradeReply(string result)
            {
                UpgradeLicenseResult = result;
            }
        }

        /// <summary>
        /// The features text as the integer array of the upgrade requests.
        /// </summary>
        private static class FeatureArrayConverter
        {
            /// <summary>
            /// This only delegates to ConvertFeaturesToArray, so empty or malformed text is handled
            /// as that method handles it.
            /// </summary>
            public static int[] ToFeatureArray(QlmLicense license, string features) => license.ConvertFeaturesToArray(features);
        }

        // CancelMaintenancePlanByFilter
        private static class CancelMaintenancePlanByFilterRestCall
        {
            public static string CancelMaintenancePlanByFilter(QlmLicense license, string endpointUrl, string filter)
                => license.Rest(endpointUrl, "CancelMaintenancePlanByFilter", new Dictionary<string, object> { { "filter", filter } });
        }

        private static class CancelMaintenancePlanByFilterSoapCall
        {
            /// <summary>
            /// The SOAP side is sent through CancelMaintenancePlanByFilterKeyAsync, with the filter
            /// unchanged.
            /// </summary>
            public static Task<CancelMaintenancePlanByFilterResponse> Invoke(LicenseServiceClient3 client, LoginSettings header, string filter)
                => QlmWebServiceUtils.Send(() => client.CancelMaintenancePlanByFilterKeyAsync(header, filter));
        }

        private static class CancelMaintenancePlanByFilterReplyReader
        {
            /// <summary>
            /// The reply's Result text is exposed as CancelMaintenancePlanByFilterResult.
            /// </summary>
            public static CancelReply GetResult(Task<CancelMaintenancePlanByFilterResponse> call) => new CancelReply(QlmWebServiceUtils.Receive(call).Result);
        }

        private sealed class CancelReply
        {
            public string CancelMaintenancePlanByFilterResult;

            public CancelReply(string result)
            {
                CancelMaintenancePlanByFilterResult = result;
            }
        }

        /// <summary>
        /// The error code of a request refused before it is sent: an argument is missing.
        /// </summary>
        private static class MissingArgumentCodeReader
        {
            /// <summary>
            /// The enum member is cast to its integer value, the form in which the error code is
            /// reported.
            /// </summary>
            public static int Get() => (int)EServerErrorCode.License_MissingArgument;
        }

        // GetLicenseInfo / GetLicenseKeyInformationEx
        private static class GetLicenseKeyInformationExRestCall
        {
            /// <summary>
            /// The mode goes as the integer value of the enum, not its name.
            /// </summary>
            public static string GetLicenseKeyInformationEx(QlmLicense license, string endpointUrl, string activationKey, string computerID, LicenseMode exLicenseInfo, ref string dataSet)
            {
                dataSet = license.Rest(endpointUrl, "GetLicenseKeyInformationEx", new Dictionary<string, object>
                {
                    { "activationKey", activationKey }, { "computerID", computerID }, { "exLicenseInfo", (int)exLicenseInfo }
                });
                return dataSet;
            }
        }

        private static class GetLicenseInfoRequestFactory
        {
            /// <summary>
            /// The arguments go into the request in the order given; nothing is checked or
            /// defaulted here.
            /// </summary>
            public static GetLicenseInfo Create(LoginSettings header, string argument1, string argument2, string activationKey, bool historyTable, string dataSet)
                => new GetLicenseInfo(header, argument1, argument2, activationKey, historyTable, dataSet);
        }

        private static class GetLicenseInfoSoapCall
        {
            public static Task<GetLicenseInfoResponse> Invoke(LicenseServiceClient3 client, GetLicenseInfo request)
                => QlmWebServiceUtils.Send(() => client.GetLicenseInfoAsync(request));
        }

        private static class GetLicenseInfoReplyReader
        {
            public static GetLicenseInfoResponse GetResult(Task<GetLicenseInfoResponse> call) => QlmWebServiceUtils.Receive(call);
        }

        private static class GetLicenseKeyInformationExRequestFactory
        {
            /// <summary>
            /// This takes the mode as an int already, so a caller holding a LicenseMode casts it
            /// first, as the REST call does.
            /// </summary>
            public static GetLicenseKeyInformationEx Create(LoginSettings header, string activationKey, string computerID, int exLicenseInfo, string dataSet)
                => new GetLicenseKeyInformationEx(header, activationKey, computerID, exLicenseInfo, dataSet);
        }

        private static class GetLicenseKeyInformationExSoapCall
        {
            public static Task<GetLicenseKeyInformationExResponse> Invoke(LicenseServiceClient3 client, GetLicenseKeyInformationEx request)
                => QlmWebServiceUtils.Send(() => client.GetLicenseKeyInformationExAsync(request));
        }

        private static class GetLicenseKeyInformationExReplyReader
        {
            public static GetLicenseKeyInformationExResponse GetResult(Task<GetLicenseKeyInformationExResponse> call) => QlmWebServiceUtils.Receive(call);
        }
    }
}
