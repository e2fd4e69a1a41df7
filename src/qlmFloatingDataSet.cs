using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// The tables of a floating licence database: DbInfo holds the one row with the registered licence,
/// ActivationLog one row per node that holds a seat.
/// </summary>
internal class qlmFloatingDataSet : DataSet
{
    public qlmFloatingDataSet()
    {
        DataSetName = "qlmFloatingDataSet";
        Tables.Add(new DbInfoDataTable());
        Tables.Add(new ActivationLogDataTable());
    }

    /// <summary>
    /// Column names must match those in the database. Fill maps result columns to these by name,
    /// and a column absent from the query stays DBNull.
    /// </summary>
    internal class DbInfoDataTable : DataTable
    {
        public DbInfoDataTable()
            : base("DbInfo")
        {
            Columns.Add("ID", typeof(int));
            Columns.Add("DbVersion", typeof(string));
            Columns.Add("CreationDate", typeof(DateTime));
            Columns.Add("LicenseKey", typeof(string));
            Columns.Add("ComputerKey", typeof(string));
            Columns.Add("ComputerID", typeof(string));
            Columns.Add("DbFile", typeof(string));
            Columns.Add("MaxActivations", typeof(int));
            Columns.Add("CurrentActivations", typeof(int));
            Columns.Add("UserData1", typeof(string));
            Columns.Add("LastUpdate", typeof(DateTime));
        }

        /// <summary>
        /// The number of rows loaded; 0 until Fill has run.
        /// </summary>
        public int Count
        {
            get { return Rows.Count; }
        }

        protected override Type GetRowType()
        {
            return typeof(DbInfoRow);
        }

        /// <summary>
        /// Together with GetRowType, this makes NewRow and Fill create DbInfoRow, so casting
        /// Rows[i] to DbInfoRow holds. Both overrides must name the same type.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new DbInfoRow(builder);
        }
    }

    internal class DbInfoRow : DataRow
    {
        internal DbInfoRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        /// <summary>
        /// Casts directly, so a DBNull value throws InvalidCastException; check IsUserData1Null
        /// first.
        /// </summary>
        public string UserData1
        {
            get { return (string)this["UserData1"]; }
        }

        public bool IsMaxActivationsNull()
        {
            return IsNull("MaxActivations");
        }

        public bool IsCurrentActivationsNull()
        {
            return IsNull("CurrentActivations");
        }

        public bool IsUserData1Null()
        {
            return IsNull("UserData1");
        }
    }

    internal class ActivationLogDataTable : DataTable
    {
        public ActivationLogDataTable()
            : base("ActivationLog")
        {
            Columns.Add("ComputerName", typeof(string));
            Columns.Add("NodeName", typeof(string));
            Columns.Add("ActivationDate", typeof(DateTime));
            Columns.Add("LastAccessDate", typeof(DateTime));
            Columns.Add("ActivationCount", typeof(int));
            Columns.Add("UserData1", typeof(string));
            Columns.Add("Offline", typeof(bool));
            Columns.Add("OfflineDate", typeof(DateTime));
            Columns.Add("OfflineDays", typeof(int));
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        protected override Type GetRowType()
        {
            return typeof(ActivationLogRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new ActivationLogRow(builder);
        }
    }

    /// <summary>
    /// Every getter casts the stored value directly and throws InvalidCastException on DBNull. Call
    /// the matching Is...Null method first; NodeName has none.
    /// </summary>
    internal class ActivationLogRow : DataRow
    {
        internal ActivationLogRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        public string NodeName
        {
            get { return (string)this["NodeName"]; }
        }

        public string ComputerName
        {
            get { return (string)this["ComputerName"]; }
        }

        public DateTime ActivationDate
        {
            get { return (DateTime)this["ActivationDate"]; }
        }

        public bool Offline
        {
            get { return (bool)this["Offline"]; }
        }

        public DateTime OfflineDate
        {
            get { return (DateTime)this["OfflineDate"]; }
        }

        /// <summary>
        /// Insert does not write OfflineDays, so a new row holds DBNull here until an update sets
        /// it.
        /// </summary>
        public int OfflineDays
        {
            get { return (int)this["OfflineDays"]; }
        }

        public string UserData1
        {
            get { return (string)this["UserData1"]; }
        }

        public bool IsActivationDateNull()
        {
            return IsNull("ActivationDate");
        }

        public bool IsComputerNameNull()
        {
            return IsNull("ComputerName");
        }

        public bool IsOfflineNull()
        {
            return IsNull("Offline");
        }

        public bool IsOfflineDateNull()
        {
            return IsNull("OfflineDate");
        }

        public bool IsOfflineDaysNull()
        {
            return IsNull("OfflineDays");
        }

        public bool IsUserData1Null()
        {
            return IsNull("UserData1");
        }
    }
}

/// <summary>
/// Runs the queries of one table of the floating licence database on the connection it is given.
/// Values travel as OleDb parameters, which are positional.
/// </summary>
internal abstract class FloatingTableAdapter : Component
{
    /// <summary>
    /// Must be set before any query runs.
    /// </summary>
    public OleDbConnection Connection { get; set; }

    /// <summary>
    /// OleDb ignores parameter names and binds values in the order of the ? marks, so values must
    /// follow the SQL's order. A null is sent as DBNull so the parameter still carries a value.
    /// </summary>
    protected OleDbCommand CreateCommand(string sql, params object[] values)
    {
        OleDbCommand command = new OleDbCommand(sql, Connection);
        foreach (object value in values)
        {
            command.Parameters.AddWithValue("?", value ?? DBNull.Value);
        }
        return command;
    }

    /// <summary>
    /// Opens the connection only when it is closed, and closes only what it opened. A connection
    /// the caller already holds open stays open.
    /// </summary>
    protected int Execute(string sql, params object[] values)
    {
        using (OleDbCommand command = CreateCommand(sql, values))
        {
            bool opened = OpenConnection();
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                if (opened)
                    Connection.Close();
            }
        }
    }

    protected object ExecuteScalar(string sql, params object[] values)
    {
        using (OleDbCommand command = CreateCommand(sql, values))
        {
            bool opened = OpenConnection();
            try
            {
                return command.ExecuteScalar();
            }
            finally
            {
                if (opened)
                    Connection.Close();
            }
        }
    }

    /// <summary>
    /// No OpenConnection here: DataAdapter.Fill opens a closed connection and closes it again
    /// afterwards, and leaves an open one as it is.
    /// </summary>
    protected T Fill<T>(T table, string sql, params object[] values) where T : DataTable
    {
        using (OleDbCommand command = CreateCommand(sql, values))
        using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
        {
            // Rows are appended; callers pass a new table each time, so earlier results are never
            // repeated.
            adapter.Fill(table);
        }
        return table;
    }

    private bool OpenConnection()
    {
        // Only Closed triggers an open; any other state, Broken included, is used as it stands.
        if (Connection.State == ConnectionState.Closed)
        {
            Connection.Open();
            return true;
        }
        return false;
    }
}

internal class DbInfoTableAdapter : FloatingTableAdapter
{
    public qlmFloatingDataSet.DbInfoDataTable GetData()
    {
        return Fill(new qlmFloatingDataSet.DbInfoDataTable(), "SELECT * FROM DbInfo");
    }

    public qlmFloatingDataSet.DbInfoDataTable GetUserData1()
    {
        return Fill(new qlmFloatingDataSet.DbInfoDataTable(), "SELECT UserData1 FROM DbInfo");
    }

    /// <summary>
    /// COUNT(*) gives 0 for an empty table; null only when the provider returns no value.
    /// </summary>
    public int? CountRows()
    {
        object count = ExecuteScalar("SELECT COUNT(*) FROM DbInfo");
        return (count == null || count == DBNull.Value) ? (int?)null : Convert.ToInt32(count);
    }

    /// <summary>
    /// UserData1 and LastUpdate are not written; they stay NULL until UpdateUserData1.
    /// </summary>
    public int Insert(int id, string dbVersion, DateTime creationDate, string licenseKey, string computerKey, string computerId, string dbFile, int maxActivations, int currentActivations)
    {
        return Execute("INSERT INTO DbInfo (ID, DbVersion, CreationDate, LicenseKey, ComputerKey, ComputerID, DbFile, MaxActivations, CurrentActivations) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
            id, dbVersion, creationDate, licenseKey, computerKey, computerId, dbFile, maxActivations, currentActivations);
    }

    /// <summary>
    /// No WHERE clause, so every DbInfo row is rewritten; this relies on the table holding a single
    /// row.
    /// </summary>
    public int UpdateDbFile(string dbFile)
    {
        return Execute("UPDATE DbInfo SET DbFile = ?", dbFile);
    }

    public int UpdateLicense(string licenseKey, string computerKey, string computerId, int maxActivations, int currentActivations)
    {
        return Execute("UPDATE DbInfo SET LicenseKey = ?, ComputerKey = ?, ComputerID = ?, MaxActivations = ?, CurrentActivations = ?",
            licenseKey, computerKey, computerId, maxActivations, currentActivations);
    }

    public int UpdateUserData1(string userData1, DateTime lastUpdate)
    {
        return Execute("UPDATE DbInfo SET UserData1 = ?, LastUpdate = ?", userData1, lastUpdate);
    }
}

internal class ActivationLogTableAdapter : FloatingTableAdapter
{
    public qlmFloatingDataSet.ActivationLogDataTable GetData()
    {
        return Fill(new qlmFloatingDataSet.ActivationLogDataTable(), "SELECT * FROM ActivationLog");
    }

    /// <summary>
    /// Gives an empty table when no row has that name.
    /// </summary>
    public qlmFloatingDataSet.ActivationLogDataTable GetDataByNodeName(string nodeName)
    {
        return Fill(new qlmFloatingDataSet.ActivationLogDataTable(), "SELECT * FROM ActivationLog WHERE NodeName = ?", nodeName);
    }

    public int? GetActivationCount()
    {
        object count = ExecuteScalar("SELECT COUNT(*) FROM ActivationLog");
        return (count == null || count == DBNull.Value) ? (int?)null : Convert.ToInt32(count);
    }

    /// <summary>
    /// OfflineDays is left out, so the new row holds NULL there.
    /// </summary>
    public int Insert(string computerName, string nodeName, DateTime activationDate, DateTime lastAccessDate, int activationCount, string userData1, bool offline, DateTime offlineDate)
    {
        return Execute("INSERT INTO ActivationLog (ComputerName, NodeName, ActivationDate, LastAccessDate, ActivationCount, UserData1, Offline, OfflineDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
            computerName, nodeName, activationDate, lastAccessDate, activationCount, userData1, offline, offlineDate);
    }

    /// <summary>
    /// nodeName binds to the last ? mark. The result is the number of rows changed, and 0 means no
    /// row has that name.
    /// </summary>
    public int UpdateOnlineStatus(DateTime lastAccessDate, bool offline, DateTime offlineDate, int offlineDays, string nodeName)
    {
        return Execute("UPDATE ActivationLog SET LastAccessDate = ?, Offline = ?, OfflineDate = ?, OfflineDays = ? WHERE NodeName = ?",
            lastAccessDate, offline, offlineDate, offlineDays, nodeName);
    }

    public int UpdateOfflineMode(bool offline, DateTime offlineDate, int offlineDays, string nodeName)
    {
        return Execute("UPDATE ActivationLog SET Offline = ?, OfflineDate = ?, OfflineDays = ? WHERE NodeName = ?",
            offline, offlineDate, offlineDays, nodeName);
    }

    public int UpdateUserData1(string userData1, string nodeName)
    {
        return Execute("UPDATE ActivationLog SET UserData1 = ? WHERE NodeName = ?", userData1, nodeName);
    }

    /// <summary>
    /// Deletes every row with that name, duplicates included.
    /// </summary>
    public int DeleteByNodeName(string nodeName)
    {
        return Execute("DELETE FROM ActivationLog WHERE NodeName = ?", nodeName);
    }
}
