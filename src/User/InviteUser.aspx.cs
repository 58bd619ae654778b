/*
 * Handles a signed-in member's form for emailing registration invitations. Page_Load fills the
 * breadcrumb and menu position. On the first request only, it also pre-fills the message body with
 * the member's display name and the site name. btnSubmit_Click checks the validators and a posting
 * throttle kept in session, then passes the trimmed address list and body to the business layer.
 * The returned count of sent mails becomes either a result page or an error box.
 */
using System;
using System.Web.SessionState;
using IXTEZO.OEnum;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.OSession;
using IXTEZO.Entities;
using BlueCrystal.Data;
using MessageType = IXTEZO.OEnum.Common.MessageType;

namespace IXTEZO.Web.User {
    public class InviteUser : MembershipPage, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtBatchTo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtBody;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Validator failure and the throttle both stop before any mail is sent; the throttle
        /// compares the session's LastPost against an interval argument of 15.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e) {
            if (!IsValid) {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Attention);
                return;
            }

            if (!OSecurity.CheckInterval(OSession.Common.LastPost, 15)) {
                ShowMsgPage("发送邀请", "/user/InviteUser.aspx", "对不起，您提交操作的时间过于频繁，请稍候重试。", MessageType.Attention);
                return;
            }

            string to = this.txtBatchTo.Value.Trim();
            string body = this.txtBody.Value.Trim();

            // Any count above zero is treated as success, even if only some of the listed
            // addresses received a mail.
            int success_count = BLL.Mem.SendInitationRegisterMail(to, body);
            if (success_count > 0) {
                // LastPost is stamped only after at least one mail goes out, so a send that fails
                // entirely does not start the throttle window for the next attempt.
                OSession.Common.LastPost = DateTime.Now;
                string msg =
                    string.Format(
                        "恭喜您，系统已经发送了 {0} 份邀请函，同时请电话通知对方接收电子邮件，或者短信通知对方接收电子邮件进行下一步注册，感谢您对{1}网站的支持！$$<a href='/user/InviteUser.aspx'>继续发送邀请</a>||<a href='/user/InviteUserList.aspx'>我的邀请函列表</a>",
                        success_count,
                        GlobalConfig.SiteName);
                ShowMsgPage("发送邀请", "/user/InviteUser.aspx", msg, MessageType.Success);
            }
            else {
                ShowMsgBox("对不起，未能成功发送任何邮件，请检查邮箱地址或者稍候重试。", MessageType.Error);
            }
        }

        protected override int PermissionID {
            get { return -1; }
        }

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }


        protected void Page_Load(object sender, EventArgs e) {
            //页面正文
            uc_UserActions_1.CurrentPosition = "inv";
            uc_UserLoc_1.Add("会员中心", "/user/");
           uc_UserLoc_1.Add("发送邀请注册邮件", "/user/InviteUser.aspx");
            this.Title = "发送邀请注册邮件 - 会员中心";

            // The breadcrumb steps above run on every request, but the default body below is set
            // only on the first GET, so text the member edited survives the postback.
            if (IsPostBack) {
                return;
            }
            // An empty ChnName falls back to the login name, so the greeting always names the
            // sender.
            string chn_name = OSession.Mem.User.ChnName.Length > 0 ? OSession.Mem.User.ChnName : OSession.Mem.Username;
            this.txtBody.Value = string.Format("我是{0}，我成为{1}网站会员之后，觉得他们提供的服务还不错，我觉得你不妨也试试。", chn_name, GlobalConfig.SiteName);

        }
    }
}
