/*
 * Holds a database profile and a record of server, date, status and message fields, the latter
 * filled from an XML string. DatabaseProfile is a plain holder whose public properties read and
 * write private fields under other names. DbInfo is filled either from another DbInfo via CopyFrom
 * or from XML via LoadFromXml, which deserializes a DbInfoDocument wrapper and copies its inner
 * DbInfo field by field. Both paths list the same fields, so a field added to DbInfo must be added
 * to both.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class DatabaseProfile : ILicenseSession
{
    private string dbServer;
    private string dbCatalog;
    private DateTime fileDate;
    private DateTime fileMDate;
    private int fileSize;
    private string userName;
    private string passWord;
    /// <summary>
    /// Name reads and writes dbServer.
    /// </summary>
    public string Name
    {
        get
        {
            return this.dbServer;
        }
        set
        {
            this.dbServer = value;
        }
    }
    /// <summary>
    /// Location maps to dbCatalog.
    /// </summary>
    public string Location
    {
        get
        {
            return this.dbCatalog;
        }
        set
        {
            this.dbCatalog = value;
        }
    }
    public DateTime CreatedAt
    {
        get
        {
            return this.fileDate;
        }
        set
        {
            this.fileDate = value;
        }
    }
    public DateTime ModifiedAt
    {
        get
        {
            return this.fileMDate;
        }
        set
        {
            this.fileMDate = value;
        }
    }
    /// <summary>
    /// RetentionDays stores into fileSize unchanged.
    /// </summary>
    public int RetentionDays
    {
        get
        {
            return this.fileSize;
        }
        set
        {
            this.fileSize = value;
        }
    }
    /// <summary>
    /// Argument order differs from field order: the password comes second and the user name third,
    /// so positional callers must pass them that way; values are only assigned, never checked.
    /// </summary>
    public DatabaseProfile(string dbServer, string passWord, string userName, string dbCatalog, DateTime fileDate, DateTime fileMDate, int fileSize)
    {
        this.dbServer = dbServer;
        this.dbCatalog = dbCatalog;
        this.fileDate = fileDate;
        this.fileMDate = fileMDate;
        this.fileSize = fileSize;
        this.passWord = passWord;
        this.userName = userName;
    }
    public string Owner
    {
        get
        {
            return this.userName;
        }
        set
        {
            this.userName = value;
        }
    }
    public string Passphrase
    {
        get
        {
            return this.passWord;
        }
        set
        {
            this.passWord = value;
        }
    }
}
/// <summary>
/// Acts as the XML root for LoadFromXml; without an XmlRoot attribute the root element must be
/// named DbInfoDocument, holding one DbInfo child element.
/// </summary>
public class DbInfoDocument
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private DbInfo dbInfoField;
    [XmlElement("DbInfo")]
    public DbInfo DbInfo
    {
        get
        {
            return this.dbInfoField;
        }
        set
        {
            this.dbInfoField = value;
        }
    }
    public DbInfoDocument()
    {
    }
}
public class DbInfo
{
    public string Server;
    public string Database;
    public DateTime StartedAt;
    public DateTime FinishedAt;
    public DateTime ScheduledAt;
    public string BackupPath;
    public string UserName;
    public string Version;
    public string Comment;
    public string Status;
    public DateTime LastModified;
    public DateTime ExpiresAt;
    public DateTime ArchivedAt;
    public DateTime VerifiedAt;
    public string ServerMessage;
    /// <summary>
    /// Every field is a string or DateTime, so after these assignments this instance does not
    /// change when source is later modified; a null source throws on the first read.
    /// </summary>
    public void CopyFrom(DbInfo source)
    {
        this.Server = source.Server;
        this.Database = source.Database;
        this.StartedAt = source.StartedAt;
        this.FinishedAt = source.FinishedAt;
        this.ScheduledAt = source.ScheduledAt;
        this.BackupPath = source.BackupPath;
        this.UserName = source.UserName;
        this.Version = source.Version;
        this.Comment = source.Comment;
        this.Status = source.Status;
        this.LastModified = source.LastModified;
        this.ExpiresAt = source.ExpiresAt;
        this.ArchivedAt = source.ArchivedAt;
        this.VerifiedAt = source.VerifiedAt;
        this.ServerMessage = source.ServerMessage;
    }
    public void LoadFromXml(string szInfo)
    {
        // Deserialize throws InvalidOperationException on XML that does not fit the DbInfoDocument
        // shape; the finally block still disposes the reader, and no field has changed yet because
        // copying starts only after deserialization succeeds.
        XmlSerializer serializer = new XmlSerializer(typeof(DbInfoDocument));
        StringReader reader = new StringReader(szInfo);
        try
        {
            DbInfoDocument document = (DbInfoDocument)serializer.Deserialize(reader);
            DbInfo info = document.DbInfo;
            this.Server = info.Server;
            this.Database = info.Database;
            this.StartedAt = info.StartedAt;
            this.FinishedAt = info.FinishedAt;
            this.ScheduledAt = info.ScheduledAt;
            this.BackupPath = info.BackupPath;
            this.UserName = info.UserName;
            this.Version = info.Version;
            this.Comment = info.Comment;
            this.Status = info.Status;
            this.LastModified = info.LastModified;
            this.ExpiresAt = info.ExpiresAt;
            this.ArchivedAt = info.ArchivedAt;
            this.VerifiedAt = info.VerifiedAt;
            this.ServerMessage = info.ServerMessage;
        }
        finally
        {
            if (reader != null)
            {
                ((IDisposable)(reader)).Dispose();
            }
        }
    }
    /// <summary>
    /// Leaves strings null and dates at DateTime.MinValue; XmlSerializer needs this public
    /// parameterless constructor to build the inner DbInfo.
    /// </summary>
    public DbInfo()
    {
    }
}
