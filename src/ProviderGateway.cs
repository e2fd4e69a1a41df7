internal partial class ProviderGateway
{
    /// <summary>
    /// The three data-access providers. The static provider field holds one of them, and every
    /// Create and Execute method below switches on it to pick the concrete ADO.NET types.
    /// </summary>
    public enum ProviderKind
    {
        OleDb,

        SqlClient,

        Odbc
    }

    /// <summary>
    /// Chooses how TryExecuteWithTransaction builds its SQL. Plain adjusts the third part and may
    /// fold the fourth part into a single command. Batched sends the fourth part as a separate
    /// follow-up command.
    /// </summary>
    public enum ScriptMode
    {
        Plain,

        Batched
    }

    /// <summary>
    /// Sets the shared provider directly. Set it before creating connections or commands: objects
    /// built under an earlier provider fail the `as` casts in later calls and arrive as null.
    /// </summary>
    public static void SetProvider( ProviderKind kind )
    {
        provider = kind;
    }

    /// <summary>
    /// Lower-cases the name, then tests two marker substrings in order, and the first hit wins. A
    /// name containing both markers therefore selects SqlClient, and a name containing neither
    /// falls back to OleDb.
    /// </summary>
    public static void SetProviderFromName( string name )
    {
        name = PathNormalizer.ToLower( name );

        if( SubstringIndexFinder.IndexOf( name, StringTable.ouz(6903) ) != -1 )
        {
            provider = ProviderKind.SqlClient;
        }
        else if( SubstringIndexFinder.IndexOf( name, StringTable.ouz(6822) ) != -1 )
        {
            provider = ProviderKind.Odbc;
        }
        else
        {
            provider = ProviderKind.OleDb;
        }
    }

    /// <summary>
    /// Same ordered lookup as SetProviderFromName. Only the second marker selects Batched, and a
    /// name containing both markers gets Plain because the first check wins. A name matching
    /// neither also gives Plain, so calling this always overrides the Batched field default.
    /// </summary>
    public static void SetModeFromName( string name )
    {
        name = PathNormalizer.ToLower( name );

        if( SubstringIndexFinder.IndexOf( name, StringTable.ouz(6214) ) != -1 )
        {
            mode = ScriptMode.Plain;
        }
        else if( SubstringIndexFinder.IndexOf( name, StringTable.ouz(6355) ) != -1 )
        {
            mode = ScriptMode.Batched;
        }
        else
        {
            mode = ScriptMode.Plain;
        }
    }

    /// <summary>
    /// Read-only view of the mode last set by SetModeFromName, or Batched if it was never called.
    /// </summary>
    public static ScriptMode ActiveMode
    {
        get { return mode; }
    }

    /// <summary>
    /// Removes every match of the table pattern from the text, regardless of letter case, by
    /// running a regex replace with an empty replacement.
    /// </summary>
    public static string ReplaceIgnoreCase( string text )
    {
        return ScriptRegexReplacer.Replace( text, StringTable.ouz(11727), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase );
    }

    /// <summary>
    /// Acts only on a non-null connection that is closed, since ADO.NET only allows a connection
    /// string to be changed while the connection is closed. It normalizes the string and writes it
    /// back only when the normalized form differs from the current one. The method never opens the
    /// connection itself.
    /// </summary>
    public static void OpenConnection( System.Data.SqlClient.SqlConnection connection )
    {
        if( ( connection != null ) && ( ConnectionStateReader.GetState( connection ) == System.Data.ConnectionState.Closed ) )
        {
            string connectionString = SqlConnectionStringNormalizer.Normalize( ConnectionStringReader.GetConnectionString( connection ) );

            if( ValueComparer.AreDifferent( connectionString, ConnectionStringReader.GetConnectionString( connection ) ) )
            {
                ConnectionStringWriter.SetConnectionString( connection, connectionString );
            }
        }
    }

    /// <summary>
    /// Builds a connection of the current provider's type. Only SqlClient strings are normalized
    /// first, which matches OpenConnection and the string overload of CreateDataAdapter. OleDb
    /// returns null when PlatformChecker reports no support, so callers must handle a null
    /// connection. Any unlisted provider value is treated as Odbc.
    /// </summary>
    public static System.Data.Common.DbConnection CreateConnection( string connectionString )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                connectionString = SqlConnectionStringNormalizer.Normalize( connectionString );
                return SqlConnectionFactory.Create( connectionString );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                return OleDbConnectionFactory.Create( connectionString );

            case ProviderKind.Odbc:
            default:
                return OdbcConnectionFactory.Create( connectionString );
        }
    }

    /// <summary>
    /// The connection must match the current provider, because `as` turns a mismatched type into
    /// null. For SqlClient the connection goes through SqlConnectionOpener before the command is
    /// created. OleDb returns null when the platform is unsupported.
    /// </summary>
    public static System.Data.Common.DbCommand CreateCommand( System.Data.Common.DbConnection connection )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlConnection sqlConnection = connection as System.Data.SqlClient.SqlConnection;
                SqlConnectionOpener.Open( sqlConnection );
                return SqlCommandFactory.CreateCommand( sqlConnection );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                return OleDbCommandFactory.CreateCommand( connection as System.Data.OleDb.OleDbConnection );

            case ProviderKind.Odbc:
            default:
                return OdbcCommandFactory.CreateCommand( connection as System.Data.Odbc.OdbcConnection );
        }
    }

    /// <summary>
    /// Makes sure the command's connection is open before reading, because an ADO.NET reader cannot
    /// run on a closed connection. For SqlClient, SqlConnectionOpener runs first; the state is then
    /// read again, and the generic opener is used if the connection is still closed. OleDb and Odbc
    /// rely on that state check alone.
    /// </summary>
    public static System.Data.Common.DbDataReader ExecuteReader( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SqlConnectionOpener.Open( SqlCommandConnectionReader.GetConnection( sqlCommand ) );
                if( ConnectionStateReader.GetState( SqlCommandConnectionReader.GetConnection( sqlCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    DbConnectionOpener.Open( SqlCommandConnectionReader.GetConnection( sqlCommand ) );
                }
                return SqlQueryExecutor.ExecuteReader( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                if( ConnectionStateReader.GetState( OleDbCommandConnectionReader.GetConnection( oleDbCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    DbConnectionOpener.Open( OleDbCommandConnectionReader.GetConnection( oleDbCommand ) );
                }

                return OleDbQueryExecutor.ExecuteReader( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                if( ConnectionStateReader.GetState( OdbcCommandConnectionReader.GetConnection( odbcCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    DbConnectionOpener.Open( OdbcCommandConnectionReader.GetConnection( odbcCommand ) );
                }

                return OdbcQueryExecutor.ExecuteReader( odbcCommand );
        }
    }

    /// <summary>
    /// Unlike ExecuteReader, the OleDb and Odbc branches do not open the connection here, so the
    /// caller must open it first. For unsupported OleDb the method returns -1. A caller cannot tell
    /// this apart from the -1 that ADO.NET returns for statements that report no row count.
    /// </summary>
    public static int ExecuteNonQuery( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SqlConnectionOpener.Open( SqlCommandConnectionReader.GetConnection( sqlCommand ) );

                return NonQueryExecutor.ExecuteNonQuery( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return -1;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                return NonQueryExecutor.ExecuteNonQuery( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                return NonQueryExecutor.ExecuteNonQuery( odbcCommand );
        }
    }

    /// <summary>
    /// Returns null for unsupported OleDb. ADO.NET also returns null when a query yields no rows,
    /// so a null result alone does not show which of the two happened. Only SqlClient passes the
    /// connection through SqlConnectionOpener here.
    /// </summary>
    public static object ExecuteScalar( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SqlConnectionOpener.Open( SqlCommandConnectionReader.GetConnection( sqlCommand ) );

                return ScalarQueryExecutor.ExecuteScalar( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                return ScalarQueryExecutor.ExecuteScalar( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                return ScalarQueryExecutor.ExecuteScalar( odbcCommand );
        }
    }

    /// <summary>
    /// Creates an adapter with no command or connection attached, so the caller must configure it
    /// before filling. OleDb returns null when the platform is unsupported.
    /// </summary>
    public static System.Data.Common.DbDataAdapter CreateDataAdapter()
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                return SqlDataAdapterFactory.Create();

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                return OleDbDataAdapterFactory.Create();

            case ProviderKind.Odbc:
            default:
                return OdbcDataAdapterFactory.Create();
        }
    }

    /// <summary>
    /// Creates an adapter bound to the query text and connection string. As in CreateConnection,
    /// only the SqlClient branch normalizes the connection string first.
    /// </summary>
    public static System.Data.Common.DbDataAdapter CreateDataAdapter( string commandText, string connectionString )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                connectionString = SqlConnectionStringNormalizer.Normalize( connectionString );
                return SqlQueryAdapterFactory.Create( commandText, connectionString );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                return OleDbQueryAdapterFactory.Create( commandText, connectionString );

            case ProviderKind.Odbc:
            default:
                return OdbcQueryAdapterFactory.Create( commandText, connectionString );
        }
    }

    /// <summary>
    /// A command builder derives its insert, update and delete commands from the adapter's select
    /// command. For SqlClient, SqlConnectionOpener runs on that command's connection only when both
    /// the select command and its connection exist. The OleDb and Odbc branches use direct casts,
    /// so an adapter of the wrong type throws InvalidCastException instead of becoming null.
    /// </summary>
    public static System.Data.Common.DbCommandBuilder CreateCommandBuilder( System.Data.Common.DbDataAdapter adapter )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlDataAdapter sqlAdapter = adapter as System.Data.SqlClient.SqlDataAdapter;
                System.Data.SqlClient.SqlCommand selectCommand = SqlSelectCommandReader.GetSelectCommand( sqlAdapter );
                System.Data.SqlClient.SqlConnection selectConnection = ( selectCommand == null ? null : SelectCommandConnectionReader.GetConnection( selectCommand ) );
                if( selectConnection != null )
                {
                    SqlConnectionOpener.Open( SqlCommandConnectionReader.GetConnection( SqlSelectCommandReader.GetSelectCommand( sqlAdapter ) ) );
                }

                return SqlCommandBuilderFactory.Create( sqlAdapter );

            case ProviderKind.OleDb:
                if( !PlatformChecker.IsSupported() )
                {
                    return null;
                }

                return OleDbCommandBuilderFactory.Create( (System.Data.OleDb.OleDbDataAdapter)adapter );

            case ProviderKind.Odbc:
            default:
                return OdbcCommandBuilderFactory.Create( (System.Data.Odbc.OdbcDataAdapter)adapter );
        }
    }

    /// <summary>
    /// Lower-cases the whole text in both modes. In Plain mode it then tries up to six marker
    /// substitutions in a fixed order and applies only the first marker found. Text containing
    /// several markers is changed for the earliest one in this list only, and Batched text comes
    /// back lowercased but otherwise unchanged.
    /// </summary>
    private static string AdjustScript( ScriptMode scriptMode, string text )
    {
        text = PathNormalizer.ToLower( text );

        if( scriptMode == ScriptMode.Plain )
        {
            if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(11418) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(11418), StringTable.ouz(11437) );
            }
            else if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(11213) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(11213), StringTable.ouz(11216) );
            }
            else if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(11230) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(11230), StringTable.ouz(11239) );
            }
            else if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(10863) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(10863), StringTable.ouz(10075) );
            }
            else if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(11239) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(11239), StringTable.ouz(11239) );
            }
            else if( SubstringIndexFinder.IndexOf( text, StringTable.ouz(15988) ) != -1 )
            {
                return StringReplacer.Replace( text, StringTable.ouz(15988), StringTable.ouz(15914) );
            }
        }

        return text;
    }

    /// <summary>
    /// Builds one command text and runs it as a single non-query. The text is a formatted header,
    /// the lines joined by a separator, then a closing piece. Only execution errors are caught and
    /// returned through error with false; a failure while building, such as a null lines array,
    /// propagates.
    /// </summary>
    public static bool TryExecuteScript( System.Data.Common.DbConnection connection, string header, string[] lines, out string error )
    {
        bool result = false;
        int count = 0;

        error = string.Empty;

        if( provider == ProviderKind.SqlClient )
        {
            SqlConnectionOpener.Open( connection as System.Data.SqlClient.SqlConnection );
        }

        System.Data.Common.DbCommand command = GatewayCommandFactory.Create( connection );

        System.Text.StringBuilder builder = ScriptBuilderFactory.Create( MessageFormatter.Format( StringTable.ouz(16044), header ) );

        // count equals the number of lines already appended, so the separator goes before every
        // line except the first. For lines {a, b, c} the builder holds header, a, sep, b, sep, c,
        // and then the closing piece. An empty array yields just the header and the closing piece.
        for( int i = 0; i < lines.Length; i++ )
        {
            if( count > 0 )
            {
                Appender.Append( builder, StringTable.ouz(15734) );
            }

            ScriptLineAppender.Append( builder, lines[i] );

            count++;
        }

        Appender.Append( builder, StringTable.ouz(15736) );

        // The command text is set only once, after the whole script has been assembled, so the
        // database receives the entire script as one batch.
        CommandTextWriter.SetCommandText( command, StringConverter.ConvertToString( builder ) );

        try
        {
            NonQueryExecutor.ExecuteNonQuery( command );

            result = true;
        }
        catch( System.Exception exception )
        {
            error = ExceptionMessageFormatter.GetMessage( exception );
        }

        return result;
    }

    /// <summary>
    /// Delegates to BatchScriptExecutor, passing an empty fifth part, so callers supply only four
    /// parts.
    /// </summary>
    public static bool TryExecuteStatement( System.Data.Common.DbConnection connection, string first, string second, string third, string fourth, out string error )
    {
        return BatchScriptExecutor.TryExecute( connection, first, second, third, fourth, string.Empty, out error );
    }

    /// <summary>
    /// Delegates to TransactionalBatchExecutor with force set to false, so the fourth part is
    /// handled according to the current mode.
    /// </summary>
    public static bool TryExecuteBatch( System.Data.Common.DbConnection connection, string first, string second, string third, string fourth, string fifth, out string error )
    {
        return TransactionalBatchExecutor.TryExecute( connection, first, second, third, fourth, fifth, false, out error );
    }

    /// <summary>
    /// The whole body sits inside the try, so any failure, including SqlClient opening or command
    /// creation, returns false. In that case error holds the exception message together with the
    /// last command text that was set. That text is empty when the failure happened before any text
    /// was built.
    /// </summary>
    public static bool TryExecuteWithTransaction( System.Data.Common.DbConnection connection, string first, string second, string third, string fourth, string fifth, bool force, out string error )
    {
        bool result = false;
        System.Data.Common.DbDataReader reader = null;

        error = string.Empty;

        string commandText = string.Empty;

        try
        {
            if( provider == ProviderKind.SqlClient )
            {
                SqlConnectionOpener.Open( connection as System.Data.SqlClient.SqlConnection );
            }

            System.Data.Common.DbCommand command = GatewayCommandFactory.Create( connection );

            // In Plain mode the third part is adjusted first. The fourth part goes into the same
            // command unless it is null or empty, or force is set, in which case the shorter
            // three-part template is used. In Batched mode the first command always uses the
            // three-part template, and the fourth part is handled after it.
            if( mode == ScriptMode.Plain )
            {
                third = ScriptAdjuster.Adjust( mode, third );

                if( StringChecker.IsNullOrEmpty( fourth ) || force )
                {
                    commandText = LogMessageFormatter.Format( StringTable.ouz(15862), first, second, third );
                }
                else
                {
                    commandText = FormatHelper.Format( StringTable.ouz(14294), first, second, third, fourth );
                }
            }
            else
            {
                commandText = LogMessageFormatter.Format( StringTable.ouz(14222), first, second, third );
            }

            CommandTextWriter.SetCommandText( command, commandText );

            // The reader's rows are ignored; only whether execution succeeds matters. The finally
            // block closes the reader even if execution throws, so the same command and connection
            // can run the follow-up text below.
            try
            {
                reader = GatewayReaderExecutor.Execute( command );
            }
            finally
            {
                if( reader != null )
                {
                    DataReaderCloser.Close( reader );
                }
            }

            // The follow-up command runs only in Batched mode with a non-empty fourth part, and it
            // reuses the same command object. If it fails, the first command has already executed
            // and is not undone here. The method still returns false, with the follow-up text in
            // error.
            if( mode == ScriptMode.Batched && !StringChecker.IsNullOrEmpty( fourth ) )
            {
                commandText = LogMessageFormatter.Format( StringTable.ouz(14259), first, second, fourth );

                CommandTextWriter.SetCommandText( command, commandText );

                try
                {
                    reader = GatewayReaderExecutor.Execute( command );
                }
                finally
                {
                    if( reader != null )
                    {
                        DataReaderCloser.Close( reader );
                    }
                }
            }

            result = true;
        }
        catch( System.Exception exception )
        {
            // The failing command text is appended to the message so the caller can see which of
            // the two statements caused the error.
            error = ErrorMessageFormatter.Format( StringTable.ouz(13896), ExceptionMessageFormatter.GetMessage( exception ), commandText );
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Wraps the text in a single format template and runs it as a non-query. Only execution errors
    /// are caught; on success error stays empty and the method returns true.
    /// </summary>
    public static bool TryExecuteText( System.Data.Common.DbConnection connection, string text, out string error )
    {
        bool result = false;

        error = string.Empty;

        if( provider == ProviderKind.SqlClient )
        {
            SqlConnectionOpener.Open( connection as System.Data.SqlClient.SqlConnection );
        }

        System.Data.Common.DbCommand command = GatewayCommandFactory.Create( connection );

        CommandTextWriter.SetCommandText( command, MessageFormatter.Format( StringTable.ouz(13371), text ) );

        try
        {
            NonQueryExecutor.ExecuteNonQuery( command );

            result = true;
        }
        catch( System.Exception exception )
        {
            error = ExceptionMessageFormatter.GetMessage( exception );
        }

        return result;
    }

    /// <summary>
    /// Process-wide state that every caller shares. It starts as OleDb and Batched until a setter
    /// runs, and every later call observes whatever value was set last.
    /// </summary>
    private static ProviderKind provider = ProviderKind.OleDb;
    private static ScriptMode mode = ScriptMode.Batched;
}
