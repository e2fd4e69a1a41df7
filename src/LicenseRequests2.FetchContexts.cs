/*
 * Sends one HTTP request for the license library and returns the response text as a string.
 * KeyFetchContext.SendRequest writes Body as a UTF-8 request body, while FetchContext.SendRequest
 * sends none. Both read the request method from StringTable, take the timeout, proxy and service
 * credentials from the QlmLicense in License, and copy Headers onto the request. Each checks its
 * CancelToken once before building the request. When a WebException carries a server response, its
 * text is read and rethrown inside a plain Exception whose message holds the address and status.
 * Other WebExceptions propagate unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using QlmLicenseLib;

internal static partial class LicenseRequests2
{
    internal sealed partial class KeyFetchContext
    {
        /// <summary>
        /// Passes ProductName to WebRequest.Create as the request address, so it must hold an
        /// absolute URI; returns the whole response body decoded as UTF-8.
        /// </summary>
        internal string SendRequest()
        {
            // Cancellation is observed only here; once the request is under way the token is not
            // consulted again.
            CancelToken.ThrowIfCancellationRequested();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ProductName);
            request.Method = StringTable.Get(1669);
            request.ContentType = ContentType;
            // A timeout of zero or less falls back to 100000 ms; License.Timeout 30000 gives 30
            // seconds both for the response wait and for each stream read or write.
            request.Timeout = License.Timeout > 0 ? License.Timeout : 100000;
            request.ReadWriteTimeout = request.Timeout;

            try
            {
                if (License.UseProxyServer && !string.IsNullOrEmpty(License.ProxyHost))
                {
                    WebProxy proxy = new WebProxy(License.ProxyHost, License.ProxyPort);
                    if (!string.IsNullOrEmpty(License.ProxyUser))
                    {
                        proxy.Credentials = new NetworkCredential(
                            License.ProxyUser,
                            License.ProxyPassword ?? string.Empty,
                            License.ProxyDomain ?? string.Empty);
                    }
                    request.Proxy = proxy;
                }
            }
            catch
            {
                // If anything in the proxy setup throws, Proxy is set to null, so the request goes
                // out with no proxy at all rather than the system default.
                request.Proxy = null;
            }

            try
            {
                // Service credentials are attached only when a user name is set; a null password
                // or domain becomes an empty string, and any failure is ignored so the request
                // proceeds without them.
                if (License.WSCredentials != null && !string.IsNullOrEmpty(License.WSCredentials.User))
                {
                    request.Credentials = new NetworkCredential(
                        License.WSCredentials.User,
                        License.WSCredentials.Password ?? string.Empty,
                        License.WSCredentials.Domain ?? string.Empty);
                }
            }
            catch
            {
            }

            if (Headers != null)
            {
                foreach (KeyValuePair<string, string> header in Headers)
                {
                    try
                    {
                        // The Headers indexer throws for restricted headers such as Content-Type
                        // or Content-Length; such entries are skipped, so those values must come
                        // from the request's own properties.
                        request.Headers[header.Key] = header.Value;
                    }
                    catch
                    {
                    }
                }
            }

            byte[] data = Encoding.UTF8.GetBytes(Body ?? string.Empty);
            // ContentLength must be set before GetRequestStream and counts UTF-8 bytes, not
            // characters: a body of "é" is 2 bytes.
            request.ContentLength = data.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(data, 0, data.Length);
                requestStream.Flush();
            }

            try
            {
                // A null response stream is read as Stream.Null, which yields an empty string.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8))
                {
                    return reader.ReadToEnd() ?? string.Empty;
                }
            }
            catch (WebException ex)
            {
                // A Response is present when the server replied with an error status such as 404
                // or 500; timeouts and connection failures have none and reach the bare throw
                // below, keeping their stack trace.
                if (ex.Response != null)
                {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                    using (Stream errorStream = errorResponse.GetResponseStream())
                    using (StreamReader errorReader = new StreamReader(errorStream ?? Stream.Null, Encoding.UTF8))
                    {
                        string responseText = errorReader.ReadToEnd();
                        string body = Body ?? string.Empty;
                        // Only the first 1024 characters of the sent body go into the message; a
                        // 3000-character body yields 1024 characters plus a table suffix.
                        string sentBody = body.Length <= 1024
                            ? body
                            : body.Substring(0, 1024) + StringTable.Get(1691);

                        // The message joins StringTable fragments with the address, numeric status
                        // code, status description, server text and sent body; the WebException is
                        // kept as InnerException.
                        string message = StringTable.Get(1139) + ProductName
                            + StringTable.Get(1047) + (int)errorResponse.StatusCode
                            + StringTable.Get(1697) + errorResponse.StatusDescription
                            + StringTable.Get(1055) + responseText
                            + StringTable.Get(1033) + sentBody;
                        throw new Exception(message, ex);
                    }
                }
                throw;
            }
        }
    }

    /// <summary>
    /// Follows the same request flow as KeyFetchContext but takes its address from Url, sets no
    /// content type and writes no request body.
    /// </summary>
    internal sealed class FetchContext
    {
        public CancellationToken CancelToken;
        public string Url;
        public QlmLicense License;
        /// <summary>
        /// Optional; when null no extra headers are sent.
        /// </summary>
        public IDictionary<string, string> Headers;

        internal string SendRequest()
        {
            CancelToken.ThrowIfCancellationRequested();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            // The method comes from a different table entry than the one used by KeyFetchContext.
            request.Method = StringTable.Get(7066);
            request.Timeout = License.Timeout > 0 ? License.Timeout : 100000;
            request.ReadWriteTimeout = request.Timeout;

            try
            {
                if (License.UseProxyServer && !string.IsNullOrEmpty(License.ProxyHost))
                {
                    WebProxy proxy = new WebProxy(License.ProxyHost, License.ProxyPort);
                    if (!string.IsNullOrEmpty(License.ProxyUser))
                    {
                        proxy.Credentials = new NetworkCredential(
                            License.ProxyUser,
                            License.ProxyPassword ?? string.Empty,
                            License.ProxyDomain ?? string.Empty);
                    }
                    request.Proxy = proxy;
                }
            }
            catch
            {
                // Any failure in the proxy setup leaves the request with no proxy at all.
                request.Proxy = null;
            }

            try
            {
                if (License.WSCredentials != null && !string.IsNullOrEmpty(License.WSCredentials.User))
                {
                    request.Credentials = new NetworkCredential(
                        License.WSCredentials.User,
                        License.WSCredentials.Password ?? string.Empty,
                        License.WSCredentials.Domain ?? string.Empty);
                }
            }
            catch
            {
            }

            if (Headers != null)
            {
                foreach (KeyValuePair<string, string> header in Headers)
                {
                    try
                    {
                        // Restricted headers rejected by the indexer are skipped silently.
                        request.Headers[header.Key] = header.Value;
                    }
                    catch
                    {
                    }
                }
            }

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8))
                {
                    return reader.ReadToEnd() ?? string.Empty;
                }
            }
            catch (WebException ex)
            {
                // Only a server reply carries a Response; other failures are rethrown unchanged
                // below.
                if (ex.Response != null)
                {
                    using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                    using (Stream errorStream = errorResponse.GetResponseStream())
                    using (StreamReader errorReader = new StreamReader(errorStream ?? Stream.Null, Encoding.UTF8))
                    {
                        string responseText = errorReader.ReadToEnd();

                        // Unlike the keyed request, the message has no sent-body part, since no
                        // body is written.
                        string message = StringTable.Get(6766) + Url
                            + StringTable.Get(6773) + (int)errorResponse.StatusCode
                            + StringTable.Get(7095) + errorResponse.StatusDescription
                            + StringTable.Get(6781) + responseText;
                        throw new Exception(message, ex);
                    }
                }
                throw;
            }
        }
    }
}
