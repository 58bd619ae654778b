using System;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>Whether a member is signed in; user is the signed-in member.</summary>
        public static bool CheckPassport(ref tbUser user)
        {
            user = OSession.Mem.User;
            return CheckPassport();
        }

        /// <summary>The signed-in member's name, empty for a visitor.</summary>
        public static string GetUsername()
        {
            return OSession.Mem.Username;
        }

        /// <summary>Adds point to the member's wealth and logs the change in tbUserWealthLog.</summary>
        public static void AwardPoint(string username, int point, PointChangingColumn column, string remark)
        {
            tbUser user = DbSession.Default.Get<tbUser>(tbUser._.UserName == username);
            if (user == null || point == 0)
            {
                return;
            }
            int from = user.UserWealth;
            DbSession.Default.Update<tbUser>(new Field[] { tbUser._.UserWealth, tbUser._.CumulativePoint },
                new object[] { from + point, user.CumulativePoint + Math.Max(point, 0) }, tbUser._.ID == user.ID);
            DbSession.Default.Save(new tbUserWealthLog
            {
                Username = username, Point = point, ColumnID = (int)column, Remark = remark, Enable = true, OrderID = 50,
                InputTime = DateTime.Now, UserWealthForm = from, UserWealthTo = from + point
            });
        }

        /// <summary>
        /// Activates the account whose code a mail carried: code = Encryption.Encrypt("username=..&amp;key=..", true),
        /// key = OSecurity.GetNormalKey(username + the member's UserPassword).
        /// </summary>
        public static bool ActivePassport(string code)
        {
            string data = Utls.StringUtls.Encryption.Decrypt(code, true);
            string username = ComUtls.QueryString(data, "username");
            tbUser user = username.Length == 0 ? null : DbSession.Default.Get<tbUser>(tbUser._.UserName == username);
            if (user == null || !ComUtls.QueryString(data, "key").Equals(OSecurity.GetNormalKey(username + user.UserPassword)))
            {
                return false;
            }
            return DbSession.Default.Update<tbUser>(new Field[] { tbUser._.Active, tbUser._.ActiveDate }, new object[] { true, DateTime.Now }, tbUser._.ID == user.ID) > 0;
        }
    }
}
