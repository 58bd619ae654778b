using System.IO;
using System.Text;

namespace IXTEZO.Utls
{
    public static partial class IOUtls
    {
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
    }
}
