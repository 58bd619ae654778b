using System.Linq;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.BLL
{
    /// <summary>会员 (the members the public site uses).</summary>
    public static partial class Mem
    {
        /// <summary>Whether a member is signed in on this session.</summary>
        public static bool CheckPassport()
        {
            return OSession.Mem.Username.Length > 0;
        }

        /// <summary>Whether the signed-in member's group holds the permission (its Authority list, comma-separated).</summary>
        public static bool CheckAuthority(string permission)
        {
            tbUser user = OSession.Mem.User;
            if (user == null)
            {
                return false;
            }
            tbUserGroup group = DbSession.Default.Get<tbUserGroup>(user.UserGroupID);
            return group != null && (group.Authority ?? string.Empty).Split(',').Select(a => a.Trim()).Contains(permission);
        }
    }
}
