// Stand-in for the maker's web services (version check and usage upload) that JalroRio
// talks to: it answers the three SOAP methods of the program's clients on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace SoapServer
{
    public class ReplacementServer
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";
        private const string SessionCookie = "UploadSession";

        private readonly HttpListener listener = new HttpListener();
        private readonly string version;
        private readonly string folder;
        private readonly HashSet<string> sessions = new HashSet<string>();
        private int requestCount;

        /// <summary>
        /// version is the offered version, or the name of a file that holds it (read on each
        /// request, so it can be changed while the server runs).
        /// </summary>
        public ReplacementServer(int port, string version, string folder)
        {
            this.version = version;
            this.folder = folder;
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
        }

        public string Url { get; private set; }

        /// <summary>Requests received so far, of any kind.</summary>
        public int RequestCount
        {
            get { return requestCount; }
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Interlocked.Increment(ref requestCount);
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            XmlElement call = null;
            try
            {
                request.Load(context.Request.InputStream);
                call = request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
            }
            catch (XmlException)
            {
            }
            if (call == null || call.NamespaceURI != ServiceNamespace)
            {
                Send(context, 500, Fault("soap:Client", "Not a request of this service."));
                return;
            }
            Console.WriteLine("{0:u} {1}", DateTime.Now, call.LocalName);
            string result;
            switch (call.LocalName)
            {
                case "GetLatestVersion":
                    result = File.Exists(version) ? File.ReadAllText(version).Trim() : version;
                    break;
                case "UploadData_Handshake":
                    result = Handshake(context);
                    break;
                case "Upload_Data":
                    XmlNode data = call.SelectSingleNode("*[local-name()='data']");
                    result = Keep(context, data == null ? string.Empty : data.InnerText);
                    break;
                default:
                    Send(context, 500, Fault("soap:Client", "Unknown method " + call.LocalName + "."));
                    return;
            }
            Send(context, 200, "<" + call.LocalName + "Response xmlns=\"" + ServiceNamespace + "\"><" + call.LocalName
                + "Result>" + SecurityElement.Escape(result) + "</" + call.LocalName + "Result></" + call.LocalName + "Response>");
        }

        /// <summary>
        /// Opens an upload session, named in a cookie, and answers a fresh random session key
        /// (Base64).
        /// </summary>
        private string Handshake(HttpListenerContext context)
        {
            string session = Guid.NewGuid().ToString("N");
            lock (sessions)
            {
                sessions.Add(session);
            }
            context.Response.AppendHeader("Set-Cookie", SessionCookie + "=" + session + "; path=/");
            byte[] key = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
            }
            return Convert.ToBase64String(key);
        }

        /// <summary>
        /// Keeps the data of an open session in a file of the folder and answers the file's name;
        /// without a session nothing is kept and the answer is empty.
        /// </summary>
        private string Keep(HttpListenerContext context, string data)
        {
            Cookie cookie = context.Request.Cookies[SessionCookie];
            lock (sessions)
            {
                if (cookie == null || !sessions.Remove(cookie.Value))
                {
                    return string.Empty;
                }
            }
            Directory.CreateDirectory(folder);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + cookie.Value + ".txt";
            File.WriteAllText(Path.Combine(folder, name), data);
            return name;
        }

        private static string Fault(string code, string text)
        {
            return "<soap:Fault><faultcode>" + code + "</faultcode><faultstring>" + SecurityElement.Escape(text) + "</faultstring></soap:Fault>";
        }

        private static void Send(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\""
                + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
