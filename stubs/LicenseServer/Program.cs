// Stand-in for the licence server. The library's SOAP client (QlmServiceClient /
// LicenseServiceClient3) can be pointed at it; it answers every request, whatever the operation,
// with a SOAP fault that refuses it. It never grants anything and has no setting that would.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace LicenseServerStub
{
    internal static class Program
    {
        internal const string RefusalText = "Refused: this is a stand-in for the licence server and it grants nothing.";

        private static int Main(string[] args)
        {
            int port;
            if (!TryGetPort(args, out port))
            {
                Console.Error.WriteLine("usage: LicenseServer.exe [--port N]   (default: appSettings Port)");
                return 2;
            }

            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix);
            Console.Out.Flush();

            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }

                try
                {
                    Refuse(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
            return 0;
        }

        private static bool TryGetPort(string[] args, out int port)
        {
            string value = ConfigurationManager.AppSettings["Port"];
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                    value = args[++i];
                else if (args[i].StartsWith("--port=", StringComparison.Ordinal))
                    value = args[i].Substring("--port=".Length);
            }
            return int.TryParse(value, out port) && port > 0 && port < 65536;
        }

        /// <summary>
        /// Reads the request to its end and answers with a fault in the SOAP version of the
        /// request: SOAP 1.2 for application/soap+xml, SOAP 1.1 (text/xml) for anything else.
        /// </summary>
        private static void Refuse(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            using (Stream input = request.InputStream)
            {
                input.CopyTo(Stream.Null);
            }

            string contentType = request.ContentType ?? string.Empty;
            bool soap12 = contentType.StartsWith("application/soap+xml", StringComparison.OrdinalIgnoreCase);
            string reason = SecurityElement.Escape(RefusalText);
            string body;
            if (soap12)
            {
                body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body><soap:Fault>"
                    + "<soap:Code><soap:Value>soap:Sender</soap:Value></soap:Code>"
                    + "<soap:Reason><soap:Text xml:lang=\"en\">" + reason + "</soap:Text></soap:Reason>"
                    + "</soap:Fault></soap:Body></soap:Envelope>";
            }
            else
            {
                body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                    + "<faultcode>soap:Client</faultcode>"
                    + "<faultstring>" + reason + "</faultstring>"
                    + "</soap:Fault></soap:Body></soap:Envelope>";
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            HttpListenerResponse response = context.Response;
            response.StatusCode = 500;
            response.ContentType = (soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
            Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " -> refused (" + (soap12 ? "SOAP 1.2" : "SOAP 1.1") + ")");
        }
    }
}
