using System.Web;

namespace IXTEZO.OSession
{
    /// <summary>管理员会话 (the members the public site reads): the administrator signed in on this session.</summary>
    public static partial class Admin
    {
        /// <summary>The signed-in administrator's ID, 0 when none is signed in.</summary>
        public static int ID
        {
            get
            {
                HttpContext context = HttpContext.Current;
                object id = context == null || context.Session == null ? null : context.Session["Admin.ID"];
                return id is int ? (int)id : 0;
            }
        }
    }
}
