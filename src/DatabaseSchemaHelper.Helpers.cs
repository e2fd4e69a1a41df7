using System;
using System.Data.OleDb;

/// <summary>
/// The calls DatabaseSchemaHelper makes by the names below, nested so they are found first.
/// </summary>
internal partial class DatabaseSchemaHelper
{
    /// <summary>Whether a connection string opens an Access file (the Jet or ACE OLE DB provider).</summary>
    private static class DatabaseProvider
    {
        public static bool IsAccessDatabase(string connectionString)
        {
            string provider = new OleDbConnectionStringBuilder(connectionString).Provider;
            return provider.StartsWith("Microsoft.Jet", StringComparison.OrdinalIgnoreCase)
                || provider.StartsWith("Microsoft.ACE", StringComparison.OrdinalIgnoreCase);
        }
    }
}
