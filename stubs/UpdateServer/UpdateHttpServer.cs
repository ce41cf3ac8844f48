// Stands in for the update servers on this machine: SOAP 1.1 operations of the TALTANOR proxy web
// service (AppPing, DevicePing, GetProductUpgradePackage, DoRegistration, GenerateProductLicense,
// ReportUpgradeProgress), of the OUS software service (SetOusEvent, SetOusErrorLog,
// BuildNewLicense, BuildNewLicenseByVersion) and plain GETs of the files in its data folder.
// Answers are worked out from the data folder and the request. As a licence server it always
// refuses: no call hands out a licence.
//
// Data folder layout:
//   app/*.xml              application update lists; "$(ServerUrl)" is replaced by this server's URL
//   app/*                  the installers those lists name
//   device/*.zip           device packages <name>-<version>.zip; the highest version is offered; its Build.CFG
//                          (if any) is compared with the device's to tell whether the device has it already
//   device/sr/*.xml        service release list, offered when the device already has the package
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Ionic.Zip;

namespace UpdateServer
{
    public class UpdateHttpServer : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static readonly XNamespace Contracts = "http://contracts.example";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        public const string LicenceRefusal = "Licence refused: this update server issues no licences.";

        readonly HttpListener listener = new HttpListener();
        readonly string folder;
        Thread thread;

        public UpdateHttpServer(int port, string dataFolder)
        {
            folder = Path.GetFullPath(dataFolder);
            BaseUrl = "http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture);
            listener.Prefixes.Add(BaseUrl + "/");
            Mode = "PROD";
            Reports = new List<string>();
        }

        public string BaseUrl { get; private set; }
        public string Mode { get; set; }
        public TextWriter Log { get; set; }

        /// <summary>
        /// Upgrade reports, OUS events and licence refusals, in order.
        /// </summary>
        public List<string> Reports { get; private set; }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "UpdateServer" };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Write(string line)
        {
            TextWriter log = Log;
            if (log != null)
            {
                lock (log) { log.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line); log.Flush(); }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                if (ctx.Request.HttpMethod == "POST")
                    HandleSoap(ctx);
                else
                    HandleGet(ctx);
            }
            catch (Exception ex)
            {
                Write("error: " + ex.Message);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
            }
        }

        // ---------------------------------------------------------------- files

        void HandleGet(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            Write("GET " + path);
            if (path == "/generate_204")
            {
                ctx.Response.StatusCode = 204;
                ctx.Response.Close();
                return;
            }
            string file = Path.GetFullPath(Path.Combine(folder, path.TrimStart('/')));
            if (!file.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            if (file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                data = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(data).Replace("$(ServerUrl)", BaseUrl));
                ctx.Response.ContentType = "text/xml; charset=utf-8";
            }
            else
            {
                ctx.Response.ContentType = "application/octet-stream";
            }
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        // ---------------------------------------------------------------- SOAP

        void HandleSoap(HttpListenerContext ctx)
        {
            XDocument request;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                request = XDocument.Parse(reader.ReadToEnd());
            XElement op = request.Root.Element(Soap + "Body").Elements().First();
            string name = op.Name.LocalName;
            Write("SOAP " + name);
            XElement reply;
            switch (name)
            {
                case "AppPing": reply = AppPing(op); break;
                case "DevicePing": reply = DevicePing(op); break;
                case "GetProductUpgradePackage": reply = GetProductUpgradePackage(op); break;
                case "DoRegistration": reply = Wrap("DoRegistration", RefuseLicence(op)); break;
                case "GenerateProductLicense": reply = Wrap("GenerateProductLicense", RefuseLicence(op)); break;
                case "ReportUpgradeProgress": reply = ReportUpgradeProgress(op); break;
                case "SetOusEvent": reply = SetOusEvent(op); break;
                case "SetOusErrorLog": reply = SetOusErrorLog(op); break;
                case "BuildNewLicense":
                case "BuildNewLicenseByVersion":
                    reply = RefusePlatformLicence(name); break;
                default:
                    SendSoap(ctx, 500, new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Client"),
                        new XElement("faultstring", "Unknown operation " + name)));
                    return;
            }
            SendSoap(ctx, 200, reply);
        }

        static void SendSoap(HttpListenerContext ctx, int status, XElement body)
        {
            XElement env = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", body));
            byte[] data = new UTF8Encoding(false).GetBytes(env.ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        static string Text(XElement parent, string localName)
        {
            XElement e = parent == null ? null : parent.Elements().FirstOrDefault(x => x.Name.LocalName == localName);
            return e == null ? null : e.Value;
        }

        static byte[] Bytes(XElement parent, string localName)
        {
            string s = Text(parent, localName);
            return string.IsNullOrEmpty(s) ? null : Convert.FromBase64String(s);
        }

        static XElement Child(XElement parent, string localName)
        {
            return parent.Elements().FirstOrDefault(x => x.Name.LocalName == localName);
        }

        static string B(bool b) { return b ? "true" : "false"; }

        /// <summary>
        /// A reply body as the DataContractSerializer writes it: &lt;OpResponse&gt;&lt;OpResult&gt;.
        /// </summary>
        static XElement Wrap(string op, params object[] resultMembers)
        {
            return new XElement(Tempuri + (op + "Response"),
                new XElement(Tempuri + (op + "Result"),
                    new XAttribute(XNamespace.Xmlns + "a", Contracts),
                    new XAttribute(XNamespace.Xmlns + "i", Xsi),
                    resultMembers));
        }

        static XElement C(string name, object value)
        {
            return new XElement(Contracts + name, value);
        }

        // ---------------------------------------------------------------- application updates

        string AppDir { get { return Path.Combine(folder, "app"); } }
        string DeviceDir { get { return Path.Combine(folder, "device"); } }

        XElement AppPing(XElement op)
        {
            string market = Text(op, "appLanguage");
            string client = Text(op, "clientName");
            Version clientVersion;
            Version.TryParse(Text(op, "clientVersion") ?? "", out clientVersion);

            string list = Directory.Exists(AppDir) ? Directory.GetFiles(AppDir, "*.xml").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
            bool allow = list != null && !string.IsNullOrEmpty(client) && !string.IsNullOrEmpty(market);
            bool exists = false;
            if (allow)
            {
                // An update exists when the list holds an entry for the client's market that is
                // newer than the client.
                XDocument doc = XDocument.Load(list);
                foreach (XElement u in doc.Descendants().Where(x => x.Name.LocalName == "Update"))
                {
                    string[] markets = ((string)u.Attribute("CountryCode") ?? "").Split('|').Select(m => m.Trim()).ToArray();
                    Version v;
                    if (markets.Contains(market) && Version.TryParse((string)u.Attribute("Version") ?? "", out v)
                        && (clientVersion == null || v > clientVersion))
                        exists = true;
                }
            }
            return Wrap("AppPing",
                C("AllowUpdate", B(allow)),
                C("UpdateExists", B(exists)),
                list == null ? null : C("Url", BaseUrl + "/app/" + Path.GetFileName(list)),
                C("Mode", Mode),
                C("ServiceVersion", Assembly.GetExecutingAssembly().GetName().Version.ToString()));
        }

        // ---------------------------------------------------------------- device updates

        string NewestPackage()
        {
            if (!Directory.Exists(DeviceDir))
                return null;
            return Directory.GetFiles(DeviceDir, "*.zip").OrderBy(f => new Version(Path.GetFileNameWithoutExtension(f).Split('-').Last())).LastOrDefault();
        }

        XElement DevicePing(XElement op)
        {
            string market = Text(op, "appLanguage");
            string platform = Text(op, "platform");
            string message = null;
            if (string.IsNullOrEmpty(market))
                message = "The device's market is unknown.";
            else if (NewestPackage() == null)
                message = "No device software is offered for " + platform + ".";
            return Wrap("DevicePing",
                C("AllowUpdate", B(message == null)),
                message == null ? null : C("Message", message),
                C("Mode", Mode));
        }

        /// <summary>
        /// Refuses unless the serial is 12 ASCII letters or digits and a licence file is sent.
        /// </summary>
        static string CheckDevice(XElement req)
        {
            byte[] serial = Bytes(req, "Serial");
            if (serial == null || serial.Length != 12 || serial.Any(b => !char.IsLetterOrDigit((char)b) || b > 127))
                return "The device serial number is not valid.";
            byte[] licence = Bytes(req, "LicenseFile");
            if (licence == null || licence.Length == 0)
                return "The device has no licence.";
            return null;
        }

        static byte[] ReadEntry(string zipPath, string entryName)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                ZipEntry e = zip.Entries.FirstOrDefault(x => !x.IsDirectory &&
                    string.Equals(Path.GetFileName(x.FileName), entryName, StringComparison.OrdinalIgnoreCase));
                if (e == null)
                    return null;
                using (MemoryStream ms = new MemoryStream())
                {
                    e.Extract(ms);
                    return ms.ToArray();
                }
            }
        }

        XElement GetProductUpgradePackage(XElement op)
        {
            XElement req = Child(op, "request");
            string refusal = CheckDevice(req);
            if (refusal != null)
                return Wrap("GetProductUpgradePackage", Response(exception: true, action: "Stop", message: refusal));

            string package = NewestPackage();
            if (package == null)
                return Wrap("GetProductUpgradePackage", Response(action: "Stop", message: "No device software is offered."));

            // The device already holds the package when its build file matches the package's.
            byte[] deviceBuild = Bytes(req, "BuildFile");
            byte[] packageBuild = ReadEntry(package, "Build.CFG");
            bool hasPackage = deviceBuild != null && packageBuild != null && deviceBuild.SequenceEqual(packageBuild);
            if (hasPackage)
            {
                string sr = Directory.Exists(Path.Combine(DeviceDir, "sr")) ? Directory.GetFiles(Path.Combine(DeviceDir, "sr"), "*.xml").FirstOrDefault() : null;
                if (sr != null)
                    return Wrap("GetProductUpgradePackage", Response(action: "Continue",
                        srUrl: BaseUrl + "/device/sr/" + Path.GetFileName(sr)));
                return Wrap("GetProductUpgradePackage", Response(action: "Stop", message: "The device is up to date."));
            }

            FileInfo info = new FileInfo(package);
            byte[] token;
            using (SHA512 sha = SHA512.Create())
                token = sha.ComputeHash(Bytes(req, "Serial").Concat(Encoding.UTF8.GetBytes(info.Name)).ToArray());
            XElement bundle = new XElement(Contracts + "Bundle",
                C("Version", Path.GetFileNameWithoutExtension(info.Name)),
                C("DownloadURL", BaseUrl + "/device/" + info.Name),
                C("PackageSize", info.Length.ToString(CultureInfo.InvariantCulture)),
                C("PackageName", info.Name),
                C("Description", "Device software " + Path.GetFileNameWithoutExtension(info.Name)),
                C("OUSPackage", B(false)),
                C("Token", Convert.ToBase64String(token)),
                C("Market", Text(req, "ApplicationMarket")));
            return Wrap("GetProductUpgradePackage", Response(action: "Continue", bundle: bundle));
        }

        /// <summary>
        /// The members of a ServerResponse, in the order the client reads them.
        /// </summary>
        object[] Response(bool exception = false, string action = "None", string message = null, string srUrl = null, XElement bundle = null)
        {
            return new object[] {
                C("AllowSRUpdate", B(srUrl != null)),
                srUrl == null ? null : C("SrConfigurationUrl", srUrl),
                message == null ? null : C("Message", message),
                C("LicenseChanged", B(false)),
                C("ExceptionThrown", B(exception)),
                C("Action", action),
                bundle,
                C("Mode", Mode),
                C("IsBundle", B(bundle != null)),
                C("UpgradeThrottled", B(false))
            };
        }

        /// <summary>
        /// GenerateProductLicense and DoRegistration would hand out a licence: always refused.
        /// </summary>
        object[] RefuseLicence(XElement op)
        {
            XElement req = Child(op, "request");
            string refusal = CheckDevice(req);
            string line = "licence refused: " + op.Name.LocalName + (refusal == null ? "" : " (" + refusal + ")");
            lock (Reports) Reports.Add(line);
            Write("  " + line);
            return Response(exception: true, action: "Stop", message: refusal == null ? LicenceRefusal : refusal + " " + LicenceRefusal);
        }

        XElement RefusePlatformLicence(string op)
        {
            lock (Reports) Reports.Add("licence refused: " + op);
            Write("  licence refused: " + op);
            return new XElement(Tempuri + (op + "Response"),
                new XElement(Tempuri + (op + "Result"),
                    new XElement(Tempuri + "LicenseRequired", B(true))));
        }

        XElement ReportUpgradeProgress(XElement op)
        {
            XElement req = Child(op, "request");
            string line = string.Format("upgrade {0} {1} -> {2} ({3})", Text(req, "UpgradeType"), Text(req, "UpgradeFromVersion"), Text(req, "UpgradeToVersion"), Text(req, "ProductName"));
            lock (Reports) Reports.Add(line);
            Write("  " + line);
            return new XElement(Tempuri + "ReportUpgradeProgressResponse",
                new XElement(Tempuri + "ReportUpgradeProgressResult", B(req != null)));
        }

        XElement SetOusEvent(XElement op)
        {
            string line = "ous event: " + Text(op, "ousEvent");
            lock (Reports) Reports.Add(line);
            Write("  " + line);
            return new XElement(Tempuri + "SetOusEventResponse");
        }

        XElement SetOusErrorLog(XElement op)
        {
            string log = Text(op, "log");
            string line = "ous error log: " + log;
            lock (Reports) Reports.Add(line);
            Write("  " + line);
            return new XElement(Tempuri + "SetOusErrorLogResponse",
                new XElement(Tempuri + "SetOusErrorLogResult", B(!string.IsNullOrEmpty(log))));
        }
    }
}
