using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Helper methods for creating, checking and updating database objects.
/// </summary>
internal partial class DatabaseSchemaHelper
{
    #region TryExecuteReaderWithMessage
    /// <summary>
    /// Builds a command from the given names and executes it.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="schemaName">First name used in the command.</param>
    /// <param name="objectName">Second name used in the command.</param>
    /// <param name="definition">Third value used in the command.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryExecuteReaderWithMessage(DbConnection connection, string schemaName, string objectName, string definition, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            // The format string takes schema, object name and definition as arguments {0}, {1} and
            // {2}, in that order.
            string sql = string.Format(StringTable.Get(12268), schemaName, objectName, definition);
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
            retVal = true;
        }
        catch (Exception e)
        {
            // The object name comes before the schema name in the message, the reverse of the
            // command's argument order.
            errorMessage = string.Format(StringTable.Get(12179), objectName, schemaName, e.Message);
            retVal = false;
        }
        finally
        {
            // Closing the reader frees the connection for the next command. The reader is null
            // when execution threw.
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryRunQueryReportingError
    /// <summary>
    /// Executes the given sql statement.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="sql">Sql statement.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the statement was executed, else false.</returns>
    public static bool TryRunQueryReportingError(DbConnection connection, string sql, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(11979), sql, e.Message);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryRunCommandWithErrorText
    /// <summary>
    /// Builds a command from the table and object name and executes it.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="objectName">Name of the object.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryRunCommandWithErrorText(DbConnection connection, string tableName, string objectName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        string sql = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            // The table name fills {0} and the object name {1}; the command built below swaps
            // these positions.
            sql = string.Format(StringTable.Get(11958), tableName, objectName);
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(11526), objectName, tableName, e.Message);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryExecuteCommandCheckingRows
    /// <summary>
    /// Builds a command from the table and object name and executes it.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="objectName">Name of the object.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryExecuteCommandCheckingRows(DbConnection connection, string tableName, string objectName, ref string errorMessage)
    {
        // The result starts as false and becomes true only after the command has run, so every
        // exit path that skips execution reports failure.
        bool retVal = false;
        errorMessage = string.Empty;
        string sql = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            // Object name first, table name second, the reverse of the command built above.
            sql = string.Format(StringTable.Get(11764), objectName, tableName);
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
            retVal = true;
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(11711), objectName, tableName, e.Message);
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryRunBatchWithOutput
    /// <summary>
    /// Reads the values of a column from the source connection and runs a command for each value on the target connection.
    /// </summary>
    /// <param name="sourceConnection">Connection to read from.</param>
    /// <param name="sourceTable">Table to read from.</param>
    /// <param name="sourceColumn">Column to read.</param>
    /// <param name="targetConnection">Connection to write to. It is closed when done.</param>
    /// <param name="targetTable">Table to write to.</param>
    /// <param name="targetColumn">Column to write.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if all values were processed, else false.</returns>
    public static bool TryRunBatchWithOutput(DbConnection sourceConnection, string sourceTable, string sourceColumn, DbConnection targetConnection, string targetTable, string targetColumn, out string errorMessage)
    {
        bool retVal = false;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        string selectSql = string.Empty;
        string value = string.Empty;
        string updateSql = string.Empty;
        int count = 0;
        try
        {
            DbCommand cmd = sourceConnection.CreateCommand();
            selectSql = string.Format(StringTable.Get(8662), sourceColumn, sourceTable);
            cmd.CommandText = selectSql;
            dr = cmd.ExecuteReader();
            // An empty source result writes nothing and still returns true.
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    value = dr[sourceColumn].ToString();
                    // Single quotes are doubled so that the value can sit inside a quoted SQL
                    // literal; the same escaped text fills both literal positions of the command.
                    string literal = value.Replace("'", "''");
                    updateSql = string.Format(StringTable.Get(8682), targetTable, targetColumn, literal, sourceColumn, literal);
                    // The counter is reset for every row, so the number reported on failure refers
                    // to the current row only.
                    count = 0;

                    DbCommand targetCmd = targetConnection.CreateCommand();
                    try
                    {
                        targetCmd.CommandText = updateSql;
                        targetCmd.ExecuteNonQuery();
                        count++;
                    }
                    catch (Exception e)
                    {
                        errorMessage = string.Format(StringTable.Get(8601), sourceTable, sourceColumn, targetTable, targetColumn, e.Message, count.ToString(), sourceConnection.ConnectionString);
                        // Returning from inside the loop still runs the outer finally block, which
                        // closes the reader and the target connection.
                        return false;
                    }
                    finally
                    {
                        if (targetCmd != null)
                        {
                            targetCmd.Dispose();
                        }
                    }
                }
            }
            retVal = true;
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(8307), sourceTable, sourceColumn, targetTable, targetColumn, e.Message, sourceConnection.ConnectionString);
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
            if (targetConnection != null)
            {
                // The target connection is closed on success and on failure alike, so callers must
                // reopen it before using it again. The source connection is left open.
                targetConnection.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryDropObjectIfPresent
    /// <summary>
    /// Drops the given object. A failure is reported in the error message only.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="objectName">Name of the object to drop.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>Always true.</returns>
    public static bool TryDropObjectIfPresent(DbConnection connection, string objectName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string sql = string.Empty;
            // Access and other databases get different statement text for the same drop.
            bool isAccess = DatabaseProvider.IsAccessDatabase(connection.ConnectionString);
            if (isAccess)
            {
                sql = string.Format(StringTable.Get(16371), objectName);
            }
            else
            {
                sql = string.Format(StringTable.Get(16272), objectName);
            }
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(16286), objectName, e.Message);
            // The result stays true even when the drop fails, so callers can drop an object that
            // may not exist; only errorMessage shows the failure.
            retVal = true;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryCreateObjectWithMessage
    /// <summary>
    /// Creates the given object. A failure is reported in the error message only.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="objectName">Name of the object to create.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>False for Access databases, else true.</returns>
    public static bool TryCreateObjectWithMessage(DbConnection connection, string objectName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string sql = string.Empty;
            bool isAccess = DatabaseProvider.IsAccessDatabase(connection.ConnectionString);
            if (isAccess)
            {
                // Access connections return false before anything runs; the finally block still
                // runs, but the reader is null.
                return false;
            }
            sql = string.Format(StringTable.Get(15478), objectName);
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(14853), objectName, e.Message);
            // A failed create still returns true; callers must check errorMessage to see whether
            // it worked.
            retVal = true;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryCheckObjectDefinition
    /// <summary>
    /// Checks whether the query for the given object returns a row.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="objectName">Name of the object to check.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if a row was found or an exception occurred, else false.</returns>
    public static bool TryCheckObjectDefinition(DbConnection connection, string objectName, ref string errorMessage)
    {
        bool retVal = false;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string sql = string.Empty;
            bool isAccess = DatabaseProvider.IsAccessDatabase(connection.ConnectionString);
            if (isAccess)
            {
                // Access connections return false before any query runs, so false here cannot be
                // told apart from "no row".
                return false;
            }
            sql = string.Format(StringTable.Get(14653), objectName);
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                retVal = true;
                break;
            }
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(13829), objectName, e.Message);
            // An exception counts as "found", so a failing query is not taken as a missing object;
            // errorMessage tells the two cases apart.
            retVal = true;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryCreateSchemaObject
    /// <summary>
    /// Creates an object, with the schema name if one is given and the database is not Access.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="schemaName">Name of the schema, may be empty.</param>
    /// <param name="objectName">Name of the object.</param>
    /// <param name="definition">Definition of the object.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the object was created, else false.</returns>
    public static bool TryCreateSchemaObject(DbConnection connection, string schemaName, string objectName, string definition, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string sql = string.Empty;
            bool isAccess = DatabaseProvider.IsAccessDatabase(connection.ConnectionString);
            // Access ignores the schema name, and an empty schema name falls back to the same
            // unqualified form.
            if (isAccess)
            {
                sql = string.Format(StringTable.Get(50940), objectName, definition);
            }
            else if (string.IsNullOrEmpty(schemaName))
            {
                sql = string.Format(StringTable.Get(50940), objectName, definition);
            }
            else
            {
                sql = string.Format(StringTable.Get(50851), schemaName, objectName, definition);
            }
            cmd.CommandText = sql;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(50561), objectName, definition, e.Message);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryRunScriptAndCapture
    /// <summary>
    /// Executes the given script and then runs the follow-up command for the object.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="objectName">Name of the object.</param>
    /// <param name="script">Script to execute.</param>
    /// <param name="argument">Value passed to the follow-up command.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>False for Access databases or on error, else true.</returns>
    public static bool TryRunScriptAndCapture(DbConnection connection, string tableName, string objectName, string script, string argument, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string sql = string.Empty;
            bool isAccess = DatabaseProvider.IsAccessDatabase(connection.ConnectionString);
            if (isAccess)
            {
                // Access connections are rejected before the script runs.
                return false;
            }
            cmd.CommandText = script;
            dr = cmd.ExecuteReader();
            dr.Close();
            // The follow-up command reuses errorMessage and its result is not checked, so a
            // follow-up failure shows only in errorMessage while this method still returns true.
            // Its arguments are passed in the order (objectName, argument) as table and object
            // name.
            TryRunCommandWithErrorText(connection, objectName, argument, ref errorMessage);
        }
        catch (Exception e)
        {
            errorMessage = string.Format(StringTable.Get(50356), objectName, e.Message);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryOpenOleDbConnection
    /// <summary>
    /// Executes a command for the table and column on an OLE DB data source.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columnName">Name of the column.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryOpenOleDbConnection(DbConnection connection, string tableName, string columnName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            // Off Windows, OLE DB is not used: false is returned with an empty errorMessage and
            // nothing runs.
            if (!OperatingSystem.IsWindows())
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(connection.ConnectionString);
            // The names are joined into the command as raw text, with nothing escaped.
            cmd.CommandText = StringTable.Get(56763) + tableName + StringTable.Get(56397) + columnName + StringTable.Get(56403);
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = StringTable.Get(56119) + tableName + StringTable.Get(56280) + columnName + StringTable.Get(54428) + e.Message + StringTable.Get(54227);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryCheckOleDbSupport
    /// <summary>
    /// Executes a command for the table on an OLE DB data source.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>False if not supported or on an unexpected error, else true.</returns>
    public static bool TryCheckOleDbSupport(DbConnection connection, string tableName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            // Off Windows this returns false with an empty errorMessage, the same result as an
            // unexpected failure.
            if (!OperatingSystem.IsWindows())
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(connection.ConnectionString);
            cmd.CommandText = StringTable.Get(54004) + tableName;
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            int errorCode = e.HResult;
            // Only these two HResult values are treated as an expected outcome: a message is
            // returned but the result stays true. Any other exception returns false.
            if (errorCode == -2147217900 || errorCode == -2146232060)
            {
                errorMessage = StringTable.Get(53907) + tableName + StringTable.Get(60311);
            }
            else
            {
                errorMessage = StringTable.Get(60344) + tableName + StringTable.Get(59961) + e.Message + StringTable.Get(60103);
                retVal = false;
            }
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryLoadOleDbSchema
    /// <summary>
    /// Executes a command for the table using a value of the OLE DB connection string.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryLoadOleDbSchema(DbConnection connection, string tableName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            // Off Windows this returns false with an empty errorMessage.
            if (!OperatingSystem.IsWindows())
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(connection.ConnectionString);
            // If the connection string lacks this key, the indexer throws, and the exception is
            // reported through errorMessage.
            string source = builder[StringTable.Get(59477)].ToString();
            cmd.CommandText = StringTable.Get(59488) + tableName + StringTable.Get(59427) + source + StringTable.Get(59430);
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = StringTable.Get(59435) + tableName + StringTable.Get(59589) + e.Message + StringTable.Get(59525);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region TryRunOleDbCommand
    /// <summary>
    /// Executes a command for the column and table on an OLE DB data source.
    /// </summary>
    /// <param name="connection">Open connection.</param>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columnName">Name of the column.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>True if the command was executed, else false.</returns>
    public static bool TryRunOleDbCommand(DbConnection connection, string tableName, string columnName, ref string errorMessage)
    {
        bool retVal = true;
        errorMessage = string.Empty;
        DbDataReader dr = null;
        try
        {
            // Off Windows this returns false with an empty errorMessage.
            if (!OperatingSystem.IsWindows())
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(connection.ConnectionString);
            // Column and table are joined as raw text into the command.
            cmd.CommandText = StringTable.Get(59212) + columnName + StringTable.Get(59236) + tableName + StringTable.Get(59243);
            dr = cmd.ExecuteReader();
        }
        catch (Exception e)
        {
            errorMessage = StringTable.Get(59244) + columnName + StringTable.Get(59142) + e.Message + StringTable.Get(59172);
            retVal = false;
        }
        finally
        {
            if (dr != null)
            {
                dr.Close();
            }
        }
        return retVal;
    }
    #endregion

    #region ExportSchemaXml
    /// <summary>
    /// Writes the given table as xml with all columns as attributes.
    /// </summary>
    /// <param name="table">Table to export.</param>
    /// <param name="dataSetName">Name of the data set.</param>
    /// <param name="tableName">Name of the table in the xml.</param>
    /// <returns>The xml, or an empty string if no table or data set name is given.</returns>
    public static string ExportSchemaXml(DataTable table, string dataSetName, string tableName)
    {
        string xml = string.Empty;
        // A null table or a missing data set name gives an empty string rather than an exception.
        // tableName is not checked.
        if (table == null || string.IsNullOrEmpty(dataSetName))
        {
            xml = string.Empty;
        }
        else
        {
            DataSet dataSet = new DataSet(dataSetName);
            StringBuilder builder = new StringBuilder();
            StringWriter writer = new StringWriter(builder);
            // Merge copies the rows into a new set together with the schema and keys, so the
            // caller's table is never renamed or remapped by the steps below.
            dataSet.Merge(table, true, MissingSchemaAction.AddWithKey);
            // The new data set holds only the merged table, so index 0 is that table.
            dataSet.Tables[0].TableName = tableName;
            foreach (DataColumn column in dataSet.Tables[0].Columns)
            {
                // Every column is written as an XML attribute, so each row becomes one element
                // with its values as attributes.
                column.ColumnMapping = MappingType.Attribute;
            }
            // Only the data is written; no inline schema goes into the string.
            dataSet.WriteXml(writer, XmlWriteMode.IgnoreSchema);
            xml = builder.ToString();
        }
        return xml;
    }
    #endregion

    #region SplitSqlStatements
    /// <summary>
    /// Returns the sql up to and including the first semicolon outside of quotes.
    /// </summary>
    /// <param name="sql">Sql text.</param>
    /// <returns>The first statement, or the whole text if there is no such semicolon.</returns>
    public static string SplitSqlStatements(string sql)
    {
        // quoteState flips between 0 and 1 on every single quote, so a doubled quote ('') inside a
        // literal flips twice and leaves the scan inside the literal.
        int quoteState = 0;
        int length = 0;
        try
        {
            for (int index = 0; index < sql.Length; index++)
            {
                char current = sql[index];
                length++;
                if (current == '\'')
                {
                    if (quoteState == 0)
                    {
                        quoteState++;
                    }
                    else
                    {
                        quoteState--;
                    }
                }
                if (current == ';' && quoteState == 0)
                {
                    // The returned text includes the semicolon: "SELECT 1; SELECT 2" gives "SELECT
                    // 1;", which is 9 characters.
                    return sql.Substring(0, length);
                }
            }
        }
        catch
        {
        }
        // Text without a semicolon outside quotes, including text whose quotes are never closed,
        // is returned whole.
        return sql;
    }
    #endregion

    #region ExtractReservedWords
    /// <summary>
    /// Optionally converts the sql and rewrites date values in it to the expected format.
    /// </summary>
    /// <param name="sql">Sql text.</param>
    /// <param name="upperCase">Convert the text before processing.</param>
    /// <param name="convertDates">Rewrite date values.</param>
    /// <param name="errorMessage">Returns error message if any exception occurs.</param>
    /// <returns>The processed sql.</returns>
    public static string ExtractReservedWords(string sql, bool upperCase, bool convertDates, out string errorMessage)
    {
        string result;
        errorMessage = string.Empty;
        // Null or empty input is returned as given, and errorMessage stays empty.
        if (string.IsNullOrEmpty(sql))
        {
            result = sql;
        }
        else
        {
            // Invariant upper-casing gives the same result on every machine culture.
            string text = upperCase ? sql.ToUpperInvariant() : sql;
            if (convertDates)
            {
                try
                {
                    string[] separators = new string[]
                    {
                        StringTable.Get(58963), StringTable.Get(59077), StringTable.Get(59078), StringTable.Get(59099),
                        StringTable.Get(59027), StringTable.Get(59056), StringTable.Get(57543), StringTable.Get(57582),
                        StringTable.Get(64467), StringTable.Get(64471), StringTable.Get(64475), StringTable.Get(64436),
                        StringTable.Get(64238), StringTable.Get(63841), StringTable.Get(63851), StringTable.Get(63852),
                        StringTable.Get(63856), StringTable.Get(63758)
                    };
                    // Empty pieces between adjacent separators are dropped, so repeated separators
                    // never produce empty tokens.
                    string[] tokens = text.Trim().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string token in tokens)
                    {
                        // ToUpper uses the current culture, unlike the invariant upper-casing
                        // above, so the prefix match can depend on the machine's culture.
                        string word = token.ToUpper();
                        if (word.StartsWith(StringTable.Get(63769)))
                        {
                            string dateText = word.Replace(StringTable.Get(63769), "");
                            // Only tokens whose remainder starts with a digit count as date
                            // values; a token that is just the prefix leaves an empty remainder
                            // and is skipped.
                            if (!string.IsNullOrEmpty(dateText) && char.IsDigit(dateText[0]))
                            {
                                string converted = string.Empty;
                                if (TryParseDateTimeValue(dateText, ref converted))
                                {
                                    // Every occurrence of the date text anywhere in the statement
                                    // is replaced, not just the token that was found, so identical
                                    // text elsewhere is rewritten as well.
                                    text = text.Replace(dateText, converted);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Replacements made before the exception are kept, so the returned text may be
                    // partly converted while errorMessage is set.
                    errorMessage = string.Format(StringTable.Get(63771), sql, e.Message);
                }
            }
            result = text;
        }
        return result;
    }
    #endregion

    #region TryParseDateTimeValue
    /// <summary>
    /// Checks whether a date value needs its separators replaced to match the expected format.
    /// </summary>
    /// <param name="value">Date value.</param>
    /// <param name="convertedValue">Returns the value with replaced separators.</param>
    /// <returns>True if the converted value matches the format, false if the value already matches or no conversion helps.</returns>
    public static bool TryParseDateTimeValue(string value, ref string convertedValue)
    {
        bool retVal = false;
        string format = StringTable.Get(63592);
        try
        {
            DateTime.ParseExact(value, format, CultureInfo.InvariantCulture);
            // A value that already parses in the expected format needs no rewrite, so false here
            // means "leave it alone", not "invalid"; convertedValue stays unchanged.
            return false;
        }
        catch
        {
        }

        // The first attempt swaps only the time separators, so "2024-01-05 10.30.00" becomes
        // "2024-01-05 10:30:00" before it is tried again.
        convertedValue = value.Replace('.', ':');
        try
        {
            DateTime.ParseExact(convertedValue, format, CultureInfo.InvariantCulture);
            return true;
        }
        catch
        {
        }

        // The second attempt builds on the first and also swaps the date separators, so the
        // example above becomes "2024/01/05 10:30:00"; if that still fails, convertedValue keeps
        // this rewritten text while the method returns false.
        convertedValue = convertedValue.Replace('-', '/');
        try
        {
            DateTime.ParseExact(convertedValue, format, CultureInfo.InvariantCulture);
            retVal = true;
        }
        catch
        {
            retVal = false;
        }
        return retVal;
    }
    #endregion

    #region IsOleDbProviderAvailable
    /// <summary>
    /// Checks whether the OLE DB provider can be used on this platform.
    /// </summary>
    /// <returns>True on Windows, else false.</returns>
    public static bool IsOleDbProviderAvailable()
    {
        // OLE DB through System.Data.OleDb is supported only on Windows.
        return OperatingSystem.IsWindows();
    }
    #endregion
}
