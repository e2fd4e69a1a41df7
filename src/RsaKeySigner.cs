using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

/// <summary>
/// Holds one RSA instance for signing and verifying XML; dispose it to release the key.
/// </summary>
internal class RsaKeySigner : System.IDisposable
{
	const string my_mstr_RsaRoot = "QlmRsaCrypt";
	const int my_mint_RsaRetrySec = 1;
	const string my_mstr_RsaBase = "QLM";

	// -- Declare constants for Key sizes
	const int KEY_SIZE_1024 = 1024;
	const int KEY_SIZE_2048 = 2048;
	const int KEY_SIZE_4096 = 4096;

	// -- local key store
	string my_strModulus = string.Empty;
	string my_strExponent = string.Empty;
	// -- Declare default key size to be 1024
	int my_intKeySize = KEY_SIZE_1024;
	// -- Declare reference to RSA implementation to be used for
	// -- signing and verifying
	private RSA my_rsaCryptoServiceProvider = null;

	public RsaKeySigner()
	{
		// -- assume the default keysize to use is 1024 bits
		LoadKeyInformation(KEY_SIZE_1024);
	}
	public RsaKeySigner(int KeySize)
	{
		// -- create the crypto service, specifying the key size
		LoadKeyInformation(KeySize);
	}
	private void LoadKeyInformation(int intKeySize)
	{
		// -- store the size of the key to be used
		my_intKeySize = intKeySize;

		// -- initiate the RSA object
		my_rsaCryptoServiceProvider = RSA.Create();
		// The size applies to a key generated later; importing a key through KeyName, KeyValue or
		// ImportParameters replaces the size with that key's own.
		my_rsaCryptoServiceProvider.KeySize = intKeySize;
	}

	public void Dispose()
	{
		// Guards the case where the RSA object was never created.
		if (my_rsaCryptoServiceProvider != null)
		{
			my_rsaCryptoServiceProvider.Dispose();
		}
	}

	/// <summary>
	/// Thresholds are strict: a length of 400 gives 1024 bits, 401 to 700 gives 2048, and 701 or
	/// more gives 4096. A null name throws.
	/// </summary>
	public static int ChooseKeySize(string strKeyName)
	{
		int intNumKeyBits;

		// -- pick the key size from the length of the key name
		if (strKeyName.Length > 700)
		{
			intNumKeyBits = KEY_SIZE_4096;
		}
		else if (strKeyName.Length > 400)
		{
			intNumKeyBits = KEY_SIZE_2048;
		}
		else
		{
			intNumKeyBits = KEY_SIZE_1024;
		}

		// -- return what we found
		return intNumKeyBits;
	}
	public bool VerifySignature(string strRequestXml)
	{
		XmlDocument my_xmlDoc;
		// Verify Signer's Signature Method.
		SignedXml my_sxXMLDSig = null;
		XmlNodeList my_nodeList = null;
		bool my_blnSigned;

		my_xmlDoc = new XmlDocument();
		my_xmlDoc.LoadXml(strRequestXml);

		my_sxXMLDSig = new SignedXml(my_xmlDoc);

		my_nodeList = my_xmlDoc.GetElementsByTagName("Signature");

		// Exactly one Signature element must be present anywhere in the document; zero or several
		// throw before any check is made.
		if (!(my_nodeList.Count > 0))
		{
			throw new System.Exception("Document doesn't appear to be an XMLDSIG Document");
		}

		if (my_nodeList.Count > 1)
		{
			throw new System.Exception("Document shows to have more than one Signature node");
		}

		my_sxXMLDSig.LoadXml((XmlElement)my_nodeList.Item(0));

		// Validate Signed Key against QLM RSA Key
		my_blnSigned = false;
		try
		{
			// Any exception from the check is logged and the method returns false, so callers see
			// a failed check rather than an error.
			my_blnSigned = my_sxXMLDSig.CheckSignature(my_rsaCryptoServiceProvider);
		}
		catch (System.Exception exc)
		{
			EventLogger.AddLog(1, 5, "RESTRICTIVE - Cannot Verify Token", exc.Message + " : " + exc.StackTrace);
		}
		return my_blnSigned;
	}
	public string ExportKeyXml(string strRequest, bool blnIncludePrivateKey)
	{
		XmlDocument my_doc;
		byte[] my_bytMessage;
		SignedXml my_signedXml;
		XmlTextWriter my_xmlWriter;

		// Create a new XML document.
		my_doc = new XmlDocument();
		my_bytMessage = Encoding.Default.GetBytes(strRequest);
		MemoryStream my_ms = new MemoryStream(my_bytMessage);
		// Flush Buffer to MemoryStream
		my_ms.Flush();
		my_ms.Position = 0;
		my_doc.Load(my_ms);

		// Create a new SignedXml object and calculate the signature.
		my_signedXml = CreateSignedXml(my_doc);

		// Get the XML representation of the signature and save
		// .. it to an XmlElement object.
		XmlElement my_envelopedSignature = my_signedXml.GetXml();

		// we add our enveloped XMLDSIG node in the right place within our document
		my_doc.DocumentElement.AppendChild(my_doc.ImportNode(my_envelopedSignature, true));

		MemoryStream my_msOut = new MemoryStream();
		// The flag passed to UTF8Encoding controls whether a byte order mark is written; true
		// emits one at the start of the output.
		my_xmlWriter = new XmlTextWriter(my_msOut, new UTF8Encoding(blnIncludePrivateKey));
		// Document should have no spaces, indentations or return carriages
		my_xmlWriter.Formatting = Formatting.None;
		my_doc.Save(my_xmlWriter);

		// The output bytes are UTF-8 but are decoded with Encoding.Default, and the input was
		// encoded the same way at the start of the method.
		return Encoding.Default.GetString(my_msOut.ToArray());
	}

	private SignedXml CreateSignedXml(XmlDocument xmlDoc)
	{
		SignedXml my_signedXml = new SignedXml(xmlDoc);

		// Write the reference URI (this places the XMLDSIG node at the right place within our XML)
		my_signedXml.AddReference(CreateXmlDSigReference());
		my_signedXml.SigningKey = my_rsaCryptoServiceProvider;

		// Calculate the signature.
		my_signedXml.ComputeSignature();

		return my_signedXml;
	}

	private static Reference CreateXmlDSigReference()
	{
		Reference my_Reference = new Reference();
		// An empty URI references the whole document, and the enveloped transform removes the
		// Signature element from the digest, so the signature can be appended inside the same
		// document it signs.
		my_Reference.Uri = "";
		my_Reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
		return my_Reference;
	}

	public string KeyName
	{
		set
		{
			// Both setters load a complete RSAKeyValue XML string; whichever is set last decides
			// the key in use.
			my_strModulus = value;
			// -- load the key into the crypto provider
			my_rsaCryptoServiceProvider.FromXmlString(value);
		}
	}
	public string KeyValue
	{
		set
		{
			my_strExponent = value;
			// -- load the key into the crypto provider
			my_rsaCryptoServiceProvider.FromXmlString(value);
		}
	}
	private void LoadRsaKeysFromXmlDsig(string strRsaKeys)
	{
		// -- used to obtain the XML information for the key
		RSAParameters my_RsaKeyInfo = new RSAParameters();
		XmlDocument my_xDoc = new XmlDocument();
		IEnumerator my_IEnum;
		XmlNode my_Node;
		string my_strTagName;

		my_xDoc.LoadXml(strRsaKeys);

		if (my_xDoc.DocumentElement.Name == "RSAKeyValue")
		{
			// loop through keys
			my_IEnum = my_xDoc.DocumentElement.ChildNodes.GetEnumerator();
			try
			{
				while (my_IEnum.MoveNext())
				{
					my_Node = (XmlNode)my_IEnum.Current;
					my_strTagName = my_Node.Name;

					switch (my_strTagName)
					{
						case "Modulus":
							// An empty or missing element leaves that parameter null;
							// ImportParameters below then rejects sets it cannot use.
							my_RsaKeyInfo.Modulus = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "Exponent":
							my_RsaKeyInfo.Exponent = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "P":
							my_RsaKeyInfo.P = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "Q":
							my_RsaKeyInfo.Q = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "DP":
							my_RsaKeyInfo.DP = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "DQ":
							my_RsaKeyInfo.DQ = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "InverseQ":
							my_RsaKeyInfo.InverseQ = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
						case "D":
							my_RsaKeyInfo.D = string.IsNullOrEmpty(my_Node.InnerText) ? null : System.Convert.FromBase64String(my_Node.InnerText);
							break;
					}
				}
			}
			finally
			{
				// Releases the enumerator even when a Base64 decode throws part way through the
				// children.
				IDisposable my_Disposable = my_IEnum as IDisposable;
				if (my_Disposable != null)
				{
					my_Disposable.Dispose();
				}
			}
		}
		else
		{
			// The root element must be RSAKeyValue; any other root throws before the provider is
			// touched.
			throw new System.ArgumentException("XMLDSIG Nodes missing from qlmKeyTransformer class.");
		}

		// -- load procured values into crypto provider
		my_rsaCryptoServiceProvider.ImportParameters(my_RsaKeyInfo);
	}
	private string GetXmlSignatureString(bool blnIncludePrivateKey)
	{
		RSAParameters my_RsaKeyInfo;
		// A null argument to string.Format renders as empty text, keeping all eight elements
		// present in a fixed order.
		string my_strXml = "<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent><P>{2}</P><Q>{3}</Q><DP>{4}</DP><DQ>{5}</DQ><InverseQ>{6}</InverseQ><D>{7}</D></RSAKeyValue>";

		// With false only Modulus and Exponent are filled, so the private elements come out empty.
		my_RsaKeyInfo = my_rsaCryptoServiceProvider.ExportParameters(blnIncludePrivateKey);

		return string.Format(my_strXml,
			(my_RsaKeyInfo.Modulus != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.Modulus) : null,
			(my_RsaKeyInfo.Exponent != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.Exponent) : null,
			(my_RsaKeyInfo.P != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.P) : null,
			(my_RsaKeyInfo.Q != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.Q) : null,
			(my_RsaKeyInfo.DP != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.DP) : null,
			(my_RsaKeyInfo.DQ != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.DQ) : null,
			(my_RsaKeyInfo.InverseQ != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.InverseQ) : null,
			(my_RsaKeyInfo.D != null) ? System.Convert.ToBase64String(my_RsaKeyInfo.D) : null);
	}
}
