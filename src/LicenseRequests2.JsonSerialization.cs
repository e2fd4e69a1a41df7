/*
 * Turns any object into JSON text by testing its runtime type in a fixed order and using the first
 * encoding that matches: null, string, bool, listed number types, DateTime, dictionaries, other
 * sequences, the public readable properties of a class, and finally a quoted ToString. Nested
 * values, meaning dictionary values, sequence elements and property values, are passed to
 * FormJsonValueSerializer.Write rather than encoded here. String-to-object dictionaries go to
 * FormJsonConverter.Format. SerializeToJson and SerializeToJsonVariant take the same steps, except
 * that only SerializeToJson has a step for primitive types outside the listed number types, and
 * neither keeps state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

internal static partial class LicenseRequests2 {
    internal sealed partial class FormEncoder : LicenseRequests2.ConversionBase {
        /// <summary>
        /// The checks run top to bottom and the first match returns, so moving a branch changes the
        /// output; for example, dictionaries must be tested before IEnumerable, or they would come
        /// out as arrays of entries.
        /// </summary>
        private static string SerializeToJson(object e) {
            if (e == null) return "null";

            // Strings are caught here, ahead of the sequence branch, so text is never written as
            // an array of characters.
            if (e is string text) return "\"" + FormJsonStringEscaper.Escape(text) + "\"";
            if (e is bool flag) return flag ? "true" : "false";
            // These number types are written unquoted, and the culture from GetInvariantCulture is passed so the
            // output does not follow the machine's locale.
            if (e is int or long or short or byte or uint or ulong or decimal or double or float)
                return FormatProviderStringConverter.ConvertToString(e, CultureProvider.GetInvariantCulture());
            // The "o" round-trip pattern keeps full precision and the Kind marker, and the result
            // is quoted because JSON has no date type.
            if (e is DateTime date) return "\"" + date.ToString("o", CultureProvider.GetInvariantCulture()) + "\"";

            // Reached only by primitive types missing from the list above, such as sbyte, ushort
            // and char; they are written unquoted from their IConvertible form with the invariant
            // culture.
            if (e.GetType().IsPrimitive)
                return ConvertibleFormatter.ToFormattedString(ConvertibleCaster.AsConvertible(e), CultureProvider.GetInvariantCulture());

            // Tested before the non-generic IDictionary, so a string-to-object dictionary that
            // implements both goes to FormJsonConverter.Format and not through the loop below.
            if (e is IDictionary<string, object> typedDictionary)
                return FormJsonConverter.Format(typedDictionary);

            if (e is IDictionary dictionary) {
                var builder = new StringBuilder();
                builder.Append("{");
                // The first flag puts a comma before every entry but the first, so two entries
                // give {"a":1,"b":2}; an empty dictionary gives "{}".
                bool first = true;
                foreach (DictionaryEntry entry in dictionary) {
                    if (!first) builder.Append(",");
                    first = false;
                    // Every key is turned into a quoted, escaped string through its invariant
                    // text, because JSON object keys must be strings.
                    builder.Append("\"" + FormJsonStringEscaper.Escape(InvariantStringConverter.ToInvariantString(entry.Key)) + "\":" + FormJsonValueSerializer.Write(entry.Value));
                }
                builder.Append("}");
                return builder.ToString();
            }

            // An empty sequence yields "[]". Each element is encoded through Serialize rather than this
            // method directly.
            if (e is IEnumerable items && !(e is string)) {
                var builder = new StringBuilder();
                builder.Append("[");
                bool first = true;
                foreach (var item in items) {
                    if (!first) builder.Append(",");
                    first = false;
                    builder.Append(FormJsonValueSerializer.Write(item));
                }
                builder.Append("]");
                return builder.ToString();
            }

            var type = e.GetType();
            // Only reference types qualify here, so a struct such as Guid skips this block and
            // reaches the fallback.
            if (type.IsClass && !EnumTypeChecker.IsEnum(type) && type != typeof(string)) {
                var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // A class with no public instance properties also falls through to the quoted
                // ToString fallback.
                if (properties.Length != 0) {
                    var builder = new StringBuilder();
                    builder.Append("{");
                    int index = 0;
                    // The separator depends on first and not on index, because skipped properties
                    // mean index 0 may never be written; if every property is skipped the result
                    // is "{}".
                    bool first = true;
                    while (true) {
                        if (index >= properties.Length) break;
                        var property = properties[index];
                        // Write-only properties have no getter to call and are left out of the
                        // object.
                        if (!property.CanRead) { index++; continue; }
                        object value;
                        // A getter that throws, including an indexer read without arguments, drops
                        // only that property and does not fail the whole object.
                        try {
                            value = property.GetValue(e);
                        } catch {
                            index++;
                            continue;
                        }
                        if (!first) builder.Append(",");
                        first = false;
                        builder.Append($"\"{FormJsonStringEscaper.Escape(property.Name)}\":{FormJsonValueSerializer.Write(value)}");
                        index++;
                    }
                    builder.Append("}");
                    return builder.ToString();
                }
            }

            // Reached by enums, structs other than DateTime, and classes without public
            // properties; their ToString text is escaped and quoted.
            return "\"" + FormJsonStringEscaper.Escape(e.ToString()) + "\""; // fallback
        }
        /// <summary>
        /// Takes the same steps as SerializeToJson except the primitive-type step, so a value such
        /// as (sbyte)5 is not matched by the number list and is not a class, reaches the fallback,
        /// and comes out as the quoted string "5" and not an unquoted 5.
        /// </summary>
        private static string SerializeToJsonVariant(object e) {
            if (e == null) return "null";

            if (e is string text) return "\"" + FormJsonStringEscaper.Escape(text) + "\"";
            if (e is bool flag) return flag ? "true" : "false";
            if (e is int or long or short or byte or uint or ulong or decimal or double or float)
                return FormatProviderStringConverter.ConvertToString(e, CultureProvider.GetInvariantCulture());
            if (e is DateTime date) return "\"" + date.ToString("o", CultureProvider.GetInvariantCulture()) + "\"";

            if (e is IDictionary<string, object> typedDictionary)
                return FormJsonConverter.Format(typedDictionary);

            if (e is IDictionary dictionary) {
                var builder = new StringBuilder();
                builder.Append("{");
                bool first = true;
                foreach (DictionaryEntry entry in dictionary) {
                    if (!first) builder.Append(",");
                    first = false;
                    builder.Append("\"" + FormJsonStringEscaper.Escape(InvariantStringConverter.ToInvariantString(entry.Key)) + "\":" + FormJsonValueSerializer.Write(entry.Value));
                }
                builder.Append("}");
                return builder.ToString();
            }

            if (e is IEnumerable items && !(e is string)) {
                var builder = new StringBuilder();
                builder.Append("[");
                bool first = true;
                foreach (var item in items) {
                    if (!first) builder.Append(",");
                    first = false;
                    builder.Append(FormJsonValueSerializer.Write(item));
                }
                builder.Append("]");
                return builder.ToString();
            }

            var type = e.GetType();
            if (type.IsClass && !EnumTypeChecker.IsEnum(type) && type != typeof(string)) {
                var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (properties.Length != 0) {
                    var builder = new StringBuilder();
                    builder.Append("{");
                    int index = 0;
                    bool first = true;
                    while (true) {
                        if (index >= properties.Length) break;
                        var property = properties[index];
                        // As above, properties without a getter and properties whose getter throws
                        // are left out, and the first flag keeps commas correct around them.
                        if (!property.CanRead) { index++; continue; }
                        object value;
                        try {
                            value = property.GetValue(e);
                        } catch {
                            index++;
                            continue;
                        }
                        if (!first) builder.Append(",");
                        first = false;
                        builder.Append($"\"{FormJsonStringEscaper.Escape(property.Name)}\":{FormJsonValueSerializer.Write(value)}");
                        index++;
                    }
                    builder.Append("}");
                    return builder.ToString();
                }
            }

            // Enums, structs, and primitive types outside the number list such as char all end
            // here as quoted strings in this method.
            return "\"" + FormJsonStringEscaper.Escape(e.ToString()) + "\""; // fallback
        }
    }
}
