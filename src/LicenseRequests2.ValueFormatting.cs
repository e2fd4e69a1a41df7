/*
 * Turns an arbitrary object into JSON-style text for a form payload by testing its runtime type
 * against an ordered chain of cases and returning at the first match. Scalars are written
 * directly, text-like values are escaped and wrapped in a table string, and dictionaries,
 * sequences and plain class instances are written as braces or brackets. Nested values are not
 * handled by recursion here: each element or member value goes through
 * FormJsonValueSerializer.Write. The two methods share the same chain, but their table strings
 * differ, and the compact one has fewer special cases and looser property filtering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

internal static partial class LicenseRequests2
{
    internal sealed partial class FormEncoder : ConversionBase
    {
        /// <summary>
        /// Case order matters. Text is tested before the sequence case because a string is
        /// enumerable. Byte and int arrays are tested before the sequence case so they get their
        /// own encoding. Dictionaries are tested before sequences because they are enumerable too.
        /// </summary>
        private static string FormatValue(object val)
        {
            // A null input returns a fixed table string without inspecting any type.
            if (val == null)
            {
                return StringTable.ouz(55375);
            }

            // The text is escaped first and then placed between two copies of the same table
            // string.
            string s24 = val as string;
            if (s24 != null)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(55323), FormJsonStringEscaper.Escape(s24), StringTable.ouz(55323));
            }

            if (val is bool b)
            {
                return b ? StringTable.ouz(55259) : StringTable.ouz(55525);
            }

            // Only these nine numeric types use this path. Other primitives such as char, sbyte
            // and ushort fall through to the primitive case below. The invariant culture keeps the
            // decimal separator fixed, so 1.5 never becomes "1,5" under a local culture.
            if (val is int || val is long || val is short || val is byte || val is uint || val is ulong || val is decimal || val is double || val is float)
            {
                return FormatProviderStringConverter.ConvertToString(val, CultureProvider.GetInvariantCulture());
            }

            // The date is formatted with a fixed pattern from the table under the invariant
            // culture and wrapped the same way as text.
            if (val is DateTime dt)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(55323), DateFormatter.Format(ref dt, StringTable.ouz(55280), CultureProvider.GetInvariantCulture()), StringTable.ouz(55323));
            }

            // This catches primitives that the numeric list leaves out. Enums are not primitive,
            // so they skip this case and reach the final fallback.
            if (PrimitiveTypeChecker.IsPrimitive(TypeGetter.GetObjectType(val)))
            {
                return ConvertibleFormatter.ToFormattedString(ConvertibleCaster.AsConvertible(val), CultureProvider.GetInvariantCulture());
            }

            // A byte array becomes one Base64 string rather than a bracketed list of numbers.
            byte[] bytes = val as byte[];
            if (bytes != null)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(55323), Base64TextEncoder.ToBase64String(bytes), StringTable.ouz(55323));
            }

            // Int arrays are written inline without a per-element serializer call. For example,
            // {3,1,4} produces "[3,1,4]": a comma goes before every element except index 0.
            int[] numbers = val as int[];
            if (numbers != null)
            {
                // An empty int array returns a table string instead of building brackets.
                if (numbers.Length == 0)
                {
                    return StringTable.ouz(54858);
                }
                StringBuilder sb = StringBuilderFactory.Create();
                StringBuilderWriter.Append(sb, '[');
                for (int i = 0; i < numbers.Length; i++)
                {
                    if (i > 0)
                    {
                        StringBuilderWriter.Append(sb, ',');
                    }
                    StringBuilderIntAppender.Append(sb, numbers[i]);
                }
                StringBuilderWriter.Append(sb, ']');
                return StringConverter.ToText(sb);
            }

            // String-keyed dictionaries go to FormJsonConverter. This check comes before the
            // non-generic IDictionary test, which many generic dictionaries also satisfy.
            IDictionary<string, object> d = val as IDictionary<string, object>;
            if (d != null)
            {
                return FormJsonConverter.Format(d);
            }

            IDictionary d2 = val as IDictionary;
            if (d2 != null)
            {
                StringBuilder sb2 = StringBuilderFactory.Create();
                StringBuilderWriter.Append(sb2, '{');
                bool first = true;
                // The enumerator is walked by hand, and the finally block disposes it, matching
                // what a foreach would do.
                IDictionaryEnumerator enumerator = DictionaryEnumeratorFactory.GetEnumerator(d2);
                try
                {
                    while (EnumeratorMoveNext.MoveNext(enumerator))
                    {
                        DictionaryEntry dictionaryEntry = (DictionaryEntry)EnumeratorCurrent2.GetCurrent(enumerator);
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb2, ',');
                        }
                        first = false;
                        // Each key is converted to an invariant string and escaped, then written
                        // after a quote character and followed by a table string. The value
                        // follows, produced by the shared serializer.
                        Appender.Append(Appender.Append(StringBuilderWriter.Append(sb2, '"'), FormJsonStringEscaper.Escape(InvariantStringConverter.ToInvariantString(DictionaryEntryKeyReader.GetKey(ref dictionaryEntry)))), StringTable.ouz(54892));
                        Appender.Append(sb2, FormJsonValueSerializer.Write(dictionaryEntry.Value));
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        ResourceDisposer.Dispose(disposable);
                    }
                }
                StringBuilderWriter.Append(sb2, '}');
                return StringConverter.ToText(sb2);
            }

            // Any remaining enumerable becomes a bracketed list. The `first` flag keeps the
            // leading comma off the first element, and an empty sequence yields just the two
            // brackets.
            IEnumerable e = val as IEnumerable;
            if (e != null && !(val is string))
            {
                StringBuilder sb3 = StringBuilderFactory.Create();
                StringBuilderWriter.Append(sb3, '[');
                bool first = true;
                IEnumerator enumerator2 = EnumerableEnumeratorFactory.GetEnumerator(e);
                try
                {
                    while (EnumeratorMoveNext.MoveNext(enumerator2))
                    {
                        object current = EnumeratorCurrent2.GetCurrent(enumerator2);
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb3, ',');
                        }
                        first = false;
                        Appender.Append(sb3, FormJsonValueSerializer.Write(current));
                    }
                }
                finally
                {
                    IDisposable disposable2 = enumerator2 as IDisposable;
                    if (disposable2 != null)
                    {
                        ResourceDisposer.Dispose(disposable2);
                    }
                }
                StringBuilderWriter.Append(sb3, ']');
                return StringConverter.ToText(sb3);
            }

            Type type = TypeGetter.GetObjectType(val);
            // Only class types reach property reflection. Structs and enums skip this block and go
            // to the final fallback.
            if (ClassTypeChecker.IsClass(type) && !EnumTypeChecker.IsEnum(type) && TypeInequalityChecker.AreDifferent(type, TypeHandleProvider.GetTypeFromHandle(typeof(string).TypeHandle)))
            {
                // A class with no public instance properties also drops to the fallback. A class
                // whose properties are all skipped below still returns empty braces.
                PropertyInfo[] array = TypePropertyLister.GetProperties(type, BindingFlags.Instance | BindingFlags.Public);
                if (array.Length != 0)
                {
                    StringBuilder sb4 = StringBuilderFactory.Create();
                    StringBuilderWriter.Append(sb4, '{');
                    bool first = true;
                    for (int i = 0; i < array.Length; i++)
                    {
                        PropertyInfo propertyInfo = array[i];
                        // Write-only properties are skipped because they have no getter to read.
                        if (!PropertyReadabilityChecker.CanRead(propertyInfo))
                        {
                            continue;
                        }
                        // Indexers are skipped because they need arguments to read.
                        if (IndexedPropertyChecker.HasIndexParameters(IndexParameterReader.GetIndexParameters(propertyInfo)))
                        {
                            continue;
                        }
                        // Properties marked XmlIgnore, including where the mark is inherited, are
                        // left out of the output.
                        if (PropertyAttributeReader.GetCustomAttributes(propertyInfo, TypeHandleProvider.GetTypeFromHandle(typeof(XmlIgnoreAttribute).TypeHandle), true).Length != 0)
                        {
                            continue;
                        }
                        object v;
                        // A getter that throws drops only that property. The comma logic runs
                        // after the read, so a skipped property leaves no stray separator.
                        try
                        {
                            v = ReflectedPropertyValueReader.GetValue(propertyInfo, val);
                        }
                        catch
                        {
                            continue;
                        }
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb4, ',');
                        }
                        first = false;
                        Appender.Append(Appender.Append(StringBuilderWriter.Append(sb4, '"'), FormJsonStringEscaper.Escape(PropertyNameReader.GetName(propertyInfo))), StringTable.ouz(54892));
                        Appender.Append(sb4, FormJsonValueSerializer.Write(v));
                    }
                    StringBuilderWriter.Append(sb4, '}');
                    return StringConverter.ToText(sb4);
                }
            }

            // The fallback takes the object's own text form, then escapes it and wraps it like a
            // string.
            return CustomerQueryBuilder.Build(StringTable.ouz(55323), FormJsonStringEscaper.Escape(StringConverter.ToText(val)), StringTable.ouz(55323));
        }

        /// <summary>
        /// Mirrors FormatValue with a different set of table strings. It has no int-array case, so
        /// int arrays take the general sequence path and each element goes through the shared
        /// serializer.
        /// </summary>
        private static string FormatValueCompact(object val)
        {
            if (val == null)
            {
                return StringTable.ouz(59020);
            }

            string s3 = val as string;
            if (s3 != null)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(59048), FormJsonStringEscaper.Escape(s3), StringTable.ouz(59048));
            }

            if (val is bool b)
            {
                return b ? StringTable.ouz(59061) : StringTable.ouz(59050);
            }

            if (val is int || val is long || val is short || val is byte || val is uint || val is ulong || val is decimal || val is double || val is float)
            {
                return FormatProviderStringConverter.ConvertToString(val, CultureProvider.GetInvariantCulture());
            }

            if (val is DateTime dt)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(59048), DateFormatter.Format(ref dt, StringTable.ouz(58742), CultureProvider.GetInvariantCulture()), StringTable.ouz(59048));
            }

            // As in FormatValue, this catches primitives outside the numeric list.
            if (PrimitiveTypeChecker.IsPrimitive(TypeGetter.GetObjectType(val)))
            {
                return ConvertibleFormatter.ToFormattedString(ConvertibleCaster.AsConvertible(val), CultureProvider.GetInvariantCulture());
            }

            byte[] bytes = val as byte[];
            if (bytes != null)
            {
                return CustomerQueryBuilder.Build(StringTable.ouz(59048), Base64TextEncoder.ToBase64String(bytes), StringTable.ouz(59048));
            }

            // String-keyed dictionaries reuse the same converter as FormatValue, so their output
            // does not depend on this method's table strings.
            IDictionary<string, object> d = val as IDictionary<string, object>;
            if (d != null)
            {
                return FormJsonConverter.Format(d);
            }

            IDictionary d2 = val as IDictionary;
            if (d2 != null)
            {
                StringBuilder sb = StringBuilderFactory.Create();
                StringBuilderWriter.Append(sb, '{');
                bool first = true;
                IDictionaryEnumerator enumerator = DictionaryEnumeratorFactory.GetEnumerator(d2);
                try
                {
                    while (EnumeratorMoveNext.MoveNext(enumerator))
                    {
                        DictionaryEntry dictionaryEntry = (DictionaryEntry)EnumeratorCurrent2.GetCurrent(enumerator);
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb, ',');
                        }
                        first = false;
                        // The key is written the same way as in FormatValue, but with this
                        // method's separator string from the table.
                        Appender.Append(Appender.Append(StringBuilderWriter.Append(sb, '"'), FormJsonStringEscaper.Escape(InvariantStringConverter.ToInvariantString(DictionaryEntryKeyReader.GetKey(ref dictionaryEntry)))), StringTable.ouz(57481));
                        Appender.Append(sb, FormJsonValueSerializer.Write(dictionaryEntry.Value));
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        ResourceDisposer.Dispose(disposable);
                    }
                }
                StringBuilderWriter.Append(sb, '}');
                return StringConverter.ToText(sb);
            }

            // Byte arrays have already returned, so only other enumerables reach this bracketed
            // form.
            IEnumerable enumerable = val as IEnumerable;
            if (enumerable != null && !(val is string))
            {
                StringBuilder sb2 = StringBuilderFactory.Create();
                StringBuilderWriter.Append(sb2, '[');
                bool first = true;
                IEnumerator enumerator2 = EnumerableEnumeratorFactory.GetEnumerator(enumerable);
                try
                {
                    while (EnumeratorMoveNext.MoveNext(enumerator2))
                    {
                        object current = EnumeratorCurrent2.GetCurrent(enumerator2);
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb2, ',');
                        }
                        first = false;
                        Appender.Append(sb2, FormJsonValueSerializer.Write(current));
                    }
                }
                finally
                {
                    IDisposable disposable2 = enumerator2 as IDisposable;
                    if (disposable2 != null)
                    {
                        ResourceDisposer.Dispose(disposable2);
                    }
                }
                StringBuilderWriter.Append(sb2, ']');
                return StringConverter.ToText(sb2);
            }

            // The same class-only rule applies here, so structs and enums fall to the final
            // fallback.
            Type type = TypeGetter.GetObjectType(val);
            if (ClassTypeChecker.IsClass(type) && !EnumTypeChecker.IsEnum(type) && TypeInequalityChecker.AreDifferent(type, TypeHandleProvider.GetTypeFromHandle(typeof(string).TypeHandle)))
            {
                PropertyInfo[] array = TypePropertyLister.GetProperties(type, BindingFlags.Instance | BindingFlags.Public);
                if (array.Length != 0)
                {
                    StringBuilder sb3 = StringBuilderFactory.Create();
                    StringBuilderWriter.Append(sb3, '{');
                    bool first = true;
                    for (int i = 0; i < array.Length; i++)
                    {
                        PropertyInfo propertyInfo = array[i];
                        // Only readability is checked here. Indexed and XmlIgnore properties are
                        // not filtered, so an indexer is left out only if reading it throws in the
                        // catch below.
                        if (!PropertyReadabilityChecker.CanRead(propertyInfo))
                        {
                            continue;
                        }
                        // A failed read skips the property before any comma is written, so
                        // separators stay balanced.
                        object v;
                        try
                        {
                            v = ReflectedPropertyValueReader.GetValue(propertyInfo, val);
                        }
                        catch
                        {
                            continue;
                        }
                        if (!first)
                        {
                            StringBuilderWriter.Append(sb3, ',');
                        }
                        first = false;
                        Appender.Append(Appender.Append(StringBuilderWriter.Append(sb3, '"'), FormJsonStringEscaper.Escape(PropertyNameReader.GetName(propertyInfo))), StringTable.ouz(57481));
                        Appender.Append(sb3, FormJsonValueSerializer.Write(v));
                    }
                    StringBuilderWriter.Append(sb3, '}');
                    return StringConverter.ToText(sb3);
                }
            }

            // This fallback works like FormatValue's, using this method's wrapping string.
            return CustomerQueryBuilder.Build(StringTable.ouz(59048), FormJsonStringEscaper.Escape(StringConverter.ToText(val)), StringTable.ouz(59048));
        }
    }
}
