/*
 * Builds an activation log entry from one ADO.NET DataRow, copying each column into a field
 * through the generic ReadColumn helper and exposing the values as read/write properties. The
 * constructor does all the loading in a fixed order. A missing column or DBNull becomes the type's
 * default, and text fields become empty strings instead of null. Any exception during loading is
 * caught and passed to EventLogger, leaving a partly filled record.
 */
using System;
using System.Data;

internal class ActivationLogRecord
{
    private const string TableName = "ActivationLog";

    /// <summary>
    /// The attribute only hides this field from debugger variable windows; it does not change
    /// storage or the Id property.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int id;

    private string licenseKey;

    private string activationCode;

    private string serverName;

    private string hostName;

    private DateTime activatedAt;

    private DateTime expiresAt;

    private int activationCount;

    private string computerName;

    /// <summary>
    /// Keeps the enum's default value unless the row holds non-empty text for it that Enum.Parse
    /// accepts.
    /// </summary>
    private QlmLicenseLib.EComputerType computerType;

    private string userName;

    private bool isTrial;

    private DateTime lastCheckedAt;

    private string productName;

    private string email;

    private string company;

    private int version;

    private DateTime createdAt;

    /// <summary>
    /// Private, so the row identifier is set only by the constructor and read only inside this
    /// class.
    /// </summary>
    private int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string LicenseKey
    {
        get
        {
            return licenseKey;
        }

        set
        {
            licenseKey = value;
        }
    }

    public string ActivationCode
    {
        get
        {
            return activationCode;
        }

        set
        {
            activationCode = value;
        }
    }

    public string ServerName
    {
        get
        {
            return serverName;
        }

        set
        {
            serverName = value;
        }
    }

    public string HostName
    {
        get
        {
            return hostName;
        }

        set
        {
            hostName = value;
        }
    }

    public DateTime ActivatedAt
    {
        get
        {
            return activatedAt;
        }

        set
        {
            activatedAt = value;
        }
    }

    public DateTime ExpiresAt
    {
        get
        {
            return expiresAt;
        }

        set
        {
            expiresAt = value;
        }
    }

    public int ActivationCount
    {
        get
        {
            return activationCount;
        }

        set
        {
            activationCount = value;
        }
    }

    public string ComputerName
    {
        get
        {
            return computerName;
        }

        set
        {
            computerName = value;
        }
    }

    public QlmLicenseLib.EComputerType ComputerType
    {
        get
        {
            return computerType;
        }

        set
        {
            computerType = value;
        }
    }

    public string UserName
    {
        get
        {
            return userName;
        }

        set
        {
            userName = value;
        }
    }

    public bool IsTrial
    {
        get
        {
            return isTrial;
        }

        set
        {
            isTrial = value;
        }
    }

    public DateTime LastCheckedAt
    {
        get
        {
            return lastCheckedAt;
        }

        set
        {
            lastCheckedAt = value;
        }
    }

    public string ProductName
    {
        get
        {
            return productName;
        }

        set
        {
            productName = value;
        }
    }

    public string Email
    {
        get
        {
            return email;
        }

        set
        {
            email = value;
        }
    }

    public string Company
    {
        get
        {
            return company;
        }

        set
        {
            company = value;
        }
    }

    public int Version
    {
        get
        {
            return version;
        }

        set
        {
            version = value;
        }
    }

    public DateTime CreatedAt
    {
        get
        {
            return createdAt;
        }

        set
        {
            createdAt = value;
        }
    }

    /// <summary>
    /// All assignments run in order inside one try block, so a failure stops at that column. For
    /// example, if the computer type text names no EComputerType member, Enum.Parse throws. Email
    /// and Company are then never assigned and stay null rather than empty, while every earlier
    /// property keeps its loaded value.
    /// </summary>
    public ActivationLogRecord(DataRow row)
    {
        try
        {
            // Value-type columns get no fallback: a missing or DBNull column yields 0, false or
            // DateTime.MinValue from ReadColumn.
            Id = ReadColumn<int>(row, StringTable.ouz(19685));
            LicenseKey = ReadColumn<string>(row, StringTable.ouz(19591)) ?? string.Empty;
            ActivationCode = ReadColumn<string>(row, StringTable.ouz(19612)) ?? string.Empty;
            ServerName = ReadColumn<string>(row, StringTable.ouz(19624)) ?? string.Empty;
            HostName = ReadColumn<string>(row, StringTable.ouz(19307)) ?? string.Empty;
            ActivatedAt = ReadColumn<DateTime>(row, StringTable.ouz(19316));
            ExpiresAt = ReadColumn<DateTime>(row, StringTable.ouz(19205));
            ActivationCount = ReadColumn<int>(row, StringTable.ouz(19233));
            ComputerName = ReadColumn<string>(row, StringTable.ouz(19427)) ?? string.Empty;
            UserName = ReadColumn<string>(row, StringTable.ouz(19342)) ?? string.Empty;
            IsTrial = ReadColumn<bool>(row, StringTable.ouz(19386));
            LastCheckedAt = ReadColumn<DateTime>(row, StringTable.ouz(19363));
            ProductName = ReadColumn<string>(row, StringTable.ouz(19019)) ?? string.Empty;
            Version = ReadColumn<int>(row, StringTable.ouz(19147));
            CreatedAt = ReadColumn<DateTime>(row, StringTable.ouz(19042));
            // The computer type is stored as text and parsed by enum member name, and Enum.Parse
            // also accepts a numeric string. An empty or missing value leaves ComputerType
            // unchanged.
            string text = ReadColumn<string>(row, StringTable.ouz(17173)) ?? string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                ComputerType = (QlmLicenseLib.EComputerType)Enum.Parse(typeof(QlmLicenseLib.EComputerType), text);
            }

            Email = ReadColumn<string>(row, StringTable.ouz(17193)) ?? string.Empty;
            Company = ReadColumn<string>(row, StringTable.ouz(17345)) ?? string.Empty;
        }
        catch (Exception ex)
        {
            // Logs the record's ToString() text and the exception message. The exception is not
            // rethrown, so the caller receives the partly filled object with no sign of the error.
            EventLogger.Log(1, 5, StringTable.ouz(16924), StringTable.ouz(16938) + ToString() + StringTable.ouz(17139) + ex.Message);
        }
    }

    /// <summary>
    /// Returns default(T) when the row's table has no such column or the value is DBNull; otherwise
    /// it unboxes the stored value.
    /// </summary>
    private T ReadColumn<T>(DataRow row, string name)
    {
        if (!row.Table.Columns.Contains(name) || row[name] == DBNull.Value)
        {
            return default;
        }

        // An unboxing cast needs the column's runtime type to match T exactly. A long column read
        // as int, for example, throws InvalidCastException, which the constructor's catch then
        // logs.
        return (T)row[name];
    }
}
