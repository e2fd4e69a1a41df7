using System;
using System.Collections.Generic;
using QlmLicenseLib;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal static partial class LicenseRequests2
{
    internal sealed partial class LicenseClient : ConversionBase
    {
        public async Task<string> GetLicenseAsync(QlmLicense license, string rawKey, string userInfo, IDictionary<string, object> extraData, CancellationToken cancellationToken)
        {
            // A blank rawKey falls back to the value read from the license. The result is trimmed,
            // so a key made only of whitespace also fails the check below.
            string source = string.IsNullOrWhiteSpace(rawKey) ? LicenseServiceUrlReader.GetValue(license) : rawKey;
            string key = source == null ? null : source.Trim();
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(StringTable.Get(1358));
            }

            List<string> keyLines = new List<string>();
            // A key that already ends with this suffix is the only candidate. Otherwise a
            // separator is appended if missing and several suffixed variants are queued, to be
            // tried in list order.
            if (key.EndsWith(StringTable.Get(1387), StringComparison.OrdinalIgnoreCase))
            {
                keyLines.Add(key);
            }
            else
            {
                if (!key.EndsWith(StringTable.Get(1398)))
                {
                    key = key + StringTable.Get(1398);
                }
                keyLines.Add(key + StringTable.Get(1400));
                keyLines.Add(key + StringTable.Get(1288));
                keyLines.Add(key + StringTable.Get(1065));
                keyLines.Add(key + StringTable.Get(1400));
            }

            // The machine name defaults to the normalized userInfo. A matching extraData entry
            // (compared case-insensitively) overrides it when its value is non-null.
            string machineName = KeyNormalizer.Normalize(userInfo ?? string.Empty);
            if (extraData != null)
            {
                // The keys are copied with ToList first, so the loop never enumerates the
                // dictionary it replaces.
                foreach (string currentKey in extraData.Keys.ToList())
                {
                    if (string.Equals(currentKey, StringTable.Get(1229), StringComparison.OrdinalIgnoreCase))
                    {
                        object existingValue = extraData[currentKey];
                        if (existingValue != null)
                        {
                            machineName = KeyNormalizer.Normalize(Convert.ToString(existingValue));
                        }
                        // The caller's dictionary stays untouched: a case-insensitive copy without
                        // the matched entry replaces the local reference. The break means only the
                        // first match is handled.
                        Dictionary<string, object> copiedDict = new Dictionary<string, object>(extraData, StringComparer.OrdinalIgnoreCase);
                        copiedDict.Remove(currentKey);
                        extraData = copiedDict;
                        break;
                    }
                }
            }

            if (machineName.EndsWith(StringTable.Get(1165)))
            {
                // TrimEnd removes every trailing dot, not just one.
                machineName = machineName.TrimEnd('.');
            }
            // The body is built once, from the final machine name and the filtered data, and
            // reused for every candidate.
            string requestBody = FormatFields(machineName, extraData);

            // With case-insensitive keys, the indexer below overwrites an entry that differs only
            // in case instead of adding a second one.
            Dictionary<string, string> formFields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            formFields.Add(StringTable.Get(1174), StringTable.Get(1187) + machineName + StringTable.Get(1206));
            if (!string.IsNullOrEmpty(GetLicenseValue(license)))
            {
                formFields[StringTable.Get(1208)] = GetLicenseValue(license);
            }

            // Only the most recent failure is kept. If every candidate returns empty without
            // throwing, the fallback InvalidOperationException below is thrown instead.
            Exception pendingError = null;
            foreach (string currentName in keyLines)
            {
                // This check sits outside the try, so a cancellation seen here propagates at once
                // instead of being recorded as a failed attempt.
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    try
                    {
                        // A MissingMethodException from this first route is swallowed, so the same
                        // candidate falls through to FetchKeyAsync. An empty result falls through
                        // the same way.
                        string firstResult = await RequestAsync(license, currentName, machineName, extraData, cancellationToken).ConfigureAwait(false);
                        if (!string.IsNullOrEmpty(firstResult))
                        {
                            return firstResult;
                        }
                    }
                    catch (MissingMethodException)
                    {
                    }

                    string secondResult = await FetchKeyAsync(currentName, requestBody, StringTable.Get(856), formFields, license, cancellationToken).ConfigureAwait(false);
                    if (!string.IsNullOrEmpty(secondResult))
                    {
                        return secondResult;
                    }
                }
                catch (Exception caughtError)
                {
                    // Any other failure, including a cancellation raised inside a request, is
                    // stored and the loop moves on. The check at the top of the next pass then
                    // stops the loop if the token was cancelled.
                    pendingError = caughtError;
                }
            }

            throw pendingError ?? new InvalidOperationException(StringTable.Get(880));
        }

        private static async Task<string> RequestAsync(QlmLicense license, string endpoint, string key, IDictionary<string, object> parameters, CancellationToken cancellationToken)
        {
            // The context bundles every input so that Invoke, which takes no arguments, can run on
            // the thread pool. The token given to Task.Run only keeps the work from starting if it
            // is already cancelled.
            InvocationContext context = new InvocationContext();
            context.CancelToken = cancellationToken;
            context.Key = key;
            context.License = license;
            context.Parameters = parameters;
            context.Endpoint = endpoint;
            return await Task.Run(new Func<string>(context.Invoke), context.CancelToken).ConfigureAwait(false);
        }
    }

    internal sealed partial class FormEncoder : ConversionBase
    {
        private readonly QlmLicense License;
        private static readonly HashSet<string> ReservedNames;

        public FormEncoder()
        {
        }

        public FormEncoder(QlmLicense license)
        {
            License = license;
        }

        private static bool IsReservedName(string name)
        {
            // Null or empty names are never reserved, so the set is not consulted for them.
            return !string.IsNullOrEmpty(name) && ReservedNames.Contains(name);
        }

        public string GetLicense(string product, string version, IDictionary<string, object> values, int timeout)
        {
            // The parameterless constructor leaves License null, so this overload works only on
            // instances built with a license.
            if (License == null)
            {
                throw new InvalidOperationException(StringTable.Get(11665));
            }
            return GetLicense(License, product, version, values, timeout);
        }

        public string GetLicense(QlmLicense license, string product, string version, IDictionary<string, object> values, int timeout)
        {
            // Blocks the calling thread until the lookup finishes and passes
            // CancellationToken.None, so the call can't be cancelled. GetAwaiter().GetResult()
            // rethrows the original exception rather than an AggregateException.
            return GetLicenseAsync(license, product, version, values, CancellationToken.None).GetAwaiter().GetResult();
        }
    }
}
