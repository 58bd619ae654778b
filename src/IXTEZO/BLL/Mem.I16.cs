using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Mem;
using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>登录: checks the name and the password (MD5), the lock and the activation, then keeps the member in the session.</summary>
        public static LogingInResult Login(string username, string password, DateTime now, string ip)
        {
            tbUser user = DbSession.Default.Get<tbUser>(tbUser._.UserName == (username ?? string.Empty));
            if (user == null) return LogingInResult.UserNotFound;
            if (user.UserPassword != StringUtls.MD5(password ?? string.Empty)) return LogingInResult.PasswordErrorOrNo;
            if (user.Lock || !user.Enable) return LogingInResult.Max;
            if (!user.Active) return LogingInResult.NotActived;
            user.Attach();
            user.LastLogin = now;
            user.LastIP = ip ?? string.Empty;
            user.UserLogins = user.UserLogins + 1;
            if (DbSession.Default.Save(user) < 0) return LogingInResult.Faild;
            OSession.Mem.User = user;
            return LogingInResult.OK;
        }

        /// <summary>退出登录.</summary>
        public static void LogOut()
        {
            OSession.Mem.User = null;
        }

        /// <summary>注册: refuses a name or an e-mail already taken, then saves the member (and the invitation he came by).</summary>
        public static RegisterResult Register(tbUser user, string password, string inviteCode, tbInviteLog inviteLog)
        {
            if (DbSession.Default.Exists<tbUser>(tbUser._.UserName == user.UserName)) return RegisterResult.IDExists;
            if (!string.IsNullOrEmpty(user.UserEmail) && DbSession.Default.Exists<tbUser>(tbUser._.UserEmail == user.UserEmail)) return RegisterResult.EmailExists;
            if (DbSession.Default.Save(user) <= 0) return RegisterResult.Failed;
            // 邀请码: the ID of the inviter's tbInviteLog row, now answered by this member.
            int inviteID;
            if (int.TryParse(inviteCode, out inviteID))
            {
                DbSession.Default.Update<tbInviteLog>(new Field[] { tbInviteLog._.InvitedUsername, tbInviteLog._.isActive, tbInviteLog._.ActiveTime },
                    new object[] { user.UserName, true, DateTime.Now }, tbInviteLog._.ID == inviteID && tbInviteLog._.isActive == false);
            }
            return RegisterResult.Success;
        }

        /// <summary>
        /// 资料完整度奖励: once per member, when the profile is complete (rate 1), adds
        /// GlobalConfig.PointUserProfile points and logs them (tbUserProfilePointLog, tbUserWealthLog).
        /// </summary>
        public static void AwardProfileFullnessPoint(string username, double rate, int itemCount, int score)
        {
            int point = OConfig.GlobalConfig.PointUserProfile;
            if (point <= 0 || rate < 1 || DbSession.Default.Exists<tbUserProfilePointLog>(tbUserProfilePointLog._.Username == username)) return;
            tbUser user = DbSession.Default.Get<tbUser>(tbUser._.UserName == username);
            if (user == null) return;
            DbSession.Default.Update<tbUser>(tbUser._.UserWealth, user.UserWealth + point, tbUser._.ID == user.ID);
            DbSession.Default.Save(new tbUserProfilePointLog { Username = username, InputTime = DateTime.Now });
            DbSession.Default.Save(new tbUserWealthLog { Username = username, Point = point, UserWealthForm = user.UserWealth, UserWealthTo = user.UserWealth + point, Remark = "完善个人资料", Enable = true, OrderID = 50, InputTime = DateTime.Now });
        }

        /// <summary>Mails the member the link (GetPassword-email-changepws.aspx?code=) that sets a new password.</summary>
        public static bool SendResetPasswordMailNotify(string email, string username)
        {
            string key = OSecurity.GetNormalKey(email.ToLower() + username.ToLower());
            string code = StringUtls.Encryption.Encrypt(string.Format("username={0}&email={1}&key={2}", username, email, key), true);
            string link = string.Format("{0}/user/GetPassword-email-changepws.aspx?code={1}", OConfig.Common.SiteDomain, HttpUtility.UrlEncode(code));
            string body = OTemplates.ResetPasswordByMailNotify.Replace("{site_domain}", OConfig.Common.SiteDomain).Replace("{site_name}", OConfig.GlobalConfig.SiteName)
                .Replace("{time}", ComUtls.FormatDateTime(DateTime.Now)).Replace("{link}", link);
            return ComUtls.SendMail(email, OConfig.GlobalConfig.MailNotify.ResetPasswordByMailSubject, body, true, 5);
        }

        /// <summary>
        /// 邀请注册: mails each address (comma, semicolon or line separated) the member's text and a
        /// registration link carrying the invitation (its tbInviteLog ID as code); returns how many went out.
        /// </summary>
        public static int SendInitationRegisterMail(string to, string body)
        {
            int sent = 0;
            foreach (string address in (to ?? string.Empty).Split(new[] { ',', ';', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(address, @"^\S+@\S+\.\S+$")) continue;
                DateTime now = DateTime.Now;
                tbInviteLog log = new tbInviteLog { Username = OSession.Mem.Username, InvitedUserEmail = address, InvitedUsername = string.Empty, isActive = false, InputTime = now, ActiveTime = now };
                DbSession.Default.Save(log);
                int id = ComUtls.ParseInt(DbSession.Default.Max<tbInviteLog>(tbInviteLog._.ID, tbInviteLog._.Username == log.Username), 0);
                string link = string.Format("{0}/user/register.aspx?code={1}", OConfig.Common.SiteDomain, id);
                string html = HttpUtility.HtmlEncode(body) + string.Format("<p><a href=\"{0}\">{0}</a></p>", link);
                if (ComUtls.SendMail(address, OConfig.GlobalConfig.MailNotify.InvitationRegisterSubject, html, true, 5)) sent++;
            }
            return sent;
        }
    }
}
