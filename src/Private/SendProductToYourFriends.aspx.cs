/*
 * Lets a visitor email a product to a friend with a tracked promotion link. First load fills the
 * preview and prefills the subject and body from the product. On submit the message is encoded and
 * checked, the recipient address is recorded once, and a link carrying an encrypted code is
 * appended before the mail is sent. A successful send writes an inactive spread log row for
 * sender, recipient and product, which ProductExtendConfirm later finds by the same three values
 * and activates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;

namespace IXTEZO.Web.Private
{
    public class Private_SendProductToYourFriends : IXTEZO.Web.UI.UserPage
    {
        #region 属性
        protected VW_Product OBJ;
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
        #endregion

        #region 方法
        void InitObject()
        {
            NWhere = VW_Product._.ID == OID;
            OBJ = Get<VW_Product>(NWhere);
            if (OBJ == null)
            {
                ShowMsgPage("对象不存在。", OEnum.Common.MessageType.错误);
                return;
            }
            if (this.OBJ.PhotoPath.Length == 0)
            {
                this.OBJ.PhotoPath = this.SkinPath + "img/no_pic_128_128.gif";
            }
            // Content is shortened to 220 by Ellipsis on the object itself before being shown.
            this.OBJ.Content = IXTEZO.Utls.StringUtls.Ellipsis(OBJ.Content, 220);
            this.ltlA.Text = string.Format("<a href='{0}' target='_blank' class='b f14 u'>{1}</a>", this.OBJ.PageURL, this.OBJ.Title);
            this.ltlTitleInfo.Text = string.Format("<span class='pl24 pr24'>[ {0}] ]</span>", ComUtls.FormatDateTime(this.OBJ.ShowTime));
            this.ltlImg.Text = string.Format("<img src='{0}' alt='{1}' />", this.OBJ.PhotoPath, this.OBJ.Title);
            this.ltlContent.Text = this.OBJ.Content;
            InitWord();
        }
        void InitWord()
        {
            string username = String.Empty;
            if (BLL.Mem.CheckPassport())
            {
                username = OSession.Mem.User.ChnName;
            }
            this.txtSubject.Text = "您的朋友向" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "你推荐一件产品：" + OBJ.Title;

            string tmplate
                = "您好，您的朋友" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "给您推荐了一个不错的产品，希望对您有帮助。\r\n" +
                "产品名称是：{$title$}\r\n" +
                "同时，您的朋友给您留了言：\r\n";
            tmplate = tmplate.Replace("{$title$}", OBJ.Title);

            txtBody.Text = tmplate;
        }
        private static string GetActivePromotionUrl(int productId, string email)
        {
            // The passport check runs before the session username is read; its result is not used.
            BLL.Mem.CheckPassport();

            string username = IXTEZO.OSession.Mem.Username;
            string key = IXTEZO.BLL.OSecurity.GetNormalKey(productId + username + email.ToLower());
            // The encrypted code keeps the email in its original case; the confirm page
            // lower-cases it again before rebuilding the key, so both sides hash the same text.
            string code = Utls.StringUtls.Encryption.Encrypt(string.Format("username={0}&email={1}&productid={2}&key={3}", username, email, productId, key), true);
            // The username is also appended unencrypted after the code; the confirm page reads
            // only the code.
            string url=string.Format("{0}/private/ProductExtendConfirm.aspx?code={1}&username="+username,
                IXTEZO.OConfig.Common.SiteDomain, code);

            return url;
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            string mailto = this.txtEmail.Text.Trim();
            string subject = HttpUtility.HtmlEncode(this.txtSubject.Text.Trim());
            // The body is encoded here but converted to br tags only after the checks, so the 300
            // limit measures the encoded text without the appended link.
            string Message = HttpUtility.HtmlEncode(this.txtBody.Text.Trim());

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
            if (Utls.StringUtls.GetStringLength(Message) > 300)
            {
                ShowMsgBox("内容过于长。", OEnum.Common.MessageType.温馨提示);
                return;
            }
            #endregion

            #region 退订时添加至相应的数据库表
            // As on the news page, the recipient row is inserted only when the address is absent,
            // and it is created inactive and closed with ColumnID 2.
            DateTime n = DateTime.Now;
            NWhere = tbUserEmail._.UserEmail == mailto;
            if (!DbSession.Default.Exists<tbUserEmail>(NWhere))
            {
                tbUserEmail obj = new tbUserEmail();
                obj.ActiveTime = n;
                obj.ColumnID = 2;
                obj.DisOrderReason = String.Empty;
                obj.DisOrderTime = n;
                obj.DomainName = String.Empty;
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

            // The link block repeats the URL as text so it can be copied. OID is the product id
            // used both for the key and for the spread log.
            Message = ComUtls.ShiftEnterToBr(Message);
            Message += string.Format("<br /><br />======================================================================<br />" +
                "<a href=\"{0}\">单击我查看产品</a>，如果链接无效，请复制以下地址到您的浏览器上访问。<br /><br />" +
                "{0}<br />======================================================================",
                GetActivePromotionUrl(OID, mailto));
            bool ok = IXTEZO.ComUtls.SendMail(mailto, subject, Message, true, 5);
            // The spread log is written only after the mail is sent, so a failed send leaves no
            // row for the confirm page to activate.
            if (ok)
            {
                SaveProductPromotionLog();
                ShowMsgBox("恭喜您，发送成功。", OEnum.Common.MessageType.成功);
            }
            else
            {
                ShowMsgBox("对不起，发送失败，请稍候重试。", OEnum.Common.MessageType.错误);
            }
        }
        /// <summary>
        /// Keeps one row per username from Mem.GetUsername, recipient and product; a repeat send
        /// leaves the existing row, including any active state, unchanged.
        /// </summary>
        private void SaveProductPromotionLog()
        {
            string email = txtEmail.Text.Trim();

            NWhere = tbProductSpreadLog._.Username == BLL.Mem.GetUsername()
                && tbProductSpreadLog._.UserEmail == email
                && tbProductSpreadLog._.ProductID == OID;
            if (DbSession.Default.Exists<tbProductSpreadLog>(NWhere)) return;

            DateTime now = DateTime.Now;
            tbProductSpreadLog obj = new tbProductSpreadLog();
            obj.ActiveTime = now;
            obj.Enable = true;
            obj.InputTime = now;
            // New rows start inactive; ActiveTime is set now and is overwritten when the link is
            // confirmed.
            obj.isActive = false;
            obj.OrderID = 50;
            obj.ProductID = OID;
            obj.UserEmail = email;
            obj.Username = OSession.Mem.Username;
            DbSession.Default.Save<tbProductSpreadLog>(obj);
        }
        #endregion

        #region 事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this so edits to subject and body survive; the verification box shows
            // only when it is enabled in configuration.
            if (IsPostBack) return;

            this.cntrVerCode.Visible = IXTEZO.OConfig.GlobalConfig.EnableVerifyCode;
            InitObject();

        }
        #endregion
    }
}
