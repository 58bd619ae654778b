using System;
using System.Web;

namespace IXTEZO.OSession
{
    /// <summary>公共会话 (the members the public site uses).</summary>
    public static partial class Common
    {
        /// <summary>When this session last posted a form (DateTime.MinValue before the first post).</summary>
        public static DateTime LastPost
        {
            get
            {
                HttpContext context = HttpContext.Current;
                object value = context == null || context.Session == null ? null : context.Session["Common.LastPost"];
                return value is DateTime ? (DateTime)value : DateTime.MinValue;
            }
            set
            {
                HttpContext.Current.Session["Common.LastPost"] = value;
            }
        }
    }
}
