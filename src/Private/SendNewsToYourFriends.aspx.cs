/*
 * Lets a visitor email a news article to a friend. On first load the page looks up the article by
 * id, fills the preview literals and prefills the subject and body, naming the sender when logged
 * in. On submit the message is HTML-encoded and checked against the validators, the verification
 * code and a length limit. The recipient address is recorded once in the email table, then the
 * mail is sent and the result shown in a message box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.UI;
using IXTEZO.BLL;

namespace IXTEZO.Web.Private
{
    public class SendNewsToYourFriends : UserPage
    {
        #region 属性
        protected HtmlHead Head1;
        protected Literal ltlImg;
        protected Literal ltlA;
        protected Literal ltlTitleInfo;
        protected Literal ltlContent;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected TextBox txtSubject;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtVerCode;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected HtmlGenericControl cntrVerCode;
        protected TextBox txtBody;
        protected Button btnSubmit;
        protected HtmlForm form1;
        /// <summary>
        /// Set only during first load; the submit handler does not use it, and it is not loaded on
        /// postback.
        /// </summary>
        protected VW_News OBJ;
        #endregion

        #region 方法
        void InitObject()
        {
            NWhere = VW_News._.ID == OID;
            OBJ = Get<VW_News>(NWhere);
            if (OBJ == null)
            {
                ShowMsgPage("对象不存在。", OEnum.Common.MessageType.错误);
                return;
            }
            // An empty photo path is replaced by the skin's placeholder image, so the img tag gets
            // a source.
            if (this.OBJ.PhotoPath.Length == 0)
            {
                this.OBJ.PhotoPath = this.SkinPath + "img/no_pic_128_128.gif";
            }
            this.ltlA.Text = string.Format("<a href='{0}'  target='_blank' class='b f14 u'>{1}</a>", this.OBJ.PageURL, this.OBJ.Title);
            this.ltlTitleInfo.Text = string.Format("<span class='pl24 pr24'> [{0}] </span>", ComUtls.FormatDateTime(this.OBJ.ShowTime));
            this.ltlImg.Text = string.Format("<img src='{0}' alt='{1}' />", this.OBJ.PhotoPath, this.OBJ.Title);
            // The short description is cut by Ellipsis to 220 for the preview.
            this.ltlContent.Text = IXTEZO.Utls.StringUtls.Ellipsis(OBJ.ShortDesc, 220);
            InitWord();
        }
        void InitWord()
        {
            string username = String.Empty;
            // The sender's ChnName is added in full-width brackets only when the passport check
            // succeeds; otherwise the text names no one.
            if (BLL.Mem.CheckPassport())
            {
                username = OSession.Mem.User.ChnName;
            }
            this.txtSubject.Text = "您的朋友" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "向你推荐一个文章：" + OBJ.Title;

            string tmplate
            = "您好，您的朋友" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "给您推荐了一篇不错的文章，希望对您有帮助。\r\n" +
            "文章的标题是：{$title$}\r\n" +
            "链接：{$domain$}{$page_url$}\r\n" +
            "同时，您的朋友给您留了言：\r\n";

            // Placeholders are replaced once the template is built, so the body holds the site
            // domain, article title and page URL as plain text.
            tmplate = tmplate.Replace("{$site_name$}", IXTEZO.OConfig.GlobalConfig.SiteName)
                .Replace("{$domain$}", IXTEZO.OConfig.Common.SiteDomain)
                .Replace("{$title$}", OBJ.Title)
                .Replace("{$page_url$}", OBJ.PageURL);

            txtBody.Text = tmplate;
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            string mailto = this.txtEmail.Text.Trim();
            string subject = HttpUtility.HtmlEncode(this.txtSubject.Text.Trim());
            // The body is HTML-encoded before ShiftEnterToBr runs, so markup typed by the user is
            // encoded while whatever that call adds is not.
            string Message = ComUtls.ShiftEnterToBr(HttpUtility.HtmlEncode(this.txtBody.Text.Trim()));
            #region 安全性检查
            if (!IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", OEnum.Common.MessageType.温馨提示);
                return;
            }

            if (!IXTEZO.BLL.OSecurity.CheckVerifyCode(this.txtVerCode.Text.Trim()))
            {
                ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。", OEnum.Common.MessageType.温馨提示);
                return;
            }
            // The length is measured on the encoded, converted text, so characters that grow when
            // encoded count toward the 300 limit.
            if (Utls.StringUtls.GetStringLength(Message) > 300)
            {
                ShowMsgBox("内容过于长。", OEnum.Common.MessageType.温馨提示);
                return;
            }
            #endregion

            #region 退订时添加至相应的数据库表
            NWhere = tbUserEmail._.UserEmail == mailto;
            // A row is added only when the address is not yet stored. It is created inactive and
            // closed with ColumnID 2, and records the sender's IP and username.
            if (!DbSession.Default.Exists<tbUserEmail>(NWhere))
            {
                DateTime n = DateTime.Now;
                tbUserEmail obj = new tbUserEmail();
                obj.ActiveTime = n;
                obj.ColumnID = 2;
                obj.DisOrderReason = String.Empty;
                obj.DisOrderTime=n;
                obj.DomainName =String.Empty;
                obj.EKN = String.Empty;
                obj.Enable = true;
                obj.ESN = String.Empty;
                obj.EUN = String.Empty;
                obj.InputTime = n;
                obj.isActive = false;
                obj.isClose = true;
                obj.UserEmail = mailto;
                obj.UserIP = IP;
                obj.UserName = OSession.Mem.Username;
                DbSession.Default.Save(obj);
            }
            #endregion
            // The email row saved above stays even when sending fails; failure is only reported in
            // the message box.
            bool ok = ComUtls.SendMail(mailto, subject, Message, true, 5);
            if (ok)
                this.ShowMsgBox("恭喜您，发送成功。", IXTEZO.OEnum.Common.MessageType.成功);
            else
            {
                this.ShowMsgBox("对不起，发送失败，请稍候重试。", IXTEZO.OEnum.Common.MessageType.错误);
            }
        }
        #endregion

        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this, so the user's edits to subject and body are not overwritten by
            // the prefilled text.
            if (IsPostBack) return;

            this.cntrVerCode.Visible = IXTEZO.OConfig.GlobalConfig.EnableVerifyCode;
            InitObject();
        }
        #endregion
    }
}
