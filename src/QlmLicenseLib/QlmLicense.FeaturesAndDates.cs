/*
 * Exposes a licence's feature sets, product and version numbers, days left, expiry and
 * installation dates by reading them through the netLicenseMgr field. Feature queries take a
 * feature-set index, and the single-argument forms use set 0. Some members first call
 * IsRunningUnderDotNetFramework and fall back to fixed values when it is false. The LogFile setter
 * also derives the static QlmLogFile path, which is copied into LicenceManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Description;

using IsLicenseNet;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;


namespace QlmLicenseLib
{
    public partial class QlmLicense : QlmLicenseLib.IQlmLicense, IDisposable
    {
        #region  Methods

        [System.Security.SecuritySafeCritical]
        public int GetFeatures(int featureSet)
        {
            // featureSet is used directly as an array index, so a value outside the Features array
            // throws instead of returning 0.
            return netLicenseMgr.Features[featureSet];
        }

        [System.Security.SecuritySafeCritical]
        public int[] GetFeatures()
        {
            return netLicenseMgr.Features;
        }

        [System.Security.SecuritySafeCritical]
        public String GetFeaturesAsString()
        {
            string s = string.Empty;
            // Only sets 0 to 3 are scanned, so features in higher sets never reach the string.
            int featureSetCount = 4;
            if (IsRunningUnderDotNetFramework() == false)
            {
                // Outside the .NET Framework the result is empty even when features are set.
                return string.Empty;
            }

            for (int i = 0; i < featureSetCount; i++)
            {
                int features = netLicenseMgr.GetFeatures(i);
                // Sets with a value of zero or less are skipped. For example, sets {5, 0, 0, 2}
                // give the strings for sets 0 and 3 only, in that order.
                if (features > 0)
                {
                    s += BuildFeatureString(i.ToString(), features.ToString());
                }
            }

            return s;
        }

        #endregion

        #region Properties

        public int ProductID
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return (int)netLicenseMgr.ProductID;
            }
        }


        public int MajorVersion
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return (int)netLicenseMgr.MajorVersion;
            }
        }


        public int MinorVersion
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return (int)netLicenseMgr.MinorVersion;
            }
        }

        [System.Security.SecuritySafeCritical]
        public bool IsFeatureEnabled(int featureID)
        {
            // Always checks feature set 0. IsFeatureEnabledEx covers the other sets.
            return netLicenseMgr.IsFeatureEnabled(0, featureID);
        }

        [System.Security.SecuritySafeCritical]
        public bool IsFeatureEnabledEx(int featureSet, int featureID)
        {
            return netLicenseMgr.IsFeatureEnabled(featureSet, featureID);
        }

        public int DaysLeft
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return (int)netLicenseMgr.DaysLeft;
            }
        }

        public bool ExpiryDateRoundHoursUp
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                try
                {
                    // Reports true when not under the .NET Framework or when reading the value
                    // throws.
                    if (IsRunningUnderDotNetFramework())
                    {
                        return netLicenseMgr.ExpiryDateRoundHoursUp;
                    }
                    else
                    {
                        return true;
                    }
                }
                catch
                {
                    return true;
                }
            }

            set
            {
                // Outside the .NET Framework the value is silently dropped, and the getter keeps
                // returning true.
                if (IsRunningUnderDotNetFramework())
                {
                    netLicenseMgr.ExpiryDateRoundHoursUp = value;
                }
            }
        }

        public DateTime ExpiryDate
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return netLicenseMgr.ExpiryDate;
            }
        }

        public DateTime InstallationDate
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return netLicenseMgr.InstallationDate;
            }
        }

        public String LogFile
        {
            [System.Security.SecuritySafeCritical]
            set
            {
                // Only the first assignment made while QlmLogFile is empty takes effect.
                // QlmLogFile is static, so this holds across all instances, and later assignments
                // are ignored.
                if (string.IsNullOrEmpty(QlmLogFile))
                {
                    // The manager gets the environment-expanded path, but QlmLogFile is built from
                    // the unexpanded value.
                    netLicenseMgr.LogFile = Environment.ExpandEnvironmentVariables(value);

                    string extension = Path.GetExtension(value);
                    // For "logs\app.log" the base name is "logs\app". For a bare "app.log", the
                    // directory is empty and the base name is "app". The suffix from the string
                    // table then goes between the base name and ".log".
                    string baseName = Path.Combine(Path.GetDirectoryName(value), Path.GetFileNameWithoutExtension(value));
                    QlmLogFile = string.Concat(baseName, StringTable.Get(59771), extension);
                }
            }
        }

        public static String QlmLogFile
        {
            get
            {
                try
                {
                    return qlmLogFile;
                }
                catch
                {
                    return string.Empty;
                }
            }

            set
            {
                qlmLogFile = value;
                // Keeps LicenceManager's copy in step. Setting this property directly bypasses the
                // first-assignment check in LogFile.
                LicenceManager.QlmLogFile = value;
            }
        }

        #endregion


        /// <summary>
        /// Set the version of the application
        /// </summary>
        /// <param name="version">The application version, this is typically 
        ///  assembly.GetExecutingAssembly().GetName().Version.ToString();</param>
        public void SetVersion(string version)
        {
            // Passes this instance so LicenceManager can apply the version to it.
            LicenceManager.SetVersion(this, version);
        }
    }
}
