/*
 * Converts product feature sets between int arrays, indexed by set number, and text of "set:mask"
 * pairs, and compares feature arrays. It also checks whether the current Windows user is an
 * administrator, and exposes settings that pass through to optional helper objects.
 * ConvertFeaturesToString writes pairs separated by ';', which ConvertFeaturesToArray splits on,
 * so its output can be read back into an array.
 */
namespace QlmLicenseLib
{
    using System;
    using System.Security.Principal;

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Two nulls count as equal. Otherwise the arrays must match element by element in the same
        /// order, so {1,2} and {2,1} differ.
        /// </summary>
        public bool CompareFeatures(int[] features1, int[] features2)
        {
            if (features1 == null && features2 == null)
            {
                return true;
            }
            if (features1 == null && features2 != null)
            {
                return false;
            }
            if (features1 != null && features2 == null)
            {
                return false;
            }
            if (features1.Length != features2.Length)
            {
                return false;
            }
            for (int i = 0; i < features1.Length; i++)
            {
                if (features1[i] != features2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for null input.
        /// </summary>
        public string ConvertFeaturesToString(int[] features)
        {
            string result = string.Empty;
            if (features == null)
            {
                return string.Empty;
            }
            // Reading a slot past the end of a shorter array throws. The empty catch then returns
            // the pairs built so far.
            try
            {
                // Exactly four sets are read, matching the size of the array
                // ConvertFeaturesToArray builds.
                for (int i = 0; i < 4; i++)
                {
                    int num2 = 0;
                    int num3 = 0;
                    while (num3 < 8)
                    {
                        // Only bits covered by the first eight FEATURES masks survive. Any other
                        // bits in the slot are dropped from the output.
                        if ((features[i] & this.FEATURES[num3]) == this.FEATURES[num3])
                        {
                            num2 += this.FEATURES[num3];
                        }
                        num3++;
                    }
                    // Sets with no matching mask are left out. For example, if the masks 1 and 4
                    // both match features[1], then num2 is 5 and "1:5;" is appended.
                    if (num2 > 0)
                    {
                        result = string.Concat(new object[] { result, i, ':', num2, ';' });
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        public static string FormatLicenseKey(string licenseKey, int groupSize, int maxGroupSize)
        {
            return FormatLicenseString(licenseKey, groupSize, maxGroupSize);
        }

        /// <summary>
        /// Gives the same result as the static FormatLicenseKey, but is called through an instance.
        /// </summary>
        public string FormatLicenseKeyEx(string licenseKey, int groupSize, int maxGroupSize)
        {
            return FormatLicenseString(licenseKey, groupSize, maxGroupSize);
        }

        /// <summary>
        /// Always returns a four-slot array, all zeros for null or blank input. Entries may be
        /// separated by ',' or ';'.
        /// </summary>
        public int[] ConvertFeaturesToArray(string featureList)
        {
            int[] features = new int[4];
            char[] separator = new char[] { ',', ';' };
            char[] chArray2 = new char[] { ':' };
            if (!string.IsNullOrWhiteSpace(featureList))
            {
                string[] strArray = featureList.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArray.Length; i++)
                {
                    try
                    {
                        string[] strArray2 = strArray[i].Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
                        int num = int.Parse(strArray2[0]);
                        int num2 = int.Parse(strArray2[1]);
                        // Masks for the same set are OR-ed together, so "0:1;0:2" leaves
                        // features[0] as 3. A malformed entry or a set number outside 0–3 throws
                        // and is skipped.
                        features[num] |= num2;
                    }
                    catch
                    {
                    }
                }
            }
            return features;
        }

        /// <summary>
        /// Both outputs start at -1. The method returns true on the first entry where both numbers
        /// parse, and ignores any later entries.
        /// </summary>
        public bool ConvertFeatureStringToIDs(string featureString, out int featureSet, out int featureID)
        {
            char[] separator = new char[] { ',', ';' };
            char[] chArray2 = new char[] { ':' };
            featureSet = -1;
            featureID = -1;
            if (!string.IsNullOrWhiteSpace(featureString))
            {
                string[] strArray = featureString.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int num = 0; num < strArray.Length; num++)
                {
                    try
                    {
                        string[] item = strArray[num].Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
                        // featureSet is assigned before featureID is parsed. When every entry
                        // fails, the method can still return false with featureSet holding a
                        // parsed number.
                        featureSet = int.Parse(item[0]);
                        featureID = int.Parse(item[1]);
                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }

        public bool IsUserAdministrator()
        {
            bool flag = false;
            // Platforms other than Windows NT are never reported as admin.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                flag = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                flag = false;
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        public string OverrideEncryptionKey
        {
            get
            {
                return this.overrideEncryptionKey;
            }
            set
            {
                this.overrideEncryptionKey = value;
            }
        }

        public int DateTamperingGracePeriod
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // With no network license manager, the getter returns 1 and the setter does
                // nothing.
                if (this.netLicenseMgr != null)
                {
                    return this.netLicenseMgr.DateTamperingGracePeriod;
                }
                return 1;
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                if (this.netLicenseMgr != null)
                {
                    this.netLicenseMgr.DateTamperingGracePeriod = value;
                }
            }
        }

        public WebServiceCredentials WSCredentials
        {
            get
            {
                // With no wsUtils object, the getter returns null and any value that is set is
                // discarded. The setter goes through SetWSCredentials, while the getter reads the
                // webCredentials field directly.
                if (this.wsUtils != null)
                {
                    return this.wsUtils.webCredentials;
                }
                return null;
            }
            set
            {
                if (this.wsUtils != null)
                {
                    this.wsUtils.SetWSCredentials(value);
                }
            }
        }
    }
}
