using System;

namespace IXTEZO.Utls
{
    public static partial class StringUtls
    {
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
