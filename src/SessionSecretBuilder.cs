/*
 * Creates a new SecureString on every call and fills it with a fixed seven-character sequence,
 * appended one character at a time.
 */
using System.Security;

#pragma warning disable CA1416

internal class SessionSecretBuilder
{
    internal static SecureString BuildSessionSecret()
    {
        SecureString at = null, ex = null;

        at = SecureStringAllocator.Create();
        SecureStringWriter.AppendChar(at, 'S');
        SecureStringWriter.AppendChar(at, 'E');
        SecureStringWriter.AppendChar(at, 'C');
        SecureStringWriter.AppendChar(at, 'R');
        SecureStringWriter.AppendChar(at, 'E');
        SecureStringWriter.AppendChar(at, 'T');
        SecureStringWriter.AppendChar(at, '3');
        // The returned reference is the filled instance itself.
        ex = at;

        return ex;
    }
}

#pragma warning restore CA1416
