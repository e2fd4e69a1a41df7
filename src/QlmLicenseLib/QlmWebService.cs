using System;
using System.Net;

namespace QlmLicenseLib
{
    /// <summary>
    /// The plain web-service client of the user account, vendor, e-commerce and data set calls
    /// (QlmLicense.UserAccounts): each call sent through the SOAP client (LicenseServiceClient3) and answered
    /// with its result text; a refusal of the server comes back as a WebException.
    /// </summary>
    public class QlmWebService
    {
        private readonly LicenseServiceClient3 client;

        public QlmWebService(LicenseServiceClient3 client)
        {
            this.client = client;
        }

        public string CreateUserAccount(string userAccountName, UserAccount userAccount)
        {
            return QlmWebServiceUtils.Receive(() => client.CreateUserAccountWithRoleAsync(QlmWebServiceUtils.soapExtension, userAccountName, userAccount)).CreateUserAccountResult;
        }

        public string UpdateUserAccount(string userAccountName, UserAccount userAccount)
        {
            return QlmWebServiceUtils.Receive(() => client.UpdateUserAccountWithRoleAsync(QlmWebServiceUtils.soapExtension, userAccountName, userAccount)).UpdateUserAccountResult;
        }

        public string DeleteUserAccount(string userAccountName)
        {
            return QlmWebServiceUtils.Receive(() => client.RemoveUserAccountAsync(QlmWebServiceUtils.soapExtension, userAccountName)).DeleteUserAccountResult;
        }

        public string UploadVendors(string vendorsXml, DateTime lastVendorUpdate)
        {
            return QlmWebServiceUtils.Receive(() => client.UploadVendorsAsync2(QlmWebServiceUtils.soapExtension, vendorsXml, lastVendorUpdate)).UploadVendorsResult;
        }

        public string UploadECommerceProviders(string providersXml)
        {
            return QlmWebServiceUtils.Receive(() => client.UploadECommerceProvidersAsync2(QlmWebServiceUtils.soapExtension, providersXml)).UploadECommerceProvidersResult;
        }

        /// <summary>
        /// The reply's Features field carries the data set, FeatureDataSet the result.
        /// </summary>
        public string GetDataSetFromFeatures(string features, string filter, string featureOperator, ref string dataSet)
        {
            string sent = dataSet;
            GetDataSetFromFeaturesResponse reply = QlmWebServiceUtils.Receive(() => client.GetDataSetFromFeaturesAsync(new GetDataSetFromFeatures(QlmWebServiceUtils.soapExtension, features, filter, featureOperator, sent)));
            dataSet = reply.Features;
            return reply.FeatureDataSet;
        }

        public string GetDataSet(string name, string filter, ref string dataSet)
        {
            string sent = dataSet;
            GetDataSetResponse reply = QlmWebServiceUtils.Receive(() => client.GetDataSetAsync(new GetDataSet(QlmWebServiceUtils.soapExtension, name, filter, sent)));
            dataSet = reply.DataSetXml;
            return reply.Status;
        }
    }
}
