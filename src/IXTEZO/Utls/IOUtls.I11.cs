using System.IO;

namespace IXTEZO.Utls
{
    public static partial class IOUtls
    {
        /// <summary>Deletes the file at the physical path; whether there was one to delete.</summary>
        public static bool DeleteFile(string path)
        {
            if (!File.Exists(path)) return false;
            File.Delete(path);
            return true;
        }
    }
}
