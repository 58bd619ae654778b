using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.OSession
{
    /// <summary>会员会话 (the members the public site reads): the member signed in on this session.</summary>
    public static partial class Mem
    {
        /// <summary>The signed-in member's user name; an empty string for a guest.</summary>
        public static string Username
        {
            get
            {
                HttpContext context = HttpContext.Current;
                object name = context == null || context.Session == null ? null : context.Session["Mem.Username"];
                return name as string ?? string.Empty;
            }
        }

        /// <summary>The signed-in member's row (null for a guest).</summary>
        public static tbUser User
        {
            get
            {
                string name = Username;
                return name.Length == 0 ? null : DbSession.Default.Get<tbUser>(tbUser._.UserName == name);
            }
        }
    }
}
