using System.Text.RegularExpressions;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>True when the text is one or more e-mail addresses (separated by , or ;).</summary>
        public static bool CheckBatchEmail(string emails)
        {
            string[] list = (emails ?? string.Empty).Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string e in list)
            {
                if (!Regex.IsMatch(e.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")) return false;
            }
            return list.Length > 0;
        }
    }
}
