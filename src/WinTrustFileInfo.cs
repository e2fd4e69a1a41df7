using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal class WinTrustFileInfo
{
	private uint structSize;

	private IntPtr filePathPtr;

	private IntPtr fileHandle;

	private IntPtr knownSubject;

	public WinTrustFileInfo(string pePath)
	{
		// Size is taken from the managed layout, which must match the native struct field order
		// declared above.
		structSize = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
		fileHandle = IntPtr.Zero;
		knownSubject = IntPtr.Zero;
		// Allocated with CoTaskMem and not released here; the pointer lives as long as the caller
		// keeps it.
		filePathPtr = Marshal.StringToCoTaskMemAuto(pePath);
	}
}
