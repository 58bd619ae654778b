/*
 * Lets ASP.NET serve files whose stored path differs only in case from the requested one. Register
 * runs before application start and puts this provider in front of the previous one; every file
 * and directory query first goes through Resolve, which leaves paths that exist alone and
 * otherwise walks the disk one segment at a time for a case-insensitive match, then hands the
 * result on to the previous provider.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;

[assembly: PreApplicationStartMethod(typeof(IXTEZO.Web.CaseInsensitivePaths), "Register")]

namespace IXTEZO.Web
{
    /// <summary>
    /// Hosting on a case-sensitive file system: the site's code and links name its files without
    /// regard to case (/mobile/index.aspx for Mobile/index.aspx), as Windows allows. A virtual
    /// path that names no file as written is resolved to the file whose path differs only in case.
    /// </summary>
    public class CaseInsensitivePaths : VirtualPathProvider
    {
        /// <summary>
        /// Entries are never removed, so a path resolved once keeps its answer until the process
        /// restarts; a miss is cached as the path itself.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> Resolved = new ConcurrentDictionary<string, string>(StringComparer.Ordinal);

        public static void Register()
        {
            HostingEnvironment.RegisterVirtualPathProvider(new CaseInsensitivePaths());
        }

        public override bool FileExists(string virtualPath)
        {
            return Previous.FileExists(Resolve(virtualPath));
        }

        public override VirtualFile GetFile(string virtualPath)
        {
            return Previous.GetFile(Resolve(virtualPath));
        }

        public override bool DirectoryExists(string virtualDir)
        {
            return Previous.DirectoryExists(Resolve(virtualDir));
        }

        public override VirtualDirectory GetDirectory(string virtualDir)
        {
            return Previous.GetDirectory(Resolve(virtualDir));
        }

        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            return null;
        }

        /// <summary>The path as it stands on disk, or the path as given when nothing matches.</summary>
        private static string Resolve(string virtualPath)
        {
            // Only app-relative (~/) or rooted paths can be mapped; anything else, including null
            // or empty, passes through untouched.
            if (string.IsNullOrEmpty(virtualPath) || !VirtualPathUtility.IsAppRelative(virtualPath) && !virtualPath.StartsWith("/"))
            {
                return virtualPath;
            }
            string absolute = VirtualPathUtility.ToAbsolute(virtualPath);
            string physical = HostingEnvironment.MapPath(absolute);
            // A path that maps outside the app or already exists as written needs no search,
            // keeping the disk walk off the common case.
            if (physical == null || File.Exists(physical) || Directory.Exists(physical))
            {
                return virtualPath;
            }
            return Resolved.GetOrAdd(absolute, Find);
        }

        private static string Find(string absolute)
        {
            string root = HostingEnvironment.ApplicationPhysicalPath;
            string appPath = HostingEnvironment.ApplicationVirtualPath.TrimEnd('/');
            // For an app at /shop, "/shop/mobile/index.aspx" yields the segments mobile and
            // index.aspx; at the site root appPath trims to empty.
            string[] parts = absolute.Substring(appPath.Length).Trim('/').Split('/');
            string dir = root;
            string path = appPath;
            foreach (string part in parts)
            {
                string match = null;
                if (Directory.Exists(dir))
                {
                    foreach (string entry in Directory.GetFileSystemEntries(dir))
                    {
                        if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                        {
                            match = Path.GetFileName(entry);
                            break;
                        }
                    }
                }
                // If any segment has no case-insensitive match the whole search gives up and
                // returns the request as it was.
                if (match == null)
                {
                    return absolute;
                }
                dir = Path.Combine(dir, match);
                path += "/" + match;
            }
            // A trailing slash on the request is kept, e.g. /mobile/ becomes /Mobile/.
            return absolute.EndsWith("/") ? path + "/" : path;
        }
    }
}
