using System.Web.Hosting;

namespace IXTEZO.Utls
{
    /// <summary>文件工具 (the members the public site uses).</summary>
    public static partial class IOUtls
    {
        /// <summary>
        /// The physical path of a site path ("/x", "~/x" or "x" from the root). A file is found
        /// whatever the case of the path, as the site's paths are on Windows.
        /// </summary>
        public static string GetMapPath(string path)
        {
            path = path.Replace('\\', '/');
            if (!path.StartsWith("~") && !path.StartsWith("/"))
            {
                path = "/" + path;
            }
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && files.FileExists(path))
            {
                path = files.GetFile(path).VirtualPath;
            }
            return HostingEnvironment.MapPath(path);
        }
    }
}
