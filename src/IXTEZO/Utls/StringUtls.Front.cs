using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXTEZO.Utls
{
    /// <summary>字符串工具 (the members the public site uses).</summary>
    public static partial class StringUtls
    {
        /// <summary>The length counting each non-ASCII character (a Chinese one) as two.</summary>
        public static int GetStringLength(string text)
        {
            int length = 0;
            foreach (char c in text ?? string.Empty)
            {
                length += c > 127 ? 2 : 1;
            }
            return length;
        }

        /// <summary>The first length characters, with tail added when the text was cut.</summary>
        public static string SubString(string text, int length, string tail)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= length)
            {
                return text ?? string.Empty;
            }
            return text.Substring(0, length) + tail;
        }

    }
}
