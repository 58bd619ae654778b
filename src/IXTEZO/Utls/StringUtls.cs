using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace IXTEZO.Utls
{
    /// <summary>
    /// 字符串工具: MD5 digests, splitting by a separator string, and the reversible encryption the
    /// site uses for values it puts into addresses (error and message pages, links).
    /// </summary>
    public static partial class StringUtls
    {
        /// <summary>The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.</summary>
        public static string MD5(this string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>The parts of the text between the separators, empty parts kept in their place; null for null text.</summary>
        public static string[] Split(string text, string separator)
        {
            if (text == null) return null;
            return text.Split(new string[] { separator }, StringSplitOptions.None);
        }

        /// <summary>
        /// 加密解密: DES over UTF-8 text, as Base64. With forUrl the Base64 is written with '-', '_'
        /// and '.' for '+', '/' and '=', so it can stand in an address as it is. Decrypt answers a
        /// text it cannot read with the message of the failure ("Base-64 …" for text that is not
        /// Base64, "不正确的数据。" for data the key does not open), which the callers test for.
        /// </summary>
        public static partial class Encryption
        {
            private static readonly byte[] Key = Encoding.ASCII.GetBytes("IXTEZO#1");
            private static readonly byte[] IV = Encoding.ASCII.GetBytes("ixtezo@2");

            public static string Encrypt(string text)
            {
                return Encrypt(text, false);
            }

            public static string Encrypt(string text, bool forUrl)
            {
                using (var des = new DESCryptoServiceProvider())
                using (var encryptor = des.CreateEncryptor(Key, IV))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    string result = Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                    return forUrl ? result.Replace('+', '-').Replace('/', '_').Replace('=', '.') : result;
                }
            }

            public static string Decrypt(string text)
            {
                return Decrypt(text, false);
            }

            public static string Decrypt(string text, bool forUrl)
            {
                byte[] data;
                try
                {
                    string base64 = text ?? string.Empty;
                    if (forUrl) base64 = base64.Replace('-', '+').Replace('_', '/').Replace('.', '=');
                    data = Convert.FromBase64String(base64);
                }
                catch (FormatException)
                {
                    return "Base-64 字符数组或字符串的长度无效。";
                }
                try
                {
                    using (var des = new DESCryptoServiceProvider())
                    using (var decryptor = des.CreateDecryptor(Key, IV))
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                    }
                }
                catch (Exception)
                {
                    return "不正确的数据。";
                }
            }
        }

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

        /// <summary>The text cut to length characters, with "..." when it was longer.</summary>
        public static string Ellipsis(string text, int length)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= length)
            {
                return text ?? string.Empty;
            }
            return text.Substring(0, length) + "...";
        }

        /// <summary>随机字符串的字符: digits, letters or both.</summary>
        public enum RandomStringMode { Number, NUMBER = Number, Letter, Mix }

        private static readonly Random random = new Random();

        /// <summary>A random string of the length, of the mode's characters.</summary>
        public static string Random(int length, RandomStringMode mode)
        {
            string chars = mode == RandomStringMode.Number ? "0123456789" : mode == RandomStringMode.Letter
                ? "abcdefghjkmnpqrstuvwxyz" : "23456789abcdefghjkmnpqrstuvwxyz";
            char[] s = new char[length];
            lock (random)
            {
                for (int i = 0; i < length; i++) s[i] = chars[random.Next(chars.Length)];
            }
            return new string(s);
        }
    }
}
