using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;

namespace IXTEZO.Web
{
    /// <summary>
    /// Hosting under Mono: Mono starts the application again as soon as Web.config changes,
    /// aborting the request that is still running (IIS lets running requests finish first). The
    /// site's pages save Web.config and then carry on (processed.aspx moves the back end's folder
    /// in several steps; del_html.aspx re-saves it to empty the caches). So while requests run the
    /// restart is held back, and when the last of them has ended an application whose Web.config
    /// was changed meanwhile is started again. App settings written through
    /// NewTools.SetAppWebConfig are read again without a restart (Written).
    /// </summary>
    public class WebConfigReload : IHttpModule
    {
        private static readonly MethodInfo SuppressAppReload =
            typeof(WebConfigurationManager).GetMethod("SuppressAppReload", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly object Sync = new object();
        private static int running;
        private static DateTime known;
        private static bool restart;
        private static Timer timer;

        public void Init(HttpApplication application)
        {
            if (SuppressAppReload == null) return;
            application.BeginRequest += (s, e) => Begin();
            application.EndRequest += (s, e) => End();
        }

        public void Dispose() { }

        private static DateTime Stamp
        {
            get { return File.GetLastWriteTimeUtc(HostingEnvironment.MapPath("~/Web.config")); }
        }

        private static void Begin()
        {
            lock (Sync)
            {
                if (running++ == 0)
                {
                    known = Stamp;
                    SuppressAppReload.Invoke(null, new object[] { true });
                }
            }
        }

        private static void End()
        {
            lock (Sync)
            {
                if (--running > 0) return;
                running = 0;
                if (Stamp != known) restart = true;
                SuppressAppReload.Invoke(null, new object[] { false });
                if (!restart) return;
                restart = false;
            }
            // A moment later, so that the answer of the request that ended is sent first.
            timer = new Timer(_ => HttpRuntime.UnloadAppDomain(), null, 300, Timeout.Infinite);
        }

        /// <summary>
        /// Called around an app-setting write: a change of Web.config before it (by other code)
        /// still restarts the application; the write itself does not.
        /// </summary>
        public static void Written(Action write)
        {
            lock (Sync)
            {
                if (running > 0 && Stamp != known) restart = true;
                write();
                if (running > 0) known = Stamp;
            }
        }
    }
}
