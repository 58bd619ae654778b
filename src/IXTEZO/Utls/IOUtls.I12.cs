using System.IO;

namespace IXTEZO.Utls
{
    public static partial class IOUtls
    {
        /// <summary>Deletes the file at the physical path; false when there was none.</summary>
        public static bool DeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
            File.Delete(path);
            return true;
        }
    }
}
