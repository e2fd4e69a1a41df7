/*
 * Holds one license record and moves it between several forms: DataTable rows (Initialize,
 * InitializeFromActivationLog and the two dataset loaders built on them), a server reply parsed by
 * LoadLicenseXml, and XML written or read by XmlSerializer through SerializeToXml and
 * DeserializeFromXml. Every path writes the same private fields, which start at sentinel defaults
 * such as -1, -2, empty string or DateTime.MinValue to mean not set. The license state is a bit
 * mask in licenseStatus, and IsTrue, IsKeyValid and IsLicenseValid read it to decide ReturnStatus.
 * Dates are kept as DateTime and serialized through string twin properties. Some setters raise
 * PropertyChanged when their value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    [Serializable()]
    [ComVisible(true), ProgId("Bratelor.LicenseInfo"), Guid("D40AFCE9-0904-4C99-9E25-4D98901DB4D6"), ToolboxItem(false)]
    [XmlRoot("QuickLicenseManager")]
    public partial class LicenseInfo : ILicenseInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Backs both ActivationKey and Keys, so a ping reply's keys element and the avkey element
        /// fill the same value.
        /// </summary>
        private string activationKey = String.Empty;
        /// <summary>
        /// -1 means no license row has been loaded; Initialize writes this field directly, so no
        /// change notification is raised for it.
        /// </summary>
        private int licenseID = -1;
        /// <summary>
        /// Backs both ComputerKey and PcKey, so XML with either the computerKey or the pckey
        /// element sets it.
        /// </summary>
        private string computerKey = String.Empty;
        private string fullName = String.Empty;
        private string company = String.Empty;
        private string country = String.Empty;
        private string email = String.Empty;
        private string affiliateID = String.Empty;
        private String latestVersion = String.Empty;
        private String eligibleVersion = String.Empty;
        private String latestVersionUrl = String.Empty;
        private String latestVersionNotes = String.Empty;
        /// <summary>
        /// Set from a reply's serverDate node or through ServerDateString; ServerDate itself is
        /// left out of XML.
        /// </summary>
        private DateTime serverDate = DateTime.MinValue;
        private String serverVersion = String.Empty;

        /// <summary>
        /// Stays NotSet until LoadLicenseXml decides an outcome or a Status value is assigned or
        /// deserialized.
        /// </summary>
        private ReturnStatus returnStatus = QlmLicenseLib.ReturnStatus.NotSet;
        /// <summary>
        /// Bit mask tested through IsTrue: flags 8, 16, 32, 128 and 256 make IsKeyValid fail, 4
        /// makes IsLicenseValid check the expiry date, and 2 makes it pass without that check. The
        /// starting value 1 carries none of those bits.
        /// </summary>
        private int licenseStatus = 1;
        private int duration = -1;
        private DateTime expiryDate = DateTime.MinValue;
        private DateTime newExpiryDate = DateTime.MinValue;
        private DateTime releaseDate = DateTime.MinValue;
        private DateTime activationDate = DateTime.MinValue;
        private DateTime maintenanceRenewalDate = DateTime.MinValue;
        private DateTime offlineExpiryDate = DateTime.MinValue;
        private DateTime lastAccessedDate = DateTime.MinValue;
        /// <summary>
        /// The name and ID fields are also exposed as ComputerName and ComputerID, so those
        /// properties edit the same values.
        /// </summary>
        private String registeredComputerName = String.Empty;
        private String registeredComputerKey = String.Empty;
        private String registeredComputerID = String.Empty;


        private String vendorID = String.Empty;
        private bool usesAdminEncryption = false;
        private String warningMessage = String.Empty;
        private String errorMessage = String.Empty;
        private String infoMessage = String.Empty;
        private String floatingLicenseLocation = String.Empty;
        private String features = String.Empty;
        private String newFeatures = String.Empty;
        private String userData = String.Empty;
        private String orderID = String.Empty;
        private String receiptID = String.Empty;
        private ELicenseModel licenseModel = ELicenseModel.none;
        private EComputerType computerType = EComputerType.None;
        private int productID = -1;
        private int majorVersion = -1;
        private int minorVersion = -1;
        private string productName = string.Empty;
        private int numLicenses = -1;
        private int floatingSeats = -1;
        private int newFloatingSeats = -1;
        private int activationCount = -1;
        /// <summary>
        /// One code shared by four properties: ServerErrorCode, ServerResultCode and their int
        /// forms for the errorCode and resultCode elements.
        /// </summary>
        private EServerErrorCode errorCode = EServerErrorCode.NoError;
        private string authorizationCode = string.Empty;
        private ELicenseEvent licenseEvent = ELicenseEvent.license_none;
        private EOrderStatus orderStatus = EOrderStatus.ENone;
        private string comment = string.Empty;
        private string legacyKey = string.Empty;
        private bool genericLicense = false;
        private int availableLicenses = -1;
        private bool revokedLicense = false;
        private DateTime orderDate = DateTime.MinValue;
        private string productProperties = string.Empty;
        private string bundleID = string.Empty;
        /// <summary>
        /// -2 is the default for both release limits, and Initialize uses -2 when their columns are
        /// absent, unlike the -1 used for the other counters.
        /// </summary>
        private int maxReleaseCount = -2;
        private int maxReleasePeriodInDays = -2;
        private int organizationID = -1;
        private string organizationName = string.Empty;

        /// <summary>
        /// Written out by SerializeToXml under the userAccountPwd element like any other serialized
        /// property.
        /// </summary>
        private string userAccountPwd = string.Empty;

        private int userID = -1;

        private int nonInstalledOrdersCount = -1;

        private string clientVersion = string.Empty;
        private string ip_address = string.Empty;

        private int remainingDeactivations = -1;
        private bool enableMaintenancePlan = false;
        private string emailDistributionList = string.Empty;
        /// <summary>
        /// Exact pattern the ServerDateString setter expects; T and Z are not format specifiers, so
        /// they must appear as literal characters in the input.
        /// </summary>
        private string pingDateFormat = "yyyy-MM-ddTHH:mm:ssZ";
        /// <summary>
        /// Only InitializeFromActivationLog fills these two; their properties carry no XmlElement
        /// attribute, so XmlSerializer uses the property names as element names.
        /// </summary>
        private string activationEmail = string.Empty;
        private string activationFullName = string.Empty;


        /// <summary>
        /// XmlSerializer needs this parameterless constructor to build instances in
        /// DeserializeFromXml; every field keeps its declared default.
        /// </summary>
        public LicenseInfo()
        {
        }

        /// <summary>
        /// Copies DataRow columns into the properties by column name through the Get*Value helpers,
        /// each of which falls back to a default when the column is missing or DBNull. Enum columns
        /// are parsed by name in their own try blocks, so a bad value leaves that one property
        /// unchanged and loading continues. The outer catch stops population at the first exception
        /// that escapes, and the assignments made before it are kept.
        /// </summary>
        public void Initialize(DataRow dr)
        {
            try
            {
                ActivationDate = GetDateValue(dr, "ActivationDate");
                // A missing LicenseID column yields -1 from the two-argument GetIntValue.
                licenseID = GetIntValue(dr, "LicenseID");
                // Passing the current key as the fallback keeps an existing key when the row lacks
                // the column or holds DBNull.
                ActivationKey = GetValue(dr, "ActivationKey", activationKey);
                MaintenanceRenewalDate = GetDateValue(dr, "MaintenanceRenewalDate");
                OfflineExpiryDate = GetDateValue(dr, "OfflineExpiryDate");
                ReleaseDate = GetDateValue(dr, "ReleaseDate");
                LastAccessedDate = GetDateValue(dr, "LastAccessedDate");

                Company = GetValue(dr, "Company", string.Empty);
                Country = GetValue(dr, "Country", string.Empty);

                ComputerKey = GetValue(dr, "ComputerKey", string.Empty);
                ComputerID = GetValue(dr, "ComputerID", "");
                ComputerName = GetValue(dr, "ComputerName", "");
                // The SubscriptionDuration column feeds Duration, which is -1 when the column is
                // absent.
                Duration = GetIntValue(dr, "SubscriptionDuration");
                Email = GetValue(dr, "Email", string.Empty);
                // The SubscriptionExpiryDate column feeds ExpiryDate; a value that is not a
                // DateTime yields MinValue through GetDateValue.
                ExpiryDate = GetDateValue(dr, "SubscriptionExpiryDate");
                Features = GetValue(dr, "Features", string.Empty);
                FloatingLicenseLocation = GetValue(dr, "FloatingLicenseLocation", string.Empty);
                FullName = GetValue(dr, "FullName", string.Empty);

                // The fallback is the name of ELicenseModel.none, so a missing column parses back
                // to none. Enum.Parse is case-sensitive here, and an unknown name throws into the
                // empty catch, leaving LicenseModel as it was.
                String _licenseModel = GetValue(dr, "LicenseModel", ELicenseModel.none.ToString());
                try
                {
                    LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), _licenseModel);
                }
                catch { }


                OrderID = GetValue(dr, "OrderID", string.Empty);
                ReceiptID = GetValue(dr, "ReceiptID", string.Empty);

                ProductID = GetIntValue(dr, "ProductID", -1);
                MajorVersion = GetIntValue(dr, "MajorVersion", -1);
                MinorVersion = GetIntValue(dr, "MinorVersion", -1);

                NumLicenses = GetIntValue(dr, "NumLicenses", -1);

                FloatingSeats = GetIntValue(dr, "FloatingSeats", -1);
                // The row column is named UserData1, not UserData.
                UserData = GetValue(dr, "UserData1", "");
                AffiliateID = GetValue(dr, "AffiliateID", "");

                UserID = GetIntValue(dr, "UserID", -1);

                String _computerType = GetValue(dr, "ComputerType", "");
                try
                {
                    // An empty value is skipped before parsing, so ComputerType keeps its current
                    // value.
                    if (!String.IsNullOrEmpty(_computerType))
                    {
                        ComputerType = (EComputerType)Enum.Parse(typeof(EComputerType), _computerType);
                    }
                }
                catch { }

                String _status = GetValue(dr, "OrderStatus", ""); ;
                // A value starting with E is parsed as an EOrderStatus name. Any other value is
                // parsed as a QlmLicenseLib.OrderStatus name and converted to EOrderStatus by its
                // numeric value.
                try
                {
                    //try old order status
                    if (_status.StartsWith("E")) OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), _status);
                    else OrderStatus = (EOrderStatus)(QlmLicenseLib.OrderStatus)Enum.Parse(typeof(QlmLicenseLib.OrderStatus), _status);
                }
                catch
                {
                    // Retry after removing spaces and prefixing E, so a value such as "Foo Bar" is
                    // tried as "EFooBar". If that also fails, OrderStatus keeps its previous
                    // value.
                    _status = "E" + _status.Trim().Replace(" ", "");

                    try
                    {
                        OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), _status);
                    }
                    catch { }

                }
                Comment = GetValue(dr, "Comment", "");
                LegacyKey = GetValue(dr, "LegacyKey", "");
                GenericLicense = GetBoolValue(dr, "GenericLicense", false);
                // The fallback is 1 for a missing column, while the field starts at -1 and
                // LoadLicenseXml uses -1.
                AvailableLicenses = GetIntValue(dr, "AvailableLicenses", 1);
                // The Disabled column feeds RevokedLicense, matching the disabled XML element;
                // text values such as "True" are accepted through Convert.ToBoolean.
                RevokedLicense = GetBoolValue(dr, "Disabled", false);
                OrderDate = GetDateValue(dr, "OrderDate");

                ActivationCount = GetIntValue(dr, "ActivationCount", -1);
                ProductProperties = GetValue(dr, "Properties", "");
                BundleID = GetValue(dr, "BundleID", "");
                ProductName = GetValue(dr, "ProductName", "");

                MaxReleaseCount = GetIntValue(dr, "MaxReleaseCount", -2);
                MaxReleasePeriodInDays = GetIntValue(dr, "MaxReleasePeriodInDays", -2);
                OrganizationID = GetIntValue(dr, "OrganizationID", -1);
                OrganizationName = GetValue(dr, "OrganizationName", "");
                ClientVersion = GetValue(dr, "ClientVersion", "");
                // IP_Address is tried first, and the IPAddress column is read only when the first
                // leaves the field empty.
                IP_Address = GetValue(dr, "IP_Address", "");
                   if (string.IsNullOrEmpty(ip_address))
                {
                    IP_Address = GetValue(dr, "IPAddress", "");
                }
                EmailDistributionList = GetValue(dr, "EmailDistributionList", "");
            }
            catch { }
        }
        
        /// <summary>
        /// Fills the same properties as Initialize from an activation log row, plus ActivationEmail
        /// and ActivationFullName. It skips LicenseID, Company, Country, ReleaseDate,
        /// LastAccessedDate, Comment, LegacyKey, BundleID, the release limits, the organization,
        /// ClientVersion, IP address and distribution list columns. Errors are handled the same way
        /// as in Initialize.
        /// </summary>
        public void InitializeFromActivationLog(DataRow dr)
        {
            try
            {
                ActivationDate = GetDateValue(dr, "ActivationDate");

                ActivationKey = GetValue(dr, "ActivationKey", activationKey);


                ComputerKey = GetValue(dr, "ComputerKey", string.Empty);
                ComputerID = GetValue(dr, "ComputerID", "");
                ComputerName = GetValue(dr, "ComputerName", "");
                Duration = GetIntValue(dr, "SubscriptionDuration");
                Email = GetValue(dr, "Email", string.Empty);
                ExpiryDate = GetDateValue(dr, "SubscriptionExpiryDate");
                Features = GetValue(dr, "Features", string.Empty);
                FloatingLicenseLocation = GetValue(dr, "FloatingLicenseLocation", string.Empty);
                FullName = GetValue(dr, "FullName", string.Empty);
                ActivationEmail = GetValue(dr, "ActivationEmail", string.Empty);
                ActivationFullName = GetValue(dr, "ActivationFullName", string.Empty);

                String _licenseModel = GetValue(dr, "LicenseModel", ELicenseModel.none.ToString());
                try
                {
                    LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), _licenseModel);
                }
                catch { }


                OrderID = GetValue(dr, "OrderID", string.Empty);
                ReceiptID = GetValue(dr, "ReceiptID", string.Empty);


                ProductID = GetIntValue(dr, "ProductID", -1);
                MajorVersion = GetIntValue(dr, "MajorVersion", -1);
                MinorVersion = GetIntValue(dr, "MinorVersion", -1);

                NumLicenses = GetIntValue(dr, "NumLicenses", -1);

                FloatingSeats = GetIntValue(dr, "FloatingSeats", -1);
                MaintenanceRenewalDate = GetDateValue(dr, "MaintenanceRenewalDate");
                OfflineExpiryDate = GetDateValue(dr, "OfflineExpiryDate");
                UserData = GetValue(dr, "UserData1", "");
                AffiliateID = GetValue(dr, "AffiliateID", "");
                MajorVersion = GetIntValue(dr, "MajorVersion", -1);
                MinorVersion = GetIntValue(dr, "MinorVersion", -1);

                UserID = GetIntValue(dr, "UserID", -1);

                String _computerType = GetValue(dr, "ComputerType", "");
                // Here an empty ComputerType is not filtered out first; Enum.Parse throws on it
                // and the catch leaves the value unchanged.
                try
                {
                    ComputerType = (EComputerType)Enum.Parse(typeof(EComputerType), _computerType);
                }
                catch { }

                String _status = GetValue(dr, "OrderStatus", ""); ;
                // The status is parsed directly as an EOrderStatus name, with no OrderStatus path.
                // The fallback is the same retry with spaces removed and an E prefix.
                try
                {
                    OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), _status);
                }
                catch
                {
                    _status = "E" + _status.Trim().Replace(" ", "");

                    try
                    {
                        OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), _status);
                    }
                    catch { }

                }
                GenericLicense = GetBoolValue(dr, "GenericLicense", false);
                AvailableLicenses = GetIntValue(dr, "AvailableLicenses", 1);
                RevokedLicense = GetBoolValue(dr, "Disabled", false);
                OrderDate = GetDateValue(dr, "OrderDate");

                ActivationCount = GetIntValue(dr, "ActivationCount", -1);
                ProductProperties = GetValue(dr, "Properties", "");

                ProductName = GetValue(dr, "ProductName", "");
            }
            catch { }
        }

        /// <summary>
        /// Standalone version of the two-step parse: an exact EOrderStatus name (or a numeric
        /// string, which Enum.Parse also accepts), else a retry with spaces removed and E prefixed.
        /// Returns ENone when both attempts fail.
        /// </summary>
        public static EOrderStatus ParseOrderStatus(string orderStatus)
        {
            EOrderStatus _status = EOrderStatus.ENone;
            try
            {
                _status = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatus);
            }
            catch
            {
                orderStatus = "E" + orderStatus.Trim().Replace(" ", "");

                try
                {
                    _status = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatus);
                }
                catch { }
            }
            return _status;
        }

        /// <summary>
        /// Parses server date text with the invariant culture, first with seconds and then without.
        /// Empty input or text in neither form gives MinValue.
        /// </summary>
        private DateTime ParseDate(string date)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                if (!string.IsNullOrEmpty(date))
                {
                    if (!DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        // TryParseExact sets result to MinValue when it fails, so this second
                        // attempt alone decides the returned value.
                        DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Loads only the first row of the first table into this instance through Initialize, and
        /// returns false when there is no dataset, table or row. The out parameter shadows the
        /// errorMessage field, so a failure message goes to the caller and ErrorMessage on this
        /// object is not changed.
        /// </summary>
        public bool LoadLicenseInfoFromDataset(string dataSet, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            try
            {
                DataSet ds = XmlHelpers.LoadDataSetFromString(dataSet);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        this.Initialize(dr);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds one LicenseInfo per row of the first table, in row order. An empty dataset gives
        /// an empty list. On an exception the list holds the rows converted before it, and the
        /// exception message is returned in errorMessage.
        /// </summary>
        public static List<ILicenseInfo> LoadLicenseInfoListFromDataset(string dataSet, out string errorMessage)
        {
            errorMessage = string.Empty;
            List<ILicenseInfo> luiList = new List<ILicenseInfo>();
            try
            {
                DataSet ds = XmlHelpers.LoadDataSetFromString(dataSet);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        DataRowCollection rows = ds.Tables[0].Rows;
                        if (rows != null)
                        {
                            foreach (DataRow dr in rows)
                            {
                                var lui = new LicenseInfo();
                                lui.Initialize(dr);
                                luiList.Add(lui);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return luiList;
        }

        //loads server response
        public void LoadLicenseXml(string licenseXml, string computerID)
        {
            // Reads a server reply whose root element is QuickLicenseManager and then sets
            // returnStatus. The steps run in order, so RegisteredComputerID and licenseStatus are
            // set before the final decision reads them. Any exception, including an unknown
            // licenseModel or computerType name, jumps to the catch: fields read so far are kept,
            // Status becomes Error and the exception text replaces errorMessage.
            try
            {
                // A null XmlResolver keeps LoadXml from fetching external resources named in the
                // document.
                XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
                xmlDocument.LoadXml(licenseXml);

                XmlNode node = xmlDocument.SelectSingleNode("QuickLicenseManager");

                // Written to the field directly; a missing status node reads as 0.
                licenseStatus = XmlHelpers.ReadIntNodeValue(node, "status", 0);
                ServerErrorCode = (EServerErrorCode)XmlHelpers.ReadIntNodeValue(node, "errorCode", 0);


                string _licenseModel = XmlHelpers.ReadStringNodeValue(node, "licenseModel", "");
                if (!string.IsNullOrEmpty(_licenseModel))
                {
                    LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), _licenseModel);
                }


                string _computerType = XmlHelpers.ReadStringNodeValue(node, "computerType", "");
                if (!string.IsNullOrEmpty(_computerType))
                {
                    // Assigned to the field, so no PropertyChanged is raised, unlike LicenseModel
                    // above, which goes through its property.
                    computerType = (EComputerType)Enum.Parse(typeof(EComputerType), _computerType);
                }

                // Each date node is applied only when present and non-empty, so absent dates keep
                // earlier values. Present text that matches neither ParseDate form becomes
                // MinValue.
                string _expiryDate = XmlHelpers.ReadStringNodeValue(node, "expiryDate", "");
                if (!string.IsNullOrEmpty(_expiryDate))
                {
                    ExpiryDate = ParseDate(_expiryDate);
                }


                string _maintenanceRenewalDate = XmlHelpers.ReadStringNodeValue(node, "maintenanceRenewalDate", "");
                if (!string.IsNullOrEmpty(_maintenanceRenewalDate))
                {
                    MaintenanceRenewalDate = ParseDate(_maintenanceRenewalDate);
                }


                string _offlineExpiryDate = XmlHelpers.ReadStringNodeValue(node, "offlineExpiryDate", "");
                if (!string.IsNullOrEmpty(_offlineExpiryDate))
                {
                    OfflineExpiryDate = ParseDate(_offlineExpiryDate);
                }


                string _lastAccessed = XmlHelpers.ReadStringNodeValue(node, "lastAccessedDate", "");
                if (!string.IsNullOrEmpty(_lastAccessed))
                {
                    LastAccessedDate = ParseDate(_lastAccessed);
                }

                string _releaseDate = XmlHelpers.ReadStringNodeValue(node, "releaseDate", "");
                if (!string.IsNullOrEmpty(_releaseDate))
                {
                    ReleaseDate = ParseDate(_releaseDate);
                }

                string _activationDate = XmlHelpers.ReadStringNodeValue(node, "activationDate", "");
                if (!string.IsNullOrEmpty(_activationDate))
                {
                    ActivationDate = ParseDate(_activationDate);
                }

                string _serverDate = XmlHelpers.ReadStringNodeValue(node, "serverDate", "");
                if (!string.IsNullOrEmpty(_serverDate))
                {
                    serverDate = ParseDate(_serverDate);
                }

                serverVersion = XmlHelpers.ReadStringNodeValue(node, "serverVersion", "");


                // The numeric and text nodes from here on are assigned unconditionally, so a
                // missing node resets the property to the given default; for example, no
                // numActivationsAllowed node sets NumLicenses to 1.
                FloatingSeats = XmlHelpers.ReadIntNodeValue(node, "floatingSeats", 0);
                NumLicenses = XmlHelpers.ReadIntNodeValue(node, "numActivationsAllowed", 1);

                AvailableLicenses = XmlHelpers.ReadIntNodeValue(node, "availableLicenses", -1);
                UserData = XmlHelpers.ReadStringNodeValue(node, "userData", "");

                RegisteredComputerID = XmlHelpers.ReadStringNodeValue(node, "computerID", "");
                infoMessage = XmlHelpers.ReadStringNodeValue(node, "result", "");
                // The error node text becomes ErrorMessage, and IsLicenseValid may overwrite it
                // during the decision below.
                errorMessage = XmlHelpers.ReadStringNodeValue(node, "error", "");

                Features = XmlHelpers.ReadStringNodeValue(node, "features", "");
                Duration = XmlHelpers.ReadIntNodeValue(node, "duration", -1);

                ActivationKey = XmlHelpers.ReadStringNodeValue(node, "activationKey", "");
                ComputerKey = XmlHelpers.ReadStringNodeValue(node, "pckey", "");
                Company = XmlHelpers.ReadStringNodeValue(node, "userCompany", "");
                FullName = XmlHelpers.ReadStringNodeValue(node, "userFullName", "");
                Email = XmlHelpers.ReadStringNodeValue(node, "userEmail", "");
                OrganizationName = XmlHelpers.ReadStringNodeValue(node, "userOrganizationName", "");
                Country = XmlHelpers.ReadStringNodeValue(node, "country", "");

                ProductID = XmlHelpers.ReadIntNodeValue(node, "productID", -1);
                MajorVersion = XmlHelpers.ReadIntNodeValue(node, "majorVersion", -1);
                MinorVersion = XmlHelpers.ReadIntNodeValue(node, "minorVersion", -1);
                ProductProperties = XmlHelpers.ReadStringNodeValue(node, "productProperties", "");
                

                // Invalid key bits give Error; bit 2 gives Success without checking the computer.
                // Otherwise IsLicenseValid compares computerID with the registered ID and checks
                // expiry, and it may change licenseStatus and ErrorMessage as it does so.
                if (!IsKeyValid(LicenseStatus))
                {
                    returnStatus = ReturnStatus.Error;
                }
                else if (IsTrue(licenseStatus, 2))
                {
                    returnStatus = ReturnStatus.Success;
                }
                else if (IsLicenseValid(computerID))
                {
                    returnStatus = ReturnStatus.Success;
                }
                else
                    returnStatus = ReturnStatus.Error;
            }
            catch (Exception ex)
            {
                returnStatus = ReturnStatus.Error;
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Serializes the whole object with XmlSerializer under the QuickLicenseManager root.
        /// XmlIgnore properties are left out, and their string twins such as ExpiryDateString carry
        /// the dates. A StringWriter reports UTF-16, so the XML declaration names that encoding.
        /// </summary>
        public string SerializeToXml()
        {
            XmlSerializer x = new XmlSerializer(typeof(LicenseInfo));
            string xmlString = "";
            using (StringWriter writer = new StringWriter())
            {
                using (XmlWriter xwriter = XmlWriter.Create(writer))
                {
                    x.Serialize(xwriter, this);
                    xmlString = writer.ToString();
                }
            }
            return xmlString;
        }

        /// <summary>
        /// Accepts XML whose element names start with a capital letter or whose root is
        /// licenseInfo. First-letter lowercasing runs before the root is renamed, then
        /// XmlSerializer reads the result. Malformed XML throws from XDocument.Parse and is not
        /// caught here.
        /// </summary>
        public static LicenseInfo DeserializeFromXml(string xml)
        {
            string fixedXml = NormalizeXmlElementNames(xml);
            fixedXml = ReplaceRootElement(fixedXml, "QuickLicenseManager");

            XmlSerializer x = new XmlSerializer(typeof(LicenseInfo));

            using (StringReader reader = new StringReader(fixedXml))
            {
                return (LicenseInfo)x.Deserialize(reader);
            }
        }

        /// <summary>
        /// Renames the root only when its name is exactly licenseInfo with no namespace; any other
        /// root passes through unchanged. XDocument.ToString drops the XML declaration from the
        /// returned text.
        /// </summary>
        private static string ReplaceRootElement(string xmlFragment, string newRootName)
        {
            XDocument doc = XDocument.Parse(xmlFragment);

            // Replace the root element name
            XElement root = doc.Root;
            if (root != null && root.Name == "licenseInfo")
            {
                root.Name = newRootName;
            }

            return doc.ToString();
        }


        /// <summary>
        /// Lowercases the first character of every element name below the root, so UserEmail
        /// becomes userEmail and LicenseID becomes licenseID, matching the XmlElement names.
        /// Attributes, text and the root name are left as they are.
        /// </summary>
        private static string NormalizeXmlElementNames(string xmlFragment)
        {
            XDocument doc = XDocument.Parse(xmlFragment);

            foreach (XElement element in doc.Descendants())
            {
                // Skip root element
                if (element == doc.Root)
                    continue;

                if (char.IsUpper(element.Name.LocalName[0]))
                {
                    element.Name = element.Name.LocalName.Substring(0, 1).ToLower()
                                 + element.Name.LocalName.Substring(1);
                }
            }

            return doc.ToString();
        }

        /// <summary>
        /// Checks in order. Invalid key bits set ErrorMessage from LocalizedText69 with the
        /// computer key, or with the activation key when no computer key is stored. A computerID
        /// that differs from registeredComputerID, ignoring case, sets licenseStatus to 256, which
        /// IsKeyValid then treats as invalid. Bit 4 compares the expiry with local time, and bit 2
        /// passes. A status matching none of these returns false and sets no message.
        /// </summary>
        public bool IsLicenseValid(string computerID)
        {
            bool res = false;
            if (!IsKeyValid(licenseStatus))
            {
                if (string.IsNullOrEmpty(computerKey))
                    ErrorMessage = string.Format(Resources.LocalizedText69, ActivationKey);
                else
                    ErrorMessage = string.Format(Resources.LocalizedText69, ComputerKey);
                res = false;
            }
            else if (string.Compare(computerID, registeredComputerID, true) != 0)
            {
                licenseStatus = 256;
                res = false;
            }
            else if (IsTrue(licenseStatus, 4))
            {
                DateTime date = DateTime.Now;
                TimeSpan diff = expiryDate - date;
                // Days left, rounded away from zero at the midpoint: an expiry 0.4 day ago rounds
                // to 0 and still passes, while 0.6 day ago rounds to -1 and fails. An unset
                // ExpiryDate of MinValue gives a large negative count and fails.
                long days = (long)Math.Round(diff.TotalDays, MidpointRounding.AwayFromZero);

                if (days < 0)
                {
                    // The short date pattern "d" follows the current culture.
                    ErrorMessage = string.Format(Resources.LocalizedText62, expiryDate.ToString("d"));
                    res = false;
                }
                else res = true;
            }

            else if (IsTrue(licenseStatus, 2))
            {
                res = true;
            }
            return res;
        }


        /// <summary>
        /// True when any of the three New* values has left its default: NewExpiryDate is not
        /// MinValue, NewFeatures is non-empty, or NewFloatingSeats is not -1.
        /// </summary>
        public Boolean LicenseUpdatedOnServer
        {
            get
            {
                return NewExpiryDate != DateTime.MinValue || !string.IsNullOrEmpty(NewFeatures) || !(NewFloatingSeats == -1);
            }
        }



        /// <summary>
        /// False when the status matches any of flags 8, 16, 32, 128 or 256 under IsTrue's test;
        /// true in every other case.
        /// </summary>
        private bool IsKeyValid(int _status)
        {
            bool res = false;
            if (IsTrue(_status, 8)
                || IsTrue(_status, 16)
                || IsTrue(_status, 32)
                || IsTrue(_status, 256)
                || IsTrue(_status, 128))
            {
                res = false;
            }
            else
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// True when the AND of the two values equals either one of them. For status 6 and flag 4,
        /// 6 &amp; 4 is 4, so the result is true. For status 6 and flag 8, 6 &amp; 8 is 0, which
        /// equals neither value, so the result is false.
        /// </summary>
        private bool IsTrue(int nVal1, int nVal2)
        {
            bool res = false;
            if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
                res = true;
            else
                res = false;
            return res;
        }

        /// <summary>
        /// Returns the column's ToString text when the column exists and is not DBNull, else
        /// defaultValue. A missing column makes Columns[property] return null instead of throwing,
        /// and any other exception also yields the default.
        /// </summary>
        public string GetValue(DataRow dr, string property, string defaultValue)
        {
            try
            {
                if (dr.Table.Columns[property] != null && !dr.IsNull(property))
                    return dr[property].ToString();
            }
            catch { }
            return defaultValue;
        }

        /// <summary>
        /// Unboxes directly, so only a column that really holds a DateTime works. A date stored as
        /// text throws InvalidCastException, which is swallowed, and MinValue is returned.
        /// </summary>
        public DateTime GetDateValue(DataRow dr, string property)
        {
            try
            {
                if (dr.Table.Columns[property] != null && !dr.IsNull(property))
                    return (DateTime)dr[property];
            }
            catch { }
            return DateTime.MinValue; ;
        }

        /// <summary>
        /// Returns -1 for a missing, DBNull or unconvertible value. Non-Int32 values are converted
        /// through their text, so an Int64 of 5 becomes 5, while a decimal 5.5 gives "5.5", which
        /// raises FormatException and returns -1.
        /// </summary>
        public int GetIntValue(DataRow dr, string property)
        {
            try
            {
                if (dr.Table.Columns[property] != null && !dr.IsNull(property))
                {
                    Object val = dr[property];
                    if (val is Int32)
                        return (int)dr[property];
                    else return Convert.ToInt32(val.ToString());
                }
            }
            catch { }
            return -1;
        }

        /// <summary>
        /// Same conversion as the overload above, returning the caller's fallback instead of -1.
        /// </summary>
        public int GetIntValue(DataRow dr, string property, int defaultValue)
        {
            try
            {
                if (dr.Table.Columns[property] != null && !dr.IsNull(property))
                {
                    Object val = dr[property];
                    if (val is Int32)
                        return (int)dr[property];
                    else return Convert.ToInt32(val.ToString());
                }
            }
            catch { }
            return defaultValue;
        }


        /// <summary>
        /// Boolean values are returned as they are; other values are converted from text. "True"
        /// and "false" work, but "1", including an integer column holding 1, throws FormatException
        /// and gives defaultValue.
        /// </summary>
        public bool GetBoolValue(DataRow dr, string property, bool defaultValue)
        {
            try
            {
                if (dr.Table.Columns[property] != null && !dr.IsNull(property))
                {
                    Object val = dr[property];
                    if (val is Boolean)
                        return (bool)dr[property];
                    else return Convert.ToBoolean(val.ToString());
                }
            }
            catch { }
            return defaultValue;
        }

        #region ILicenseInfo Members


        /// <summary>
        /// The XmlElement names match the element names of the server reply and of SerializeToXml
        /// output; here, warning.
        /// </summary>
        [XmlElement("warning")]
        public string WarningMessage { get { return warningMessage; } set { warningMessage = value; } }

        /// <summary>
        /// Shares its field with the error node read by LoadLicenseXml and the messages written by
        /// IsLicenseValid.
        /// </summary>
        [XmlElement("error")]
        public string ErrorMessage { get { return errorMessage; } set { errorMessage = value; } }

        [XmlElement("result")]
        public string InfoMessage { get { return infoMessage; } set { infoMessage = value; } }

        /// <summary>
        /// Raises PropertyChanged only when the new string differs; Keys writes the same field
        /// without raising.
        /// </summary>
        [XmlElement("avkey")]
        public string ActivationKey { get { return activationKey; } set { if (activationKey != value) { activationKey = value; OnPropertyChanged("ActivationKey"); } } }

        /// <summary>
        /// PcKey maps the same field under the pckey element, so serialized output carries the key
        /// twice.
        /// </summary>
        [XmlElement("computerKey")]
        public string ComputerKey { get { return computerKey; } set { computerKey = value; } }

        [XmlElement("registeredComputerName")]
        public string RegisteredComputerName { get { return registeredComputerName; } set { registeredComputerName = value; } }

        [XmlElement("registeredComputerKey")]
        public string RegisteredComputerKey { get { return registeredComputerKey; } set { registeredComputerKey = value; } }

        /// <summary>
        /// ComputerID shares this field under the computerID element, so both names appear in
        /// serialized output with the same value.
        /// </summary>
        [XmlElement("registeredComputerID")]
        public string RegisteredComputerID { get { return registeredComputerID; } set { registeredComputerID = value; } }

        [XmlElement("userFullName")]
        public string FullName { get { return fullName; } set { fullName = value; } }

        [XmlElement("userCompany")]
        public string Company { get { return company; } set { company = value; } }

        [XmlElement("country")]
        public string Country { get { return country; } set { country = value; } }

        [XmlElement("affiliateID")]
        public string AffiliateID { get { return affiliateID; } set { affiliateID = value; } }

        [XmlElement("userEmail")]
        public string Email
        {
            get { return email; }
            set
            {
                // Ordinal comparison, so a change in letter case alone still counts as a change
                // and raises the event.
                if (!string.Equals(email, value, StringComparison.Ordinal))
                {
                    email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        [XmlElement("latestVersion")]
        public String LatestVersion { get { return latestVersion; } set { latestVersion = value; } }

        [XmlElement("eligibleVersion")]
        public String EligibleVersion { get { return eligibleVersion; } set { eligibleVersion = value; } }

        [XmlElement("latestVersionUrl")]
        public String LatestVersionUrl { get { return latestVersionUrl; } set { latestVersionUrl = value; } }

        [XmlElement("latestVersionNotes")]
        public String LatestVersionNotes { get { return latestVersionNotes; } set { latestVersionNotes = value; } }

        /// <summary>
        /// Left out of XML; ServerDateString carries this value instead.
        /// </summary>
        [XmlIgnore]
        public DateTime ServerDate { get { return serverDate; } set { serverDate = value; } }

        /// <summary>
        /// Here the status element carries ReturnStatus, whereas in a reply read by LoadLicenseXml
        /// the status node is the licenseStatus bit mask.
        /// </summary>
        [XmlElement("status")]
        public ReturnStatus Status { get { return returnStatus; } set { returnStatus = value; } }
        /// <summary>
        /// The int bit mask itself, serialized under licenseStatus.
        /// </summary>
        [XmlElement("licenseStatus")]
        public int LicenseStatus { get { return licenseStatus; } set { licenseStatus = value; } }

        [XmlElement("duration")]
        public int Duration { get { return duration; } set { duration = value; } }

        /// <summary>
        /// Left out of XML in favour of ExpiryDateString; the setter raises PropertyChanged only on
        /// an actual change.
        /// </summary>
        [XmlIgnore]
        public DateTime ExpiryDate
        {
            get
            {
                return expiryDate;
            }
            set
            {
                if (expiryDate != value)
                {
                    expiryDate = value;
                    OnPropertyChanged("ExpiryDate");
                }
            }
        }

        [XmlIgnore]
        public DateTime ReleaseDate { get { return releaseDate; } set { releaseDate = value; } }

        [XmlElement("vendorID")]
        public string VendorID { get { return vendorID; } set { vendorID = value; } }

        [XmlElement("usesAdminEncryption")]
        public bool UsesAdminEncryption { get { return usesAdminEncryption; } set { usesAdminEncryption = value; } }

        [XmlElement("floatingLicenseLocation")]
        public String FloatingLicenseLocation { get { return floatingLicenseLocation; } set { floatingLicenseLocation = value; } }

        [XmlIgnore]
        public DateTime ActivationDate { get { return activationDate; } set { activationDate = value; } }

        [XmlElement("licenseID")]
        public int LicenseID { get { return licenseID; } set { licenseID = value; } }

        [XmlIgnore]
        public DateTime MaintenanceRenewalDate { get { return maintenanceRenewalDate; } set { maintenanceRenewalDate = value; } }

        [XmlElement("features")]
        public string Features { get { return features; } set { features = value; } }

        [XmlElement("orderID")]
        public string OrderID { get { return orderID; } set { orderID = value; } }

        /// <summary>
        /// The getter trims and turns null into an empty string; the setter stores the raw value.
        /// </summary>
        [XmlElement("receiptID")]
        public string ReceiptID { get { return !string.IsNullOrEmpty(receiptID) ? receiptID.Trim() : string.Empty; } set { receiptID = value; } }

        /// <summary>
        /// Writes the same field as ReceiptID, and reads through ReceiptID, so trimming applies
        /// here too.
        /// </summary>
        [XmlElement("subscriptionID")]
        public string SubscriptionID { get { return ReceiptID; } set { receiptID = value; } }

        [XmlElement("licenseModel")]
        public ELicenseModel LicenseModel
        {
            get
            {
                return licenseModel;
            }
            set
            {
                if (licenseModel != value)
                {
                    licenseModel = value;
                    OnPropertyChanged("LicenseModel");
                }
            }
        }

        [XmlElement("productID")]
        public int ProductID { get { return productID; } set { productID = value; } }

        [XmlElement("majorVersion")]
        public int MajorVersion
        {
            get
            {
                return majorVersion;
            }
            set
            {
                if (majorVersion != value)
                {
                    majorVersion = value;
                    OnPropertyChanged("MajorVersion");
                }
            }
        }

        [XmlElement("minorVersion")]
        public int MinorVersion
        {
            get
            {
                return minorVersion;
            }
            set
            {
                if (minorVersion != value)
                {
                    minorVersion = value;
                    OnPropertyChanged("MinorVersion");
                }
            }
        }

        [XmlElement("numLicenses")]
        public int NumLicenses
        {
            get
            {
                return numLicenses;
            }
            set
            {
                if (numLicenses != value)
                {
                    numLicenses = value;
                    OnPropertyChanged("NumLicenses");
                }
            }
        }

        [XmlElement("floatingSeats")]
        public int FloatingSeats { get { return floatingSeats; } set { floatingSeats = value; } }

        /// <summary>
        /// ServerErrorCode and ServerResultCode are two names for errorCode; only their int forms
        /// below are serialized.
        /// </summary>
        [XmlIgnore]
        public EServerErrorCode ServerErrorCode { get { return errorCode; } set { errorCode = value; } }

        [XmlIgnore]
        public EServerErrorCode ServerResultCode { get { return errorCode; } set { errorCode = value; } }

        [XmlElement("authorizationCode")]
        public string AuthorizationCode { get { return authorizationCode; } set { authorizationCode = value; } }

        [XmlElement("licenseEvent")]
        public ELicenseEvent LicenseEvent { get { return licenseEvent; } set { licenseEvent = value; } }

        [XmlElement("userData")]
        public string UserData { get { return userData; } set { userData = value; } }

        [XmlElement("computerType")]
        public EComputerType ComputerType { get { return computerType; } set { computerType = value; } }

        [XmlElement("newFeatures")]
        public string NewFeatures { get { return newFeatures; } set { newFeatures = value; } }

        /// <summary>
        /// Along with NewFeatures and NewFloatingSeats, this feeds LicenseUpdatedOnServer; its text
        /// form is NewExpiryDateString.
        /// </summary>
        [XmlIgnore]
        public DateTime NewExpiryDate { get { return newExpiryDate; } set { newExpiryDate = value; } }

        [XmlElement("newFloatingSeats")]
        public int NewFloatingSeats { get { return newFloatingSeats; } set { newFloatingSeats = value; } }

        [XmlElement("computerID")]
        public string ComputerID { get { return registeredComputerID; } set { registeredComputerID = value; } }

        [XmlElement("computerName")]
        public string ComputerName { get { return registeredComputerName; } set { registeredComputerName = value; } }

        /// <summary>
        /// XmlSerializer writes and reads this by enum member name.
        /// </summary>
        [XmlElement("orderStatus")]
        public EOrderStatus OrderStatus { get { return orderStatus; } set { orderStatus = value; } }

        [XmlElement("comment")]
        public string Comment { get { return comment; } set { comment = value; } }

        [XmlElement("legacyKey")]
        public string LegacyKey { get { return legacyKey; } set { legacyKey = value; } }


        [XmlElement("genericLicense")]
        public bool GenericLicense { get { return genericLicense; } set { genericLicense = value; } }

        [XmlElement("availableLicenses")]
        public int AvailableLicenses
        {
            get
            {
                return availableLicenses;
            }
            set
            {
                if (availableLicenses != value)
                {
                    availableLicenses = value;
                    OnPropertyChanged("AvailableLicenses");
                }
            }
        }


        /// <summary>
        /// The disabled element maps to RevokedLicense, matching the Disabled column read by
        /// Initialize.
        /// </summary>
        [XmlElement("disabled")]
        public bool RevokedLicense
        {
            get
            {
                return revokedLicense;
            }
            set
            {
                if (revokedLicense != value)
                {
                    revokedLicense = value;
                    OnPropertyChanged("RevokedLicense");
                }
            }
        }

        [XmlIgnore]
        public DateTime OrderDate { get { return orderDate; } set { orderDate = value; } }


        [XmlElement("activationCount")]
        public int ActivationCount { get { return activationCount; } set { activationCount = value; } }

        [XmlElement("productProperties")]
        public string ProductProperties { get { return productProperties; } set { productProperties = value; } }

        [XmlElement("bundleID")]
        public string BundleID { get { return bundleID; } set { bundleID = value; } }

        [XmlElement("productName")]
        public string ProductName { get { return productName; } set { productName = value; } }

        [XmlElement("maxReleaseCount")]
        public int MaxReleaseCount { get { return maxReleaseCount; } set { maxReleaseCount = value; } }

        [XmlElement("maxReleasePeriodInDays")]
        public int MaxReleasePeriodInDays { get { return maxReleasePeriodInDays; } set { maxReleasePeriodInDays = value; } }

        [XmlElement("organizationID")]
        public int OrganizationID { get { return organizationID; } set { organizationID = value; } }

        [XmlElement("userOrganizationName")]
        public string OrganizationName { get { return organizationName; } set { organizationName = value; } }

        [XmlElement("userAccountPwd")]
        public string UserAccountPwd { get { return userAccountPwd; } set { userAccountPwd = value; } }

        [XmlElement("userID")]
        public int UserID { get { return userID; } set { userID = value; } }

        [XmlElement("nonInstalledOrdersCount")]
        public int NonInstalledOrdersCount { get { return nonInstalledOrdersCount; } set { nonInstalledOrdersCount = value; } }

        [XmlElement("clientVersion")]
        public string ClientVersion
        {
            get
            {
                return clientVersion;
            }
            set
            {
                if (!string.Equals(clientVersion, value, StringComparison.Ordinal))
                {
                    clientVersion = value;
                    OnPropertyChanged("ClientVersion");
                }
            }
        }

        [XmlIgnore]
        public DateTime OfflineExpiryDate { get { return offlineExpiryDate; } set { offlineExpiryDate = value; } }

        /// <summary>
        /// Initialize may fill this from either the IP_Address or the IPAddress column.
        /// </summary>
        [XmlElement("ip_address")]
        public string IP_Address { get { return ip_address; } set { ip_address = value; } }

        [XmlIgnore]
        public DateTime LastAccessedDate { get { return lastAccessedDate; } set { lastAccessedDate = value; } }

        [XmlElement("remainingDeactivations")]
        public int RemainingDeactivations { get { return remainingDeactivations; } set { remainingDeactivations = value; } }

        [XmlElement("enableMaintenancePlan")]
        public bool EnableMaintenancePlan { get { return enableMaintenancePlan; } set { enableMaintenancePlan = value; } }

        [XmlElement("emailDistributionList")]
        public string EmailDistributionList { get { return emailDistributionList; } set { emailDistributionList = value; } }


        //special serializers/deserializers
        [XmlElement("serverDate")]
        [JsonIgnore]
        public string ServerDateString
        {
            get { return ServerDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            // The setter parses with pingDateFormat through the two-argument ParseDate; text that
            // does not match that pattern exactly becomes MinValue.
            set { ServerDate = ParseDate(value, pingDateFormat); }
        }

        [XmlElement("expiryDate")]
        [JsonIgnore]
        public string ExpiryDateString
        {
            // The getter and setter share one invariant pattern, so seconds are dropped on a round
            // trip. An unset date is written as MinValue's text and parses back to MinValue.
            get { return ExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { ExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("releaseDate")]
        [JsonIgnore]
        public string ReleaseDateString
        {
            get { return ReleaseDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { ReleaseDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("activationDate")]
        [JsonIgnore]
        public string ActivationDateString
        {
            get { return ActivationDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { ActivationDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("maintenanceRenewalDate")]
        [JsonIgnore]
        public string MaintenanceRenewalDateString
        {
            // Unlike the other date strings, this one keeps seconds in both directions.
            get { return MaintenanceRenewalDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
            set { MaintenanceRenewalDate = ParseDate(value, "yyyy-MM-dd HH:mm:ss"); }
        }

        [XmlElement("errorCode")]
        public int ServerErrorCodeValue { get { return (int)errorCode; } set { errorCode = (EServerErrorCode)value; } }

        [XmlElement("resultCode")]
        public int ServerResultCodeValue { get { return (int)errorCode; } set { errorCode = (EServerErrorCode)value; } }

        [XmlElement("newExpiryDate")]
        [JsonIgnore]
        public string NewExpiryDateString
        {
            get { return NewExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { NewExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("orderDate")]
        [JsonIgnore]
        public string OrderDateString
        {
            get { return OrderDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { OrderDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("offlineExpiryDate")]
        [JsonIgnore]
        public string OfflineExpiryDateString
        {
            get { return OfflineExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { OfflineExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("lastAccessedDate")]
        [JsonIgnore]
        public string LastAccessedDateString
        {
            get { return LastAccessedDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
            set { LastAccessedDate = ParseDate(value, "yyyy-MM-dd HH:mm"); }
        }

        [XmlElement("serverVersion")]
        public string ServerVersion { get { return serverVersion; } set { serverVersion = value; } }

        //pings use keys instead of activationKey
        [XmlElement("keys")]
        public string Keys { get { return activationKey; } set { activationKey = value; } }

        /// <summary>
        /// The pckey element, which LoadLicenseXml also reads, fills computerKey without raising
        /// PropertyChanged.
        /// </summary>
        [XmlElement("pckey")]
        public string PcKey { get { return computerKey; } set { computerKey = value; } }


        /// <summary>
        /// With no XmlElement attribute, XmlSerializer writes this under its property name.
        /// </summary>
        public string ActivationEmail { get { return activationEmail; } set { activationEmail = value; } }

        public string ActivationFullName { get { return activationFullName; } set { activationFullName = value; } }

        #endregion

        #region INotifyPropertyChanged Support
        /// <summary>
        /// Raised only by the setters that call OnPropertyChanged; field writes and alias
        /// properties such as Keys and PcKey raise nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // This method is called by the Set accessor of each property.
        // The CallerMemberName attribute that is applied to the optional propertyName
        // parameter causes the property name of the caller to be substituted as an argument.
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null) return;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Exact parse with a null provider, so the current culture applies. A null value or a
        /// failed match returns MinValue.
        /// </summary>
        private DateTime ParseDate(string dateValue, string dateFormat)
        {
            DateTime result;
            return !DateTime.TryParseExact(dateValue, dateFormat, null, DateTimeStyles.None, out result)
                ? DateTime.MinValue
                : result;
        }

        #endregion
    }
}
