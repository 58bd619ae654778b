using System;
using System.Web;

namespace IXTEZO.OSession
{
    /// <summary>
    /// 访客会话: what the session remembers of any visitor: failed sign-ins and his last post.
    /// </summary>
    public static partial class Common
    {
        public static int FailedLogingInTimes
        {
            get { object v = HttpContext.Current.Session["IXTEZO.FailedLogingInTimes"]; return v is int ? (int)v : 0; }
            set { HttpContext.Current.Session["IXTEZO.FailedLogingInTimes"] = value; }
        }

        public static DateTime LastPost
        {
            get { object v = HttpContext.Current.Session["IXTEZO.LastPost"]; return v is DateTime ? (DateTime)v : DateTime.MinValue; }
            set { HttpContext.Current.Session["IXTEZO.LastPost"] = value; }
        }
    }
}
