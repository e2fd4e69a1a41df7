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
        public static string sgk(string text) { return text.ToLower(); }
    }

    private static class SingletonHolder4683
    {
        public static int abry(string text, string value) { return text.IndexOf(value); }
    }

    private static class fbr
    {
        public static string yyx(string text, string pattern, string replacement, RegexOptions options) { return Regex.Replace(text, pattern, replacement, options); }
    }

    private static class LogMessageFormatter
    {
        public static string rnk(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }

    private static class FormatHelper
    {
        public static string rko(string format, object arg0, object arg1, object arg2, object arg3) { return string.Format(format, arg0, arg1, arg2, arg3); }
    }

    private static class caw
    {
        public static StringBuilder sxf(string text) { return new StringBuilder(text); }
    }

    private static class Appender
    {
        public static StringBuilder rpp(StringBuilder builder, string text) { return builder.Append(text); }
    }

    private static class SingletonHolder4933
    {
        public static StringBuilder abtw(StringBuilder builder, string line) { return builder.Append(line); }
    }

    /// <summary>The connection string of a SQL Server connection in the builder's normal form.</summary>
    private static class SingletonHolder4693
    {
        public static string absa(string connectionString) { return new SqlConnectionStringBuilder(connectionString).ConnectionString; }
    }

    /// <summary>Whether two connection strings differ.</summary>
    private static class ValueComparer
    {
        public static bool sri(string first, string second) { return !string.Equals(first, second); }
    }

    private static class deh
    {
        public static string veg(DbConnection connection) { return connection.ConnectionString; }
    }

    private static class ddr
    {
        public static void vda(DbConnection connection, string connectionString) { connection.ConnectionString = connectionString; }
    }

    private static class SingletonHolder3993
    {
        public static ConnectionState abmq(DbConnection connection) { return connection.State; }
    }

    private static class dej
    {
        public static void vek(DbConnection connection) { connection.Open(); }
    }

    private static class SingletonHolder4703
    {
        public static SqlConnection absc(string connectionString) { return new SqlConnection(connectionString); }
    }

    private static class SingletonHolder4713
    {
        public static OleDbConnection abse(string connectionString) { return new OleDbConnection(connectionString); }
    }

    private static class SingletonHolder4723
    {
        public static OdbcConnection absg(string connectionString) { return new OdbcConnection(connectionString); }
    }

    private static class SingletonHolder4733
    {
        public static void absi(SqlConnection connection) { OpenConnection(connection); }
    }

    private static class SingletonHolder4743
    {
        public static SqlCommand absk(SqlConnection connection) { return connection.CreateCommand(); }
    }

    private static class SingletonHolder4753
    {
        public static OleDbCommand absm(OleDbConnection connection) { return connection.CreateCommand(); }
    }

    private static class SingletonHolder4763
    {
        public static OdbcCommand abso(OdbcConnection connection) { return connection.CreateCommand(); }
    }

    private static class SingletonHolder4773
    {
        public static SqlConnection absq(SqlCommand command) { return command.Connection; }
    }

    private static class SingletonHolder3983
    {
        public static OleDbConnection abmo(OleDbCommand command) { return command.Connection; }
    }

    private static class SingletonHolder4803
    {
        public static OdbcConnection absw(OdbcCommand command) { return command.Connection; }
    }

    private static class SingletonHolder4783
    {
        public static SqlDataReader abss(SqlCommand command) { return command.ExecuteReader(); }
    }

    private static class SingletonHolder4793
    {
        public static OleDbDataReader absu(OleDbCommand command) { return command.ExecuteReader(); }
    }

    private static class SingletonHolder4813
    {
        public static OdbcDataReader absy(OdbcCommand command) { return command.ExecuteReader(); }
    }

    private static class SingletonHolder4003
    {
        public static int abms(DbCommand command) { return command.ExecuteNonQuery(); }
    }

    private static class SingletonHolder4013
    {
        public static object abmu(DbCommand command) { return command.ExecuteScalar(); }
    }

    private static class SingletonHolder3763
    {
        public static void abkw(DbCommand command, string text) { command.CommandText = text; }
    }

    private static class SingletonHolder4823
    {
        public static SqlDataAdapter abta() { return new SqlDataAdapter(); }
    }

    private static class SingletonHolder3653
    {
        public static OleDbDataAdapter abka() { return new OleDbDataAdapter(); }
    }

    private static class SingletonHolder4833
    {
        public static OdbcDataAdapter abtc() { return new OdbcDataAdapter(); }
    }

    private static class SingletonHolder4843
    {
        public static SqlDataAdapter abte(string commandText, string connectionString) { return new SqlDataAdapter(commandText, connectionString); }
    }

    private static class SingletonHolder4853
    {
        public static OleDbDataAdapter abtg(string commandText, string connectionString) { return new OleDbDataAdapter(commandText, connectionString); }
    }

    private static class SingletonHolder4863
    {
        public static OdbcDataAdapter abti(string commandText, string connectionString) { return new OdbcDataAdapter(commandText, connectionString); }
    }

    private static class SingletonHolder4873
    {
        public static SqlCommand abtk(SqlDataAdapter adapter) { return adapter.SelectCommand; }
    }

    private static class SingletonHolder4883
    {
        public static SqlConnection abtm(SqlCommand command) { return command.Connection; }
    }

    private static class SingletonHolder4893
    {
        public static SqlCommandBuilder abto(SqlDataAdapter adapter) { return new SqlCommandBuilder(adapter); }
    }

    private static class SingletonHolder4903
    {
        public static OleDbCommandBuilder abtq(OleDbDataAdapter adapter) { return new OleDbCommandBuilder(adapter); }
    }

    private static class SingletonHolder4913
    {
        public static OdbcCommandBuilder abts(OdbcDataAdapter adapter) { return new OdbcCommandBuilder(adapter); }
    }

    private static class SingletonHolder4923
    {
        public static DbCommand abtu(DbConnection connection) { return CreateCommand(connection); }
    }

    private static class SingletonHolder4963
    {
        public static DbDataReader abuc(DbCommand command) { return ExecuteReader(command); }
    }

    private static class SingletonHolder4973
    {
        public static void abue(DbDataReader reader) { reader.Close(); }
    }

    private static class SingletonHolder4953
    {
        public static string abua(ScriptMode scriptMode, string text) { return AdjustScript(scriptMode, text); }
    }

    private static class SingletonHolder4943
    {
        public static bool abty(DbConnection connection, string first, string second, string third, string fourth, string fifth, out string error)
        {
            return TryExecuteBatch(connection, first, second, third, fourth, fifth, out error);
        }
    }

    private static class deo
    {
        public static bool veu(DbConnection connection, string first, string second, string third, string fourth, string fifth, bool force, out string error)
        {
            return TryExecuteWithTransaction(connection, first, second, third, fourth, fifth, force, out error);
        }
    }
}
