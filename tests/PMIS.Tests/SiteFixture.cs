using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PMIS.Tests
{
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>
    /// Serves a copy of src/ with start.sh (SQL Server stand-in on a fresh database, fastcgi-mono-server4,
    /// nginx) on free loopback ports, for every test class of the "site" collection. The server runs in
    /// Run, where it finds the workbooks that the code names by Windows paths (see Place).
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly string Root, Site, Run, BaseUrl, ConnectionString;
        readonly Process Host;

        public SiteFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "PMIS.sln")))
                Root = Path.GetDirectoryName(Root);
            Run = Path.Combine(Path.GetTempPath(), "pmis-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Site = Path.Combine(Run, "site");
            Copy(Path.Combine(Root, "src"), Site);
            int web = FreePort(), db = FreePort();
            string config = Path.Combine(Site, "Web.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), @"127\.0\.0\.1,\d+", "127.0.0.1," + db));
            ConnectionString = "Data Source=127.0.0.1," + db + ";Initial Catalog=PMIS;User ID=pmis;Password=pmis";
            BaseUrl = "http://127.0.0.1:" + web + "/";
            var psi = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false };
            psi.EnvironmentVariables["PMIS_PORT"] = web.ToString();
            psi.EnvironmentVariables["PMIS_SITE"] = Site;
            psi.EnvironmentVariables["PMIS_RUN"] = Run;
            psi.EnvironmentVariables["PMIS_NO_BUILD"] = "1";
            Host = Process.Start(psi);
            var deadline = DateTime.Now.AddMinutes(3);
            string page = null;
            while (page == null || !page.Contains("txtUserName"))
            {
                if (DateTime.Now > deadline)
                    throw new Exception("The site did not start: " + page);
                Thread.Sleep(1000);
                try { page = new Browser(this).Get("Login.aspx"); } catch (Exception) { }
            }
        }

        static void Copy(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories).Where(d => !d.Contains("/obj")))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories).Where(f => !f.Contains("/obj/")))
                File.Copy(file, file.Replace(from, to));
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Runs SQL against the site's database and returns the first result set.</summary>
        public DataTable Query(string sql, params object[] args)
        {
            using (var con = new SqlConnection(ConnectionString))
            {
                con.Open();
                var cmd = new SqlCommand(sql, con);
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Puts a workbook where the server finds a Windows path such as C:\Users\x\y.xlsx: Mono checks that
        /// it exists by its literal name and opens it as folders, so it goes in both places.
        /// </summary>
        public string[] Place(string windowsPath, byte[] content)
        {
            var files = new[] { Path.Combine(Run, windowsPath), Path.Combine(Run, windowsPath.Replace('\\', '/')) };
            Directory.CreateDirectory(Path.GetDirectoryName(files[1]));
            foreach (string f in files)
                File.WriteAllBytes(f, content);
            return files;
        }

        public object Scalar(string sql, params object[] args)
        {
            var dt = Query(sql, args);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0];
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + Host.Id).WaitForExit();
            Host.WaitForExit(20000);
        }
    }

    /// <summary>
    /// A browser session: cookies, GET, and postbacks that send the page's form fields as a browser does.
    /// </summary>
    public class Browser
    {
        readonly SiteFixture Site;
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient Client;
        public HttpResponseMessage Last;
        public string Html;

        public Browser(SiteFixture site)
        {
            Site = site;
            Client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
        }

        public string Url => Last.RequestMessage.RequestUri.PathAndQuery;

        public string Get(string url)
        {
            Last = Client.GetAsync(url).Result;
            return Html = Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The form's fields as a browser would send them (hidden, text, checked boxes, selected options).</summary>
        public static Dictionary<string, string> Fields(string html)
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "file"
                    || ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\bchecked\b")))
                    continue;
                f[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Groups[1].Value, "name");
                var options = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
                var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\bselected\b")) ?? options.FirstOrDefault();
                if (name != null && chosen != null)
                    f[name] = Attr(chosen.Value, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                if (Attr(m.Groups[1].Value, "name") != null)
                    f[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return f;
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }

        /// <summary>
        /// Posts the current page back, with the given fields changed (unless disabled); button is the name of the submit
        /// button pressed, or, starting with "$", the __EVENTTARGET of a link button or server-side anchor.
        /// </summary>
        public string PostBack(string button, params (string name, string value)[] changes)
        {
            var f = Fields(Html);
            foreach (var c in changes)
                if (c.value == null) f.Remove(c.name); else f[c.name] = c.value;
            // A field that the page disables can be neither changed nor sent.
            foreach (Match m in Regex.Matches(Html, @"<(input|select|textarea)\b[^>]*\sdisabled=[^>]*>"))
                f.Remove(Attr(m.Value, "name") ?? "");
            if (button.StartsWith("$"))
                f["__EVENTTARGET"] = button.Substring(1);
            else
                f[button] = "x";
            string action = WebUtility.HtmlDecode(Regex.Match(Html, @"<form\b[^>]*action=""([^""]*)""").Groups[1].Value);
            Uri target = new Uri(Last.RequestMessage.RequestUri, action);
            Last = Client.PostAsync(target, new FormUrlEncodedContent(f)).Result;
            return Html = Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts the current page back with a file in the given upload field (multipart).</summary>
        public string PostFile(string button, string fileField, string fileName, byte[] content, params (string name, string value)[] changes)
        {
            var f = Fields(Html);
            foreach (var c in changes)
                f[c.name] = c.value;
            f[button] = "x";
            var form = new MultipartFormDataContent();
            foreach (var kv in f)
                form.Add(new StringContent(kv.Value), kv.Key);
            form.Add(new ByteArrayContent(content), fileField, fileName);
            string action = WebUtility.HtmlDecode(Regex.Match(Html, @"<form\b[^>]*action=""([^""]*)""").Groups[1].Value);
            Last = Client.PostAsync(new Uri(Last.RequestMessage.RequestUri, action), form).Result;
            return Html = Last.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Signs in through Login.aspx.</summary>
        public Browser Login(string user = "admin", string pass = "admin")
        {
            Get("Login.aspx");
            PostBack("Button1", ("txtUserName", user), ("txtPass", pass));
            return this;
        }
    }
}
