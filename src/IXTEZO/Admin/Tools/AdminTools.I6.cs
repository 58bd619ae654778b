using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>The category ID at the end of a SID ("0001,0002" gives 2; a plain ID gives itself; else -1).</summary>
        public static int GetColumnIDBySID(string sid)
        {
            string[] parts = (sid ?? string.Empty).Split(',');
            return ComUtls.ParseInt(parts[parts.Length - 1].Trim(), -1);
        }

    }
}
