// Starts the site as README starts it (start.sh), on free loopback ports, with a fresh database:
// the site folder is copied to a scratch folder without its database, so the first request
// creates it from schema.sql. Tests of page jobs share one started site.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace IXTEZO.Web.Tests
{
    public class SiteFixture : IDisposable
    {
        public readonly string Root;
        public readonly string SiteDir;
        public readonly string BaseUrl;
        private readonly string scratch;
        private readonly Process process;

        public SiteFixture()
        {
            Root = FindRoot();
            scratch = Path.Combine(Path.GetTempPath(), "ixtezo-site-" + Guid.NewGuid().ToString("N"));
            SiteDir = Path.Combine(scratch, "site");
            CopySite(Path.Combine(Root, "src"), SiteDir);
            int port = FreePort(), fcgiPort = FreePort();
            BaseUrl = "http://127.0.0.1:" + port;
            var start = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "start.sh") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["PORT"] = port.ToString();
            start.EnvironmentVariables["FCGI_PORT"] = fcgiPort.ToString();
            start.EnvironmentVariables["SITE_DIR"] = SiteDir;
            start.EnvironmentVariables["RUN_DIR"] = Path.Combine(scratch, "run");
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitUntilServing();
        }

        /// <summary>The started site's own database, for tests that seed content or read what a page wrote.</summary>
        public BlueCrystal.Data.DbSession Db
        {
            get { return new BlueCrystal.Data.DbSession("Data Source=" + Path.Combine(SiteDir, "App_Data", "ixtezo.db")); }
        }

        public HttpClient Client(bool followRedirects = true)
        {
            var handler = new HttpClientHandler { AllowAutoRedirect = followRedirects, UseCookies = true, CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
        }

        /// <summary>A client signed in to the back end as the seeded administrator (verification code off).</summary>
        public HttpClient Admin()
        {
            var client = Client(followRedirects: false);
            SetGlobal("EnableVerifyCode", "false");
            WebForms.Post(client, "/Manager/index.aspx", "txtUserName", "admin", "txtUserPassword", "admin888", "txtValidCode", "1", "btnLogin", "登录");
            return client;
        }

        /// <summary>Sets (or, with null, removes) a global setting in tbGlobal.</summary>
        public void SetGlobal(string name, string value)
        {
            Db.Excute("DELETE FROM tbGlobal WHERE Name = '" + name + "'");
            if (value != null)
                Db.Excute("INSERT INTO tbGlobal (Name, Value) VALUES ('" + name + "', '" + value + "')");
        }

        /// <summary>
        /// Writes the started site's Web.config. The site reads its app settings at the next request
        /// without a restart, unless the file changes while a request runs (then it restarts after
        /// that request, and a request meeting the restart is lost): so the write waits until the
        /// previous answer's request has surely ended.
        /// </summary>
        public void WriteWebConfig(string text)
        {
            Thread.Sleep(500);
            File.WriteAllText(Path.Combine(SiteDir, "Web.config"), text);
        }

        /// <summary>Sets an app setting in the started site's Web.config.</summary>
        public void SetAppSetting(string key, string value)
        {
            string path = Path.Combine(SiteDir, "Web.config");
            WriteWebConfig(Regex.Replace(File.ReadAllText(path), "(<add key=\"" + Regex.Escape(key) + "\" value=\")[^\"]*\"", m => m.Groups[1].Value + System.Security.SecurityElement.Escape(value) + "\""));
        }

        private void WaitUntilServing()
        {
            using (var client = Client())
                if (WaitFor(client, "/index.aspx", answer => (int)answer.StatusCode < 500, TimeSpan.FromMinutes(4)) == null)
                    throw new TimeoutException("the site did not answer at " + BaseUrl);
        }

        /// <summary>
        /// Asks for a path about once a second until the answer fits, as while the site starts (or
        /// starts again); returns that answer, or null when none fitted within the given time.
        /// A request that meets a restart may hang: each is given up after 20 seconds.
        /// </summary>
        public HttpResponseMessage WaitFor(HttpClient client, string path, Func<HttpResponseMessage, bool> fits, TimeSpan within)
        {
            DateTime until = DateTime.Now + within;
            while (DateTime.Now < until)
            {
                if (process.HasExited)
                    throw new Exception("start.sh stopped with code " + process.ExitCode);
                try
                {
                    var answer = client.GetAsync(path, new CancellationTokenSource(TimeSpan.FromSeconds(20)).Token).Result;
                    if (fits(answer)) return answer;
                }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
            return null;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                process.WaitForExit(20000);
            }
            try { Directory.Delete(scratch, true); } catch (IOException) { }
        }

        private static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location);
            while (dir != null && !File.Exists(Path.Combine(dir, "start.sh")))
                dir = Path.GetDirectoryName(dir);
            if (dir == null) throw new DirectoryNotFoundException("start.sh not found above the tests");
            return dir;
        }

        private static void CopySite(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                if (!file.EndsWith(".db") && !file.EndsWith(".db-journal"))
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                string name = Path.GetFileName(dir);
                if (name != "obj" && name != "logs")
                    CopySite(dir, Path.Combine(to, name));
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
