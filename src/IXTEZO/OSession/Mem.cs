using System.Reflection;
using System.Web;
using IXTEZO.Entities;

namespace IXTEZO.OSession
{
    /// <summary>
    /// 会员会话: the signed-in member, kept in the session as his tbUser row (set User when he
    /// signs in, null when he signs out); a visitor reads a blank member (ID 0, empty strings).
    /// </summary>
    public static partial class Mem
    {
        public static tbUser User
        {
            get { return HttpContext.Current.Session["IXTEZO.Mem"] as tbUser ?? Visitor(); }
            set { HttpContext.Current.Session["IXTEZO.Mem"] = value; }
        }

        private static tbUser Visitor()
        {
            tbUser user = new tbUser();
            foreach (PropertyInfo p in typeof(tbUser).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (p.PropertyType == typeof(string)) p.SetValue(user, string.Empty);
            return user;
        }

        public static int ID { get { return User.ID; } }

        public static string Username { get { return User.UserName; } }

        public static int GroupID { get { return User.UserGroupID; } }

        public static int Wealth { get { return User.UserWealth; } }
    }
}
