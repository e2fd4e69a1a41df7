internal static partial class LicenseRequests2
{
    internal sealed partial class FormEncoder : LicenseRequests2.ConversionBase
    {
        // Formats dictionary using form URL encoding
        private static string ToQueryString(System.Collections.Generic.IDictionary<string, object> values)
        {
            // Builds a form-encoded string from the dictionary, writing pairs in enumeration order
            // joined by '&'. Each value is written according to its runtime type, tested in a
            // fixed order: null is skipped, then int[], string, DateTime, bool, any other
            // IEnumerable, and finally a plain text conversion. For example, {"a": new[]{1,2},
            // "b": "x"} yields "a=1&a=2&b=x". Keys are always URL-encoded, and a null key is
            // written as an empty name.
            string result;
            {
                bool hasValues = values != null;
                int isMissing;
                if (hasValues)
                {
                    isMissing = 0;
                }
                else
                {
                    isMissing = 1;
                }
                // A null dictionary and a dictionary with zero entries both return the empty
                // string. isMissing is tested first, so Count is never called on null.
                if ((isMissing != 0) || (FormValueCounter.Count(values) == 0))
                {
                    result = string.Empty;
                }
                else
                {
                    {
                        // These locals are shared by all iterations. text, dateValue and boolValue
                        // are each assigned before they are read, so no value carries over from
                        // one entry to the next.
                        string text = default(string);
                        System.DateTime dateValue = default(System.DateTime);
                        bool boolValue = default(bool);
                        System.Text.StringBuilder builder = StringBuilderFactory.Create();
                        // first records whether any pair has been written yet, so '&' goes only
                        // between pairs. Entries skipped for null values leave it unchanged, so no
                        // leading or doubled '&' appears.
                        bool first = true;
                        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> enumerator = values.GetEnumerator();
                        try
                        {
                            while (EnumeratorMoveNext.MoveNext(enumerator))
                            {
                                System.Collections.Generic.KeyValuePair<string, object> pair = enumerator.Current;
                                // An entry whose value is null writes nothing, not even its key.
                                // An empty int[], by contrast, still writes "key=".
                                if (FieldPairValueReader.GetValue(ref pair) == null)
                                {
                                    continue;
                                }
                                int[] numbers = FieldPairValueReader.GetValue(ref pair) as int[];
                                // An empty int[] is the one array case that writes the key with an
                                // empty value, so the field still appears in the output.
                                if (numbers != null && numbers.Length == 0)
                                {
                                    if (!first)
                                    {
                                        StringBuilderWriter.Append(builder, '&');
                                    }
                                    first = false;
                                    Appender.Append(builder, FormUrlEncoder.UrlEncode(FieldPairKeyReader.GetKey(ref pair) ?? string.Empty));
                                    StringBuilderWriter.Append(builder, '=');
                                }
                                else
                                {
                                    if (numbers != null)
                                    {
                                        // Each element of a non-empty int[] becomes its own pair
                                        // under the same encoded key, so {"ids": [3, 7]} gives
                                        // "ids=3&ids=7". The number text is appended without URL
                                        // encoding.
                                        for (int index = 0; index < numbers.Length; index++)
                                        {
                                            int number = numbers[index];
                                            if (!first)
                                            {
                                                StringBuilderWriter.Append(builder, '&');
                                            }
                                            first = false;
                                            Appender.Append(builder, FormUrlEncoder.UrlEncode(FieldPairKeyReader.GetKey(ref pair) ?? string.Empty));
                                            StringBuilderWriter.Append(builder, '=');
                                            Appender.Append(builder, ByRefConverter.ToText(ref number));
                                        }
                                    }
                                    else
                                    {
                                        // Every remaining value type writes exactly one "key="
                                        // prefix here, and the branches below append the value
                                        // text after it.
                                        if (!first)
                                        {
                                            StringBuilderWriter.Append(builder, '&');
                                        }
                                        first = false;
                                        Appender.Append(builder, FormUrlEncoder.UrlEncode(FieldPairKeyReader.GetKey(ref pair) ?? string.Empty));
                                        StringBuilderWriter.Append(builder, '=');
                                        // Strings are matched before the IEnumerable test further
                                        // down, so a string is encoded whole rather than split
                                        // into characters.
                                        text = FieldPairValueReader.GetValue(ref pair) as string;
                                        if (text != null)
                                        {
                                            Appender.Append(builder, FormUrlEncoder.UrlEncode(text));
                                        }
                                        else
                                        {
                                            object value = FieldPairValueReader.GetValue(ref pair);
                                            // DateTime is detected with a type test instead of an
                                            // as-cast because it is a value type; the unboxed copy
                                            // goes into dateValue for the formatter.
                                            bool isDate = value is System.DateTime;
                                            int dateFlag;
                                            if (isDate)
                                            {
                                                dateValue = (System.DateTime)value;
                                                dateFlag = 1;
                                            }
                                            else
                                            {
                                                dateFlag = 0;
                                            }
                                            if ((dateFlag != 0))
                                            {
                                                // The date is formatted with a fixed pattern from
                                                // StringTable and the invariant culture, so the text
                                                // does not depend on the current culture. The
                                                // formatted text is then URL-encoded.
                                                Appender.Append(builder, FormUrlEncoder.UrlEncode(DateFormatter.Format(ref dateValue, StringTable.ouz(13988), CultureProvider.GetInvariantCulture())));
                                            }
                                            else
                                            {
                                                object boolCandidate = FieldPairValueReader.GetValue(ref pair);
                                                bool isBool = boolCandidate is bool;
                                                bool boolFlag;
                                                if (isBool)
                                                {
                                                    boolValue = (bool)boolCandidate;
                                                    boolFlag = true;
                                                }
                                                else
                                                {
                                                    boolFlag = false;
                                                }
                                                if ((boolFlag))
                                                {
                                                    // A bool becomes one of two fixed StringTable
                                                    // strings chosen by its value. That string is
                                                    // appended as it is, without URL encoding.
                                                    Appender.Append(builder, (!boolValue) ? StringTable.ouz(13062) : StringTable.ouz(52068));
                                                }
                                                else
                                                {
                                                    System.Collections.IEnumerable sequence = FieldPairValueReader.GetValue(ref pair) as System.Collections.IEnumerable;
                                                    // int[] and string values were handled above, so
                                                    // this branch takes the other collections, such as
                                                    // lists or arrays of other element types.
                                                    bool isSequence = (sequence != null) && !(FieldPairValueReader.GetValue(ref pair) is string);
                                                    if (isSequence)
                                                    {
                                                        System.Collections.Generic.List<string> items = ListFactory.Create();
                                                        System.Collections.IEnumerator itemEnumerator = EnumerableEnumeratorFactory.GetEnumerator(sequence);
                                                        try
                                                        {
                                                            while (EnumeratorMoveNext.MoveNext(itemEnumerator))
                                                            {
                                                                object current = EnumeratorCurrent2.GetCurrent(itemEnumerator);
                                                                // Each element is converted to text. A null element,
                                                                // or a null result from the conversion, becomes an
                                                                // empty string so it still takes its place in the
                                                                // joined text.
                                                                ListAppender.Add(items, (current != null) ? (StringConverter.ToText(current) ?? string.Empty) : string.Empty);
                                                            }
                                                        }
                                                        finally
                                                        {
                                                            // The non-generic enumerator is disposed only when
                                                            // it implements IDisposable, which non-generic
                                                            // enumerators are not required to do.
                                                            System.IDisposable disposable = itemEnumerator as System.IDisposable;
                                                            int isNotDisposable;
                                                            if (disposable != null)
                                                            {
                                                                isNotDisposable = 0;
                                                            }
                                                            else
                                                            {
                                                                isNotDisposable = 1;
                                                            }
                                                            if ((isNotDisposable == 0))
                                                            {
                                                                ResourceDisposer.Dispose(disposable);
                                                            }
                                                        }
                                                        // An empty sequence leaves just "key=" in the
                                                        // output. Otherwise the items are joined with a
                                                        // fixed StringTable separator and encoded once as a
                                                        // whole, so the separator is encoded together with
                                                        // the items.
                                                        if (ListCounter.Count(items) > 0)
                                                        {
                                                            Appender.Append(builder, FormUrlEncoder.UrlEncode(StringListJoiner.Join(StringTable.ouz(52075), items)));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // This is the fallback for every other type, such as
                                                        // numbers that are not in an int[], enums or custom
                                                        // objects: the value's text conversion is
                                                        // URL-encoded.
                                                        Appender.Append(builder, FormUrlEncoder.UrlEncode(StringConverter.ToText(FieldPairValueReader.GetValue(ref pair))));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            int isNotSet;
                            // The outer enumerator is disposed in a finally block, so it is
                            // released even if a value conversion throws partway through.
                            if (enumerator != null)
                            {
                                isNotSet = 0;
                            }
                            else
                            {
                                isNotSet = 1;
                            }
                            if ((isNotSet == 0))
                            {
                                ResourceDisposer.Dispose(enumerator);
                            }
                        }
                        // The builder holds the finished pairs. Because the empty case returned
                        // earlier, this string always comes from at least one entry, but it may
                        // still be empty if every value was null.
                        result = StringConverter.ToText(builder);
                    }
                }
            }
            return result;
        }
        private static System.Collections.Generic.IDictionary<string, object> BuildParameterMap(System.Collections.Generic.IDictionary<string, object> values, string name)
        {
            // Returns a new case-insensitive dictionary in which keys listed in a fixed alias
            // table are replaced by their mapped names. Other keys are kept as given, and values
            // are copied across except for one special key described below.
            System.Collections.Generic.IDictionary<string, object> result;
            {
                System.Collections.Generic.Dictionary<string, object> mapped = default(System.Collections.Generic.Dictionary<string, object>);
                string alias = default(string);
                bool isMissing = values == null;
                bool isEmpty;
                if (isMissing)
                {
                    isEmpty = true;
                }
                else
                {
                    isEmpty = FormValueCounter.Count(values) == 0;
                }
                // Null or empty input is returned as it is, the same instance and not a new
                // dictionary, so a null input comes back as null.
                if ((isEmpty))
                {
                    result = values;
                }
                else
                {
                    // The alias table has nine entries and its lookups ignore case. Several
                    // aliases can share a target; the first two entries, for example, map to the
                    // same name.
                    System.Collections.Generic.Dictionary<string, string> aliases = StringMapFactory.Create(IgnoreCaseComparerSource.GetOrdinalIgnoreCase());
                    StringMapWriter.SetItem(aliases, StringTable.ouz(50522), StringTable.ouz(49958));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(49967), StringTable.ouz(49958));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(49973), StringTable.ouz(50151));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(50049), StringTable.ouz(50092));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(50107), StringTable.ouz(49740));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(49752), StringTable.ouz(49762));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(49775), StringTable.ouz(49707));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(49875), StringTable.ouz(56287));
                    StringMapWriter.SetItem(aliases, StringTable.ouz(56314), StringTable.ouz(56209));
                    // The result dictionary also ignores case, so input keys that differ only by
                    // case, or aliases that resolve to the same target name, land on the same
                    // entry.
                    mapped = DictionaryFactory.Create(IgnoreCaseComparerSource.GetOrdinalIgnoreCase());
                    System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> enumerator = values.GetEnumerator();
                    try
                    {
                        while (EnumeratorMoveNext.MoveNext(enumerator))
                        {
                            System.Collections.Generic.KeyValuePair<string, object> pair = enumerator.Current;
                            // The lookup uses the caller's key. When no alias matches, that key is
                            // stored unchanged.
                            string key = (StringMapLookup.TryGetValue(aliases, FieldPairKeyReader.GetKey(ref pair), ref alias)) ? alias : FieldPairKeyReader.GetKey(ref pair);
                            // The special-key test compares the original key, not its alias, with
                            // one fixed StringTable string, ignoring case.
                            bool isSpecialKey = StringComparisonChecker.AreEqual(FieldPairKeyReader.GetKey(ref pair), StringTable.ouz(56216), System.StringComparison.OrdinalIgnoreCase);
                            bool useNull;
                            if (isSpecialKey)
                            {
                                bool isNullValue = FieldPairValueReader.GetValue(ref pair) == null;
                                bool isBlank;
                                if (!isNullValue)
                                {
                                    // For the special key, a null value or an empty int[] counts
                                    // as blank, while a non-empty int[] or any other value is
                                    // kept.
                                    isBlank = (FieldPairValueReader.GetValue(ref pair) is int[]) && (((int[])FieldPairValueReader.GetValue(ref pair)).Length == 0);
                                }
                                else
                                {
                                    isBlank = true;
                                }
                                // Storing null for a blank special key changes how ToQueryString
                                // writes it: null entries are skipped entirely, whereas an empty
                                // int[] would have produced "key=".
                                useNull = isBlank;
                            }
                            else
                            {
                                useNull = false;
                            }
                            if ((useNull))
                            {
                                ParameterAppender.SetItem(mapped, key, null);
                            }
                            else
                            {
                                // For every other key the value is copied by reference, including
                                // empty arrays, so the result shares its value objects with the
                                // input.
                                ParameterAppender.SetItem(mapped, key, FieldPairValueReader.GetValue(ref pair));
                            }
                        }
                    }
                    finally
                    {
                        int isNotSet;
                        if (enumerator != null)
                        {
                            isNotSet = 0;
                        }
                        else
                        {
                            isNotSet = 1;
                        }
                        if ((isNotSet == 0))
                        {
                            // The input enumerator is disposed in a finally block, so it is
                            // released even if an alias lookup or insertion throws.
                            ResourceDisposer.Dispose(enumerator);
                        }
                    }
                    result = mapped;
                }
            }
            return result;
        }
        private static string ToJson(System.Collections.Generic.IDictionary<string, object> values)
        {
            // Writes the dictionary as a JSON object: '{', then each entry as a quoted, escaped
            // key, a fixed StringTable separator and the value text from FormJsonValueSerializer,
            // with commas between entries, then '}'. An empty dictionary gives "{}", and a null
            // dictionary returns a fixed StringTable string instead.
            string result;
            {
                bool isMissing = values == null;
                int missingFlag;
                if (isMissing)
                {
                    missingFlag = 0;
                }
                else
                {
                    missingFlag = 1;
                }
                // missingFlag is 0 exactly when the dictionary is null, so this zero test selects
                // the null branch.
                if ((missingFlag == 0))
                {
                    result = StringTable.ouz(55779);
                }
                else
                {
                    {
                        bool first = false;
                        System.Text.StringBuilder builder = StringBuilderFactory.Create();
                        StringBuilderWriter.Append(builder, '{');
                        bool needsSeparator;
                        {
                            // first is set to true just before the loop, so the false assigned at
                            // its declaration is never read.
                            first = true;
                            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, object>> enumerator = values.GetEnumerator();
                            try
                            {
                                while (EnumeratorMoveNext.MoveNext(enumerator))
                                {
                                    System.Collections.Generic.KeyValuePair<string, object> pair = enumerator.Current;
                                    needsSeparator = !first;
                                    int separatorFlag;
                                    if ((needsSeparator))
                                    {
                                        separatorFlag = 0;
                                    }
                                    else
                                    {
                                        separatorFlag = 1;
                                    }
                                    // separatorFlag is 0 only after an entry has been written, so
                                    // a comma goes before every entry except the first. Two
                                    // entries therefore give {"a"<sep>v1,"b"<sep>v2}.
                                    if ((separatorFlag == 0))
                                    {
                                        StringBuilderWriter.Append(builder, ',');
                                    }
                                    first = false;
                                    StringBuilderWriter.Append(builder, '"');
                                    System.Text.StringBuilder target = builder;
                                    string key = FieldPairKeyReader.GetKey(ref pair);
                                    // A null key is written as an empty name, so the surrounding
                                    // quotes always enclose a string.
                                    if ((key == null ? 0 : 1) == 0)
                                    {
                                        key = string.Empty;
                                    }
                                    // Only the key text passes through FormJsonStringEscaper. The
                                    // enclosing quotes are appended separately, before and after
                                    // it.
                                    Appender.Append(target, FormJsonStringEscaper.Escape(key));
                                    StringBuilderWriter.Append(builder, '"');
                                    Appender.Append(builder, StringTable.ouz(55780));
                                    // Unlike ToQueryString, null values are not skipped here; each
                                    // value, null included, is handed to FormJsonValueSerializer,
                                    // which decides its text.
                                    Appender.Append(builder, FormJsonValueSerializer.Write(FieldPairValueReader.GetValue(ref pair)));
                                }
                            }
                            finally
                            {
                                int isNotSet;
                                if (enumerator != null)
                                {
                                    isNotSet = 0;
                                }
                                else
                                {
                                    isNotSet = 1;
                                }
                                if ((isNotSet == 0))
                                {
                                    // The enumerator is disposed in a finally block, so it is
                                    // released even if value serialization throws.
                                    ResourceDisposer.Dispose(enumerator);
                                }
                            }
                        }
                        // The closing brace is appended after the loop, so it is written even when
                        // the dictionary has no entries.
                        StringBuilderWriter.Append(builder, '}');
                        result = StringConverter.ToText(builder);
                    }
                }
            }
            return result;
        }
    }
}
