using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    public static partial class OSecurity
    {
        /// <summary>校验串: the key a mailed link carries to prove the site made it (MD5 of the text with the site's key).</summary>
        public static string GetNormalKey(string text)
        {
            return StringUtls.MD5("IXTEZO#1|" + (text ?? string.Empty));
        }

        /// <summary>Whether at least seconds have passed since the last time.</summary>
        public static bool CheckInterval(System.DateTime last, int seconds)
        {
            return (System.DateTime.Now - last).TotalSeconds >= seconds;
        }
    }
}
