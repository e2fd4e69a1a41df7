using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// The calls ProviderGateway makes by the names below: plain ADO.NET calls for the three providers,
/// string helpers, and the gateway's own methods. They are nested, so the gateway finds them before
/// any class of the same name elsewhere in the program.
/// </summary>
internal partial class ProviderGateway
{
    private static class PathNormalizer
    {
        /// <summary>
        /// ToLower uses the current culture, so the result can differ between machines set to
        /// different cultures. It throws on null.
        /// </summary>
        public static string ToLower(string text) { return text.ToLower(); }
    }

    private static class SubstringIndexFinder
    {
        /// <summary>
        /// IndexOf(string) compares by the current culture. It returns -1 when value is absent and
        /// 0 when value is empty.
        /// </summary>
        public static int IndexOf(string text, string value) { return text.IndexOf(value); }
    }

    private static class ScriptRegexReplacer
    {
        /// <summary>
        /// The pattern is a regular expression, and $ in the replacement starts a substitution. No
        /// timeout is set.
        /// </summary>
        public static string Replace(string text, string pattern, string replacement, RegexOptions options) { return Regex.Replace(text, pattern, replacement, options); }
    }

    private static class LogMessageFormatter
    {
        /// <summary>
        /// string.Format throws FormatException when a placeholder index is above 2.
        /// </summary>
        public static string Format(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }

    private static class FormatHelper
    {
        /// <summary>
        /// string.Format throws FormatException when a placeholder index is above 3.
        /// </summary>
        public static string Format(string format, object arg0, object arg1, object arg2, object arg3) { return string.Format(format, arg0, arg1, arg2, arg3); }
    }

    private static class ScriptBuilderFactory
    {
        public static StringBuilder Create(string text) { return new StringBuilder(text); }
    }

    private static class Appender
    {
        public static StringBuilder Append(StringBuilder builder, string text) { return builder.Append(text); }
    }

    private static class ScriptLineAppender
    {
        public static StringBuilder Append(StringBuilder builder, string line) { return builder.Append(line); }
    }

    /// <summary>The connection string of a SQL Server connection in the builder's normal form.</summary>
    private static class SqlConnectionStringNormalizer
    {
        /// <summary>
        /// SqlConnectionStringBuilder throws when the string is malformed or has a keyword it does
        /// not know. Two equivalent strings with keywords in a different order or case come out in
        /// the same form, so compare only normalized strings.
        /// </summary>
        public static string Normalize(string connectionString) { return new SqlConnectionStringBuilder(connectionString).ConnectionString; }
    }

    /// <summary>Whether two connection strings differ.</summary>
    private static class ValueComparer
    {
        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so strings that differ only in keyword case
        /// count as different. Two nulls are equal, and null and empty count as different.
        /// </summary>
        public static bool AreDifferent(string first, string second) { return !string.Equals(first, second); }
    }

    private static class ConnectionStringReader
    {
        public static string GetConnectionString(DbConnection connection) { return connection.ConnectionString; }
    }

    private static class ConnectionStringWriter
    {
        public static void SetConnectionString(DbConnection connection, string connectionString) { connection.ConnectionString = connectionString; }
    }

    private static class ConnectionStateReader
    {
        public static ConnectionState GetState(DbConnection connection) { return connection.State; }
    }

    private static class DbConnectionOpener
    {
        public static void Open(DbConnection connection) { connection.Open(); }
    }

    private static class SqlConnectionFactory
    {
        public static SqlConnection Create(string connectionString) { return new SqlConnection(connectionString); }
    }

    private static class OleDbConnectionFactory
    {
        public static OleDbConnection Create(string connectionString) { return new OleDbConnection(connectionString); }
    }

    private static class OdbcConnectionFactory
    {
        public static OdbcConnection Create(string connectionString) { return new OdbcConnection(connectionString); }
    }

    private static class SqlConnectionOpener
    {
        /// <summary>
        /// This goes through the gateway's own OpenConnection rather than connection.Open, unlike
        /// DbConnectionOpener, so the two openers need not behave alike.
        /// </summary>
        public static void Open(SqlConnection connection) { OpenConnection(connection); }
    }

    private static class SqlCommandFactory
    {
        public static SqlCommand CreateCommand(SqlConnection connection) { return connection.CreateCommand(); }
    }

    private static class OleDbCommandFactory
    {
        public static OleDbCommand CreateCommand(OleDbConnection connection) { return connection.CreateCommand(); }
    }

    private static class OdbcCommandFactory
    {
        public static OdbcCommand CreateCommand(OdbcConnection connection) { return connection.CreateCommand(); }
    }

    private static class SqlCommandConnectionReader
    {
        public static SqlConnection GetConnection(SqlCommand command) { return command.Connection; }
    }

    private static class OleDbCommandConnectionReader
    {
        public static OleDbConnection GetConnection(OleDbCommand command) { return command.Connection; }
    }

    private static class OdbcCommandConnectionReader
    {
        public static OdbcConnection GetConnection(OdbcCommand command) { return command.Connection; }
    }

    private static class SqlQueryExecutor
    {
        public static SqlDataReader ExecuteReader(SqlCommand command) { return command.ExecuteReader(); }
    }

    private static class OleDbQueryExecutor
    {
        public static OleDbDataReader ExecuteReader(OleDbCommand command) { return command.ExecuteReader(); }
    }

    private static class OdbcQueryExecutor
    {
        public static OdbcDataReader ExecuteReader(OdbcCommand command) { return command.ExecuteReader(); }
    }

    private static class NonQueryExecutor
    {
        /// <summary>
        /// The result is the number of rows affected, or -1 for statements that change no rows.
        /// </summary>
        public static int ExecuteNonQuery(DbCommand command) { return command.ExecuteNonQuery(); }
    }

    private static class ScalarQueryExecutor
    {
        /// <summary>
        /// The result is null when no row comes back, and DBNull.Value when the first column of the
        /// first row is null.
        /// </summary>
        public static object ExecuteScalar(DbCommand command) { return command.ExecuteScalar(); }
    }

    private static class CommandTextWriter
    {
        public static void SetCommandText(DbCommand command, string text) { command.CommandText = text; }
    }

    private static class SqlDataAdapterFactory
    {
        /// <summary>
        /// SelectCommand stays null until it is set, and a command builder needs it set.
        /// </summary>
        public static SqlDataAdapter Create() { return new SqlDataAdapter(); }
    }

    private static class OleDbDataAdapterFactory
    {
        public static OleDbDataAdapter Create() { return new OleDbDataAdapter(); }
    }

    private static class OdbcDataAdapterFactory
    {
        public static OdbcDataAdapter Create() { return new OdbcDataAdapter(); }
    }

    private static class SqlQueryAdapterFactory
    {
        /// <summary>
        /// The adapter builds its own connection from the connection string. When it fills, it
        /// opens that connection and afterwards closes it if it was closed before.
        /// </summary>
        public static SqlDataAdapter Create(string commandText, string connectionString) { return new SqlDataAdapter(commandText, connectionString); }
    }

    private static class OleDbQueryAdapterFactory
    {
        public static OleDbDataAdapter Create(string commandText, string connectionString) { return new OleDbDataAdapter(commandText, connectionString); }
    }

    private static class OdbcQueryAdapterFactory
    {
        public static OdbcDataAdapter Create(string commandText, string connectionString) { return new OdbcDataAdapter(commandText, connectionString); }
    }

    private static class SqlSelectCommandReader
    {
        public static SqlCommand GetSelectCommand(SqlDataAdapter adapter) { return adapter.SelectCommand; }
    }

    private static class SelectCommandConnectionReader
    {
        public static SqlConnection GetConnection(SqlCommand command) { return command.Connection; }
    }

    private static class SqlCommandBuilderFactory
    {
        /// <summary>
        /// The builder derives insert, update and delete commands from the adapter's SelectCommand.
        /// This needs a key or unique column in the selected table.
        /// </summary>
        public static SqlCommandBuilder Create(SqlDataAdapter adapter) { return new SqlCommandBuilder(adapter); }
    }

    private static class OleDbCommandBuilderFactory
    {
        public static OleDbCommandBuilder Create(OleDbDataAdapter adapter) { return new OleDbCommandBuilder(adapter); }
    }

    private static class OdbcCommandBuilderFactory
    {
        public static OdbcCommandBuilder Create(OdbcDataAdapter adapter) { return new OdbcCommandBuilder(adapter); }
    }

    private static class GatewayCommandFactory
    {
        /// <summary>
        /// This calls the gateway's own CreateCommand, not the provider's CreateCommand on the
        /// connection.
        /// </summary>
        public static DbCommand Create(DbConnection connection) { return CreateCommand(connection); }
    }

    private static class GatewayReaderExecutor
    {
        /// <summary>
        /// This calls the gateway's own ExecuteReader, not DbCommand.ExecuteReader.
        /// </summary>
        public static DbDataReader Execute(DbCommand command) { return ExecuteReader(command); }
    }

    private static class DataReaderCloser
    {
        /// <summary>
        /// A connection with an open reader cannot run another command unless multiple active
        /// result sets are enabled.
        /// </summary>
        public static void Close(DbDataReader reader) { reader.Close(); }
    }

    private static class ScriptAdjuster
    {
        public static string Adjust(ScriptMode scriptMode, string text) { return AdjustScript(scriptMode, text); }
    }

    private static class BatchScriptExecutor
    {
        public static bool TryExecute(DbConnection connection, string first, string second, string third, string fourth, string fifth, out string error)
        {
            // The five script strings are passed on in the same order.
            return TryExecuteBatch(connection, first, second, third, fourth, fifth, out error);
        }
    }

    private static class TransactionalBatchExecutor
    {
        public static bool TryExecute(DbConnection connection, string first, string second, string third, string fourth, string fifth, bool force, out string error)
        {
            // force is passed through unchanged; its effect is decided in
            // TryExecuteWithTransaction.
            return TryExecuteWithTransaction(connection, first, second, third, fourth, fifth, force, out error);
        }
    }
}
