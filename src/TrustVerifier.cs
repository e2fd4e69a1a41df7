using System;
using System.Runtime.InteropServices;

internal sealed class TrustVerifier
{
	private static readonly IntPtr invalidHandle = new IntPtr(-1);

	private const string genericVerifyActionId = "{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}";

	[DllImport("wintrust.dll", EntryPoint = "WinVerifyTrust", ExactSpelling = true, CharSet = CharSet.Unicode)]
	private static extern TrustResult WinVerifyTrust([In] IntPtr windowHandle, [In][MarshalAs(UnmanagedType.LPStruct)] Guid actionId, [In] WinTrustData trustData);

	/// <summary>
	/// Returns the raw WinVerifyTrust result; anything but Success means the signature was not
	/// accepted.
	/// </summary>
	public static TrustResult VerifyFile(string pePath)
	{
		WinTrustData trustData = new WinTrustData(pePath);
		// A handle of -1 is passed instead of a window handle; UI is already suppressed by
		// UiChoice.None.
		TrustResult result;
		try
		{
			Guid guid = new Guid(StringTable.Get(19813));
			result = WinVerifyTrust(invalidHandle, guid, trustData);
		}
		catch (Exception ex) when (ex is DllNotFoundException || ex is FormatException)
		{
			// No wintrust.dll (Mono off Windows), or an action id that is no Guid: no trust
			// provider, so the signature is not accepted.
			result = TrustResult.ProviderUnknown;
		}
		return result;
	}

	private TrustVerifier()
	{
	}
}
