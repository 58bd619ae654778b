using System;
using System.IO;
using System.Linq;

namespace IXTEZO.Utls
{
    public static partial class IOUtls
    {
        /// <summary>Whether the file's extension is one of the allowed ones ('|' or ',' separated, with or without dots).</summary>
        public static bool CheckFileType(string allowed, string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLower();
            return ext.Length > 0 && (allowed ?? string.Empty).ToLower().Split(new[] { '|', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim().TrimStart('.')).Contains(ext);
        }
    }
}
