using System.IO;
using System.Web;
using System.Web.Hosting;

namespace IXTEZO.Utls
{
    /// <summary>
    /// 文件工具: physical paths of the site's virtual paths, and deleting files or folders.
    /// </summary>
    public static partial class IOUtls
    {
        /// <summary>What Delete removes.</summary>
        public enum FsoMethod
        {
            File,
            Folder
        }

        /// <summary>
        /// The physical path of a virtual path of the site. An existing file is found whatever the
        /// case of its path, as the site's paths are on Windows.
        /// </summary>
        public static string GetMapPath(string path)
        {
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && (path.StartsWith("/") || path.StartsWith("~")) && files.FileExists(path))
                path = files.GetFile(path).VirtualPath;
            if (HttpContext.Current != null)
                return HttpContext.Current.Server.MapPath(path);
            return HostingEnvironment.MapPath(path);
        }

        /// <summary>Deletes the file (or the folder with all it holds) at the physical path, when it is there.</summary>
        public static void Delete(string path, FsoMethod method)
        {
            if (method == FsoMethod.File)
            {
                if (File.Exists(path)) File.Delete(path);
            }
            else if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}
