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

        /// <summary>Writes the text (UTF-8) to the file at the virtual path, making its folder when missing.</summary>
        public static void WriteFile(string virtualPath, string contents)
        {
            string path = GetMapPath(virtualPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, contents, Encoding.UTF8);
        }
    }
}
