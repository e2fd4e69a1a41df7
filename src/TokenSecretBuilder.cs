/*
 * Returns a newly created SecureString holding a fixed seven-character sequence, built by
 * appending each character in turn.
 */
using System.Security;

internal class TokenSecretBuilder
{
    /// <summary>
    /// Each call allocates a separate instance, so callers can dispose theirs independently.
    /// </summary>
    internal static SecureString BuildTokenSecret()
    {
        SecureString at = null, ex = null;

        at = SecureStringAllocator.Create();
        SecureStringWriter.AppendChar(at, 'S');
        SecureStringWriter.AppendChar(at, 'E');
        SecureStringWriter.AppendChar(at, 'C');
        SecureStringWriter.AppendChar(at, 'R');
        SecureStringWriter.AppendChar(at, 'E');
        SecureStringWriter.AppendChar(at, 'T');
        SecureStringWriter.AppendChar(at, '1');
        ex = at;

        return ex;
    }
}
