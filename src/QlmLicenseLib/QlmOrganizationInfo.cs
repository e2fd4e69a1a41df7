using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
	/// <summary>
	/// This class identifies the Organization. All organization information will be retrieved using this class.
	/// </summary>
    [Serializable]
    [ProgId("Bratelor.QlmOrganizationInfo")]
    [Guid("1892D4AD-888D-4A2F-A8AE-6C37AF3EDDD2")]
    [ComVisible(true)]
    [ToolboxItem(false)]
    public class QlmOrganizationInfo : IQlmOrganizationInfo
	{
		/// <summary>
		/// The ID that identifies the Organization in the Database.
		/// </summary>
		private int    organizationID  ;

		/// <summary>
		/// Organization name, profile. 
		/// </summary>
		private string organizationName   ;

		/// <summary>
		/// organizational notes that describe who they are, what they do. 
		/// </summary>
		private string organizationNotes  ;

		/// <summary>
		/// Web Domains that belong to this client account e.g example.com,other.example
		/// </summary>
		private string domains  ;

		/// <summary>
		/// Primary contact for product management to communicate with when issues arise
		/// </summary>
		private int    primaryContactID  ;

		/// <summary>
		/// Secondary contact for product management to communicate with when issues arise
		/// </summary>
		private int    secondaryContactID ;

		/// <summary>
		/// User associated with this organization. 
		/// </summary>
		private string    userGroupID  ;

		/// <summary>
		/// flags whether organizational users can sign-in via login and acquire licences.
		/// </summary>
		private bool   allowOrganizationUsersToAcquireLicenses = false ;
			
        /// <summary>
        /// initializes an instance of QlmOrganizationInfo class. 
        /// </summary>
        public QlmOrganizationInfo()
		{
            // -1 marks a record that has no database id yet. A default int of 0 would not be
            // distinguishable from a real id.
            organizationID = -1;
		}

        /// <summary>
        /// initializes an instance of QlmOrganizationInfo class for the organization with this ID.
        /// </summary>
        public QlmOrganizationInfo(int organizationID)
        {
            this.organizationID = organizationID;
        }

        /// <summary>
        /// initializes an instance of QlmOrganizationInfo class from the organization record of the web service.
        /// </summary>
        public QlmOrganizationInfo(OrganizationProfile profile) : this(QlmLicense.ConvertAspOrganizationInfo(profile))
        {
            OrganizationLoginInfo = profile.OrganizationLoginInfo;
        }

        /// <summary>
        /// Initializes an instance of QlmOrganizationInfo class with the properties of an object with the IQlmOrganizationInfo interface
        /// </summary>
        /// <param name="source">The source object</param>
        public QlmOrganizationInfo(IQlmOrganizationInfo source)
        {
            // A null source gives the same state as the parameterless constructor: id -1 and every
            // other field at its default value.
            if (source == null)
                organizationID = -1;
            else
            {
                // Each value is copied through the public setters. Any logic later added to a
                // setter also runs during a copy. The string fields share references with the
                // source, so both objects point to the same string instances.
                OrganizationID = source.OrganizationID;
                OrganizationName = source.OrganizationName;
                OrganizationNotes = source.OrganizationNotes;
                PrimaryContactID = source.PrimaryContactID;
                SecondaryContactID = source.SecondaryContactID;
                UserGroupID = source.UserGroupID;
                Domains = source.Domains;
                // Copying the flag from the source is the only way a copy keeps it. A new record
                // starts with the flag false, so organization users cannot acquire licenses until
                // the flag is set.
                AllowOrganizationUsersToAcquireLicenses = source.AllowOrganizationUsersToAcquireLicenses;
                Name = source.Name;
                Email = source.Email;
                Phone = source.Phone;
                Address = source.Address;
                City = source.City;
                Country = source.Country;
                Url = source.Url;
                OrganizationLoginInfo = source.OrganizationLoginInfo;
            }
        }

        /// <summary>
        /// The ID that identifies the Organization in the Database.
        /// </summary>
        public int OrganizationID
		{
			get
			{
				return organizationID ;
			}
			// No range check is made here, so any int is accepted, including -1 for a record that
			// has not been saved.
			set
			{
				organizationID = value;
			}
		}

        /// <summary>
        /// Organization name, profile. 
        /// </summary>
        public string OrganizationName
		{
			get
			{
				return organizationName ;
			}
			set
			{
                organizationName = value;
			}
		}

        /// <summary>
        /// organizational notes that describe who they are, what they do. 
        /// </summary>
        public string OrganizationNotes
		{
			get
			{
				return organizationNotes ;
			}
			set
			{
                organizationNotes = value;
			}
		}

        /// <summary>
        /// Primary contact for product management to communicate with when issues arise
        /// </summary>
        public int PrimaryContactID
		{
			get
			{
				return primaryContactID ;
			}
			set
			{
                primaryContactID = value;
			}
		}

        /// <summary>
        /// Secondary contact for product management to communicate with when issues arise
        /// </summary>
        public int SecondaryContactID
		{
			get
			{
				return secondaryContactID ;
			}
			set
			{
                secondaryContactID = value;
			}
		}

        /// <summary>
        /// User associated with this organization. 
        /// </summary>
        public string UserGroupID
		{
			get
			{
				return userGroupID ;
			}
			// This is stored as a string, unlike the int contact ids, and null is kept as given.
			set
			{
                userGroupID = value;

			}
		}

		/// <summary>
		/// Web Domains that belong to this client account e.g example.com,other.example
		/// </summary>
        public string Domains
		{
			get
			{
				return domains ;
			}
			// The value is stored as one unparsed string. Splitting it into separate domains and
			// checking for duplicates is left to the code that reads it.
			set
			{
                domains = value;
			}
		}

        /// <summary>
        /// flags whether organizational users can sign-in via login and acquire licences.
        /// </summary>
		public bool AllowOrganizationUsersToAcquireLicenses
		{
			get
			{
				return allowOrganizationUsersToAcquireLicenses ;
			}
			set
			{
                allowOrganizationUsersToAcquireLicenses = value;
			}
		}

        /// <summary>
        /// The ID that identifies the Organization in the Database (OrganizationID).
        /// </summary>
        public int OrgID
        {
            get { return OrganizationID; }
            set { OrganizationID = value; }
        }

        /// <summary>
        /// The ID that identifies the Organization in the Database (OrganizationID).
        /// </summary>
        public int ID
        {
            get { return OrganizationID; }
            set { OrganizationID = value; }
        }

        /// <summary>
        /// Organization name (OrganizationName).
        /// </summary>
        public string OrgName
        {
            get { return OrganizationName; }
            set { OrganizationName = value; }
        }

        /// <summary>
        /// Organization name (OrganizationName), as the web service's organization record calls it.
        /// </summary>
        public string Organization
        {
            get { return OrganizationName; }
            set { OrganizationName = value; }
        }

        /// <summary>
        /// Contact name, email, phone, address, city, country and web site of the organization.
        /// </summary>
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// The login information organization users sign in with; sent to the server encrypted.
        /// </summary>
        public string OrganizationLoginInfo { get; set; }

        /// <summary>
        /// The organization record of the web service for this organization.
        /// </summary>
        public static OrganizationProfile ToOrganizationProfile(IQlmOrganizationInfo source)
        {
            OrganizationProfile profile = QlmLicense.ConvertQlmOrganizationInfo(source);
            profile.OrganizationLoginInfo = source.OrganizationLoginInfo;
            return profile;
        }

        /// <summary>
        /// Reads an organization record (OrganizationProfile XML) as the server returns it; null when
        /// the text is empty or not such a record.
        /// </summary>
        public static IQlmOrganizationInfo Parse(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            try
            {
                // The record is read in the namespace of the service's organization type.
                var type = (System.Xml.Serialization.XmlTypeAttribute)Attribute.GetCustomAttribute(typeof(OrganizationProfile), typeof(System.Xml.Serialization.XmlTypeAttribute));
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(OrganizationProfile), type == null ? null : type.Namespace);
                using (var reader = new System.IO.StringReader(xml))
                {
                    return new QlmOrganizationInfo((OrganizationProfile)serializer.Deserialize(reader));
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
	}
}
