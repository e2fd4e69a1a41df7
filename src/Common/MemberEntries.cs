/// <summary>
/// Base of the member entries (MethodEntry); keeps the name it was created with.
/// </summary>
internal abstract class MemberEntryBase
{
    protected MemberEntryBase(string name)
    {
        EntryName = name;
    }

    public string EntryName { get; }
}

/// <summary>
/// A field of a method entry (MethodEntry.Fields).
/// </summary>
internal sealed class FieldEntry
{
}

/// <summary>
/// A parameter of a method entry (MethodEntry.Parameters).
/// </summary>
internal sealed class ParameterEntry
{
}

/// <summary>
/// The body a method entry belongs to (MethodEntry.Owner).
/// </summary>
internal sealed class MethodBodyInfo
{
}
