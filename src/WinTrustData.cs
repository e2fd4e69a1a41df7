using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal class WinTrustData
{
	private uint structSize;

	private IntPtr policyCallbackData;

	private IntPtr sipClientData;

	private UiChoice uiChoice;

	private RevocationCheck revocationChecks;

	private UnionChoice unionChoice;

	private IntPtr fileInfoPtr;

	private StateAction stateAction;

	private IntPtr stateData;

	private string urlReference;

	private ProvFlags provFlags;

	private UiContext uiContext;

	public WinTrustData(string pePath)
	{
		// WinVerifyTrust checks this size, so the field order and types above must not change.
		structSize = (uint)Marshal.SizeOf(typeof(WinTrustData));
		policyCallbackData = IntPtr.Zero;
		sipClientData = IntPtr.Zero;
		uiChoice = UiChoice.None;
		revocationChecks = RevocationCheck.None;
		// File selects the union branch, so fileInfoPtr must point at a WinTrustFileInfo.
		unionChoice = UnionChoice.File;
		// Ignore means no state handle is opened, so no close call is needed afterwards.
		stateAction = StateAction.Ignore;
		stateData = IntPtr.Zero;
		urlReference = null;
		provFlags = ProvFlags.SaferFlag;
		uiContext = UiContext.Execute;
		WinTrustFileInfo fileInfo = new WinTrustFileInfo(pePath);
		// The copy is made into unmanaged memory because the native API reads it through a raw
		// pointer; this block is never freed here.
		fileInfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(WinTrustFileInfo)));
		Marshal.StructureToPtr(fileInfo, fileInfoPtr, fDeleteOld: false);
	}
}
