/*
 * Holds a snapshot of one process: its ID, session ID, name, owning account and domain, and SID
 * type as text. The constructor sets every value once, and read-only properties expose them, each
 * labelled by a System.ComponentModel Description attribute.
 */
using System.ComponentModel;

internal class ProcessInfo
{
    private int processId;
    [Description("Processus ID.")]
    public int ProcessId
    {
        get
        {
            return processId;
        }
    }
    private int sessionId;
    [Description("ID de la session.")]
    public int SessionId
    {
        get
        {
            return sessionId;
        }
    }
    private string processName;
    [Description("Nom du processus.")]
    public string ProcessName
    {
        get
        {
            return processName;
        }
    }
    private string parentAccount;
    [Description("Compte parent.")]
    public string ParentAccount
    {
        get
        {
            return parentAccount;
        }
    }
    private string parentDomain;
    [Description("Domaine parent.")]
    public string ParentDomain
    {
        get
        {
            return parentDomain;
        }
    }
    /// <summary>
    /// The SID type is kept as free text, so the constructor accepts any string here, with no check
    /// against a fixed set.
    /// </summary>
    private string sidType;
    [Description("Type du SID.")]
    public string SidType
    {
        get
        {
            return sidType;
        }
    }

    /// <summary>
    /// Does no validation, so null or empty strings are stored as given and returned unchanged by
    /// the properties.
    /// </summary>
    public ProcessInfo(int processId, int sessionId, string processName, string parentAccount, string parentDomain, string sidType)
    {
        this.processId = processId;
        this.sessionId = sessionId;
        this.processName = processName;
        this.parentDomain = parentDomain;
        this.parentAccount = parentAccount;
        this.sidType = sidType;
    }
}
