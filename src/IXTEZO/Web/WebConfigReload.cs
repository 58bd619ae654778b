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
    /// Hosting under Mono: Mono starts the application again as soon as Web.config changes, aborting
    /// the request that is still running, and a request that comes in while the application is
    /// being unloaded is never answered (IIS lets running requests finish and queues new ones).
    /// So Mono's own restart on a change of Web.config is turned off: the app settings are read
    /// from the file whenever it has changed (NewTools.GetAppWebConfig), so they need no restart.
    /// A page that saves Web.config itself, meaning to start the application again (processed.aspx
    /// after moving the back end's folder, del_html.aspx in "web.config" mode), gets that restart
    /// once the last running request has ended. App settings written through
    /// NewTools.SetAppWebConfig do not restart the application (Written).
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
            SuppressAppReload.Invoke(null, new object[] { true });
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
                if (running++ == 0) known = Stamp;
            }
        }

        private static void End()
        {
            lock (Sync)
            {
                if (--running > 0) return;
                running = 0;
                if (Stamp != known) restart = true;
                if (!restart) return;
                restart = false;
            }
            // A moment later, so that the answer of the request that ended is sent first.
            timer = new Timer(_ => HttpRuntime.UnloadAppDomain(), null, 300, Timeout.Infinite);
        }

        /// <summary>
        /// Runs an app-setting write: a change of Web.config before it (by other code in the running
        /// requests) still restarts the application; the write itself does not.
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
