using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum.Admin;
using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    /// <summary>
    /// 管理员: signing administrators in and out, their menu rights, and the operation log
    /// (tbSystemLog).
    /// </summary>
    public static partial class Admin
    {
        /// <summary>The right every signed-in administrator holds (pages open to the whole back end).</summary>
        public const string AnyAdmin = "ixtezo";

        /// <summary>
        /// Checks the user name and password (stored as its MD5); on success signs the
        /// administrator in for this session and records the time, address and count of logins.
        /// </summary>
        public static LoginResult Login(string userName, string password, DateTime time, string ip)
        {
            try
            {
                tbAdmin admin = DbSession.Default.From<tbAdmin>().Where(tbAdmin._.UserName == userName).ToFirst();
                if (admin == null) return LoginResult.UserNameWrong;
                if (!admin.Enable) return LoginResult.useless;
                if (!string.Equals(admin.UserPassword, StringUtls.MD5(password), StringComparison.OrdinalIgnoreCase)) return LoginResult.pswdWrong;
                DbSession.Default.Update<tbAdmin>(new Field[] { tbAdmin._.LastLogin, tbAdmin._.LastIP, tbAdmin._.UserLogins },
                    new object[] { time, ip ?? string.Empty, admin.UserLogins + 1 }, tbAdmin._.ID == admin.ID);
                OSession.Admin.SetCurrent(admin.ID);
                return LoginResult.success;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return LoginResult.UnknowWrong;
            }
        }

        /// <summary>Signs the administrator out and ends the session.</summary>
        public static void Logout()
        {
            OSession.Admin.SetCurrent(null);
            HttpContext.Current.Session.Abandon();
        }

        /// <summary>Whether an enabled administrator is signed in.</summary>
        public static bool CheckPassport()
        {
            return OSession.Admin.Current != null;
        }

        /// <summary>
        /// Whether the signed-in administrator holds the right: "ixtezo" and an empty right (a page
        /// no menu entry governs) need only the sign-in; any other ("menuID-code") must be in his
        /// rights, or its menu ID alone (the system menu page stores that), granting all its rights.
        /// </summary>
        public static bool CheckPermission(string permissionId)
        {
            if (!CheckPassport()) return false;
            if (string.IsNullOrEmpty(permissionId) || permissionId == AnyAdmin) return true;
            return OSession.Admin.PermissionIDS.Contains(permissionId) || OSession.Admin.PermissionIDS.Contains(permissionId.Split('-')[0]);
        }

        /// <summary>Writes an entry of the operation log for the signed-in request.</summary>
        public static void InsertLog(string columnName, string userName, string shortDesc)
        {
            HttpContext context = HttpContext.Current;
            DbSession.Default.Save(new tbSystemLog
            {
                ColumnName = columnName,
                UserName = userName,
                ShortDesc = shortDesc,
                LastIP = context == null ? string.Empty : context.Request.UserHostAddress,
                InputTime = DateTime.Now
            });
        }

        /// <summary>Gives every system administrator all the rights of all menu entries.</summary>
        public static void UpdatePermission4SystemAdmin()
        {
            DataTable menus = DbSession.Default.From<tbSystemMenu>()
                .Select(tbSystemMenu._.ID, tbSystemMenu._.Permission, tbSystemMenu._.InsertPermission, tbSystemMenu._.UpdatePermission, tbSystemMenu._.DelPermission)
                .OrderBy(tbSystemMenu._.ID.Asc).ToDataTable();
            List<string> rights = new List<string>();
            foreach (DataRow row in menus.Rows)
            {
                foreach (string kind in new[] { "Permission", "InsertPermission", "UpdatePermission", "DelPermission" })
                {
                    string right = row["ID"] + "-" + row[kind];
                    if (!rights.Contains(right)) rights.Add(right);
                }
            }
            DbSession.Default.Update<tbAdmin>(tbAdmin._.Authority, string.Join(",", rights), tbAdmin._.isSystem == true);
        }
    }
}
