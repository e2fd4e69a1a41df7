/*
 * Produces JSON-style text for form requests and runs two asynchronous license operations built as
 * hand-written state machines. Serialize turns a value into text by testing its runtime type in a
 * fixed order, and EscapeString turns a string into an escaped form that uses only printable
 * ASCII. LicenseCheckState forwards one license request and completes its builder with the
 * returned string or the thrown exception. LicenseActivationState builds a list of candidate URLs
 * and tries each one in turn, by GET with a query string or by POST with a JSON body. It returns
 * the first non-empty response, or throws the last recorded failure. The static constructor fills
 * ReservedNames once, before the type is first used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class LicenseRequests2
{
    internal sealed partial class FormEncoder : ConversionBase
    {
        /// <summary>
        /// Type tests run in order, and the order matters. String is tested before IEnumerable
        /// because a string is enumerable. The generic dictionary is tested before IDictionary, and
        /// IDictionary before IEnumerable, because dictionaries are also enumerable. Values
        /// matching none of these are written through their own ToString, escaped and wrapped like
        /// a string.
        /// </summary>
        private static string Serialize(object value)
        {
            if (value == null)
            {
                // A null value gets a fixed table string and never reaches the ToString fallback
                // at the end.
                return StringTable.ouz(34778);
            }
            if (value is string text)
            {
                return string.Concat(StringTable.ouz(34536), FormJsonStringEscaper.Escape(text), StringTable.ouz(34536));
            }
            if (value is bool flag)
            {
                return flag ? StringTable.ouz(34544) : StringTable.ouz(34538);
            }
            if (value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is decimal || value is double || value is float)
            {
                // Every listed numeric type is formatted with the invariant culture, so the
                // decimal separator does not depend on the machine's locale.
                return FormatProviderStringConverter.ConvertToString(value, CultureProvider.GetInvariantCulture());
            }
            if (value is DateTime date)
            {
                // The DateTime is formatted with a fixed format string and the invariant culture,
                // then wrapped in the same table string as plain strings.
                return string.Concat(StringTable.ouz(34536), date.ToString(StringTable.ouz(34460), CultureProvider.GetInvariantCulture()), StringTable.ouz(34536));
            }
            if (value is IDictionary<string, object> map)
            {
                return FormJsonConverter.Format(map);
            }
            if (value is IDictionary dictionary)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dictionary)
                {
                    // The entry is copied into a local so that it can be passed by ref to GetKey.
                    DictionaryEntry pair = entry;
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    // Each key goes through the invariant string converter and the escaper before
                    // it is quoted, so non-string keys become text too. A fixed table string then
                    // separates the key from the value.
                    builder.Append('"').Append(FormJsonStringEscaper.Escape(InvariantStringConverter.ToInvariantString(DictionaryEntryKeyReader.GetKey(ref pair)))).Append(StringTable.ouz(34477));
                    // Values are written through FormJsonValueSerializer.Write rather than
                    // formatted here, so nested values are handled by that writer.
                    builder.Append(FormJsonValueSerializer.Write(pair.Value));
                }
                builder.Append('}');
                return builder.ToString();
            }
            if (value is IEnumerable items && !(value is string))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append('[');
                // The first flag keeps a comma from coming before the first element: a list {1, 2}
                // gives "[", then Write(1), then ",", then Write(2), then "]". An empty list gives
                // "[]".
                bool first = true;
                foreach (object item in items)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    builder.Append(FormJsonValueSerializer.Write(item));
                }
                builder.Append(']');
                return builder.ToString();
            }
            return string.Concat(StringTable.ouz(34536), FormJsonStringEscaper.Escape(value.ToString()), StringTable.ouz(34536));
        }

        /// <summary>
        /// Returns an empty string when the input fails the IsNullOrEmpty check. A null input therefore never
        /// reaches the loop.
        /// </summary>
        private static string EscapeString(string value)
        {
            if (StringChecker.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            for (int index = 0;
            index < value.Length; index++) {
                char current = value[index];

                // Quote, backslash and the five named control characters each get their own table
                // replacement, chosen before the general range test below.
                if (current ==
                    '"')
                {
                    builder.Append(StringTable.ouz(33167));
                }
                else if (current ==
                    '\\')
                {
                    builder.Append(StringTable.ouz(33162));
                }
                else if (current ==
                    '\b')
                {
                    builder.Append(StringTable.ouz(33168));
                }
                else if (current ==
                    '\f')
                {
                    builder.Append(StringTable.ouz(33173));
                }
                else if (current ==
                    '\n')
                {
                    builder.Append(StringTable.ouz(33196));
                }
                else if (current ==
                    '\r')
                {
                    builder.Append(StringTable.ouz(39461));
                }
                else if (current ==
                    '\t')
                {
                    builder.Append(StringTable.ouz(38927));
                }
                else {

                    // Any other character outside the range from space to tilde is written as a
                    // table prefix plus its numeric code in a table format. For example, a tab
                    // inside "a\tb" takes the named branch above, while a code of 233 goes through
                    // this branch.
                    if (current < ' ' || current > '~') {
                        int code = current;
                        builder.Append(StringTable.ouz(37974) + code.ToString(StringTable.ouz(37979)));
                    } else {
                        // Printable ASCII characters are copied unchanged.
                        builder.Append(current);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the ReservedNames set once per type. It starts from the set returned by Create, and
        /// then the fixed names are added. Adding a name that is already present has no effect.
        /// </summary>
        static FormEncoder()
        {
            // The set is built with the comparer from GetOrdinalIgnoreCase, and ReservedNames is
            // assigned only after all the names are added.
            HashSet<string> names = StringHashSetFactory.Create(IgnoreCaseComparerSource.GetOrdinalIgnoreCase());
            names.Add(StringTable.ouz(38012));
            names.Add(StringTable.ouz(37946));
            names.Add(StringTable.ouz(37712));
            names.Add(StringTable.ouz(37741));
            names.Add(StringTable.ouz(37649));
            names.Add(StringTable.ouz(37671));
            names.Add(StringTable.ouz(37841));
            names.Add(StringTable.ouz(37860));
            names.Add(StringTable.ouz(37883));
            names.Add(StringTable.ouz(37772));
            names.Add(StringTable.ouz(37792));
            names.Add(StringTable.ouz(37808));
            names.Add(StringTable.ouz(37820));
            names.Add(StringTable.ouz(37473));
            names.Add(StringTable.ouz(37387));
            names.Add(StringTable.ouz(37404));
            names.Add(StringTable.ouz(37422));
            names.Add(StringTable.ouz(37572));
            names.Add(StringTable.ouz(37598));
            names.Add(StringTable.ouz(37616));
            names.Add(StringTable.ouz(37537));
            names.Add(StringTable.ouz(37560));
            names.Add(StringTable.ouz(37192));
            names.Add(StringTable.ouz(37212));
            names.Add(StringTable.ouz(37223));
            names.Add(StringTable.ouz(37226));
            names.Add(StringTable.ouz(37122));
            names.Add(StringTable.ouz(37140));
            names.Add(StringTable.ouz(37167));
            names.Add(StringTable.ouz(37317));
            names.Add(StringTable.ouz(37330));
            names.Add(StringTable.ouz(37371));
            ReservedNames = names;
        }

        /// <summary>
        /// Drives one asynchronous call to FormLicenseRequestForwarder.GetLicenseAsync through its
        /// builder. On the first MoveNext it checks the License and starts the request. If the
        /// request has not finished, it stores the awaiter, sets State to 0 and returns. The
        /// resumed MoveNext takes the stored awaiter and completes the builder with the result or
        /// the exception.
        /// </summary>
        internal sealed class LicenseCheckState : IAsyncStateMachine
        {

            /// <summary>
            /// Any value other than 0 means a fresh start, 0 means suspended on the request, and -2
            /// means finished.
            /// </summary>
            public int State;

            public AsyncTaskMethodBuilder<string> Builder;

            public string Product;

            public string Version;

            public IDictionary<string, object> Values;

            public CancellationToken Token;

            public FormEncoder Serializer;

            private string result;

            private ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter awaiter;

            public LicenseCheckState()
            {
            }

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                string value;
                try
                {
                    ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter pending;
                    if (state != 0)
                    {
                        // A missing License fails before any request is made, and the exception
                        // goes through the builder rather than out of MoveNext.
                        if (Serializer.License == null)
                        {
                            throw ExceptionFactory.CreateInvalidOperationException(StringTable.ouz(36882));
                        }
                        pending = FormLicenseRequestForwarder.GetLicenseAsync(Serializer, Serializer.License, Product, Version, Values, Token).ConfigureAwait(false).GetAwaiter();
                        if (!pending.IsCompleted)
                        {
                            // State and the awaiter are stored before scheduling the continuation,
                            // so the resumed call takes the else branch and does not start a
                            // second request.
                            State = state = 0;
                            awaiter = pending;
                            LicenseCheckState machine = this;
                            Builder.AwaitUnsafeOnCompleted(ref pending, ref machine);
                            return;
                        }
                    }
                    else
                    {
                        pending = awaiter;
                        // The field is reset once it has been read, so the finished awaiter is not
                        // held after resuming.
                        awaiter = default(ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter);
                        State = state = -1;
                    }
                    result = pending.GetResult();
                    value = result;
                }
                catch (Exception ex)
                {
                    // State is set to -2 before the builder completes on both the error path and
                    // the success path.
                    State = -2;
                    Builder.SetException(ex);
                    return;
                }
                State = -2;
                Builder.SetResult(value);
            }

            [System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {}
        }

        /// <summary>
        /// Tries the candidate URLs in order until one returns a non-empty string. The first
        /// MoveNext resolves the base path, builds the candidate list and the lookup fields, then
        /// starts enumerating. State 0 means it is suspended on a GET, and state 1 means it is
        /// suspended on a POST. A failed attempt is recorded and the loop moves on to the next
        /// candidate.
        /// </summary>
        internal sealed class LicenseActivationState : IAsyncStateMachine
        {

            public int State;

            public AsyncTaskMethodBuilder<string> Builder;

            public QlmLicenseLib.QlmLicense License;

            public string FileName;

            public string Extension;

            public IDictionary<string, object> Properties;

            public CancellationToken Token;

            public FormEncoder Serializer;

            private string path;

            private List<string> candidates;

            private Dictionary<string, string> lookup;

            private bool hasExtension;

            /// <summary>
            /// Holds only the most recent attempt's exception, and it is thrown when no candidate
            /// succeeds.
            /// </summary>
            private Exception pendingError;

            /// <summary>
            /// Kept in a field so that iteration can continue after a suspension instead of
            /// starting again from the first candidate.
            /// </summary>
            private List<string>.Enumerator pathEnumerator;

            private string directory;

            private string name;

            private string fullName;

            private string content;

            private string fetched;
            private Exception errorCache;
            private string key;
            private string text;
            private string posted;
            private Exception lastError;
            private ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter awaiter;

            public LicenseActivationState()
            {
            }

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                string value = null;
                try
                {
                    // Setup runs only on a fresh start. On resume, the fields it filled are
                    // reused.
                    if (state != 0 && state != 1)
                    {
                        // When FileName fails the IsNullOrWhiteSpace check, the name is taken from the license
                        // instead.
                        string source = UrlChecker.IsNullOrWhiteSpace(FileName) ? LicenseServiceUrlReader.GetValue(License) : FileName;
                        // A null source leaves path null, which then fails the whitespace check
                        // below with an ArgumentException.
                        path = source == null ? null : RequestPathTrimmer.Trim(source);

                        if (UrlChecker.IsNullOrWhiteSpace(path))
                        {
                            throw ArgumentErrorFactory.CreateArgumentException(StringTable.ouz(37030));
                        }

                        try
                        {
                            // Any exception from resolving is ignored, so path keeps its trimmed
                            // value and the request goes ahead against it.
                            path = DisasterRecoveryUrlResolver.ResolveUrl(DRSiteSettingReader.IsDRSiteEnabled(License), path, LicenseOptionReader.GetRedirectorUrl(License));
                        }
                        catch
                        {
                        }

                        // The suffix is added only when it is missing, so a path that already ends
                        // with it is not given a second copy.
                        if (!SuffixChecker.EndsWith(path, StringTable.ouz(44867)))
                        {
                            path = path + StringTable.ouz(44867);
                        }

                        candidates = new List<string>();

                        // If the path contains the table marker, only path plus Extension is
                        // tried. Otherwise both the bare path and path plus Extension are tried,
                        // in that order. For example, with no marker, an empty reply from the bare
                        // path leads to a try of the extended one.
                        if (path.IndexOf(StringTable.ouz(44869), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            candidates.Add(path + Extension);
                        }
                        else
                        {
                            candidates.Add(path);
                            candidates.Add(path + Extension);
                        }

                        lookup = FormLicenseFieldsBuilder.BuildLicenseFields(Serializer, License);
                        pendingError = null;
                        // The result of this check decides, for every candidate, whether the
                        // request is a GET with a query string or a POST with a JSON body.
                        hasExtension = FormReservedNameChecker.Check(Extension);
                        pathEnumerator = candidates.GetEnumerator();
                    }

                    bool found = false;
                    try
                    {
                        // After a resume, the loop body is entered without advancing the
                        // enumerator, so the same candidate's awaited request is completed.
                        bool resuming = state == 0 || state == 1;
                        while (resuming || pathEnumerator.MoveNext())
                        {
                            if (!resuming)
                            {
                                directory = pathEnumerator.Current;
                                // Cancellation is checked only when moving to a new candidate.
                                // This throw is outside the per-attempt catch, so it ends the
                                // whole operation.
                                if (Token.IsCancellationRequested)
                                {
                                    Token.ThrowIfCancellationRequested();
                                }
                            }
                            // On resume, the branch comes from the saved state rather than from
                            // hasExtension, so the GET or POST that was suspended is the one that
                            // is finished.
                            bool useQuery = resuming ? state == 0 : hasExtension;
                            resuming = false;
                            ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter pending;

                            if (useQuery)
                            {
                                try
                                {
                                    if (state != 0)
                                    {
                                        name = FormQueryStringBuilder.Build(Properties);
                                        // The separator and query are added only when the built
                                        // query is non-empty. Empty Properties give the bare
                                        // directory.
                                        fullName = directory + (StringChecker.IsNullOrEmpty(name) ? "" : StringTable.ouz(44890) + name);
                                        pending = FormGetRequestSender.SendAsync(fullName, lookup, License, Token).ConfigureAwait(false).GetAwaiter();
                                        if (!pending.IsCompleted)
                                        {
                                            State = state = 0;
                                            awaiter = pending;
                                            LicenseActivationState machine = this;
                                            Builder.AwaitUnsafeOnCompleted(ref pending, ref machine);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        pending = awaiter;
                                        awaiter = default(ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter);
                                        State = state = -1;
                                    }
                                    fetched = pending.GetResult();
                                    content = fetched;
                                    fetched = null;
                                    // An empty or null response counts as a miss, so the loop goes
                                    // on to the next candidate without recording an error.
                                    if (!StringChecker.IsNullOrEmpty(content))
                                    {
                                        value = content;
                                        found = true;
                                        break;
                                    }
                                    name = null;
                                    fullName = null;
                                    content = null;
                                }
                                catch (Exception ex)
                                {
                                    // Each exception from the request, including cancellation
                                    // raised by the sender, is recorded and the next candidate is
                                    // tried.
                                    errorCache = ex;
                                    pendingError = errorCache;
                                }
                            }
                            else
                            {
                                try
                                {
                                    if (state != 1)
                                    {
                                        key = FormJsonConverter.Format(Properties);
                                        // The body is the JSON form of Properties, sent with a
                                        // fixed table content type together with the lookup
                                        // fields.
                                        pending = FormPostRequestSender.PostAsync(directory, key, StringTable.ouz(44892), lookup, License, Token).ConfigureAwait(false).GetAwaiter();
                                        if (!pending.IsCompleted)
                                        {
                                            State = state = 1;
                                            awaiter = pending;
                                            LicenseActivationState machine = this;
                                            Builder.AwaitUnsafeOnCompleted(ref pending, ref machine);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        pending = awaiter;
                                        awaiter = default(ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter);
                                        State = state = -1;
                                    }
                                    posted = pending.GetResult();
                                    text = posted;
                                    posted = null;
                                    if (!StringChecker.IsNullOrEmpty(text))
                                    {
                                        value = text;
                                        found = true;
                                        break;
                                    }
                                    key = null;
                                    text = null;
                                }
                                catch (Exception ex)
                                {
                                    lastError = ex;
                                    pendingError = lastError;
                                }
                            }
                            // Cleared so the finished candidate is not held once its attempt is
                            // over.
                            directory = null;
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed only when the loop ends. While suspended,
                        // state is 0 or 1, so it stays alive for the resume.
                        if (state < 0)
                        {
                            pathEnumerator.Dispose();
                        }
                    }

                    if (!found)
                    {
                        pathEnumerator = default(List<string>.Enumerator);
                        // With no success, the last recorded exception is rethrown. If every
                        // candidate returned empty without an error, a new
                        // InvalidOperationException is thrown instead.
                        throw pendingError ?? RequestFailureFactory.CreateInvalidOperationException(StringTable.ouz(44924));
                    }
                }
                catch (Exception ex)
                {
                    // Both exits set State to -2 and clear the setup fields before completing the
                    // builder, so a finished machine holds no path, candidates or lookup data.
                    State = -2;
                    path = null;
                    candidates = null;
                    lookup = null;
                    pendingError = null;
                    Builder.SetException(ex);
                    return;
                }
                State = -2;
                path = null;
                candidates = null;
                lookup = null;
                pendingError = null;
                Builder.SetResult(value);
            }

            [System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {}
        }
    }

    internal sealed partial class KeyFetchContext
    {
        /// <summary>
        /// Holds request inputs in plain public fields, with no logic or checks of its own. Every
        /// value is set by whoever creates it.
        /// </summary>
        public CancellationToken CancelToken;
        public string ProductName;
        public string ContentType;
        public QlmLicenseLib.QlmLicense License;
        public IDictionary<string, string> Headers;
        public string Body;
        public KeyFetchContext()
        {
        }
    }
}
