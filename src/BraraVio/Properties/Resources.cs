namespace BraraVio.Properties
{
    /// <summary>
    /// Messages of the floating licence manager. The arguments are filled in by the callers.
    /// </summary>
    internal static class Resources
    {
        internal static string NodeNameNotSet
        {
            get { return "The floating licence node name is not set."; }
        }

        internal static string LicenseLocationEmpty
        {
            get { return "No floating licence location is stored for this licence."; }
        }

        /// <summary>{0} the stored location, {1} the location in use.</summary>
        internal static string LicenseLocationMismatch
        {
            get { return "The floating licence location '{0}' does not match the location in use '{1}'. "; }
        }

        /// <summary>{0} the number of days past the end of the offline period.</summary>
        internal static string OfflineModeExpired
        {
            get { return "The offline period expired {0} day(s) ago."; }
        }

        /// <summary>{0} the number of days left.</summary>
        internal static string OfflineDaysRemaining
        {
            get { return "{0} day(s) of the offline period remain."; }
        }

        /// <summary>{0} the settings path, {1} the store's message.</summary>
        internal static string SettingsNotStored
        {
            get { return "The floating licence location {0} was stored neither for this computer nor for this user. {1}"; }
        }
    }
}
