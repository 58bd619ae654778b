using System.Collections.Generic;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.OSession
{
    /// <summary>
    /// 管理员会话: the session holds the signed-in administrator's id (SessionKey); his account is
    /// read once per request, so changed rights and a disabled account count at once.
    /// </summary>
    public static partial class Admin
    {
        public const string SessionKey = "IXTEZO.AdminID";
        private const string ItemKey = "IXTEZO.ENTAdmin";

        /// <summary>The signed-in, enabled administrator, or null.</summary>
        public static ENTAdmin Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null || context.Session == null) return null;
                if (context.Items.Contains(ItemKey)) return context.Items[ItemKey] as ENTAdmin;
                ENTAdmin admin = null;
                object id = context.Session[SessionKey];
                if (id is int)
                {
                    tbAdmin row = DbSession.Default.Get<tbAdmin>((int)id);
                    if (row != null && row.Enable)
                    {
                        List<string> rights = new List<string>();
                        foreach (string item in (row.Authority ?? string.Empty).Split(','))
                        {
                            if (item.Trim().Length > 0) rights.Add(item.Trim());
                        }
                        admin = new ENTAdmin
                        {
                            ID = row.ID, UserName = row.UserName, ChnName = row.ChnName, UserPassword = row.UserPassword,
                            isSystem = row.isSystem, LastLogin = row.LastLogin, LastIP = row.LastIP, PermissionIDS = rights
                        };
                    }
                }
                context.Items[ItemKey] = admin;
                return admin;
            }
        }

        /// <summary>Signs the administrator in (id) or out (null) for this session.</summary>
        public static void SetCurrent(int? id)
        {
            HttpContext context = HttpContext.Current;
            if (id.HasValue)
                context.Session[SessionKey] = id.Value;
            else
                context.Session.Remove(SessionKey);
            context.Items.Remove(ItemKey);
        }

        public static int ID { get { return Current == null ? 0 : Current.ID; } }

        public static string Username { get { return Current == null ? string.Empty : Current.UserName; } }

        /// <summary>Whether the signed-in administrator is a system administrator (tbAdmin.isSystem).</summary>
        public static bool IsSuperAdmin { get { return Current != null && Current.isSystem; } }

        /// <summary>The rights ("menuID-code") the signed-in administrator holds.</summary>
        public static List<string> PermissionIDS { get { return Current == null ? new List<string>() : Current.PermissionIDS; } }
    }
}
