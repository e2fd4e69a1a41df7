using System;
using System.IO;
using QlmLicenseLib;

/// <summary>
/// The loading members of ProductProperties that QlmLicense's product properties files and the
/// encrypted properties file constructor call.
/// </summary>
internal partial class ProductProperties
{
  /// <summary>Checks the signature of the whole product properties xml against the public key and keeps the xml.</summary>
  /// <param name="xml">The signed product properties in xml format.</param>
  /// <param name="publicKey">Public key in xml format that must have signed the xml.</param>
  /// <param name="errorMessage">Why the xml was refused.</param>
  /// <returns>True when the signature matches; the properties are not added here.</returns>
  public bool ImportAllXml(string xml, string publicKey, out string errorMessage)
  {
    if (!this.ValidateSignature(xml, publicKey, out errorMessage))
      return false;
    this.xmlValue = xml;
    return true;
  }

  /// <summary>Adds the properties of the input xml.</summary>
  public void ImportPropertiesXml(string xml) => this.Deserialize(xml);

  /// <summary>Reads the file and decrypts its content with the key; false when either fails.</summary>
  private bool ReadEncryptedFile(string path, string key, ref string content)
  {
    try
    {
      content = SecretProtector.UnprotectString(File.ReadAllText(path), key);
    }
    catch
    {
      content = null;
    }
    return content != null;
  }

  /// <summary>Decrypts a value of an encrypted property with the activation key; null when it cannot.</summary>
  private object DecryptValue(string value)
  {
    try
    {
      return SecretProtector.UnprotectString(value, this.activationKey);
    }
    catch
    {
      return null;
    }
  }
}
