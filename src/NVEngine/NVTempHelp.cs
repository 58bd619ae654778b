using System.Collections.Concurrent;
using System.IO;
using System.Web.Hosting;
using NVelocity;

namespace NVEngine
{
    /// <summary>
    /// 模板引擎: renders a page's template with its context. Parsed templates are cached by file
    /// and the cache is emptied when a file under the template folder changes.
    /// </summary>
    public static partial class NVTempHelp
    {
        private static readonly ConcurrentDictionary<string, Template> Templates = new ConcurrentDictionary<string, Template>();
        private static FileSystemWatcher watcher;

        /// <summary>
        /// The HTML of the template at the virtual path. The styles and scripts the page asked for
        /// are in the context as $styles and $scripts, the mobile lists' items in $mobilelisttools.
        /// </summary>
        public static string GetHtmlByTemp(string path, VelocityContext context)
        {
            string file = MapPath(path);
            Template template = Templates.GetOrAdd(file, f => NVelocity.App.VelocityEngine.Parse(File.ReadAllText(f), path));
            if (context.Get("styles") == null)
            {
                context.Put("styles", NVTools.Tools.GetStyles(false));
            }
            if (context.Get("scripts") == null)
            {
                context.Put("scripts", NVTools.Tools.GetScripts(false));
            }
            if (context.Get("mobilelisttools") == null)
            {
                context.Put("mobilelisttools", new NVTools.MobileListTools());
            }
            using (StringWriter writer = new StringWriter())
            {
                template.Merge(context, writer);
                return writer.ToString();
            }
        }

        /// <summary>The physical file of a template path, found whatever the case of the path (the pages name templates in any case).</summary>
        public static string MapPath(string path)
        {
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && files.FileExists(path))
            {
                path = files.GetFile(path).VirtualPath;
            }
            return HostingEnvironment.MapPath(path);
        }

        /// <summary>The virtual folder of the mobile site's templates.</summary>
        public static string MobileTempPath
        {
            get { return IXTEZO.OConfig2.PrivateSet.temppath + "/Mobile"; }
        }

        public static void ClearCache()
        {
            Templates.Clear();
        }

        /// <summary>Starts watching the template folder, so that edited templates are read again.</summary>
        public static void WatcherStrat()
        {
            string folder = HostingEnvironment.MapPath(IXTEZO.OConfig2.PrivateSet.temppath);
            if (watcher != null || !Directory.Exists(folder))
            {
                return;
            }
            watcher = new FileSystemWatcher(folder) { IncludeSubdirectories = true };
            watcher.Changed += (s, e) => ClearCache();
            watcher.Created += (s, e) => ClearCache();
            watcher.Deleted += (s, e) => ClearCache();
            watcher.Renamed += (s, e) => ClearCache();
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>Empties the templates kept between requests, so each is read again.</summary>
        public static void ClearVelocityContextSet()
        {
            ClearCache();
        }

        /// <summary>
        /// Whether the vendor offers the site a template/module update. Stands in for the vendor's
        /// update service, which cannot be reached here: it offers none.
        /// </summary>
        public static bool IsIxtezoUpdate()
        {
            return false;
        }

        /// <summary>The virtual folder of the mobile site's detail-page templates.</summary>
        public static string MobileDetailedTempPath
        {
            get { return MobileTempPath + "/DetailedTemp"; }
        }
    }
}
