using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Text;
using System;
using System.Linq;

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
        /// The physical path of a virtual path of the site. An existing file or folder is found
        /// whatever the case of its path, as the site's paths are on Windows.
        /// </summary>
        public static string GetMapPath(string path)
        {
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && (path.StartsWith("/") || path.StartsWith("~")) && files.FileExists(path))
                path = files.GetFile(path).VirtualPath;
            else if (files != null && (path.StartsWith("/") || path.StartsWith("~")) && files.DirectoryExists(path))
                path = files.GetDirectory(path).VirtualPath;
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

        /// <summary>The text of the file (UTF-8); empty when it is missing.</summary>
        public static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        /// <summary>Whether the file (or folder) at the physical path is there.</summary>
        public static bool IsExist(string path, FsoMethod method)
        {
            return method == FsoMethod.File ? File.Exists(path) : Directory.Exists(path);
        }

        /// <summary>Writes the text (UTF-8) to the file at the path (the site's physical path, or a virtual one), making its folder when missing.</summary>
        public static void WriteFile(string path, string contents)
        {
            string root = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath;
            if (root == null || !path.StartsWith(root)) path = GetMapPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, contents, Encoding.UTF8);
        }

        /// <summary>Deletes the file at the physical path; false when there was none.</summary>
        public static bool DeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
            File.Delete(path);
            return true;
        }

        /// <summary>Whether the file's extension is one of the allowed ones ('|' or ',' separated, with or without dots).</summary>
        public static bool CheckFileType(string allowed, string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLower();
            return ext.Length > 0 && (allowed ?? string.Empty).ToLower().Split(new[] { '|', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim().TrimStart('.')).Contains(ext);
        }
    }
}
