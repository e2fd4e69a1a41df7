using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using QlmLicenseLib;

/// <summary>Class representing a collection of product properties.</summary>
[Guid("5F9C116C-E2B9-4E7E-9CC3-EE21C0E2A085")]
[ProgId("Bratelor.QlmProductProperties")]
[ComVisible(true)]
internal partial class ProductProperties : IQlmProductProperties
{
  private BindingList<IQlmProductProperty> properties;
  private DateTime lastDefinitionUpdate;
  private DateTime lastValueUpdate;
  private string xmlValue;
  private string activationKey;

  /// <summary>Constructor</summary>
  public ProductProperties() => this.properties = new BindingList<IQlmProductProperty>();

  /// <summary>Copy Constructor. This is required for creating a deep copy of the properties.</summary>
  public ProductProperties(ProductProperties source)
  {
    // Each property is copied into a new ProductProperty so edits to the copy do not reach the
    // source items.
    this.properties = new BindingList<IQlmProductProperty>();
    IEnumerator<IQlmProductProperty> enumerator = source.properties.GetEnumerator();
    try
    {
      while (enumerator.MoveNext())
      {
        IQlmProductProperty current = enumerator.Current;
        ProductProperty copy = new ProductProperty(current);
        this.properties.Add(copy);
      }
    }
    finally
    {
      if (enumerator != null)
        enumerator.Dispose();
    }
    this.lastDefinitionUpdate = source.lastDefinitionUpdate;
    this.lastValueUpdate = source.lastValueUpdate;
    this.xmlValue = source.xmlValue;
    this.activationKey = source.activationKey;
  }

  /// <summary>Constructor that initializes the property collection from the input xml.</summary>
  /// <param name="xml">Collection in xml format.</param>
  public ProductProperties(string xml)
    : this()
  {
    this.xmlValue = xml;
    this.Deserialize(xml);
  }

  /// <summary>Constructor that loads the product properties from the specified file name.</summary>
  /// <param name="path">Path to properties file.</param>
  /// <param name="key">The key to decrypt the file.</param>
  public ProductProperties(string path, string key)
    : this()
  {
    string content = null;
    // The decrypted content read from the file is stored and then deserialized.
    // A failed read throws before any property is added.
    if (!this.ReadEncryptedFile(path, key, ref content))
      throw new ArgumentException(StringTable.Get(27834));
    this.xmlValue = content;
    this.Deserialize(content);
  }

  /// <summary>Sorts the list by property ID, and returns the result.</summary>
  public IQlmProductProperty[] GetSortedList()
  {
    IQlmProductProperty[] qlmProductPropertyArray;
    if (this.properties.Count > 0)
    {
      qlmProductPropertyArray = new IQlmProductProperty[this.properties.Count];
      this.properties.CopyTo(qlmProductPropertyArray, 0);
      // Sorting relies on the property type's own comparison; it fails if an item does not
      // implement IComparable.
      Array.Sort<IQlmProductProperty>(qlmProductPropertyArray);
    }
    else
      qlmProductPropertyArray = null;
    return qlmProductPropertyArray;
  }

  /// <summary>Validates the input Signature against the input license string.</summary>
  /// <param name="licenseString">The license string.</param>
  /// <param name="publicKey">Public Key retrieved during the activated license validation process.</param>
  /// <param name="errorMessage">An optional error message</param>
  /// <returns>True upon success, false upon failure.</returns>
  public bool ValidateSignature(string licenseString, string publicKey, out string errorMessage)
  {
    errorMessage = string.Empty;
    // A fresh license object is created only to validate; it shares no state with this collection.
    QlmLicense license = new QlmLicense();
    return license.ValidateSignature(licenseString, publicKey, out errorMessage);
  }

  /// <summary>Deserialize the input product properties string and add its properties.</summary>
  /// <param name="xml">The <see cref="T:System.String" /> containing the product properties in xml format.</param>
  public void Deserialize(string xml)
  {
    try
    {
      if (string.IsNullOrEmpty(xml))
        return;
      XmlDocument xmlDocument = new XmlDocument();
      // With no resolver set, external entities and DTDs referenced by the input are not fetched
      // during load.
      xmlDocument.XmlResolver = null;
      xmlDocument.LoadXml(xml);
      // When the document is wrapped in an outer element, the inner text of one of its children is
      // itself xml and is loaded in place of the wrapper.
      if (xmlDocument.DocumentElement.Name == StringTable.Get(27410))
      {
        XmlNode xmlNode = xmlDocument.DocumentElement.SelectSingleNode(StringTable.Get(27450));
        if (xmlNode != null)
        {
          xml = xmlNode.InnerText;
          xmlDocument.LoadXml(xml);
        }
      }
      XmlNode node1 = xmlDocument.SelectSingleNode(StringTable.Get(3929));
      // If the expected root node is missing, node1 is null and the exception is swallowed by the
      // outer catch, leaving the collection as loaded so far.
      XmlNode node2 = node1.SelectSingleNode(StringTable.Get(27614));
      if (node2 != null)
        this.activationKey = XmlHelpers.ReadStringAttribute(node2, StringTable.Get(27626), "");
      foreach (XmlNode xmlNode in node1.SelectNodes(StringTable.Get(30318)))
      {
        ProductProperty qlmProductProperty = new ProductProperty();
        // SerializingInProgress is set while fields are assigned and cleared only after the property is added,
        // so assignments made during loading can be told apart from later edits.
        qlmProductProperty.SerializingInProgress = true;
        qlmProductProperty.ID = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(30329));
        qlmProductProperty.Name = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(30223));
        qlmProductProperty.Category = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(1702));
        qlmProductProperty.Type = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3746));
        string str1 = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(30208));
        string str2 = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(30330));
        bool flag1 = qlmProductProperty.Type == StringTable.Get(26693);
        if (flag1)
        {
          // Values that are not valid integers are dropped silently; the property keeps whatever
          // default its constructor gave.
          try
          {
            if (!string.IsNullOrEmpty(str1))
              qlmProductProperty.DefaultValue = int.Parse(str1);
            if (!string.IsNullOrEmpty(str2))
              qlmProductProperty.PropValue = int.Parse(str2);
          }
          catch
          {
          }
        }
        else if (qlmProductProperty.Type == StringTable.Get(26645))
        {
          qlmProductProperty.DefaultValue = this.DecryptValue(str1);
          qlmProductProperty.PropValue = this.DecryptValue(str2);
        }
        else
        {
          qlmProductProperty.DefaultValue = str1;
          qlmProductProperty.PropValue = str2;
        }
        qlmProductProperty.Help = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3101));
        string text = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3795));
        if (!string.IsNullOrEmpty(text))
        {
          try
          {
            // Dates must match the exact invariant-culture format; a value in any other format is
            // ignored and the field keeps its default.
            qlmProductProperty.ExpiryDate = DateTime.ParseExact(text, StringTable.Get(3819), CultureInfo.InvariantCulture);
          }
          catch
          {
          }
        }
        text = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3721));
        if (!string.IsNullOrEmpty(text))
        {
          try
          {
            qlmProductProperty.LastDefinitionUpdate = DateTime.ParseExact(text, StringTable.Get(3819), CultureInfo.InvariantCulture);
          }
          catch
          {
          }
        }
        string operation = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3159));
        if (!string.IsNullOrEmpty(operation))
        {
          try
          {
            // Enum names are parsed case-sensitively; an unknown name leaves the operation
            // unchanged.
            qlmProductProperty.Operation = (EProductPropertyOperation) Enum.Parse(typeof (EProductPropertyOperation), operation);
          }
          catch
          {
          }
        }
        text = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(3774));
        if (!string.IsNullOrEmpty(text))
        {
          try
          {
            qlmProductProperty.LastValueUpdate = DateTime.ParseExact(text, StringTable.Get(3819), CultureInfo.InvariantCulture);
          }
          catch
          {
          }
        }
        string enforce = XmlHelpers.ReadNodeInnerText(xmlNode, StringTable.Get(30234));
        if (!string.IsNullOrEmpty(enforce))
        {
          try
          {
            qlmProductProperty.Enforce = (EProductPropertyEnforce) Enum.Parse(typeof (EProductPropertyEnforce), enforce);
          }
          catch
          {
          }
        }
        // Properties are appended, not merged, so deserializing into a non-empty collection can
        // create duplicates with the same section and name.
        this.properties.Add(qlmProductProperty);
        qlmProductProperty.SerializingInProgress = false;
      }
    }
    catch (Exception)
    {
    }
  }

  /// <summary>Returns if current product properties match the input requirement.</summary>
  /// <param name="requirement">The required product properties in xml format.</param>
  /// <param name="enforce">Only required properties with this enforce setting are checked.</param>
  /// <param name="errorMessage">Describes the first property that does not match.</param>
  /// <returns>True upon success, false upon failure.</returns>
  public bool CheckPropertyValue(string requirement, EProductPropertyEnforce enforce, out string errorMessage)
  {
    errorMessage = string.Empty;
    if (!string.IsNullOrEmpty(requirement))
    {
      // The requirement is parsed with the same rules as this collection, so a malformed
      // requirement yields no properties and the check passes.
      IQlmProductProperties required = new ProductProperties(requirement);
      foreach (IQlmProductProperty requiredProperty in required.Properties)
      {
        IQlmProductProperty property = this.GetProperty(requiredProperty.Category, requiredProperty.Name);
        // Required properties with no counterpart in this collection, or with a different enforce
        // setting, are skipped rather than failing the check.
        if (property != null && requiredProperty.Enforce == enforce)
        {
          string type = property.Type.ToLower();
          bool failed;
          // Types in this first group must be equal as objects, so an int value never equals the
          // same number stored as a string.
          if (type == StringTable.Get(30242) || type == StringTable.Get(30400) || type == StringTable.Get(30455))
          {
            failed = !object.Equals(property.PropValue, requiredProperty.PropValue);
          }
          else if (type == StringTable.Get(30458))
          {
            QlmHardware hardware = new QlmHardware();
            // The required value is passed first and the current value second; swapping them
            // changes which side is treated as the reference for the hardware match.
            failed = !hardware.IsInSubnet(Convert.ToString(requiredProperty.PropValue), Convert.ToString(property.PropValue));
          }
          else if (type == StringTable.Get(30366))
          {
            // Here the current value supplies the list items and the required value supplies the
            // pattern.
            failed = !this.MatchesList(Convert.ToString(property.PropValue), Convert.ToString(requiredProperty.PropValue));
          }
          else
          {
            // Any other type is compared as text, ignoring case.
            failed = string.Compare(Convert.ToString(property.PropValue), Convert.ToString(requiredProperty.PropValue), true) != 0;
          }
          if (failed)
          {
            // Only the first mismatch is reported; the check stops there.
            errorMessage = string.Format(Resources.PropertyMismatch, property.Name, requiredProperty.PropValue, property.PropValue);
            return false;
          }
        }
      }
    }
    return true;
  }

  private bool MatchesList(string values, string pattern)
  {
    ListMatcher matcher = new ListMatcher();
    matcher.terms = values.Split(new[] { ',' }, StringSplitOptions.None);
    int num1;
    // A pattern containing '&' is split only on '&' and every part must match some item; otherwise
    // it is split on '|' and one matching part is enough. A pattern that mixes both is never split
    // on '|'.
    if (!pattern.Contains('&'))
      num1 = 0;
    else
      num1 = 1;
    // Example: the pattern "a&b" against the value "a,b,c" needs both "a" and "b" to match an
    // item, while "a|x" needs only one of them.
    char c = num1 != 0 ? '&' : '|';
    string[] strArray = pattern.Split(new[] { c }, StringSplitOptions.None);
    int num2;
    if (c == '&')
      num2 = strArray.All<string>(new Func<string, bool>(matcher.MatchesFirstTerm)) ? 1 : 0;
    else
      num2 = strArray.Any<string>(new Func<string, bool>(matcher.MatchesSecondTerm)) ? 1 : 0;
    return num2 != 0;
  }

  private bool ParseBoolean(string text)
  {
    bool flag = false;
    try
    {
      if (!string.IsNullOrEmpty(text))
      {
        if (text == StringTable.Get(28926))
          flag = false;
        else if (text == StringTable.Get(28820))
          flag = true;
        else
          flag = bool.Parse(text);
      }
    }
    catch
    {
    }
    return flag;
  }

  /// <summary>Serializes the object into a xml.</summary>
  /// <returns>Returns the object in xml format.</returns>
  public string Serialize()
  {
    string str;
    // An empty collection clears the stored xml so later reads of XmlValue do not return stale
    // data.
    if (this.properties == null || this.properties.Count == 0)
    {
      this.XmlValue = string.Empty;
      str = string.Empty;
    }
    else
    {
      XmlStreamWriter writer = new XmlStreamWriter();
      writer.WriteStartElement(StringTable.Get(3929));
      IEnumerator<IQlmProductProperty> enumerator = this.properties.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          // Every item must be a ProductProperty; an item of another implementation added through
          // AddPropertyIfMissing makes this cast throw.
          ProductProperty current = (ProductProperty) enumerator.Current;
          // Ids are assigned here when missing, so serializing changes the collection itself.
          if (string.IsNullOrEmpty(current.ID))
            current.ID = ProductProperties.CreateUniqueId();
          current.WriteTo(writer);
        }
      }
      finally
      {
        if (enumerator != null)
          enumerator.Dispose();
      }
      writer.WriteEndElement();
      this.xmlValue = writer.GetXml();
      str = this.xmlValue;
    }
    return str;
  }

  /// <summary>Adds a property with the first generated name that is not in use yet.</summary>
  public void GenerateProperties()
  {
    string prefix = StringTable.Get(3987);
    string section = StringTable.Get(1850);
    // Names are tried from 1 to 999; if all are taken nothing is added and no error is raised.
    for (int index = 1; index < 1000; ++index)
    {
      string name = string.Format(StringTable.Get(1923), prefix, index);
      if (!this.ContainsProperty(section, name, null))
      {
        ProductProperty qlmProductProperty = new ProductProperty(ProductProperties.CreateUniqueId(), name, section, null, StringTable.Get(1742), "", EProductPropertyEnforce.None);
        this.properties.Add(qlmProductProperty);
        break;
      }
    }
  }

  /// <summary>Creates and adds a product property to the collection.</summary>
  /// <param name="id">The unique property identifier</param>
  /// <param name="section">The section of the property</param>
  /// <param name="name">The name of the property</param>
  /// <param name="type">The type of the property</param>
  /// <param name="description">An optional description for the property</param>
  /// <param name="value">The value to set</param>
  /// <returns>An instance of the new <see cref="T:QlmLicenseLib.IQlmProductProperty" />.</returns>
  public IQlmProductProperty AddProductProperty(
    string id,
    string section,
    string name,
    string type,
    string description,
    string value)
  {
    return this.AddProductPropertyEx1(id, section, name, type, description, value, EProductPropertyEnforce.None);
  }

  /// <summary>Creates and adds a product property with an enforce setting to the collection.</summary>
  public IQlmProductProperty AddProductPropertyEx1(
    string id,
    string section,
    string name,
    string type,
    string description,
    string value,
    EProductPropertyEnforce enforce)
  {
    // The type is stored lower-cased, and int or bool values that do not parse throw before
    // anything is added.
    type = type.ToLower();
    object obj;
    if (type == StringTable.Get(1721))
      obj = int.Parse(value);
    else if (type == StringTable.Get(1355))
      obj = bool.Parse(value);
    else
      obj = value;
    IQlmProductProperty qlmProductProperty = new ProductProperty(id, name, section, obj, type, description, enforce);
    this.properties.Add(qlmProductProperty);
    return qlmProductProperty;
  }

  /// <summary>Removes every match of a pattern built from the two characters.</summary>
  public static string ReplaceCharsByPattern(char first, char second, string input)
  {
    // The two characters are inserted into the pattern unescaped, so characters with regex meaning
    // change the pattern.
    Regex regex = new Regex(string.Format(StringTable.Get(1309), first, second));
    return regex.Replace(input, string.Empty);
  }

  /// <summary>Creates a new unique property identifier.</summary>
  public static string CreateUniqueId()
  {
    return string.Concat(StringTable.Get(1510), Guid.NewGuid().ToString(), StringTable.Get(1409));
  }

  /// <summary>Sets the values of the matching properties from the input xml.</summary>
  public void UpdateProperties(string xml)
  {
    if (string.IsNullOrEmpty(xml))
      return;
    ProductProperties source = new ProductProperties(xml);
    // Items are matched by the source ID.
    foreach (ProductProperty item in source.Properties)
    {
      // Lookup by ID ignores case and returns the first match only.
      ProductProperty property = this.GetPropertyByID(item.ID) as ProductProperty;
      if (property != null)
        property.PropValue = item.PropValue;
    }
  }

  /// <summary>Sets every property value back to its default value.</summary>
  public void ResetPropertyValues()
  {
    foreach (ProductProperty property in this.Properties)
    {
      if (property != null)
        property.PropValue = property.DefaultValue;
    }
  }

  /// <summary>Returns whether a property other than the excluded one has the specified section and name.</summary>
  public bool ContainsProperty(string section, string name, ProductProperty excluded)
  {
    foreach (ProductProperty property in this.properties)
    {
      // The exclusion is by reference, so an equal copy of the excluded property still counts as a
      // match.
      if (excluded != null && excluded == property)
        continue;
      if (string.Compare(property.Name, name, true) == 0 && string.Compare(property.Category, section, true) == 0)
        return true;
    }
    return false;
  }

  /// <summary>Returns the property with the specified ID.</summary>
  public IQlmProductProperty GetPropertyByID(string id)
  {
    foreach (IQlmProductProperty property in this.properties)
    {
      // Id comparison ignores case.
      if (string.Compare(property.ID, id, true) == 0)
        return property;
    }
    return null;
  }

  /// <summary>Returns the property with the specified name.</summary>
  public ProductProperty GetConcreteProperty(string name)
  {
    foreach (ProductProperty property in this.properties)
    {
      if (string.Compare(property.Name, name, true) == 0)
        return property;
    }
    return null;
  }

  /// <summary>Returns the property with the specified section and name.</summary>
  public IQlmProductProperty GetProperty(string section, string name)
  {
    foreach (ProductProperty property in this.properties)
    {
      if (string.Compare(property.Name, name, true) == 0 && string.Compare(property.Category, section, true) == 0)
        return property;
    }
    return null;
  }

  /// <summary>Merge the values of the specified product properties into the existing properties of this instance.</summary>
  /// <param name="source">The input product properties.</param>
  /// <param name="force">If false, only input properties with a value that were updated within the last second are merged.</param>
  public void MergeProperties(IQlmProductProperties source, bool force)
  {
    if (source == null || source.Count == 0)
      return;
    // Local time is used; item dates compared against it must also be local for the one-second
    // window to hold.
    DateTime now = DateTime.Now;
    DateTime minValue = now.AddMilliseconds(-1000.0);
    foreach (ProductProperty item in source.Properties)
    {
      // Without force, an item is merged only if it has a value and its definition changed within
      // the last 1000 ms, e.g. now 12:00:05.000 accepts updates after 12:00:04.000.
      if (force || item.PropValue != null && item.LastDefinitionUpdate > minValue)
      {
        IQlmProductProperty property = this.GetProperty(item.Category, item.Name);
        if (property != null)
        {
          // For the integer type, Increment and Decrement adjust the current value; any other
          // operation except Replace leaves the value untouched while its date is still updated.
          if (property.Type == StringTable.Get(1122) && item.Operation != EProductPropertyOperation.Replace)
          {
            // Both values must be boxed ints here; a null or differently typed value throws
            // InvalidCastException.
            int num3 = (int) property.PropValue;
            int num4 = (int) item.PropValue;
            if (item.Operation == EProductPropertyOperation.Increment)
              property.PropValue = num3 + num4;
            else if (item.Operation == EProductPropertyOperation.Decrement)
              property.PropValue = num3 - num4;
          }
          else
            property.PropValue = item.PropValue;
          // The value date is copied for every merged match, even when no value changed.
          property.LastValueUpdate = item.LastValueUpdate;
        }
      }
    }
  }

  /// <summary>Add the input product property.</summary>
  /// <param name="property">The input product property.</param>
  public void AddPropertyIfMissing(IQlmProductProperty property) => this.properties.Add(property);

  /// <summary>Remove the input product property.</summary>
  /// <param name="property">The input product property.</param>
  public void RemoveProductProperty(IQlmProductProperty property) => this.properties.Remove(property);

  /// <summary>Clears the list of product properties.</summary>
  public void ClearProductProperties() => this.properties.Clear();

  /// <summary>All product property items.</summary>
  public BindingList<IQlmProductProperty> Properties
  {
    // Replacing the list bypasses any null check; a null list makes Count and most lookups throw.
    set => this.properties = value;
    get => this.properties;
  }

  /// <summary>Count of product properties.</summary>
  public int Count => this.properties.Count;

  /// <summary>Returns the Product Property list as an array.</summary>
  public IQlmProductProperty[] GetProperties()
  {
    // The array is sized from the current count, so the list must not change while it is filled.
    IQlmProductProperty[] qlmProductPropertyArray = new IQlmProductProperty[this.properties.Count];
    int num = 0;
    IEnumerator<IQlmProductProperty> enumerator = this.properties.GetEnumerator();
    try
    {
      while (enumerator.MoveNext())
      {
        IQlmProductProperty current = enumerator.Current;
        qlmProductPropertyArray[num] = current;
        ++num;
      }
    }
    finally
    {
      if (enumerator != null)
        enumerator.Dispose();
    }
    return qlmProductPropertyArray;
  }

  /// <summary>Returns a string version of the product property list.</summary>
  public string BuildSummaryString()
  {
    string str = string.Empty;
    if (this.properties != null)
    {
      IEnumerator<IQlmProductProperty> enumerator = this.properties.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          IQlmProductProperty current = enumerator.Current;
          bool flag;
          // Entries without a name or value are left out of the summary.
          if (current != null && current.PropValue != null)
            flag = current.Name != null;
          else
            flag = false;
          if (flag)
            str = str + string.Format(StringTable.Get(294), current.Name, Convert.ToString(current.PropValue));
        }
      }
      finally
      {
        if (enumerator != null)
          enumerator.Dispose();
      }
    }
    return str;
  }

  /// <summary>Last time the product property definition was updated.</summary>
  public DateTime LastDefinitionUpdate
  {
    set => this.lastDefinitionUpdate = value;
    get => this.lastDefinitionUpdate;
  }

  /// <summary>Last time a Value property was updated.</summary>
  public DateTime LastValueUpdate
  {
    set => this.lastValueUpdate = value;
    get => this.lastValueUpdate;
  }

  /// <summary>The unencrypted textual version of the xml property string.</summary>
  public string XmlValue
  {
    set => this.xmlValue = value;
    get => this.xmlValue;
  }

  /// <summary>The product activation key used to encrypt properties.</summary>
  public string ActivationKey
  {
    set => this.activationKey = value;
    get => this.activationKey;
  }

  internal sealed class ListMatcher
  {
    public string[] terms;

    internal bool MatchesFirstTerm(string term)
    {
      ProductProperties.FirstTermMatcher matcher = new ProductProperties.FirstTermMatcher();
      matcher.firstTerm = term;
      return terms.Any<string>(new Func<string, bool>(matcher.IsWildcardMatch));
    }

    internal bool MatchesSecondTerm(string term)
    {
      ProductProperties.SecondTermMatcher matcher = new ProductProperties.SecondTermMatcher();
      matcher.secondTerm = term;
      return terms.Any<string>(new Func<string, bool>(matcher.IsSecondWildcardMatch));
    }
  }

  internal sealed class FirstTermMatcher
  {
    public string firstTerm;

    internal bool IsWildcardMatch(string value)
    {
      // The term is placed into the regular expression without escaping, so characters in the
      // required value that have regex meaning act as pattern syntax and can throw on invalid
      // patterns.
      return Regex.IsMatch(value, string.Concat(StringTable.Get(25448), this.firstTerm, StringTable.Get(30673)));
    }
  }

  internal sealed class SecondTermMatcher
  {
    public string secondTerm;

    internal bool IsSecondWildcardMatch(string value)
    {
      // Like the '&' case, the term is used as raw regex text, wrapped in its own prefix and
      // suffix.
      return Regex.IsMatch(value, string.Concat(StringTable.Get(30675), this.secondTerm, StringTable.Get(30677)));
    }
  }
}
