/*
 * Runs the help center's guest message page. It lists published messages with a pager and accepts
 * new ones through a form. Page_Load binds the list on every request, including postbacks, and
 * builds the breadcrumb. Only on the first load does it show or hide the verify-code row and
 * prefill contact fields for a signed-in member. btnSubmit_Click checks the phone format, the page
 * validators, the security checks, the verify code and the content length, in that order. It then
 * saves the message hidden (Enable false), sends notification mails and records the post time in
 * session.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.OConfig;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Help
{
    /// <summary>
    /// Help_Leaveword 的摘要说明。
    /// </summary>
    public partial class Help_Leaveword : IXTEZO.Web.UI.UserPage
    {
        /// <summary>
        /// 统计问题时读取的列。
        /// </summary>
        protected const string QUESTION_CATEGORY_COLUMN_NAME = "Title";

        #region Object And Method


        /// <summary>
        /// 绑定数据对象。
        /// </summary>
        protected virtual void Bind()
        {

            this.PageSize = 20;
            TableName = "[tbLeaveword]";
            SqlOrder = "[OrderID] ASC";
            SLSQLWhere.Clear();
            // Only rows with Enable = 1 are listed, so messages saved by btnSubmit_Click with
            // Enable false do not appear here while that flag stays false.
            SLSQLWhere.Add("Enable,int,0,=", 1);
            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);

            this.ShowedFields = IXTEZO.ComUtls.GetFields(IXTEZO.Entities.tbLeaveword._.Category,
                 IXTEZO.Entities.tbLeaveword._.Contact,
                   IXTEZO.Entities.tbLeaveword._.InputTime,
                  IXTEZO.Entities.tbLeaveword._.Content,
                 IXTEZO.Entities.tbLeaveword._.IP
                  );

            DT = QueryTable();
            // With no rows the repeater is never bound and renders nothing.
            if (DT.Rows.Count > 0)
            {
                rt.DataSource = DT;
                rt.DataBind();
            }

            pagerMain.Visible = false;

            // The pager appears only when there is more than one page. For example, 45 records at
            // 20 per page gives 3 pages, while 20 records hides it. The doubled braces survive
            // string.Format as {0}, which is the page-number slot in the link.
            if (RecordCountVariable > PageSize)
            {
                MyTools.SetPager(pagerMain, RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath, true, string.Format("/help/leaveword-{{0}}{0}", UrlExt));
            }
            DT.Dispose();
        }

        #endregion

        #region Event handlers.

        #region Submit Event
        /// <summary>
        /// 提交数据并作相关处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // Empty boxes still produce hyphens, so leaving all three blank yields "--".
            string tel = HttpUtility.HtmlEncode(string.Format("{0}-{1}-{2}", txtTel1.Text.Trim(), txtTel2.Text.Trim(), txtTel3.Text.Trim()));

            //处理电话1000-1000-0000格式错误问题
            if (!Regex.Match(tel, @"--").Success)
            {
                // The check is skipped whenever the joined text contains "--", which happens when
                // the middle box is empty. The pattern is not anchored, so "0571-8888888-" passes
                // with the extension left out.
                if (!Regex.Match(tel, @"\d{1,4}-\d{6,8}-(\d{3,5})?").Success)
                {
                    this.ShowMsgBox(@"电话号码格式错误。");
                    return;
                }
            }

            //如果表单不合法（包括验证码验证和服务端表单验证）
            if (!this.IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。");
                return;
            }

            string verCode = txtVerCode.Value.Trim();
            #region Security Check
            IXTEZO.BLL.OSecurity.SecurityCheck(verCode, new CheckingType[] { CheckingType.ForbiddenWord, CheckingType.Referrer, CheckingType.PostInterval, CheckingType.ForbiddenIP });//数据校验
            if (!IXTEZO.BLL.OSecurity.CheckVerifyCode(verCode))//验证码检查
            {
                ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。");
                return;
            }//数据校验结束
            #endregion

            //验证通过，数据有效，填写对象
            string category = "留言";
            string contact = HttpUtility.HtmlEncode(txtContact.Value.Trim());
            string email = HttpUtility.HtmlEncode(txtEmail.Value.Trim());
            string content = HttpUtility.HtmlEncode(txtContent.Value.Trim());
            string mobileno = HttpUtility.HtmlEncode(txtMobileNo.Value.Trim());


            // The limit is measured on the HTML-encoded text, so characters such as "<" count as
            // their longer entity form.
            if (Utls.StringUtls.GetStringLength(content) > 1000)
            {
                ShowMsgBox("内容太长，请概括后重新提交。");
                return;
            }

            IXTEZO.Entities.tbLeaveword obj = new IXTEZO.Entities.tbLeaveword();
            // Category holds a fixed status text and Title holds the fixed label, so the visitor
            // never chooses either.
            obj.Category = "暂无回复";
            obj.Contact = contact;
            obj.Content = content;
            obj.Email = email;
            obj.Enable = false;
            obj.InputTime = DateTime.Now;
            obj.IP = IP;
            obj.MobileNo = mobileno;
            obj.OrderID = 50;
            obj.TelNo = tel;
            obj.Title = category;

            int flag = DbSession.Default.Save(obj);
            // Save returns a positive count on success. The admin mail goes out only when the
            // config flag is set, while the poster always gets one after a successful save.
            if (flag > 0)
            {
                #region 发送通知邮件
                if (GlobalConfig.SendingLeavewordMailNotify)
                    IXTEZO.BLL.Help.SendLeavewordMailNotify(obj);

                IXTEZO.BLL.Help.SendLeavewordMailNotifyToPoster(obj);
                #endregion

                ShowMsgPage("帮助中心", "/help/Leaveword.aspx", "非常感谢您在百忙中给我们提出意见和建议，有您的支持，是我们成长的动力，感谢您对我们网站的支持！", MessageType.Success);
                // The session keeps the time of this successful post.
                IXTEZO.OSession.Common.LastPost = DateTime.Now;
            }
            else
                ShowMsgBox("提交失败，请稍候重试。", MessageType.Error);
        }
        #endregion

        /// <summary>
        /// 自动完成用户资料。
        /// </summary>
        private void FillUserInfo()
        {
            IXTEZO.Entities.tbUser user = IXTEZO.OSession.Mem.User;
            this.txtContact.Value = user.ChnName;
            this.txtEmail.Value = user.UserEmail;
            this.txtMobileNo.Value = user.MPhone;
            // The fields are filled only when the stored phone splits into exactly three parts,
            // the same shape btnSubmit_Click builds.
            string[] phone = user.Phone.Split('-');
            if (phone.Length == 3)
            {
                this.txtTel1.Text = phone[0];
                this.txtTel2.Text = phone[1];
                this.txtTel3.Text = phone[2];
            }
        }


        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            if (global::WapCommon.CheckAgent() && IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
            {
                Response.Redirect("/mobile/User/Faq.aspx?posttype=1");
                return;
            }


            this.AddDefaultMetaDescription = false;
            this.AddDefaultMetaKeyword = false;
            this.AddTitlePostfix = false;

            // Bind runs before the postback check, so the list is reloaded before any click
            // handler runs.
            Bind();

            #region 处理导航菜单
            ucLocR_1.Add(IXTEZO.OConfig2.SMTP.ReName + "帮助中心", "/help/");
            ucLocR_1.Add("在线留言", string.Empty);
            #endregion


            // On postback this returns early, so the fields the visitor typed are not overwritten
            // by the member's profile.
            if (IsPostBack) return;

            #region 不是回发数据才进行控件编辑
            this.cntrVerCode.Visible = GlobalConfig.EnableVerifyCode;

            if (IXTEZO.BLL.Mem.CheckPassport())
                FillUserInfo();
            #endregion
        }
        #endregion
    }
}
