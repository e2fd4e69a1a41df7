using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

internal class SignatureChecker2
{
	[DllImport("wintrust.dll", EntryPoint = "WinVerifyTrust", ExactSpelling = true, CharSet = CharSet.Unicode)]
	private static extern TrustResult WinVerifyTrust([In] IntPtr windowHandle, [In][MarshalAs(UnmanagedType.LPStruct)] Guid actionId, [In] WinTrustData trustData);

	public static bool IsSignedByAuthority(string filePath, bool checkSignature, ref string reason)
	{
		if (checkSignature)
		{
			TrustResult trustResult = TrustVerifier.VerifyFile(filePath);
			if (trustResult != TrustResult.Success)
			{
				reason = ErrorMessageFormatter.Format(StringTable.Get(19840), filePath, trustResult);
				return false;
			}
		}

		// The certificate is read from the file even when checkSignature is false, so an unsigned
		// file can throw here.
		X509Certificate2 x509Certificate = new X509Certificate2(filePath);
		bool result = true;
		if (checkSignature)
		{
			// Chain validation runs only when signature checking is requested; otherwise the
			// subject, issuer and thumbprint checks still apply.
			result = x509Certificate.Verify();
		}

		if (result)
		{
			// Subject, issuer and thumbprint are checked independently; each failure overwrites
			// reason, so the last failing check wins.
			string subject = x509Certificate.Subject;
			if (!StringComparer2.Matches(subject, StringTable.Get(19537)) && !StringComparer2.Matches(subject, StringTable.Get(19656)))
			{
				reason = MessageFormatter.Format(StringTable.Get(18958), filePath);
				result = false;
			}

			string issuer = x509Certificate.Issuer;
			if (!StringComparer2.Matches(issuer, StringTable.Get(19152))
				&& !StringComparer2.Matches(issuer, StringTable.Get(19086))
				&& !StringComparer2.Matches(issuer, StringTable.Get(18691))
				&& !StringComparer2.Matches(issuer, StringTable.Get(18886))
				&& !StringComparer2.Matches(issuer, StringTable.Get(18837)))
			{
				reason = MessageFormatter.Format(StringTable.Get(18503), filePath);
				result = false;
			}

			string thumbprint = x509Certificate.Thumbprint;
			// The thumbprint must equal one listed entry; the true argument is passed to every
			// comparison.
			if (Matcher.Compare(thumbprint, StringTable.Get(18433), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18468), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18488), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18633), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18646), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18663), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(18572), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(17026), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(23260), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(22990), true) != 0
				&& Matcher.Compare(thumbprint, StringTable.Get(22365), true) != 0)
			{
				reason = MessageFormatter.Format(StringTable.Get(22275), filePath);
				result = false;
			}
		}
		else
		{
			// Reached only when chain verification failed; result stays false.
			reason = MessageFormatter.Format(StringTable.Get(22469), filePath);
		}
		return result;
	}
}
