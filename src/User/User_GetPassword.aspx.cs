/*
 * Holds the first two steps of password recovery. GetPassword only routes: the selected radio
 * button sends the visitor either to the e-mail recovery page or to the username step.
 * User_GetPassword_question_username checks the validators and a per-session failure count, then
 * looks up the username. If the username exists, it redirects to the security-question page with
 * the name URL-encoded in the query string. Both pages fill the breadcrumb on every request,
 * postbacks included.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using System.Data.SqlClient;
using IXTEZO.Mobile;

namespace IXTEZO.Web.User
{
    // 功能：密码找回方式选择页面
    public class GetPassword : IXTEZO.Web.UI.UserPage
    {
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected RadioButton rdoByMail;
        protected RadioButton rdoBySecInfo;
        protected Button btnSubmit;
        protected HtmlForm form2;

        #region 属性
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
        #region 事件
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Any state other than rdoByMail being checked, including neither button checked, goes
            // to the username step. Passing true ends the request at the redirect.
            if (rdoByMail.Checked)
                Response.Redirect("GetPassword-email.aspx", true);
            else
                Response.Redirect("GetPassword-question-username.aspx", true);
        }
        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", string.Empty);

            if (IsPostBack)
                return;
        }
        #endregion
    }
    // 功能：密码找回页面
    public class User_GetPassword_question_username : IXTEZO.Web.UI.UserPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected TextBox txtUsername;
        protected RequiredFieldValidator RequiredFieldValidator99;
        protected Button btnNext;
        protected HtmlForm form1;

        #region 属性
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
        #region 事件处理

        #region btnNext_Click
        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                this.ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }

            // 防止暴力破解
            if (IXTEZO.OSession.Common.FailedLogingInTimes > 14)
            {
                // Reached once the session's failure count exceeds 14, so a count of 14 still
                // proceeds and 15 is refused. Nothing in this class increments that count.
                this.ShowMsgBox("您本次会话失败登录频繁，请稍候再试。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }

            ToNext();
        }
        #endregion

        #region ToNext
        private void ToNext()
        {
            string username = txtUsername.Text.Trim();
          
            // Matches the trimmed input against UserName and checks only whether such a user
            // exists; no user data is read.
            NWhere = IXTEZO.Entities.tbUser._.UserName == username;
            bool existsUser = BlueCrystal.Data.DbSession.Default.Exists<IXTEZO.Entities.tbUser>(NWhere);
            if (!existsUser)
            {
                this.ShowMsgBox("对不起，用户名不存在。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }

            // UrlEncode keeps characters such as spaces or "&" in the username from breaking the
            // query string. Passing true ends the response, so nothing after this line runs.
            HttpContext.Current.Response.Redirect("GetPassword-question.aspx?username=" + Server.UrlEncode(username), true);
        }
        #endregion

        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", "/user/GetPassword.aspx");
            uc_UserLoc_1.Add("提交用户名", string.Empty);

            if (IsPostBack)
                return;
        }
        #endregion
    }
}
