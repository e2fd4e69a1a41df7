// Interfaces of the records the library hands out; no caller reads these records through the
// interface, so they carry no members.

/// <summary>Dashboard counters (DashboardInfo).</summary>
public interface ILicenseSettings
{
}

/// <summary>Dashboard view of one licence (DashboardLicenseInfo).</summary>
public interface ILicenseOptions
{
}

/// <summary>Analytics record of one install (AnalyticsLicense).</summary>
public interface ILicenseRecord
{
}

/// <summary>Server database profile (DatabaseProfile).</summary>
public interface ILicenseSession
{
}

/// <summary>COM client of the licence service (LicenseComClient).</summary>
public interface ILicenseClient
{
}
