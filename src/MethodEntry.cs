/*
 * Describes one method as a record of public fields, plus six boolean properties that each read or
 * write a single bit of Flags instead of storing their own state. Setting one property changes
 * only its own bit, so the properties combine freely. Reading them after any sequence of sets
 * reflects exactly the bits currently held in Flags.
 */
using QlmLicenseLib;
using System.Reflection;

sealed class MethodEntry(string name) : MemberEntryBase(name)
{
	public bool IsVirtual
	{
		get
		{
			// True only when bit 32 is set; the other bits in Flags do not affect the result.
			return (Flags & (LicenseFeatureFlags)32) == (LicenseFeatureFlags)32;
		}
		set
		{
			// True maps to state 0, which ORs the bit in; false clears it by ANDing with -33, the
			// two's-complement inverse of 32, so every other bit survives. The five setters below
			// follow the same pattern with their own bit.
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)32;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-33);
		}
	}

	public bool IsAbstract
	{
		get
		{
			return (Flags & (LicenseFeatureFlags)64) == (LicenseFeatureFlags)64;
		}
		set
		{
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)64;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-65);
		}
	}

	public bool IsStaticFlag
	{
		get
		{
			return (Flags & (LicenseFeatureFlags)16) == (LicenseFeatureFlags)16;
		}
		set
		{
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)16;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-17);
		}
	}

	public bool IsSealed
	{
		get
		{
			return (Flags & (LicenseFeatureFlags)256) == (LicenseFeatureFlags)256;
		}
		set
		{
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)256;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-257);
		}
	}

	public bool IsSpecialName
	{
		get
		{
			return (Flags & (LicenseFeatureFlags)512) == (LicenseFeatureFlags)512;
		}
		set
		{
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)512;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-513);
		}
	}

	public bool IsHidden
	{
		get
		{
			return (Flags & (LicenseFeatureFlags)128) == (LicenseFeatureFlags)128;
		}
		set
		{
			int state;
			if (value)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			if (state == 0)
			{
				Flags |= (LicenseFeatureFlags)128;
				return;
			}
			Flags &= (LicenseFeatureFlags)(-129);
		}
	}

	/// <summary>
	/// Backing bits for the six properties (16 static, 32 virtual, 64 abstract, 128 hidden, 256
	/// sealed, 512 special name); the initial 0 makes all of them report false.
	/// </summary>
	public LicenseFeatureFlags Flags = 0;

	public FieldEntry[] Fields = null;

	public ParameterEntry[] Parameters = null;

	public int MaxStack = 8;

	public long Token = 0;

	public object Value = null;

	public object DefaultValue = null;

	public string Name = null;

	public bool IsResolved = false;

	public bool IsFrozen = false;

	public string Description = null;

	internal MethodBodyInfo Owner = null;

	internal MethodBase Method = null;
}
