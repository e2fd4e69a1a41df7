/*
 * Holds predefined root handle values passed to RegistryNative as root.
 */
using System;

// Predefined registry root handles.
internal static class RegistryRoots
{
    public static nuint LocalMachineKey = new UIntPtr(0x80000002u);
    public static nuint CurrentUserKey = new UIntPtr(0x80000001u);
}
