using System.Linq;
using BlueCrystal.Data;
using IXTEZO.Entities;
using System.Web;
using System;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Mem;
using IXTEZO.Utls;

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

        /// <summary>
        /// 评论积分: credits the member who wrote the comment with its points (Integral), once:
        /// adds them to tbUser.UserWealth and CumulativePoint, logs the change in tbUserWealthLog
        /// and marks the comment PointPosted.
        /// </summary>
        public static void AwardPostingProductCommentPoint(string userName, int commentId)
        {
            tbComment comment = DbSession.Default.Get<tbComment>(commentId);
            tbUser user = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == userName).ToFirst();
            if (comment == null || comment.PointPosted || user == null || comment.UserName != userName) return;
            DbSession.Default.Update<tbUser>(new Field[] { tbUser._.UserWealth, tbUser._.CumulativePoint },
                new object[] { user.UserWealth + comment.Integral, user.CumulativePoint + comment.Integral }, tbUser._.ID == user.ID);
            DbSession.Default.Update<tbComment>(tbComment._.PointPosted, true, tbComment._.ID == commentId);
            DbSession.Default.Save(new tbUserWealthLog
            {
                ColumnID = comment.ColumnID, Enable = true, InputTime = System.DateTime.Now, OrderID = 50,
                Remark = "发表评论获得积分", Username = userName, Point = comment.Integral,
                UserWealthForm = user.UserWealth, UserWealthTo = user.UserWealth + comment.Integral
            });
        }

        /// <summary>The scheme and host (with a port other than the default) of the current request, e.g. "http://www.a.com".</summary>
        public static string GetCurSiteDomain()
        {
            return HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority);
        }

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

        /// <summary>The body of the mail that tells a new member his login name and password.</summary>
        public static string GetRegisterNotifyBody(string username, string password, string question, string answer, string email, int id, string cusername, object extra)
        {
            string site = HttpUtility.HtmlEncode(OConfig.GlobalConfig.SiteName);
            return string.Format("<p>欢迎您成为{0}的会员！</p><p>登录名：<b>{1}</b></p><p>密码：<b>{2}</b></p><p><a href='{3}/user/login.aspx'>立即登录</a>，登录后请修改密码。</p>",
                site, HttpUtility.HtmlEncode(username), HttpUtility.HtmlEncode(password), GetCurSiteDomain());
        }
    }
}
