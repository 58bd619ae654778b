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

        /// <summary>The text split on the separator (empty pieces kept).</summary>
        public static string[] Split(string text, string separator)
        {
            return (text ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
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

        /// <summary>加密: a round trip for values the site hands out and reads back (Base64 of TripleDES).</summary>
        public static class Encryption
        {
            private static readonly byte[] Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("IXTEZO.Utls.StringUtls.Encryption"));

            public static string Encrypt(string text)
            {
                using (TripleDES des = TripleDES.Create())
                using (ICryptoTransform t = des.CreateEncryptor(Key, new byte[8]))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
                }
            }

            /// <summary>The decrypted text, or null when the value is not one Encrypt made.</summary>
            public static string Decrypt(string text)
            {
                try
                {
                    using (TripleDES des = TripleDES.Create())
                    using (ICryptoTransform t = des.CreateDecryptor(Key, new byte[8]))
                    {
                        byte[] data = Convert.FromBase64String(text ?? string.Empty);
                        return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                    }
                }
                catch (FormatException)
                {
                    return null;
                }
                catch (CryptographicException)
                {
                    return null;
                }
            }
        }
    }
}
