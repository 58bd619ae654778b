/*
 * Lets a signed-in member change their password. btnSubmit_Click first checks the page validators
 * and the verify code, then compares the MD5 of the entered current password with the stored hash.
 * It confirms that a row with that hash and the member's ID exists, and sends the new password to
 * the external sync service through APIUpdatePassword. Only then does it write the new MD5 hash,
 * log the member out and show the result. Because the sync call comes before the local update, a
 * sync error stops the change before anything is written locally.
 */
using System;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UI;

using IXTEZO.OSession;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// 修改密码
    /// </summary>
    public class ChangePws : IXTEZO.Web.UI.MembershipPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected TextBox txtOldPin;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtNewPin;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtConfirmPin;
        protected CompareValidator CompareValidator1;
        protected TextBox txtVerCode;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected HtmlTableRow trVerCode;
        protected Button btnSubmit;
        protected HtmlForm form1;

        #region 属性
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion
        #region 更新旧版
        /// <summary>
        /// Returns "-1" when the sync service is disabled, "1" when the post reports no error, or
        /// else the first error text from the service. The request carries the action "update", the
        /// username, the password exactly as passed in, and a key made by ShortMD5 of the username
        /// joined with the service's API key.
        /// </summary>
        protected string APIUpdatePassword(string username, string password)
        {
            IXTEZO.Web.API.SyncUser sy = new IXTEZO.Web.API.SyncUser();
            if (sy.API_Enable == false)
                return "-1";
            sy.prepareXML(true);
            string Key = IXTEZO.Web.API.SyncUser.ShortMD5(username + sy.API_Key);
            sy.setNodeText(sy.sPE_Items.GetKey(sy.conAction).ToString(), "update");
            sy.setNodeText(sy.sPE_Items.GetKey(sy.conUsername).ToString(), username);
            sy.setNodeText(sy.sPE_Items.GetKey(sy.conPassword).ToString(), password);
            sy.setNodeText(sy.sPE_Items.GetKey(sy.conSyskey).ToString(), Key);
            sy.SendPost();
            if (sy.FindError)            {
                return sy.errorInfor[0].ToString();
            }
            else
                return "1";
        }
        #endregion

        #region Events
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                this.ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Error);
                return;
            }
            if (!IXTEZO.BLL.OSecurity.CheckVerifyCode(txtVerCode.Text.Trim()))
            {
                this.ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。", MessageType.Error);
                return;
            }
            #region 字段和对应的值

            List<Field> fl = new List<Field>();
            List<object> vl = new List<object>();

            
            // Only the current password is hashed at this point. The comparison below lowercases
            // both sides, so an upper-case or lower-case hex digest matches either way.
            string oldPWS = IXTEZO.Utls.StringUtls.MD5(txtOldPin.Text.Trim());
            string newPWS = txtNewPin.Text.Trim();

            //验证旧密码
            if (oldPWS.ToLower() != UserEnt.UserPassword.ToLower())
            {
                this.ShowMsgBox("您输入的现用密码错误。", MessageType.Error);
                return;
            }
            //新密码
            if (newPWS.Length > 0)
            {
                fl.Add(tbUser._.UserPassword);
                vl.Add(IXTEZO.Utls.StringUtls.MD5(newPWS));
            }
            

            // Copies the paired lists into index-aligned arrays, so field i is set to value i. If
            // the trimmed new password was empty, nothing was queued and both arrays have length
            // zero.
            NField = new Field[vl.Count];
            NValues = new object[vl.Count];
            for (int i = 0; i < vl.Count; i++)
            {
                NField[i] = fl[i];
                NValues[i] = vl[i];
            }
            #endregion
            // Requiring both the old hash and the member's ID limits the update to this member's
            // row, and only while the old password is still stored.
            NWhere = tbUser._.UserPassword == oldPWS && tbUser._.ID == Mem.ID;
            bool existUser = DbSession.Default.Exists<tbUser>(NWhere);
            if (!existUser)
            {                
                this.ShowMsgBox("旧密码不正确，修改密码失败，请核正后再试。");
                return;
            }
            
            string uStatus = APIUpdatePassword(Mem.Username, newPWS);
            // Any status other than "-1" (sync disabled) or "1" (synced) is an error text from the
            // service, and it aborts before the local update runs.
            if (uStatus != "-1" && uStatus !="1")
            {
                this.ShowMsgBox("密码修改失败，请联系网站管理员，错误代码 0009。");
                return;
            }
            int result = 0;
            
            result = DbSession.Default.Update<tbUser>(NField, NValues, NWhere);



            // The logout happens whether or not the update changed a row, so a failed update still
            // ends the session.
            IXTEZO.BLL.Mem.LogOut();

            string logi = "更新安全信息" 
                + ((result > 0) 
                    ? ("成功，现在您的登录已被注销，请重新<a class='u' href='/user/login.aspx'>登录</a>。") 
                    : "失败，请稍候重试。");
            // On success the sync status, "1" or "-1", is appended to the message shown on the
            // page.
            if (result > 0)
                this.ShowMsgPage("登录", "/user/login.aspx", logi+uStatus, MessageType.Succeed);
            else
                this.ShowMsgPage(logi, MessageType.RuningError);
        }

        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "password";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("修改密码", string.Empty);
            this.Title = @"修改密码 - 会员中心";

            if (IsPostBack)
                return;
        }
        #endregion


        protected override int PermissionID
        {
            //需要拥有用户组权限，所以指定为-1
            get
            {
                return -1;
            }
        }
    }

}
