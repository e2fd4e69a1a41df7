using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QlmLicenseLib;

internal static partial class LicenseRequests2 {

    /// <summary>
    /// Runs a request for the given url on a worker thread.
    /// </summary>
    internal static async Task<string> FetchAsync(string url, IDictionary<string, string> headers, QlmLicense license, CancellationToken cancelToken)
    {
        FetchContext context = new FetchContext();
        context.CancelToken = cancelToken;
        context.Url = url;
        context.Headers = headers;
        context.License = license;
        // The token is also passed to Task.Run, so a request cancelled before it starts never runs
        // SendRequest.
        return await Task.Run(new Func<string>(context.SendRequest), context.CancelToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs a key request on a worker thread.
    /// </summary>
    internal static async Task<string> FetchKeyAsync(string productName, string body, string contentType, IDictionary<string, string> headers, QlmLicense license, CancellationToken cancelToken)
    {
        KeyFetchContext context = new KeyFetchContext();
        context.ProductName = productName;
        context.Body = body;
        context.ContentType = contentType;
        context.Headers = headers;
        context.License = license;
        context.CancelToken = cancelToken;
        // As in FetchAsync, an already cancelled token keeps SendRequest from being scheduled.
        return await Task.Run(new Func<string>(context.SendRequest), context.CancelToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Checks whether the server at the given address answers on one of its known endpoints.
    /// </summary>
    /// <param name="address">base address of the server</param>
    /// <param name="license">license whose request timeout is used, may be null</param>
    /// <returns>true if an endpoint returns content of an expected type</returns>
    internal static async Task<bool> CheckServerAsync(string address, QlmLicense license)
    {
        if (string.IsNullOrEmpty(address))
        {
            return false;
        }
        try
        {
            using (HttpClient client = new HttpClient())
            {
                // A missing license or a non-positive Timeout falls back to 5000 ms, so one
                // slow endpoint cannot stall the whole check.
                int timeout = (license != null && license.Timeout > 0) ? license.Timeout : 5000;
                client.Timeout = TimeSpan.FromMilliseconds(timeout);
                // Trailing slashes are removed so each appended path yields exactly one separator,
                // e.g. "host/" and "host" both give the same candidates.
                string baseUrl = address.TrimEnd('/');
                // Candidates are tried in this order, and the bare base address comes last, so a
                // known endpoint always wins over a generic page at the root.
                string[] candidatePaths = new string[] { baseUrl + StringTable.Get(379), baseUrl + StringTable.Get(405), baseUrl + StringTable.Get(417), baseUrl + StringTable.Get(436), baseUrl + StringTable.Get(94), baseUrl };
                for (int i = 0; i < candidatePaths.Length; i++)
                {
                    string currentPath = candidatePaths[i];
                    try
                    {
                        // Each endpoint is probed with GET first; POST is sent only when GET
                        // returns a non-success status.
                        HttpResponseMessage response = await client.GetAsync(currentPath).ConfigureAwait(false);
                        if (!response.IsSuccessStatusCode)
                        {
                            StringContent requestBody = new StringContent(StringTable.Get(7668), Encoding.UTF8, StringTable.Get(7143));
                            response = await client.PostAsync(currentPath, requestBody).ConfigureAwait(false);
                        }
                        // This checks whichever response came last, so a failed GET followed by a
                        // successful POST still counts.
                        if (!response.IsSuccessStatusCode)
                        {
                            continue;
                        }

                        string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // A success status alone is not enough: an empty body moves on to the next
                        // candidate.
                        if (string.IsNullOrEmpty(responseBody))
                        {
                            continue;
                        }

                        string resultType = ResponseDecoder2.DetectContentType(responseBody);
                        // Only replies whose detected content type is one of these four values
                        // prove the server answers; any other type tries the next path.
                        if (string.Equals(resultType, StringTable.Get(4518)) || string.Equals(resultType, StringTable.Get(4108)) || string.Equals(resultType, StringTable.Get(11931)) || string.Equals(resultType, StringTable.Get(7143)))
                        {
                            return true;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch
        {
        }
        return false;
    }

    internal interface ConversionBase {
        Task<string> GetLicenseAsync(QlmLicense license, string url, string body, IDictionary<string, object> fields, CancellationToken cancelToken);
        string GetLicense(QlmLicense license, string url, string body, IDictionary<string, object> fields, int timeout);
        Task<string> GetLicenseAsync(string url, string body, IDictionary<string, object> fields, CancellationToken cancelToken);
        string GetLicense(string url, string body, IDictionary<string, object> fields, int timeout);
    }
}

[System.ComponentModel.ToolboxItem(false)]
public class LicenseServiceClient3 : QlmServiceClient {
        public LicenseServiceClient3(QlmServiceClient.EndpointConfiguration endpointConfiguration) : 
                base(endpointConfiguration) {
        }
        
        public LicenseServiceClient3(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// address of the endpoint used by this client
        /// </summary>
        public string ClientCode {
            get {
                return Endpoint.Address.ToString();
            }
            set {
                // Setting a new EndpointAddress replaces the address for this client's endpoint;
                // an invalid URI string throws here.
                Endpoint.Address = new EndpointAddress(value);
                // The transport follows the new address's scheme, so a client made for the https
                // address can be pointed at an http one, and the other way round.
                string scheme = Endpoint.Address.Uri.Scheme;
                bool https = scheme == Uri.UriSchemeHttps;
                if (Endpoint.Binding is BasicHttpBinding basic && basic.Scheme != scheme)
                {
                    basic.Security.Mode = https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
                }
                else if (Endpoint.Binding is CustomBinding custom && custom.Scheme != scheme)
                {
                    HttpTransportBindingElement old = custom.Elements.Remove<HttpTransportBindingElement>();
                    HttpTransportBindingElement transport = https ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
                    transport.AllowCookies = old.AllowCookies;
                    transport.MaxBufferSize = old.MaxBufferSize;
                    transport.MaxReceivedMessageSize = old.MaxReceivedMessageSize;
                    custom.Elements.Add(transport);
                }
            }
        }

        /// <summary>
        /// credential passed to the service as user name and password
        /// </summary>
        public System.Net.NetworkCredential ProxyCredential {
            set {
                // Domain and user name are combined by one format string into the single user name
                // the service receives.
                ClientCredentials.UserName.UserName = string.Format(StringTable.Get(100), value.Domain, value.UserName);
                ClientCredentials.UserName.Password = value.Password;
            }
        }

        /// <summary>
        /// proxy setting, ignored by this client
        /// </summary>
        public System.Net.IWebProxy WebProxy {
            set {
            }
        }

        /// <summary>
        /// time in seconds to wait before a request fails
        /// </summary>
        public int TimeoutSeconds {
            set {
                // The value is in seconds and is passed on unchanged.
                BindingTimeoutSetter.ApplyTimeout(this, value);
            }
        }
}
