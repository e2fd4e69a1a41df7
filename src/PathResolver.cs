/// <summary>
/// Folder, file name and options that locate the stored keys
/// </summary>
internal class PathResolver
{
    /// <summary>
    /// Base folder
    /// </summary>
    private string basePath;

    /// <summary>
    /// File name
    /// </summary>
    private string relativePath;

    /// <summary>
    /// Full path
    /// </summary>
    private string fullPath;

    /// <summary>
    /// Options
    /// </summary>
    private LicenseFlags options;

    /// <summary>
    /// Suffix
    /// </summary>
    private string suffix;

    /// <summary> </summary>
    /// <param name="basePath"></param>
    /// <param name="relativePath"></param>
    /// <param name="fullPath"></param>
    /// <param name="options"></param>
    /// <param name="suffix"></param>
    public PathResolver(string basePath, string relativePath, string fullPath, LicenseFlags options, string suffix)
    {
        // Only an exact FileStorage with an empty, non-null file name is marked here. Adding
        // NoPath and NoFile makes IsValid false from then on.
        if (LicenseFlags.FileStorage == options && "" == relativePath)
            options |= LicenseFlags.NoPath | LicenseFlags.NoFile;

        this.basePath = basePath;
        this.relativePath = relativePath;
        this.fullPath = fullPath;
        this.options = options;
        this.suffix = suffix;

    }

    /// <summary> Base folder </summary>
    public string BasePath
    {
        get { return basePath; }
    }
    /// <summary> File name </summary>
    public string RelativePath
    {
        get { return relativePath; }
    }

    /// <summary> Full path </summary>
    public string FullPath
    {
        get { return fullPath; }
    }

    /// <summary> Options </summary>
    public LicenseFlags Options
    {
        get { return options; }
    }

    /// <summary> Suffix </summary>
    public string Suffix
    {
        get { return suffix; }
    }
    /// <summary>
    /// Whether the options and the file name can be used
    /// </summary>
    public bool IsValid
    {
        get
        {
            // Any NoFile or NoPath bit makes the settings unusable, whatever the other flags are.
            if (0 != (options & LicenseFlags.NoFile))
                return false;
            if (0 != (options & (LicenseFlags.NoPath | LicenseFlags.NoFile)))
                return false;
            if (0 != (options & LicenseFlags.NoPath))
                return false;
            // Without FileStorage the file name is not needed, so the settings count as usable.
            if (0 == (options & LicenseFlags.FileStorage))
                return true;

            // FileStorage must be the only flag set, and the file name must be neither null nor
            // empty.
            return LicenseFlags.FileStorage == options && null != relativePath && "" != relativePath;
        }
    }

    /// <summary>
    /// The folder to work in, or null when the settings are not usable
    /// </summary>
    public System.IO.DirectoryInfo TargetDirectory
    {
        get
        {
            // Unusable settings give null rather than a folder, so callers must check for null.
            if (IsValid)
            {
                // When a base folder is set, the combined path is used and fullPath is ignored.
                if (null == basePath || "" == basePath)
                {
                    // fullPath is used only when there is no base folder. If it is also empty, the
                    // combined path is used.
                    if (null == fullPath || "" == fullPath)
                        return new System.IO.DirectoryInfo(ToString());
                    else
                        return new System.IO.DirectoryInfo(fullPath);
                }
                else
                    return new System.IO.DirectoryInfo(ToString());
            }
            else
                return null;
        }
    }

    /// <summary> </summary>
    /// <returns></returns>
    public override string ToString()
    {
        string retVal = "";
        // An empty or null base folder is replaced by the value from ComputerIdProvider2.GetComputerId() in
        // the combined path.
        if (null == basePath || "" == basePath)
            retVal = ErrorMessageFormatter.Format(StringTable.ouz(38002), ComputerIdProvider2.GetComputerId(), relativePath);
        else
            retVal = ErrorMessageFormatter.Format(StringTable.ouz(38002), basePath, relativePath);

        return retVal;
    }

    /// <summary>
    /// Compares a path with the configured full path
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public bool IsSamePath(string path)
    {
        // Unusable settings never match, not even an empty path.
        if (!IsValid)
            return false;

        // A null or empty path counts as matching any usable configuration.
        if (null == path || "" == path)
            return true;

        // Both paths pass through the same PathNormalizer.Normalize step before they are compared.
        return FilterMatcher.IsMatch(PathNormalizer.Normalize(path), PathNormalizer.Normalize(fullPath));
    }
}
