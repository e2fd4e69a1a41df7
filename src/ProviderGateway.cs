internal partial class ProviderGateway
{
    public enum ProviderKind
    {
        OleDb,

        SqlClient,

        Odbc
    }

    public enum ScriptMode
    {
        Plain,

        Batched
    }

    public static void SetProvider( ProviderKind kind )
    {
        provider = kind;
    }

    public static void SetProviderFromName( string name )
    {
        name = PathNormalizer.sgk( name );

        if( SingletonHolder4683.abry( name, StringTable.ouz(6903) ) != -1 )
        {
            provider = ProviderKind.SqlClient;
        }
        else if( SingletonHolder4683.abry( name, StringTable.ouz(6822) ) != -1 )
        {
            provider = ProviderKind.Odbc;
        }
        else
        {
            provider = ProviderKind.OleDb;
        }
    }

    public static void SetModeFromName( string name )
    {
        name = PathNormalizer.sgk( name );

        if( SingletonHolder4683.abry( name, StringTable.ouz(6214) ) != -1 )
        {
            mode = ScriptMode.Plain;
        }
        else if( SingletonHolder4683.abry( name, StringTable.ouz(6355) ) != -1 )
        {
            mode = ScriptMode.Batched;
        }
        else
        {
            mode = ScriptMode.Plain;
        }
    }

    public static ScriptMode ActiveMode
    {
        get { return mode; }
    }

    public static string ReplaceIgnoreCase( string text )
    {
        return fbr.yyx( text, StringTable.ouz(11727), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase );
    }

    public static void OpenConnection( System.Data.SqlClient.SqlConnection connection )
    {
        if( ( connection != null ) && ( SingletonHolder3993.abmq( connection ) == System.Data.ConnectionState.Closed ) )
        {
            string connectionString = SingletonHolder4693.absa( deh.veg( connection ) );

            if( ValueComparer.sri( connectionString, deh.veg( connection ) ) )
            {
                ddr.vda( connection, connectionString );
            }
        }
    }

    public static System.Data.Common.DbConnection CreateConnection( string connectionString )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                connectionString = SingletonHolder4693.absa( connectionString );
                return SingletonHolder4703.absc( connectionString );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                return SingletonHolder4713.abse( connectionString );

            case ProviderKind.Odbc:
            default:
                return SingletonHolder4723.absg( connectionString );
        }
    }

    public static System.Data.Common.DbCommand CreateCommand( System.Data.Common.DbConnection connection )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlConnection sqlConnection = connection as System.Data.SqlClient.SqlConnection;
                SingletonHolder4733.absi( sqlConnection );
                return SingletonHolder4743.absk( sqlConnection );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                return SingletonHolder4753.absm( connection as System.Data.OleDb.OleDbConnection );

            case ProviderKind.Odbc:
            default:
                return SingletonHolder4763.abso( connection as System.Data.Odbc.OdbcConnection );
        }
    }

    public static System.Data.Common.DbDataReader ExecuteReader( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SingletonHolder4733.absi( SingletonHolder4773.absq( sqlCommand ) );
                if( SingletonHolder3993.abmq( SingletonHolder4773.absq( sqlCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    dej.vek( SingletonHolder4773.absq( sqlCommand ) );
                }
                return SingletonHolder4783.abss( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                if( SingletonHolder3993.abmq( SingletonHolder3983.abmo( oleDbCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    dej.vek( SingletonHolder3983.abmo( oleDbCommand ) );
                }

                return SingletonHolder4793.absu( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                if( SingletonHolder3993.abmq( SingletonHolder4803.absw( odbcCommand ) ) == System.Data.ConnectionState.Closed )
                {
                    dej.vek( SingletonHolder4803.absw( odbcCommand ) );
                }

                return SingletonHolder4813.absy( odbcCommand );
        }
    }

    public static int ExecuteNonQuery( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SingletonHolder4733.absi( SingletonHolder4773.absq( sqlCommand ) );

                return SingletonHolder4003.abms( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return -1;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                return SingletonHolder4003.abms( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                return SingletonHolder4003.abms( odbcCommand );
        }
    }

    public static object ExecuteScalar( System.Data.Common.DbCommand command )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlCommand sqlCommand = command as System.Data.SqlClient.SqlCommand;
                SingletonHolder4733.absi( SingletonHolder4773.absq( sqlCommand ) );

                return SingletonHolder4013.abmu( sqlCommand );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                System.Data.OleDb.OleDbCommand oleDbCommand = command as System.Data.OleDb.OleDbCommand;
                return SingletonHolder4013.abmu( oleDbCommand );

            case ProviderKind.Odbc:
            default:
                System.Data.Odbc.OdbcCommand odbcCommand = command as System.Data.Odbc.OdbcCommand;
                return SingletonHolder4013.abmu( odbcCommand );
        }
    }

    public static System.Data.Common.DbDataAdapter CreateDataAdapter()
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                return SingletonHolder4823.abta();

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                return SingletonHolder3653.abka();

            case ProviderKind.Odbc:
            default:
                return SingletonHolder4833.abtc();
        }
    }

    public static System.Data.Common.DbDataAdapter CreateDataAdapter( string commandText, string connectionString )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                connectionString = SingletonHolder4693.absa( connectionString );
                return SingletonHolder4843.abte( commandText, connectionString );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                return SingletonHolder4853.abtg( commandText, connectionString );

            case ProviderKind.Odbc:
            default:
                return SingletonHolder4863.abti( commandText, connectionString );
        }
    }

    public static System.Data.Common.DbCommandBuilder CreateCommandBuilder( System.Data.Common.DbDataAdapter adapter )
    {
        switch( provider )
        {
            case ProviderKind.SqlClient:
                System.Data.SqlClient.SqlDataAdapter sqlAdapter = adapter as System.Data.SqlClient.SqlDataAdapter;
                System.Data.SqlClient.SqlCommand selectCommand = SingletonHolder4873.abtk( sqlAdapter );
                System.Data.SqlClient.SqlConnection selectConnection = ( selectCommand == null ? null : SingletonHolder4883.abtm( selectCommand ) );
                if( selectConnection != null )
                {
                    SingletonHolder4733.absi( SingletonHolder4773.absq( SingletonHolder4873.abtk( sqlAdapter ) ) );
                }

                return SingletonHolder4893.abto( sqlAdapter );

            case ProviderKind.OleDb:
                if( !PlatformChecker.rlq() )
                {
                    return null;
                }

                return SingletonHolder4903.abtq( (System.Data.OleDb.OleDbDataAdapter)adapter );

            case ProviderKind.Odbc:
            default:
                return SingletonHolder4913.abts( (System.Data.Odbc.OdbcDataAdapter)adapter );
        }
    }

    private static string AdjustScript( ScriptMode scriptMode, string text )
    {
        text = PathNormalizer.sgk( text );

        if( scriptMode == ScriptMode.Plain )
        {
            if( SingletonHolder4683.abry( text, StringTable.ouz(11418) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(11418), StringTable.ouz(11437) );
            }
            else if( SingletonHolder4683.abry( text, StringTable.ouz(11213) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(11213), StringTable.ouz(11216) );
            }
            else if( SingletonHolder4683.abry( text, StringTable.ouz(11230) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(11230), StringTable.ouz(11239) );
            }
            else if( SingletonHolder4683.abry( text, StringTable.ouz(10863) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(10863), StringTable.ouz(10075) );
            }
            else if( SingletonHolder4683.abry( text, StringTable.ouz(11239) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(11239), StringTable.ouz(11239) );
            }
            else if( SingletonHolder4683.abry( text, StringTable.ouz(15988) ) != -1 )
            {
                return StringReplacer.rlw( text, StringTable.ouz(15988), StringTable.ouz(15914) );
            }
        }

        return text;
    }

    public static bool TryExecuteScript( System.Data.Common.DbConnection connection, string header, string[] lines, out string error )
    {
        bool result = false;
        int count = 0;

        error = string.Empty;

        if( provider == ProviderKind.SqlClient )
        {
            SingletonHolder4733.absi( connection as System.Data.SqlClient.SqlConnection );
        }

        System.Data.Common.DbCommand command = SingletonHolder4923.abtu( connection );

        System.Text.StringBuilder builder = caw.sxf( MessageFormatter.pgw( StringTable.ouz(16044), header ) );

        for( int i = 0; i < lines.Length; i++ )
        {
            if( count > 0 )
            {
                Appender.rpp( builder, StringTable.ouz(15734) );
            }

            SingletonHolder4933.abtw( builder, lines[i] );

            count++;
        }

        Appender.rpp( builder, StringTable.ouz(15736) );

        SingletonHolder3763.abkw( command, StringConverter.pjs( builder ) );

        try
        {
            SingletonHolder4003.abms( command );

            result = true;
        }
        catch( System.Exception exception )
        {
            error = ExceptionMessageFormatter.phu( exception );
        }

        return result;
    }

    public static bool TryExecuteStatement( System.Data.Common.DbConnection connection, string first, string second, string third, string fourth, out string error )
    {
        return SingletonHolder4943.abty( connection, first, second, third, fourth, string.Empty, out error );
    }

    public static bool TryExecuteBatch( System.Data.Common.DbConnection connection, string first, string second, string third, string fourth, string fifth, out string error )
    {
        return deo.veu( connection, first, second, third, fourth, fifth, false, out error );
    }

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
                SingletonHolder4733.absi( connection as System.Data.SqlClient.SqlConnection );
            }

            System.Data.Common.DbCommand command = SingletonHolder4923.abtu( connection );

            if( mode == ScriptMode.Plain )
            {
                third = SingletonHolder4953.abua( mode, third );

                if( StringChecker.pfo( fourth ) || force )
                {
                    commandText = LogMessageFormatter.rnk( StringTable.ouz(15862), first, second, third );
                }
                else
                {
                    commandText = FormatHelper.rko( StringTable.ouz(14294), first, second, third, fourth );
                }
            }
            else
            {
                commandText = LogMessageFormatter.rnk( StringTable.ouz(14222), first, second, third );
            }

            SingletonHolder3763.abkw( command, commandText );

            try
            {
                reader = SingletonHolder4963.abuc( command );
            }
            finally
            {
                if( reader != null )
                {
                    SingletonHolder4973.abue( reader );
                }
            }

            if( mode == ScriptMode.Batched && !StringChecker.pfo( fourth ) )
            {
                commandText = LogMessageFormatter.rnk( StringTable.ouz(14259), first, second, fourth );

                SingletonHolder3763.abkw( command, commandText );

                try
                {
                    reader = SingletonHolder4963.abuc( command );
                }
                finally
                {
                    if( reader != null )
                    {
                        SingletonHolder4973.abue( reader );
                    }
                }
            }

            result = true;
        }
        catch( System.Exception exception )
        {
            error = ErrorMessageFormatter.pju( StringTable.ouz(13896), ExceptionMessageFormatter.phu( exception ), commandText );
            result = false;
        }

        return result;
    }

    public static bool TryExecuteText( System.Data.Common.DbConnection connection, string text, out string error )
    {
        bool result = false;

        error = string.Empty;

        if( provider == ProviderKind.SqlClient )
        {
            SingletonHolder4733.absi( connection as System.Data.SqlClient.SqlConnection );
        }

        System.Data.Common.DbCommand command = SingletonHolder4923.abtu( connection );

        SingletonHolder3763.abkw( command, MessageFormatter.pgw( StringTable.ouz(13371), text ) );

        try
        {
            SingletonHolder4003.abms( command );

            result = true;
        }
        catch( System.Exception exception )
        {
            error = ExceptionMessageFormatter.phu( exception );
        }

        return result;
    }

    private static ProviderKind provider = ProviderKind.OleDb;
    private static ScriptMode mode = ScriptMode.Batched;
}
