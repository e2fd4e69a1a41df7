/*
 * Wraps the Windows data protection API so a string can be encrypted to Base64 text and decrypted
 * back, with a second string used as extra entropy, and also reads settings from XML or text over
 * HTTP. Protect turns text and key into UTF-16 bytes, copies them into unmanaged blobs, calls
 * CryptProtectData through DpapiNative and returns the result as Base64. UnprotectString reverses
 * those steps with CryptUnprotectData. Both return null when input is empty, preparation throws or
 * the native call reports failure. The ConfigLoader methods catch errors and report them through
 * empty results or a status string.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

internal class SecretProtector
{
	public const int StateTwo = 0x02;
	public const int StateOne = 0x01;
	public const int StateUnit = 0x01;
	public const int StateFour = 0x04;
	public const int StateEight = 0x0008;
	public const int StateSixteen = 0x0010;
	public const int StateSixtyFour = 0x0040;
	public const int StateEightAlt = 0x0008;
	public const int StateThirtyTwo = 0x0020;

	public static string ProtectText(string text, string key)
	{
		// The description passed to the native call is the current local time as text. Scope is
		// ignored here, and flags are fixed at 1.
		return Protect(text, key, DateTime.Now.ToString(), 1, DataProtectionScope.CurrentUser);
	}

	/// <summary>
	/// The caller's description and flags go unchanged to the native call.
	/// </summary>
	public static string ProtectTextWith(string text, string key, string description, int flags, DataProtectionScope scope)
	{
		return Protect(text, key, description, flags, scope);
	}

	/// <summary>
	/// Returns null rather than throwing when text or key is null or empty, when building the blobs
	/// throws, or when CryptProtectData returns false.
	/// </summary>
	private static string Protect(string text, string key, string description, int flags, DataProtectionScope scope)
	{
		string encrypted = null;
		byte[] output = null;
		byte[] converted = null;
		byte[] secret = null;

		DpapiNative.DataBlob plainStuff = new DpapiNative.DataBlob();
		DpapiNative.DataBlob entropyStuff = new DpapiNative.DataBlob();
		DpapiNative.DataBlob result = new DpapiNative.DataBlob();
		DpapiNative.PromptStruct prompt = new DpapiNative.PromptStruct();

		try
		{
			if (text != null && text.Length > 0)
				converted = Encoding.Unicode.GetBytes(text);
			else
				return encrypted;

			if (key != null && key.Length > 0)
				secret = Encoding.Unicode.GetBytes(key);
			else
				return encrypted;

			// Each buffer is copied into unmanaged memory because the native call reads raw
			// pointers. For example, the text "ab" becomes 4 bytes and gives a blob of Length 4.
			plainStuff.Length = converted.Length;
			plainStuff.Data = Marshal.AllocHGlobal(plainStuff.Length);
			Marshal.Copy(converted, 0, plainStuff.Data, plainStuff.Length);

			entropyStuff.Length = secret.Length;
			entropyStuff.Data = Marshal.AllocHGlobal(entropyStuff.Length);
			Marshal.Copy(secret, 0, entropyStuff.Data, entropyStuff.Length);

			// Size is set to the marshaled struct size, so the native side sees a correctly sized
			// prompt structure.
			prompt.Size = Marshal.SizeOf(typeof(DpapiNative.PromptStruct));
			prompt.PromptFlags = 0;
			prompt.WindowHandle = DpapiNative.NullHandle;
			prompt.PromptText = null;

			result = new DpapiNative.DataBlob();
		}
		catch
		{
			return encrypted;
		}

		try
		{
			// The key bytes are passed as entropy, so UnprotectString must be given the same key
			// string to recover the text.
			bool success = DpapiNative.CryptProtectData
				(ref plainStuff, description, ref entropyStuff, DpapiNative.NullHandle, ref prompt
				, flags, ref result);

			if (success)
			{
				output = new byte[result.Length];
				Marshal.Copy(result.Data, output, 0, result.Length);
			}
		}
		finally
		{
			// This runs whether or not the call succeeded, after the output has already been
			// copied into managed memory.
			Marshal.FreeHGlobal(result.Data);
			Marshal.FreeHGlobal(plainStuff.Data);
			Marshal.FreeHGlobal(entropyStuff.Data);
		}

		// Base64 turns the binary protected data into text that can be stored and later passed to
		// UnprotectString.
		if (output != null)
			encrypted = Convert.ToBase64String(output);

		return encrypted;
	}

	/// <summary>
	/// Reverses Protect: the text is Base64 protected data and the key must match the one used to
	/// protect it. Returns null on empty input, preparation failure or native failure.
	/// </summary>
	public static string UnprotectString(string text, string key)
	{
		string plainText = null;
		byte[] plain = null;
		byte[] converted = null;
		byte[] secret = null;

		DpapiNative.DataBlob secretBlob = new DpapiNative.DataBlob();
		DpapiNative.DataBlob entropyBlob = new DpapiNative.DataBlob();
		DpapiNative.DataBlob result = new DpapiNative.DataBlob();
		DpapiNative.PromptStruct prompt = new DpapiNative.PromptStruct();

		try
		{
			// Invalid Base64 throws a FormatException here, which the catch below turns into a
			// null result.
			if (text != null && text.Length > 0)
				converted = Convert.FromBase64String(text);
			else
				return plainText;

			if (key != null && key.Length > 0)
				secret = Encoding.Unicode.GetBytes(key);
			else
				return plainText;

			secretBlob.Length = converted.Length;
			secretBlob.Data = Marshal.AllocHGlobal(secretBlob.Length);
			Marshal.Copy(converted, 0, secretBlob.Data, secretBlob.Length);

			entropyBlob.Length = secret.Length;
			entropyBlob.Data = Marshal.AllocHGlobal(entropyBlob.Length);
			Marshal.Copy(secret, 0, entropyBlob.Data, entropyBlob.Length);

			prompt.Size = Marshal.SizeOf(typeof(DpapiNative.PromptStruct));
			prompt.PromptFlags = 0;
			prompt.WindowHandle = DpapiNative.NullHandle;
			prompt.PromptText = null;

			result = new DpapiNative.DataBlob();
		}
		catch
		{
			return plainText;
		}

		try
		{
			// A null StringBuilder means the stored description is not asked for.
			bool success = DpapiNative.CryptUnprotectData
				(ref secretBlob, null, ref entropyBlob, DpapiNative.NullHandle, ref prompt
				, 69, ref result);

			if (success)
			{
				plain = new byte[result.Length];
				Marshal.Copy(result.Data, plain, 0, result.Length);
			}
		}
		finally
		{
			Marshal.FreeHGlobal(result.Data);
			Marshal.FreeHGlobal(secretBlob.Data);
			Marshal.FreeHGlobal(entropyBlob.Data);
		}

		// This decodes UTF-16 to match the Encoding.Unicode bytes that Protect encrypted.
		if (plain != null)
			plainText = Encoding.Unicode.GetString(plain);

		return plainText;
	}

	internal class DpapiNative
	{
		/// <summary>
		/// These classes never assign this field, so it keeps its default IntPtr.Zero unless code
		/// outside them sets it. It is used for the reserved pointer and the window handle.
		/// </summary>
		public static IntPtr NullHandle;

		[DllImport("crypt32", EntryPoint = "CryptProtectData", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool CryptProtectData(ref DataBlob pPlainText, string szDescription,
			ref DataBlob pOptionalEntropy, IntPtr pvReserved, ref PromptStruct pPromptStruct,
			int dwFlags, ref DataBlob pCipherText);

		[DllImport("crypt32", EntryPoint = "CryptUnprotectData", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool CryptUnprotectData(ref DataBlob pDataIn,
			StringBuilder szDataDescr, ref DataBlob pOptionalEntropy, IntPtr pvReserved,
			ref PromptStruct pPromptStruct, int dwFlags, ref DataBlob pDataOut);

		[DllImport("kernel32", EntryPoint = "LocalFree")]
		public static extern IntPtr LocalFree(IntPtr hMem);

		/// <summary>
		/// Sequential layout puts a byte count before a data pointer, matching the native DATA_BLOB
		/// the crypt32 calls read and fill.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct DataBlob
		{
			public int Length;
			public IntPtr Data;
		}

		/// <summary>
		/// Field order follows the native prompt structure: size, flags, owner window and prompt
		/// text.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct PromptStruct
		{
			public int Size;
			public int PromptFlags;
			public IntPtr WindowHandle;
			public string PromptText;
		}
	}

	/// <summary>
	/// Callers can pass this to ProtectTextWith, but Protect does not forward it to the native
	/// call.
	/// </summary>
	public enum DataProtectionScope : int
	{
		CurrentUser = 0,
		LocalMachine = 1,
	}
}

internal class ConfigLoader
{
	// Get plain text from file
	public static string ReadSettingsFromXml(string path, ref string user
		, ref string password, ref string key, ref string message)
	{
		// The method returns this empty string when the file has no access_data node or loading
		// fails.
		string data = string.Empty;

		try
		{
			// Create Xml document
			XmlDocument dr = new XmlDocument();
			// With no resolver, external resources the document refers to are not fetched during
			// Load.
			dr.XmlResolver = null;

			// Load XML file
			dr.Load(path);

			// Each path searches the whole document, so the root element or any descendant
			// with this name matches.
			XmlNode ex = dr.SelectSingleNode(@"//access_data");
			if (ex != null)
				data = ex.InnerText;

			ex = dr.SelectSingleNode(@"//user");
			if (ex != null)
				user = ex.InnerText;

			ex = dr.SelectSingleNode(@"//password");
			if (ex != null)
				password = ex.InnerText;

			ex = dr.SelectSingleNode(@"//key");
			if (ex != null)
				key = ex.InnerText;

			// Each matching node's text is appended to the caller's existing message, followed by
			// a newline. For example, nodes "A" and "B" added to an empty message give "A\nB\n".
			XmlNodeList nodes = dr.SelectNodes("//authentication_message");

			IEnumerator enumerator = nodes.GetEnumerator();
			enumerator.Reset();
			while (enumerator.MoveNext())
			{
				XmlNode node = (XmlNode)enumerator.Current;
				message = message + node.InnerText;
				message = message + "\n";
			}
		}
		catch (Exception) { }

		// Any error above is caught silently, so the ref values hold whatever was set before the
		// failure.
		return data;
	}

	// Get access data
	public static string ResolveValue(string url, out string status)
	{
		// An empty username means no proxy credentials are set, so the request runs with default
		// credentials only.
		return DownloadWithCredentials(url, string.Empty, string.Empty, string.Empty, out status);
	}

	// Get plain text from Http
	public static string DownloadWithCredentials(string url, string username, string password, string key, out string status)
	{
		string strPlainText = string.Empty;
		status = string.Empty;

		IWebProxy proxy = null;
		NetworkCredential nw = null;
		StreamReader strReader = null;
		HttpWebResponse response = null;

		try
		{
			// Create a new WebRequest with the target URL
			HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);

			proxy = WebRequest.GetSystemWebProxy();

			// The request always carries the current user's default credentials. The given
			// username, password and key apply only to the system proxy.
			wr.Credentials = CredentialCache.DefaultCredentials;

			// A null username throws here; the catch below reports it through status and an empty
			// result.
			if (username.Length > 0)
			{
				// Configure credentials
				nw = new NetworkCredential(username, password, key);
				proxy.Credentials = nw;
				wr.Proxy = proxy;
			}

			// HttpWebRequest throws a WebException for error HTTP statuses, so those end in the
			// first catch with an empty result.
			response = (HttpWebResponse)wr.GetResponse();

			if (response != null)
			{
				// Create a response stream
				strReader = new StreamReader(response.GetResponseStream(), Encoding.Default);

				// Read response
				strPlainText = strReader.ReadToEnd();
				strReader.Close();
			}
		}
		catch (WebException we)
		{
			status = we.Message;
		}
		catch (Exception we)
		{
			status = we.Message;
		}
		finally
		{
			if (response != null)
				response.Close();
		}

		return strPlainText;
	}
}
