/*
 * Handles the posted registration form as a chain of guards, each of which shows a warning box and
 * returns at the first failure: request method, user name length, password length and
 * confirmation, e-mail pattern, then the verification code. Only when all of them pass is a tbUser
 * built from the RF values and fixed defaults and handed to BLL.Mem.Register. Its RegisterResult
 * alone decides the message, and only Success goes on to BLL.Mem.Login with the same plain
 * password, time and IP.
 */
using System;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// 会员注册提交 (/user/RegisterPost.aspx): the handler the registration form of register.aspx
    /// posts to. It checks the form, creates the member (BLL.Mem.Register, with the invitation code),
    /// signs him in and goes to the member centre.
    /// </summary>
    public class User_RegisterPost : UserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.HttpMethod != "POST")
            {
                Response.Redirect("/user/register.aspx");
                return;
            }
            string username = RF("txtUsername");
            string pwd = RF("txtPin");
            string email = RF("txtEmail");
            // Both bounds are inclusive, so 2 and 50 characters pass while 1 or 51 fail; Length
            // counts UTF-16 characters, so a two-character Chinese name is accepted.
            if (username.Length < 2 || username.Length > 50)
            {
                ShowMsgBox("用户名须为 2-50 个字符。", MessageType.Warning);
                return;
            }
            // The confirmation must match exactly (ordinal, case-sensitive), and the check happens
            // only after the length test.
            if (pwd.Length < 6 || pwd != RF("txtConfirmPin"))
            {
                ShowMsgBox("密码至少 6 位，且两次输入须一致。", MessageType.Warning);
                return;
            }
            if (!Regex.IsMatch(email, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$"))
            {
                ShowMsgBox("E-mail 格式不正确。", MessageType.Warning);
                return;
            }
            if (!BLL.OSecurity.CheckVerifyCode(RF("txtVerCode")))
            {
                ShowMsgBox("验证错误或者已过期，请重新输入。", MessageType.Warning);
                return;
            }
            // One timestamp serves ActiveDate, InputTime, LastLogin, PointLoginIncreasingTime and
            // the Login call, so all of them are equal.
            DateTime now = DateTime.Now;
            // UserGroupID is Agent only when stfgroup equals the Agent value written as a number;
            // any other value, empty included, gives Register. Enable starts false whenever
            // GlobalConfig.NeedActiveMembership is set.
            tbUser user = new tbUser
            {
                Active = true, ActiveDate = now, Address = "", Answer = "", ChnName = RF("txtChnName"),
                City = RF("region1$child"), Province = RF("region1$parent"), CompName = "", Enable = !GlobalConfig.NeedActiveMembership,
                Fax = "", IndustryID = ComUtls.ParseInt(RF("ddlIndustry"), 0), JobID = ComUtls.ParseInt(RF("ddlPositions"), 0),
                EduID = ComUtls.ParseInt(RF("ddlEducational"), 0), InputTime = now, LastIP = IP, LastLogin = now, Lock = false,
                MPhone = "", OrderID = 50, Phone = "", Question = "", shortDesc = "", UserBirthday = "", UserEmail = email,
                UserFace = "", UserLogins = 0, UserMsg = "", UserName = username, UserPassword = StringUtls.MD5(pwd),
                UserPower = 0, UserSex = 2, UserWealth = 0, ZipCode = "", Hobby = "",
                UserGroupID = RF("stfgroup") == ((int)OEnum.Users.UserRank.Agent).ToString() ? (int)OEnum.Users.UserRank.Agent : (int)OEnum.Users.UserRank.Register,
                UserCP = 0, UserEP = 0, IMMsn = "", IMQQ = "", HomeName = "", ESN = "", EUN = "", EKN = "", DomainName = "",
                CustomeFields = "", PointLoginIncreasingTime = now, CumulativePoint = 0, CUserName = ""
            };
            switch (BLL.Mem.Register(user, pwd, RF("code"), null))
            {
                case RegisterResult.IDExists:
                    ShowMsgBox("该用户名已被注册，请换一个。", MessageType.Warning);
                    return;
                case RegisterResult.EmailExists:
                    ShowMsgBox("该 E-mail 已被注册。", MessageType.Warning);
                    return;
                case RegisterResult.Success:
                    BLL.Mem.Login(username, pwd, now, IP);
                    ShowMsgPage("会员中心", "/user/", "注册成功，欢迎您，" + username + "！", MessageType.Success);
                    return;
                default:
                    ShowMsgBox("对不起，注册失败，请稍候重试。", MessageType.Error);
                    return;
            }
        }
    }
}
