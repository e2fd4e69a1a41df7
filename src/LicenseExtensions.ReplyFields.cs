/*
 * Reads named fields out of an XML reply string and hands them back through out parameters. Every
 * method first parses the text with LicenseXmlLoader.Load. It returns false, leaving the outputs
 * at their initial defaults, only when that load yields no root; otherwise it returns true whether
 * or not any field was found. The requested field is looked up under the given name and under a
 * second spelling built from that name, while secondary strings and date fields are found through
 * fixed names taken from StringTable.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Linq;

internal static partial class LicenseExtensions
{
	public static bool TryGetString(string xml, string name, out string value, out string extra)
	{
		// Outputs are assigned before the load so they are defined on the early false return,
		// where callers receive empty strings.
		value = string.Empty;
		extra = string.Empty;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		// The second candidate keeps every character after index 0 and replaces only the first
		// with CharTransformer.Transform's result, so for "status" it is the transformed first
		// character followed by "tatus".
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		string[] names = new string[2];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		// Both spellings go to ElementFinder.Find in one call; value stays empty when it returns
		// null.
		XElement element = ElementFinder.Find(root, names);
		if (element != null)
		{
			value = XmlValueReader3.Read(element);
		}
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(30389)
		});
		// The secondary string is first sought under a single name, and only when that is absent
		// are two other names tried; both paths convert through StringConverter.FromElement rather
		// than XmlValueReader3.
		if (extraElement != null)
		{
			extra = StringConverter.FromElement(extraElement);
		}
		else
		{
			XElement fallbackElement = ElementFinder.Find(root, new string[]
			{
				StringTable.Get(30025),
				StringTable.Get(30065)
			});
			if (fallbackElement != null)
			{
				extra = StringConverter.FromElement(fallbackElement);
			}
		}
		return true;
	}

	public static bool TryGetStringOrFallback(string xml, string name, out string value, out string extra)
	{
		value = string.Empty;
		extra = string.Empty;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		string[] names = new string[2];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		XElement element = ElementFinder.Find(root, names);
		if (element != null)
		{
			value = XmlValueReader3.Read(element);
		}
		// Unlike TryGetString, there is one lookup with two names and no second attempt, and the
		// element is read with XmlValueReader3.
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(29530),
			StringTable.Get(3630)
		});
		if (extraElement != null)
		{
			extra = XmlValueReader3.Read(extraElement);
		}
		return true;
	}

	public static bool TryGetInt(string xml, string name, out int value, out string extra)
	{
		value = 0;
		extra = string.Empty;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		string[] names = new string[2];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		XElement element = ElementFinder.Find(root, names);
		// A separate local receives the parse so a rejected value cannot overwrite value, which
		// stays 0 when the element is missing or IntParser.TryParse returns false.
		int parsed = 0;
		if (element != null && IntParser.TryParse(XmlValueReader3.Read(element), ref parsed))
		{
			value = parsed;
		}
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(2967)
		});
		if (extraElement != null)
		{
			extra = StringConverter.FromElement(extraElement);
		}
		else
		{
			XElement fallbackElement = ElementFinder.Find(root, new string[]
			{
				StringTable.Get(3001),
				StringTable.Get(2631)
			});
			if (fallbackElement != null)
			{
				extra = StringConverter.FromElement(fallbackElement);
			}
		}
		return true;
	}

	public static bool TryGetBytes(string xml, string name, out byte[] value, out string extra)
	{
		value = null;
		extra = string.Empty;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		// Four candidates here: the given name, its first-character variant, and two fixed names
		// from StringTable.
		string[] names = new string[4];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		names[2] = StringTable.Get(2609);
		names[3] = StringTable.Get(2778);
		XElement element = ElementFinder.Find(root, names);
		// Blank text never reaches ByteDecoder.Decode, so an empty element leaves value null.
		if (element != null && !StringChecker.IsNullOrEmpty(XmlValueReader3.Read(element)))
		{
			// Any exception from decoding is caught and discarded, so content the decoder rejects
			// leaves value null while the method still returns true.
			try
			{
				value = ByteDecoder.Decode(XmlValueReader3.Read(element));
			}
			catch
			{
			}
		}
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(2500)
		});
		if (extraElement != null)
		{
			extra = StringConverter.FromElement(extraElement);
		}
		else
		{
			XElement fallbackElement = ElementFinder.Find(root, new string[]
			{
				StringTable.Get(2532),
				StringTable.Get(2541)
			});
			if (fallbackElement != null)
			{
				extra = StringConverter.FromElement(fallbackElement);
			}
		}
		return true;
	}

	public static bool TryGetBytesOrFallback(string xml, string name, out byte[] value, out string extra)
	{
		value = null;
		extra = string.Empty;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		string[] names = new string[4];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		// Same four-candidate layout as TryGetBytes, with its own pair of fixed names.
		names[2] = StringTable.Get(1832);
		names[3] = StringTable.Get(1989);
		XElement element = ElementFinder.Find(root, names);
		if (element != null && !StringChecker.IsNullOrEmpty(XmlValueReader3.Read(element)))
		{
			try
			{
				value = ByteDecoder.Decode(XmlValueReader3.Read(element));
			}
			catch
			{
			}
		}
		// One lookup with two names and no fallback, read through XmlValueReader3 as in
		// TryGetStringOrFallback.
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(2020),
			StringTable.Get(1393)
		});
		if (extraElement != null)
		{
			extra = XmlValueReader3.Read(extraElement);
		}
		return true;
	}

	public static bool TryGetStringList(string xml, string name, out StringCollection values, out string extra)
	{
		extra = string.Empty;
		// The collection is created before loading, so values is set to whatever Create returns
		// even on the false path.
		values = StringCollectionFactory.Create();
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		char first = CharTransformer.Transform(CharAccessor.GetChar(name, 0));
		string[] names = new string[2];
		names[0] = name;
		names[1] = SpanConcatenator.Concat(new ReadOnlySpan<char>(new[] { first }), SpanConverter.AsSpan(SubstringHelper.From(name, 1)));
		XElement element = ElementFinder.Find(root, names);
		if (element != null)
		{
			// Children matched by one fixed name are added in the order the enumerator yields
			// them, each as its read text; a matching element without such children leaves values
			// empty.
			IEnumerator<XElement> enumerator = EnumeratorFactory.GetEnumerator(ElementsAccessor.Elements(element, XNameFactory.Get(StringTable.Get(7446))));
			try
			{
				while (EnumeratorMoveNext.MoveNext(enumerator))
				{
					XElement item = EnumeratorCurrent.Get(enumerator);
					StringCollectionAdder.Add(values, XmlValueReader3.Read(item));
				}
			}
			finally
			{
				// The finally block mirrors a foreach loop, disposing the enumerator even if
				// reading or adding an item throws.
				if (enumerator != null)
				{
					ResourceDisposer.Dispose(enumerator);
				}
			}
		}
		XElement extraElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(7466),
			StringTable.Get(7663)
		});
		if (extraElement != null)
		{
			extra = XmlValueReader3.Read(extraElement);
		}
		return true;
	}

	public static bool TryGetDateRange(string xml, out string text, out DateTime start, out DateTime end)
	{
		text = string.Empty;
		// DateTime.MinValue is what callers see for a date that was absent or could not be parsed.
		start = DateTime.MinValue;
		end = DateTime.MinValue;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		XElement textElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(7608),
			StringTable.Get(7246)
		});
		if (textElement != null)
		{
			text = XmlValueReader3.Read(textElement);
		}
		XElement startElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(7169),
			StringTable.Get(7191)
		});
		// The temporary local keeps a failed DateParser.TryParse from touching start, which then
		// stays MinValue.
		DateTime parsedStart = default(DateTime);
		if (startElement != null && DateParser.TryParse(XmlValueReader3.Read(startElement), ref parsedStart))
		{
			start = parsedStart;
		}
		XElement endElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(7366),
			StringTable.Get(7322)
		});
		// Start and end are handled independently, so one can be filled while the other remains
		// MinValue.
		DateTime parsedEnd = default(DateTime);
		if (endElement != null && DateParser.TryParse(XmlValueReader3.Read(endElement), ref parsedEnd))
		{
			end = parsedEnd;
		}
		return true;
	}

	public static bool TryGetDateRangePair(string xml, out string firstText, out string secondText, out DateTime start, out DateTime end)
	{
		// Same date handling as TryGetDateRange, plus two separate text fields, each located by
		// its own pair of names.
		firstText = string.Empty;
		secondText = string.Empty;
		start = DateTime.MinValue;
		end = DateTime.MinValue;
		XElement root = LicenseXmlLoader.Load(xml);
		if (root == null)
		{
			return false;
		}
		XElement firstElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(6954),
			StringTable.Get(7106)
		});
		if (firstElement != null)
		{
			firstText = XmlValueReader3.Read(firstElement);
		}
		XElement secondElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(7116),
			StringTable.Get(4590)
		});
		if (secondElement != null)
		{
			secondText = XmlValueReader3.Read(secondElement);
		}
		XElement startElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(4496),
			StringTable.Get(4160)
		});
		DateTime parsedStart = default(DateTime);
		if (startElement != null && DateParser.TryParse(XmlValueReader3.Read(startElement), ref parsedStart))
		{
			start = parsedStart;
		}
		XElement endElement = ElementFinder.Find(root, new string[]
		{
			StringTable.Get(10728),
			StringTable.Get(10335)
		});
		DateTime parsedEnd = default(DateTime);
		// As with start, end only changes when the element exists and its text parses.
		if (endElement != null && DateParser.TryParse(XmlValueReader3.Read(endElement), ref parsedEnd))
		{
			end = parsedEnd;
		}
		return true;
	}
}
