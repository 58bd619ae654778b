using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    public static partial class OSecurity
    {
        /// <summary>The check key of a link's data: MD5 of the text.</summary>
        public static string GetNormalKey(string text)
        {
            return (text ?? string.Empty).MD5();
        }
    }
}
