using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.OSession;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// Lets a logged-in member change the security question and answer. The submit handler checks
    /// the validators, the captcha and the current password, then hashes the answer only when both
    /// question and answer are given. It confirms the old password again in the database and
    /// forwards the raw question and answer to the external sync API through APIUpdate. Only then
    /// does it update the row, log the member out and show the result page.
    /// </summary>
    public class PwsProtected : MembershipPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected TextBox txtOldPin;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox txtSecQus;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox txtSecAsr;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtVerCode;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.HtmlControls.HtmlTableRow trVerCode;
        protected Button btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "sec";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("修改密码保护", string.Empty);
            Title = "修改密码保护 - 会员中心";

            if (IsPostBack)
            {
                return;
            }
        }
        #endregion

        protected override int PermissionID
        {
            get { return -1; }
        }
        #region Events Handles
        /// <summary>
        /// Returns "-1" when the sync API is disabled, "1" when the post succeeds, or the first
        /// error text; the caller accepts only "-1" and "1".
        /// </summary>
        protected string APIUpdate(string username, string srcSecQus, string srcSecAsr)
        {
            IXTEZO.Web.API.SyncUser syncUser = new IXTEZO.Web.API.SyncUser();
            if (!syncUser.API_Enable)
            {
                return "-1";
            }
            syncUser.prepareXML(true);
            // The syskey node carries SyncUser.ShortMD5 of the username followed by the API key.
            string strMd5 = IXTEZO.Web.API.SyncUser.ShortMD5(username + syncUser.API_Key);
            // Node names are looked up through sPE_Items.GetKey with the SyncUser constants; the
            // action is always "update".
            syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conAction).ToString(), "update");
            syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString(), username);
            syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conQuestion).ToString(), srcSecQus);
            syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conAnswer).ToString(), srcSecAsr);
            syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString(), strMd5);
            syncUser.SendPost();
            if (syncUser.FindError)
            {
                // Only the first entry of errorInfor is returned.
                return syncUser.errorInfor[0].ToString();
            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// 修改密码保护事件响应，包括最初的客户端检查
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            //表单验证
            if (!IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Warning);
                return;
            }
            // A failed captcha stops before the password is checked.
            if (!OSecurity.CheckVerifyCode(txtVerCode.Text.Trim()))
            {
                ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。", MessageType.Warning);
                return;
            }

            List<Field> fld = new List<Field>();
            List<object> val = new List<object>();

            //旧密码
            string oldPin = StringUtls.MD5(txtOldPin.Text.Trim());
            //密码提示问题
            string Question = txtSecQus.Text.Trim();
            // srcQuestion and srcAnswer keep the raw text for the sync API, while Answer may be
            // replaced by its hash.
            string srcQuestion = Question;
            //密码提示答案
            string Answer = txtSecAsr.Text.Trim();
            string srcAnswer = Answer;
            string srcPassword = string.Empty;

            // The MD5 of the typed old password is compared with the stored hash ignoring case.
            if (oldPin.ToLower() != UserEnt.UserPassword.ToLower())
            {
                ShowMsgBox("您输入的现用密码错误。", MessageType.Warning);
                return;
            }
            //如果密保均为空，且密码为空，则密保无效
            if (srcQuestion.Length > 0 || srcAnswer.Length > 0)
            {
                // The answer is hashed only when both parts are filled: question "q" with answer
                // "a" stores MD5("a"), while an empty question leaves Answer as the raw "a".
                if (srcQuestion.Length > 0 && srcAnswer.Length > 0)
                {
                    Answer = StringUtls.MD5(Answer);
                }
            }
            // The answer and question columns are added as a pair, and only when Answer is
            // non-empty.
            if (Answer.Length > 0)
            {
                fld.Add(tbUser._.Answer);
                val.Add(Answer);

                fld.Add(tbUser._.Question);
                val.Add(Question);
            }

            //UPDATE
            NField = new Field[val.Count];
            // fld and val always grow together, so copying by index keeps each field paired with
            // its value.
            NValues = new Object[val.Count];
            for (int i = 0; i < val.Count; i++)
            {
                NField[i] = fld[i];
                NValues[i] = val[i];
            }
            // This condition checks the old hash exactly and the session member ID; the same
            // NWhere later limits the update to that row.
            NWhere = tbUser._.UserPassword == oldPin && tbUser._.ID == IXTEZO.OSession.Mem.ID;
            bool checkOldPassword = DbSession.Default.Exists<tbUser>(NWhere);
            if (!checkOldPassword)
            {
                ShowMsgBox("旧密码不正确，修改密码保护失败，请核正后再试。");
                return;
            }
            //UPDATE 到门户
            string apiResult = APIUpdate(IXTEZO.OSession.Mem.Username, srcQuestion, srcAnswer);
            // Any result other than disabled ("-1") or success ("1") stops before the local
            // database is changed.
            if (apiResult != "-1" && apiResult != "1")
            {
                ShowMsgBox("密码保护修改失败，请联系网站管理员，错误代码 0010。");
                return;
            }
				
            int result = DbSession.Default.Update<tbUser>(NField, NValues, NWhere);

            //修改成功，注销登录
            IXTEZO.BLL.Mem.LogOut();

            // The member was logged out above whether or not a row was updated; the text and
            // message type follow from result.
            string txt = "更新安全信息" + (result > 0 ? "成功，现在您的登录已被注销，请重新<a class='u' href='/user/login.aspx'>登录</a>。" : "失败，请稍候重试。");
            if (result > 0)
            {
                ShowMsgPage(txt, MessageType.Success);
            }
            else
            {
                ShowMsgPage(txt, MessageType.Error);
            }
        } 
        #endregion
    }
}
