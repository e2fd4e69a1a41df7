/*
 * Builds the payloads a license request sends: a field map drawn from a QlmLicense, and a
 * URL-encoded query string built from a parameter dictionary. BuildQueryString walks the
 * dictionary in its enumeration order and passes composite objects to AppendProperties, which
 * reads their public properties by reflection and recurses into nested objects. Both methods share
 * one ref flag, so an ampersand goes before every pair except the first. GetLicenseAsync only
 * fills in and starts a state machine; its steps live in LicenseActivationState.
 */
using QlmLicenseLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal static partial class LicenseRequests2
{
    internal sealed partial class FormEncoder : LicenseRequests2.ConversionBase
    {
        /// <summary>
        /// Collects only the license values that are present; a missing or empty value leaves its
        /// key out rather than sending an empty field. Each key comes from a different table entry,
        /// and Dictionary.Add would throw if two keys ever matched under the map's comparer.
        /// </summary>
        private Dictionary<string, string> BuildLicenseFields(QlmLicense license)
        {
            Dictionary<string, string> fields = StringMapFactory.Create(IgnoreCaseComparerSource.GetOrdinalIgnoreCase());

            if (!StringChecker.IsNullOrEmpty(ComputerIdReader.GetComputerIdentifier(license)))
            {
                fields.Add(StringTable.ouz(11465), ComputerIdReader.GetComputerIdentifier(license));
            }

            if (!StringChecker.IsNullOrEmpty(ApplicationVersionReader.GetApplicationVersion(license)))
            {
                fields.Add(StringTable.ouz(11484), ApplicationVersionReader.GetApplicationVersion(license));
            }

            // The credentials are fetched again for each check and each read. A null credentials
            // object skips both the user and the domain.
            if (WebServiceCredentialsReader.GetCredentials(license) != null)
            {
                if (!StringChecker.IsNullOrEmpty(CredentialUserReader.GetUser(WebServiceCredentialsReader.GetCredentials(license))))
                {
                    fields.Add(StringTable.ouz(11444), CredentialUserReader.GetUser(WebServiceCredentialsReader.GetCredentials(license)));
                }

                if (!StringChecker.IsNullOrEmpty(CredentialDomainReader.GetDomain(WebServiceCredentialsReader.GetCredentials(license))))
                {
                    fields.Add(StringTable.ouz(11073), CredentialDomainReader.GetDomain(WebServiceCredentialsReader.GetCredentials(license)));
                }
            }

            // The span is read from the current local time and turned into a day count. A zero
            // result, such as on a machine set to UTC, leaves the field out. For a 6-hour span,
            // TotalDays would be 0.25, which is then formatted with the table's format string.
            DateTimeOffset now = DateTimeOffset.Now;
            TimeSpan span = UtcOffsetReader.GetOffset(ref now);
            double amount = TimeSpanDaysReader.TotalDays(ref span);
            if (amount != 0d)
            {
                fields.Add(StringTable.ouz(11099), amount.ToString(StringTable.ouz(10263)));
            }

            if (!StringChecker.IsNullOrEmpty(LicenseCultureNameReader.GetCultureName(license)))
            {
                fields.Add(StringTable.ouz(10492), LicenseCultureNameReader.GetCultureName(license));
            }

            return fields;
        }

        /// <summary>
        /// The arguments are copied into the state machine, and State -1 marks it as not yet
        /// started. Builder.Start runs its first step on the calling thread, so any work before the
        /// first await finishes before the Task is returned.
        /// </summary>
        [AsyncStateMachine(typeof(LicenseActivationState))]
        [DebuggerStepThrough]
        public Task<string> GetLicenseAsync(QlmLicense license, string fileName, string extension, IDictionary<string, object> properties, CancellationToken cancellationToken)
        {
            LicenseActivationState stateMachine = new LicenseActivationState();
            stateMachine.Builder = AsyncTaskMethodBuilder<string>.Create();
            stateMachine.Serializer = this;
            stateMachine.License = license;
            stateMachine.FileName = fileName;
            stateMachine.Extension = extension;
            stateMachine.Properties = properties;
            stateMachine.Token = cancellationToken;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }

        /// <summary>
        /// Null and empty input both give an empty string rather than a lone separator.
        /// </summary>
        private static string BuildQueryString(IDictionary<string, object> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            // The ampersand depends on first, not on the loop position. An entry that writes
            // nothing, such as an empty int array, therefore leaves no stray separator.
            bool first = true;

            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // A null value is still sent as a bare key with no value, so {a: null} gives "a=".
                if (pair.Value == null)
                {
                    if (!first)
                    {
                        builder.Append('&');
                    }
                    first = false;
                    builder.Append(WebUtility.UrlEncode(pair.Key ?? string.Empty));
                    builder.Append('=');
                    continue;
                }

                // An integer array repeats the key once per element, so {ids: [1, 2]} gives
                // "ids=1&ids=2". An empty array writes nothing.
                int[] numbers = pair.Value as int[];
                if (numbers != null)
                {
                    if (numbers.Length == 0)
                    {
                        continue;
                    }

                    foreach (int number in numbers)
                    {
                        if (!first)
                        {
                            builder.Append('&');
                        }
                        first = false;
                        builder.Append(WebUtility.UrlEncode(pair.Key ?? string.Empty));
                        builder.Append('=');
                        builder.Append(number.ToString());
                    }
                    continue;
                }

                // Objects that IsSimpleValue accepts are flattened into one pair per property
                // instead of being written under this key. Passing first by ref keeps the
                // separator state correct across the recursion.
                if (IsSimpleValue(pair.Value))
                {
                    string prefix = pair.Key ?? string.Empty;
                    AppendProperties(builder, prefix, pair.Value, ref first);
                    continue;
                }

                if (!first)
                {
                    builder.Append('&');
                }
                first = false;
                builder.Append(WebUtility.UrlEncode(pair.Key ?? string.Empty));
                builder.Append('=');

                // Every remaining value becomes a single key=value pair. The order of the type
                // checks matters: string is itself IEnumerable, so it must be caught before the
                // collection branch.
                string text = pair.Value as string;
                if (text != null)
                {
                    builder.Append(WebUtility.UrlEncode(text));
                }
                else if (pair.Value is DateTime date)
                {
                    // DateTime uses a fixed format with the invariant culture, so the text does
                    // not depend on the machine's regional settings.
                    builder.Append(WebUtility.UrlEncode(date.ToString(StringTable.ouz(16093), CultureInfo.InvariantCulture)));
                }
                else if (pair.Value is bool flag)
                {
                    // Booleans are written as two fixed table strings and are not URL-encoded.
                    builder.Append(flag ? StringTable.ouz(16111) : StringTable.ouz(16105));
                }
                else
                {
                    // Other collections, including arrays of types other than int, are joined into
                    // one encoded value with a table separator. Null items become empty strings,
                    // and an empty collection leaves "key=" with no value.
                    IEnumerable items = pair.Value as IEnumerable;
                    if (items != null && !(pair.Value is string))
                    {
                        List<string> values = new List<string>();
                        foreach (object item in items)
                        {
                            values.Add((item != null ? item.ToString() : null) ?? string.Empty);
                        }

                        if (values.Count > 0)
                        {
                            builder.Append(WebUtility.UrlEncode(string.Join(StringTable.ouz(16024), values)));
                        }
                    }
                    else
                    {
                        // Anything else falls back to its ToString text, URL-encoded.
                        builder.Append(WebUtility.UrlEncode(pair.Value.ToString()));
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns true only for a non-null object that meets all of these: its type is not an
        /// enum, primitive, string, DateTime, decimal, Guid or any IEnumerable;
        /// ClassTypeChecker.IsClass accepts it; and it has at least one public instance property. A
        /// true result is what sends a value into AppendProperties.
        /// </summary>
        private static bool IsSimpleValue(object value)
        {
            if (value == null)
            {
                return false;
            }

            Type type = value.GetType();

            if (EnumTypeChecker.IsEnum(type) || type.IsPrimitive)
            {
                return false;
            }

            if (type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal) || type == typeof(Guid))
            {
                return false;
            }

            if (typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string))
            {
                return false;
            }

            return ClassTypeChecker.IsClass(type) && type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Length != 0;
        }

        /// <summary>
        /// Writes each readable public property as "prefix&lt;Find&gt;Name=value". Nested composite
        /// properties recurse with the longer name. Null properties are skipped entirely, unlike
        /// null top-level values.
        /// </summary>
        private static void AppendProperties(StringBuilder builder, string prefix, object value, ref bool first)
        {
            if (value == null)
            {
                return;
            }

            Type type = value.GetType();
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo property = properties[i];
                // Properties without a readable getter are skipped.
                if (!PropertyReadabilityChecker.CanRead(property))
                {
                    continue;
                }

                object propertyValue;
                // A getter that throws, or an indexer that GetValue cannot read without index
                // arguments, drops only that property instead of failing the whole query string.
                try
                {
                    propertyValue = property.GetValue(value);
                }
                catch
                {
                    continue;
                }

                if (propertyValue == null)
                {
                    continue;
                }

                // Top-level properties use the bare property name. Nested ones join the parent
                // name, a table separator and the property name through CustomerQueryBuilder, so
                // the name grows by one level per recursion.
                string name = StringChecker.IsNullOrEmpty(prefix)
                    ? property.Name
                    : CustomerQueryBuilder.Build(prefix, StringTable.ouz(15271), property.Name);

                if (IsSimpleValue(propertyValue))
                {
                    AppendProperties(builder, name, propertyValue, ref first);
                    continue;
                }

                if (!first)
                {
                    builder.Append('&');
                }
                first = false;
                builder.Append(WebUtility.UrlEncode(name));
                builder.Append('=');

                // Unlike BuildQueryString, this path has no int[] or collection branch, so such
                // property values fall through to ToString. DateTime and bool here use their own
                // table entries, so changing the formats in one path leaves the other untouched.
                string text = propertyValue as string;
                if (text != null)
                {
                    builder.Append(WebUtility.UrlEncode(text));
                }
                else if (propertyValue is DateTime date)
                {
                    builder.Append(WebUtility.UrlEncode(date.ToString(StringTable.ouz(14905), CultureInfo.InvariantCulture)));
                }
                else if (propertyValue is bool flag)
                {
                    builder.Append(flag ? StringTable.ouz(15072) : StringTable.ouz(15059));
                }
                else
                {
                    builder.Append(WebUtility.UrlEncode(propertyValue.ToString()));
                }
            }
        }
    }
}
