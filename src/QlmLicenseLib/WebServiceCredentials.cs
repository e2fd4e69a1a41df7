/*
 * Holds the user name, password, domain and authentication mode sent with web service calls,
 * exposed to COM clients through a fixed ProgId and Guid.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;
namespace QlmLicenseLib
{
    [ProgId("Bratelor.WebServiceCredentials"), Guid("C3A48E00-A743-44A3-A78B-B972EA40CC2D"), ComVisible(true)]
    public class WebServiceCredentials : IWebServiceCredentials
    {
        public WebServiceCredentials()
        {

        }
        /// <summary>
        /// A null source leaves the defaults: null strings and EForms authentication. Otherwise all
        /// four fields are copied, so later changes to either object do not affect the other.
        /// </summary>
        public WebServiceCredentials(WebServiceCredentials iSource)
        {
            if (iSource != null)
            {
                user = iSource.user;
                password = iSource.password;
                domain = iSource.domain;
                authenticationType = iSource.authenticationType;
            }
        }
        /// <summary>
        /// User name to authenticate with.
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        /// <summary>
        /// Password to authenticate with.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Domain for Integrated Windows authentication
        /// </summary>
        public string Domain
        { 
            get { return domain; }
            set { domain = value; }
        }
        /// <summary>
        /// Authentication mode
        /// </summary>
        public EWebAuthentication Authentication
        {
            get { return authenticationType; }
            set { authenticationType = value; }
        }
        private string user;
        private string password;
        private string domain;
        /// <summary>
        /// EForms is the mode for new objects and for copies made from null.
        /// </summary>
        EWebAuthentication authenticationType = EWebAuthentication.EForms;
    }
}
