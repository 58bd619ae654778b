using System.IO;

namespace IXTEZO.Utls
{
    public static partial class IOUtls
    {
        /// <summary>The text of the file (UTF-8); empty when it is missing.</summary>
        public static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }
}
