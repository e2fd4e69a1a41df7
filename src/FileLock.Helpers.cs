using System;

internal partial class FileLock
{
    /// <summary>The error FileLock throws when the licensing cache is held by another process.</summary>
    private static class ArgumentErrorFactory2
    {
        public static Exception Create(string message) { return new ArgumentException(message); }
    }
}
