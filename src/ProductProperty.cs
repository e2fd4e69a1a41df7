using QlmLicenseLib;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

[ProgId("Bratelor.QlmProductProperty")]
[Guid("3654F0CF-DA1E-43E1-A8DE-079A4A0DED9C")]
[ComVisible(true)]
internal class ProductProperty : IQlmProductProperty, IComparable<IQlmProductProperty>
{
	#region private fields, methods and properties

	private string mId;
	private string mName;
	private string mCategory;
	private string mType;
	private object mDefaultValue;
	private string mHelp;
	private object mPropValue;
	private DateTime mExpiryDate;
	private DateTime mLastDefinitionUpdate;
	private DateTime mLastValueUpdate;
	private bool mSelect;
	private EProductPropertyOperation mOperation = EProductPropertyOperation.None;
	private EProductPropertyEnforce mEnforce = EProductPropertyEnforce.None;
	private bool mSerializingInProgress = false;

	#endregion private methods

	public ProductProperty() { }

	/// <summary>
	/// Create a new instance of a product property.
	/// </summary>
	/// <param name="id">Internal ID.</param>
	/// <param name="name">Visible friendly name to user.</param>
	/// <param name="category">Name of category this property belongs to for display purpose.</param>
	/// <param name="propValue">The stored value.</param>
	/// <param name="type">Type of property. It is not applicable to all string delimited name value pairs. For example it can be: bool/boolean, int/integer, string.</param>
	/// <param name="help">Simple help text.</param>
	/// <param name="enforcement">An enum with values: value, operation or none.</param>
	public ProductProperty(string id, string name, string category, object propValue, string type, string help, EProductPropertyEnforce enforcement)
	{
		mId = id;
		mName = name;
		mCategory = category;
		mType = type;
		mPropValue = propValue;
		mHelp = help;
		mEnforce = enforcement;
	}

	/// <summary>
	/// Copy constructor.
	/// </summary>
	/// <param name="src"></param>

	public ProductProperty(IQlmProductProperty src)
	{
		// Assigns the fields directly, so the copy keeps the source's timestamps rather than
		// getting the current time.
		mId = src.ID;
		mName = src.Name;
		mCategory = src.Category;
		mType = src.Type;
		mEnforce = src.Enforce;
		mHelp = src.Help;
		mPropValue = src.PropValue;
		mExpiryDate = src.ExpiryDate;
		mLastDefinitionUpdate = src.LastDefinitionUpdate;
		mLastValueUpdate = src.LastValueUpdate;
		mDefaultValue = src.DefaultValue;
	}

	public override string ToString()
	{
		string line;
		line = string.Format(StringTable.Get(30703), Category, Name);
		return line;
	}

	/// <summary>
	/// For sorting a list by name.
	/// </summary>
	/// <param name="other"></param>
	/// <returns></returns>
	public int CompareTo(IQlmProductProperty other)
	{
		int retval;

		// Culture-sensitive comparison. A null Name sorts before any other name, and a null other
		// throws.
		retval = string.Compare(Name, other.Name);

		return retval;
	}
	public void WriteTo(XmlStreamWriter writer)
	{
		// The finally block always closes the element, so the surrounding XML stays well formed
		// even if writing a child fails.
		writer.WriteStartElement(StringTable.Get(30318));
		try
		{
			writer.WriteElementString(StringTable.Get(30329), mId);
			writer.WriteElementString(StringTable.Get(30223), mName);
			writer.WriteElementString(StringTable.Get(1702), mCategory);
			writer.WriteElementString(StringTable.Get(30208), Convert.ToString(mDefaultValue));
			writer.WriteElementString(StringTable.Get(30330), Convert.ToString(mPropValue));
			writer.WriteElementString(StringTable.Get(3746), mType);
			writer.WriteElementString(StringTable.Get(3101), mHelp);
			// Invariant culture keeps the written dates the same whatever the machine's regional
			// settings.
			writer.WriteElementString(StringTable.Get(3721), mLastDefinitionUpdate.ToString(StringTable.Get(3819), CultureInfo.InvariantCulture));
			writer.WriteElementString(StringTable.Get(3774), mLastValueUpdate.ToString(StringTable.Get(3819), CultureInfo.InvariantCulture));
			writer.WriteElementString(StringTable.Get(3795), mExpiryDate.ToString(StringTable.Get(3819), CultureInfo.InvariantCulture));
			writer.WriteElementString(StringTable.Get(3159), mOperation.ToString());
			writer.WriteElementString(StringTable.Get(30234), mEnforce.ToString());
		}
		catch
		{
		}
		finally
		{
			writer.WriteEndElement();
		}

		return;
	}

	#region IQlmProductProperty Members

	/// <summary>
	/// Internal id of property. Must be unique.
	/// </summary>
	public string ID
	{
		// Changing any definition field stamps LastDefinitionUpdate with the current UTC time.
		get => mId;
		set
		{
			mId = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// Visible name.
	/// </summary>
	public string Name
	{
		get => mName;
		set
		{
			mName = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// Category name.
	/// </summary>
	public string Category
	{
		get => mCategory;
		set
		{
			mCategory = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// Type of value. It is not applicable to all string delimited name value pairs. For example it can be: bool/boolean, int/integer, uint, string.
	/// </summary>
	public string Type
	{
		get => mType;
		set
		{
			mType = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// default value if any.
	/// </summary>
	public object DefaultValue
	{
		get => mDefaultValue;
		set
		{
			mDefaultValue = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// Simple help text.
	/// </summary>
	public string Help
	{
		get => mHelp;
		set
		{
			mHelp = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// Stored value in license.
	/// </summary>
	public object PropValue
	{
		get => mPropValue;
		set
		{
			mPropValue = value;
			UpdateValueTimestamp();
		}
	}
	/// <summary>
	/// Last time definition was updated.
	/// </summary>
	public DateTime LastDefinitionUpdate { get => mLastDefinitionUpdate; set => mLastDefinitionUpdate = value; }
	/// <summary>
	/// Last time propvalue was updated.
	/// </summary>
	public DateTime LastValueUpdate { get => mLastValueUpdate; set => mLastValueUpdate = value; }
	/// <summary>
	/// Expiry of property.
	/// </summary>
	public DateTime ExpiryDate
	{
		get => mExpiryDate;
		set
		{
			// An expiry change counts as a value change, not a definition change.
			mExpiryDate = value;
			UpdateValueTimestamp();
		}
	}
	/// <summary>
	/// Return true if expired.
	/// </summary>
	public bool Expired
	{
		get
		{
			bool retval = false;
			// DateTime.MinValue means the property never expires.
			if (mExpiryDate == DateTime.MinValue)
			{
				return retval;
			}
			// Compared against UtcNow, so ExpiryDate is taken to be in UTC. Any negative span,
			// even part of a day, counts as expired.
			var lifeLeft = mExpiryDate.Subtract(DateTime.UtcNow);
			if (lifeLeft.TotalDays < 0)
			{
				retval = true;
			}
			return retval;
		}
	}
	/// <summary>
	/// Operation to apply or none.
	/// </summary>
	public EProductPropertyOperation Operation { get => mOperation; set => mOperation = value; }
	/// <summary>
	/// How restrictive the property can enforce operations.
	/// </summary>
	public EProductPropertyEnforce Enforce
	{
		get => mEnforce;
		set
		{
			mEnforce = value;
			UpdateDefinitionTimestamp();
		}
	}
	/// <summary>
	/// If true, allow product to read and enforce this property.
	/// </summary>
	public bool Select { get => mSelect; set => mSelect = value; }
	/// <summary>
	/// Set this before assigning properties from stored data and clear it afterwards, or every
	/// setter will overwrite LastDefinitionUpdate and LastValueUpdate.
	/// </summary>
	public bool SerializingInProgress
	{
		get { return mSerializingInProgress; }
		set
		{
			mSerializingInProgress = value;
		}
	}

	#endregion

	/// <summary>
	/// Skipped while SerializingInProgress is set, so loading stored properties through the setters
	/// keeps their recorded times instead of stamping the load time.
	/// </summary>
	private void UpdateDefinitionTimestamp()
	{
		if (!mSerializingInProgress)
		{
			mLastDefinitionUpdate = DateTime.UtcNow;
		}
	}
	private void UpdateValueTimestamp()
	{
		if (!mSerializingInProgress)
		{
			mLastValueUpdate = DateTime.UtcNow;
		}
	}
	public void ParseValue(string value)
	{
		// Writes the field directly, so unlike the PropValue setter it leaves LastValueUpdate
		// unchanged. Type must not be null. char.Parse throws unless the text is exactly one
		// character, and bool.Parse throws unless it reads true or false. Any other type keeps the
		// raw string.
		string type = Type.ToLower();
		if (type == StringTable.Get(799))
		{
			mPropValue = char.Parse(value);
		}
		else if (type == StringTable.Get(598) || type == StringTable.Get(629))
		{
			mPropValue = bool.Parse(value);
		}
		else
		{
			mPropValue = value;
		}
		return;
	}
}
