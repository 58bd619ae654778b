/*
 * Application hooks for the site. At start-up the code loads the log4net settings from
 * Config/log4net.config, runs the entity update, and starts the template watcher. On errors it
 * turns not-found-type failures into 404 and logs all others as 500.
 */
using System;
using System.IO;
using System.Web;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {

        /// <summary>
        /// Static, so it is shared by every application instance in the AppDomain; the first
        /// constructed instance sets it.
        /// </summary>
        private static bool __initialized = false;

        #region Http Application 事件

        void Application_Start(object sender, EventArgs e)
        {
            //加载log4net配置文件
            var log4netFile = new FileInfo(Server.MapPath("~/Config/log4net.config"));
            // Logging is configured first, so later start-up steps can log.
            log4net.Config.XmlConfigurator.Configure(log4netFile);
            //更新实体
            IXTEZO.Updata.AutomaticUpdata.UpdataEntities();
            NVEngine.NVTempHelp.WatcherStrat();
        }

        void Application_End(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
            Exception raw = Server.GetLastError();
            if (raw == null) return;
            // Error 404 is "page not found" error, which can be silently ignored.
            var httpError = raw as HttpException;
            if (httpError != null)
            {
                var status = httpError.GetHttpCode();


                // Bad request, forbidden and not found are all answered as 404 and are not logged.
                switch (status)
                {
                    case 400:
                    case 404:
                    case 403:
                        Response.StatusCode = 404;
                        return;
                }
            }

            // Exceptions thrown inside System.IO.Path methods, as from malformed paths, are also
            // treated as not found.
            if (raw.TargetSite.ReflectedType == typeof(System.IO.Path))
            {
                Response.StatusCode = 404;
                return;
            }

            if (raw is System.Web.HttpUnhandledException)
            {
                // The page wrapper is dropped, so the log records the exception the page really
                // threw.
                raw = raw.InnerException;   // We're usually only interested in the actual underlying error
            }

            Log.Error(raw);

            Response.StatusCode = 500;
        }

        void Session_Start(object sender, EventArgs e)
        {
            // 在新会话启动时运行
        }

        void Session_End(object sender, EventArgs e)
        {
            // 在会话结束时运行。 
            // 注意: 仅当 Web.config 文件中的  sessionstate 模式设置为
            // InProc 时，才会引发 Session_End 事件。如果会话模式 
            // 设置为 StateServer 或 SQLServer，则不引发该事件。
        }
        #endregion

        public global_asax()
        {
            if ((__initialized == false))
            {
                __initialized = true;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
