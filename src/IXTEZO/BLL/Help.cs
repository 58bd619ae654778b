/*
 * Builds and sends the two guestbook mails. One goes to the configured receiving address asking
 * for review, the other to the poster confirming receipt. Both put a greeting paragraph before the
 * same table made by Format and send through ComUtls.SendMail.
 */
using IXTEZO.Entities;
using IXTEZO.OConfig;

namespace IXTEZO.BLL
{
    /// <summary>帮助中心: the mails a guestbook message sends.</summary>
    public static partial class Help
    {
        /// <summary>
        /// Placeholders 0 to 6 are filled in Format's argument order: contact, email, phone,
        /// mobile, formatted time, IP, content.
        /// </summary>
        private const string MessageHtml =
            "<table><tr><td>联系人：</td><td>{0}</td></tr><tr><td>电子邮件：</td><td>{1}</td></tr>" +
            "<tr><td>电话：</td><td>{2}</td></tr><tr><td>手机：</td><td>{3}</td></tr>" +
            "<tr><td>时间：</td><td>{4}</td></tr><tr><td>IP：</td><td>{5}</td></tr><tr><td>留言：</td><td>{6}</td></tr></table>";

        /// <summary>Mails a new message to the site's receiving address (GlobalConfig.ReceivingLeavewordMailAddress).</summary>
        public static bool SendLeavewordMailNotify(tbLeaveword obj)
        {
            string to = GlobalConfig.ReceivingLeavewordMailAddress;
            // With no configured address, no mail is sent and the method returns false.
            if (string.IsNullOrEmpty(to))
            {
                return false;
            }
            string body = string.Format("<p>{0}收到一条新留言，请登录后台审核。</p>", GlobalConfig.SiteName) + Format(obj);
            return ComUtls.SendMail(to, GlobalConfig.MailNotify.LeavewordMailNotifySubject, body, true, 1);
        }

        /// <summary>Mails the poster that the message arrived and waits for approval.</summary>
        public static bool SendLeavewordMailNotifyToPoster(tbLeaveword obj)
        {
            // A poster without an email address gets nothing, and the method returns false.
            if (string.IsNullOrEmpty(obj.Email))
            {
                return false;
            }
            string body = string.Format("<p>{0}您好，感谢您在{1}留言，我们审核后会尽快回复。以下是您的留言：</p>", obj.Contact, GlobalConfig.SiteName) + Format(obj);
            return ComUtls.SendMail(obj.Email, GlobalConfig.MailNotify.LeavewordMailNotifyToPosterSubject, body, true, 1);
        }

        private static string Format(tbLeaveword obj)
        {
            return string.Format(MessageHtml, obj.Contact, obj.Email, obj.TelNo, obj.MobileNo, ComUtls.FormatDateTime(obj.InputTime), obj.IP, obj.Content);
        }
    }
}
