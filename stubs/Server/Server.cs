// Stand-in for the e-filing servers that the client calls (SOAP services, servlets, portal downloads).
// One HttpListener on 127.0.0.1: `mono Server.exe <port> <datafolder>`. It keeps what it receives in the
// data folder and answers from that folder.
// Routing: a method marked [Op("<Service>/<operation>")] answers a SOAP 1.1 document/literal call (the
// service is the last segment of the URL path, the operation the local name of the Body's first element;
// or the SOAPAction when the Body is empty; "<Service>/*" takes every operation of a service); [Op("<servlet>")] answers a plain GET/POST whose URL
// ends in that segment. Any other GET returns the file <datafolder>/<url path>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

namespace StubServer
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class OpAttribute : Attribute
    {
        public readonly string Key;
        /// <summary>The response namespace of an operation whose request Body is empty (a Bare call without arguments).</summary>
        public string Ns;
        public OpAttribute(string key) { Key = key; }
    }

    /// <summary>One request: the query string, the body, and for SOAP the operation element.</summary>
    public class Call
    {
        public HttpListenerRequest Req;
        public HttpListenerResponse Res;
        public byte[] Body;
        public XmlElement Op;
        public string OpName;

        /// <summary>A SOAP argument (child element by local name) or a query-string parameter; null when absent.</summary>
        public string this[string name]
        {
            get
            {
                if (OpName == null) return Req.QueryString[name];
                var e = Args.FirstOrDefault(x => x.LocalName == name);
                return e == null || e.GetAttribute("nil", Server.Xsi) == "true" ? null : e.InnerText;
            }
        }

        public IEnumerable<XmlElement> Args { get { return Op == null ? Enumerable.Empty<XmlElement>() : Op.ChildNodes.OfType<XmlElement>(); } }

        /// <summary>http://host:port/ as the client reached this server.</summary>
        public string Root { get { return "http://" + Req.Url.Authority + "/"; } }
    }

    public static partial class Server
    {
        public const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        public static string Data;
        static readonly Dictionary<string, MethodInfo> Ops = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<string, string> OpNs = new Dictionary<string, string>();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            Data = Path.GetFullPath(args.Length > 1 ? args[1] : "ServerData");
            Directory.CreateDirectory(Data);
            foreach (var m in typeof(Server).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (OpAttribute a in m.GetCustomAttributes(typeof(OpAttribute), false))
                {
                    Ops[a.Key] = m;
                    if (a.Ns != null) OpNs[a.Key] = a.Ns;
                }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Server on http://127.0.0.1:{0}/ data {1}", port, Data);
            while (true)
            {
                var ctx = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try
            {
                var call = new Call { Req = ctx.Request, Res = res };
                using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); call.Body = ms.ToArray(); }
                string name = ctx.Request.Url.Segments.Last().Trim('/');
                XmlElement body = SoapBody(call.Body);
                byte[] reply;
                if (body != null)
                {
                    call.Op = body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                    call.OpName = call.Op?.LocalName ?? (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"').Replace("urn:", "");
                    string key = name + "/" + call.OpName, ns;
                    if (!OpNs.TryGetValue(key, out ns)) ns = call.Op?.NamespaceURI;
                    res.ContentType = "text/xml; charset=utf-8";
                    reply = Soap(call, Find(key) ?? Find(name + "/*"), ns, res);
                }
                else if (Find(name) != null)
                {
                    object o = Find(name).Invoke(null, new object[] { call });
                    reply = o as byte[] ?? Encoding.UTF8.GetBytes((string)o);
                }
                else
                {
                    string file = Local(Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath));
                    if (!File.Exists(file)) { res.StatusCode = 404; reply = Encoding.UTF8.GetBytes("not found"); }
                    else reply = File.ReadAllBytes(file);
                }
                res.ContentLength64 = reply.Length;
                res.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                res.StatusCode = 500;
            }
            res.Close();
        }

        static MethodInfo Find(string key) { MethodInfo m; return Ops.TryGetValue(key, out m) ? m : null; }

        static XmlElement SoapBody(byte[] body)
        {
            if (body.Length == 0) return null;
            try
            {
                var doc = new XmlDocument();
                using (var s = new MemoryStream(body)) doc.Load(s);
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("s", SoapNs);
                return doc.SelectSingleNode("/s:Envelope/s:Body", ns) as XmlElement;
            }
            catch (XmlException) { return null; }
        }

        /// <summary>
        /// Answers &lt;opResponse&gt; in the request's namespace. The handler's result becomes its &lt;return&gt;
        /// elements: a string or number one, a list one each, an XmlElement one with that element's
        /// children, null one nil. An unknown operation or a handler's exception becomes a SOAP fault.
        /// </summary>
        static byte[] Soap(Call call, MethodInfo m, string ns, HttpListenerResponse res)
        {
            var doc = new XmlDocument();
            var env = doc.AppendChild(doc.CreateElement("soapenv", "Envelope", SoapNs));
            var body = env.AppendChild(doc.CreateElement("soapenv", "Body", SoapNs));
            try
            {
                if (m == null) throw new Exception("no operation " + call.OpName);
                object result;
                try { result = m.Invoke(null, new object[] { call }); }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
                var wrapper = body.AppendChild(doc.CreateElement(call.OpName + "Response", ns));
                var list = result is string || result is XmlElement || !(result is IEnumerable) ? new[] { result } : ((IEnumerable)result).Cast<object>();
                foreach (object item in list)
                {
                    var ret = (XmlElement)wrapper.AppendChild(doc.CreateElement("return", ns));
                    if (item == null) ret.SetAttribute("nil", Xsi, "true");
                    else if (item is XmlElement) foreach (XmlNode n in ((XmlElement)item).ChildNodes) ret.AppendChild(doc.ImportNode(n, true));
                    else ret.InnerText = Convert.ToString(item, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                res.StatusCode = 500;
                var fault = body.AppendChild(doc.CreateElement("soapenv", "Fault", SoapNs));
                fault.AppendChild(doc.CreateElement("faultcode")).InnerText = "soapenv:Server";
                fault.AppendChild(doc.CreateElement("faultstring")).InnerText = ex.Message;
            }
            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }

        /// <summary>A path inside the data folder (file names from a request cannot leave it).</summary>
        public static string Local(params string[] parts)
        {
            string p = Path.GetFullPath(Path.Combine(Data, string.Join("/", parts).Replace('\\', '/').TrimStart('/')));
            if (!p.StartsWith(Data)) throw new Exception("outside the data folder: " + p);
            return p;
        }

        /// <summary>The XML file at a data path, or null when there is none.</summary>
        public static XmlDocument Load(params string[] parts)
        {
            string p = Local(parts);
            if (!File.Exists(p)) return null;
            var doc = new XmlDocument();
            doc.Load(p);
            return doc;
        }

        /// <summary>An XML text, or null when it is empty or not XML.</summary>
        public static XmlDocument Parse(string xml)
        {
            try { var d = new XmlDocument(); d.LoadXml(xml); return d; }
            catch (XmlException) { return null; }
        }

        public static string FromBase64(string s)
        {
            return string.IsNullOrEmpty(s) ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(s)).TrimStart('\uFEFF');
        }

        public static void Log(string name, string line)
        {
            Directory.CreateDirectory(Local("logs"));
            lock (Ops) File.AppendAllText(Local("logs", name), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + line + Environment.NewLine);
        }
    }
}
