using System;
using System.IO;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

[System.Diagnostics.DebuggerDisplay("{FullPath}")]
internal sealed class FileEntry : IEquatable<FileEntry>
{

    #region Fields

    private readonly string fullPath;

    private readonly string directory;

    private readonly string fileName;

    private readonly EntryKind kind;

    private readonly EntryVolume volume;

    private readonly long length;

    private readonly bool isReadOnly;

    #endregion


    #region Constructors

    /// <summary>
    /// Instantiate a new <see cref="FileEntry"/> from data obtained 
    /// from an <see cref="EntryInfo"/> instance.
    /// </summary>
    /// <param name="directory">The directory holding the filesystem entry.</param>
    /// <param name="info">The <see cref="EntryInfo"/> instance providing 
    /// information about the properties of filesystem entry.
    /// </param>
    internal FileEntry(string directory, EntryInfo info)
    {
        this.directory = directory;
        this.fileName = info.Name;
        this.kind = info.Kind;
        this.volume = info.Volume;
        this.length = info.Length;
        // Entries built from EntryInfo are always read-only; only the second constructor lets a
        // caller pick writable.
        this.isReadOnly = true;
        this.fullPath = Path.Combine(this.directory, this.fileName);
    }

    internal FileEntry(string dirname, string filename, string fullPath, bool isReadOnly)
    {
        if (string.IsNullOrEmpty(fullPath))
        {
            // An empty or null fullPath is rebuilt from dirname and filename, so FullPath is never
            // empty unless both parts are.
            fullPath = Path.Combine(dirname, filename);
        }
        this.kind = EntryKind.File;
        this.directory = dirname;
        this.fileName = filename;
        this.fullPath = fullPath;
        this.isReadOnly = isReadOnly;
        // Length is read from disk only for read-only entries and stays 0 otherwise.
        // FileInfo.Length throws if the file is missing, so a read-only entry must point at an
        // existing file when it is built.
        if (this.isReadOnly)
        {
            this.length = new FileInfo(this.fullPath).Length;
        }
    }

    #endregion


    #region Properties

    /// <summary>
    /// Gets the full path of the filesystem entry.
    /// </summary>
    public string FullPath
    {
        get
        {
            return this.fullPath;
        }
    }

    /// <summary>
    /// Gets the directory of the filesystem entry.
    /// </summary>
    public string Directory
    {
        get
        {
            return this.directory;
        }
    }

    /// <summary>
    /// Gets the filename of the filesystem entry.
    /// </summary>
    public string FileName
    {
        get
        {
            return this.fileName;
        }
    }

    /// <summary>
    /// Gets the filesystem entry kind.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public EntryKind Kind
    {
        get
        {
            return this.kind;
        }
    }

    /// <summary>
    /// Gets the volume of the filesystem entry.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public EntryVolume Volume
    {
        get
        {
            return this.volume;
        }
    }

    /// <summary>
    /// Gets the length of the filesystem entry.
    /// </summary>
    public long Length
    {
        get
        {
            return this.length;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return this.isReadOnly;
        }
    }

    #endregion


    #region Methods

    public override string ToString()
    {
        return this.FullPath;
    }

    public override int GetHashCode()
    {
        StringComparer comparer = StringComparer.OrdinalIgnoreCase;
        string comparand = this.directory ?? string.Empty;
        int hashCode = comparer.GetHashCode(comparand);
        StringComparer comparer2 = comparer;
        string comparand2 = this.fileName ?? string.Empty;
        // XOR of the two case-insensitive hashes keeps the hash consistent with Equals, which
        // compares only directory and file name. Null parts hash as the empty string, as they do
        // in Equals.
        return hashCode ^ comparer2.GetHashCode(comparand2);
    }

    public override bool Equals(object obj)
    {
        bool result;
        if (obj == null)
        {
            result = false;
        }
        else
        {
            if (object.ReferenceEquals(this, obj))
            {
                result = true;
            }
            else if (obj is FileEntry fileEntry)
            {
                result = this.Equals(fileEntry);
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    public bool Equals(FileEntry other)
    {
        bool result;
        if (object.ReferenceEquals(other, null))
        {
            result = false;
        }
        else
        {
            if (object.ReferenceEquals(this, other))
            {
                result = true;
            }
            else
            {
                StringComparer comparer = StringComparer.OrdinalIgnoreCase;
                // Equality ignores fullPath, kind, volume, length and the read-only flag. Two
                // entries with the same directory and name in any casing are equal, even if they
                // were built with different explicit full paths. A null part matches an empty one.
                result = (comparer.Equals(this.directory ?? string.Empty, other.directory ?? string.Empty) && comparer.Equals(this.fileName ?? string.Empty, other.fileName ?? string.Empty));
            }
        }
        return result;
    }

    public static bool operator ==(FileEntry first, FileEntry second)
    {
        bool result;
        // Two nulls compare equal here; a single null never does.
        if (object.ReferenceEquals(first, second))
        {
            result = true;
        }
        else
        {
            if (object.ReferenceEquals(first, null))
            {
                result = false;
            }
            else
            {
                if (object.ReferenceEquals(second, null))
                {
                    result = false;
                }
                else
                {
                    result = first.Equals(second);
                }
            }
        }
        return result;
    }

    public static bool operator !=(FileEntry first, FileEntry second)
    {
        return !(first == second);
    }

    /// <summary>
    /// Demands write access to the directory of the current <see cref="FileEntry"/> 
    /// and tells whether the file exists.
    /// </summary>
    public bool CanAccess()
    {
        // The demand runs before the existence check, so a denied directory throws instead of
        // returning false.
        new FileIOPermission(FileIOPermissionAccess.Write, this.directory).Demand();
        return File.Exists(this.FullPath);
    }

    /// <summary>
    /// Opens the file associated with the current <see cref="FileEntry"/> 
    /// object, returning a <see cref="FileStream"/> instance.
    /// </summary>
    /// <param name="mode">One of the <see cref="FileMode"/> values.</param>
    /// <param name="access">One of the <see cref="FileAccess"/> values.</param>
    /// <param name="share">One of the <see cref="FileShare"/> values.</param>
    /// <param name="bufferSize">The buffer size to be used when initializing 
    /// <see cref="FileStream"/>; must be greater than zero.</param>
    /// <param name="useAsync">True if asynchronous IO operations should be 
    /// enabled, False otherwise.</param>
    /// <returns>An opened <see cref="FileStream"/> instance.</returns>
    public FileStream OpenWithOptions(FileMode mode, FileAccess access, FileShare share, int bufferSize, bool useAsync)
    {
        // The buffer size must be at least 1; zero and negative values throw before any permission
        // check or native call.
        if (1 > bufferSize)
        {
            throw ArgumentErrorFactory.Create(StringTable.ouz(19519), bufferSize, null);
        }
        // The demanded permission merges what the mode implies with what the access asks for. For
        // example, FileMode.Open with FileAccess.Write demands Read | Write.
        FileIOPermissionAccess fileIOPermissionAccess = FileEntry.ConvertAccess(mode, access);
        new FileIOPermission(fileIOPermissionAccess, this.directory).Demand();

        // The handle is opened overlapped only when useAsync is set. FileStream requires its
        // isAsync argument to match the way the handle was opened, so both come from the same
        // flag.
        StreamFlags flags = useAsync ? StreamFlags.Overlapped : StreamFlags.None;

        SafeFileHandle handle = NativeMethods.CreateFileW(this.FullPath, NativeMethods.GetDesiredAccess(access), share, IntPtr.Zero, mode, flags, IntPtr.Zero);

        // An invalid handle is logged first, before it reaches the FileStream constructor, which
        // rejects invalid handles with an exception.
        bool isInvalid = handle.IsInvalid;
        if (isInvalid)
        {
            NativeMethods.LogUnsafeFile(this.FullPath);
        }
        return new FileStream(handle, access, bufferSize, useAsync);
    }

    public FileStream OpenWithBuffer(FileMode mode, FileAccess access, FileShare share, int bufferSize)
    {
        return this.OpenWithOptions(mode, access, share, bufferSize, false);
    }

    public FileStream OpenWithShare(FileMode mode, FileAccess access, FileShare share)
    {
        // Opens with a 4096-byte buffer, synchronous IO.
        return this.OpenWithOptions(mode, access, share, 4096, false);
    }

    public FileStream OpenWithAccess(FileMode mode, FileAccess access)
    {
        // Opens without sharing, so other openers are locked out while the stream is open.
        return this.OpenWithOptions(mode, access, FileShare.None, 4096, false);
    }

    public FileStream OpenWithMode(FileMode mode)
    {
        // Append is paired with write-only access because FileStream rejects Append combined with
        // read access. Every other mode gets ReadWrite.
        FileAccess fileAccess = (FileMode.Append == mode) ? FileAccess.Write : FileAccess.ReadWrite;
        return this.OpenWithOptions(mode, fileAccess, FileShare.None, 4096, false);
    }

    /// <summary>
    /// Opens the file associated with current <see cref="FileEntry"/> 
    /// object, returning a <see cref="FileStream"/> instance ready for 
    /// reading operations.
    /// </summary>
    public FileStream OpenRead()
    {
        return this.OpenWithShare(FileMode.Open, FileAccess.Read, FileShare.Read);
    }

    /// <summary>
    /// Opens the file associated with current <see cref="FileEntry"/> 
    /// object, returning a <see cref="FileStream"/> instance ready for 
    /// writing operations.
    /// </summary>
    public FileStream OpenWrite()
    {
        // OpenOrCreate creates the file if needed and does not truncate, so writing shorter
        // content leaves old trailing bytes.
        return this.OpenWithShare(FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
    }

    /// <summary>
    /// Opens the file associated with current <see cref="FileEntry"/> 
    /// object, returning a <see cref="StreamReader"/> ready for reading 
    /// operations.
    /// </summary>
    public StreamReader OpenText()
    {
        FileStream stream = this.OpenWithShare(FileMode.Open, FileAccess.Read, FileShare.Read);
        // The reader takes over the stream; disposing the reader also closes the file.
        return new StreamReader(stream);
    }

    /// <summary>
    /// Maps a mode and access pair to the union of the permissions each needs. Modes not listed add
    /// nothing, so only the access part remains. For example, Append with Write gives Append |
    /// Write.
    /// </summary>
    private static FileIOPermissionAccess ConvertAccess(FileMode fileMode, FileAccess fileAccess)
    {
        FileIOPermissionAccess result = FileIOPermissionAccess.NoAccess;
        switch (fileMode)
        {
            case FileMode.CreateNew:
            case FileMode.Create:
            case FileMode.OpenOrCreate:
            case FileMode.Truncate:
                result = FileIOPermissionAccess.Write;
                break;
            case FileMode.Open:
                result = FileIOPermissionAccess.Read;
                break;
            case FileMode.Append:
                result = FileIOPermissionAccess.Append;
                break;
        }

        // ReadWrite adds both flags, so Create with ReadWrite gives Write | Read.
        switch (fileAccess)
        {
            case FileAccess.Read:
                result |= FileIOPermissionAccess.Read;
                break;
            case FileAccess.Write:
                result |= FileIOPermissionAccess.Write;
                break;
            case FileAccess.ReadWrite:
                result |= FileIOPermissionAccess.Write;
                result |= FileIOPermissionAccess.Read;
                break;
        }
        return result;
    }

    #endregion

}
