/*
 * Handles mobile sign-up by email or phone number: Button1_Click reads the form and looks for an
 * existing account matching the phone or email. It then validates the fields for whichever mode
 * applies, fills a new tbUser and hands it to BLL.Mem.Register. On success the new member is
 * logged in and redirected to the mobile user index. Failures are reported through ErrorInfo,
 * which Page_Load clears, or sets to a notice when a member is already logged in.
 */
using System;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
namespace IXTEZO.Web.Mobile.User
{
    public partial class Register : MUserPage
    {
        private string _ErrorInfo = "";
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set { _ErrorInfo = value; }
        }

        private string _Code;
        /// <summary>
        /// Filled from QS on the first read and cached in _Code; if QS returns null, _Code stays
        /// null and QS is called again on the next read.
        /// </summary>
        public string Code
        {
            get
            {
                if (_Code == null)
                {
                    _Code = QS("code");
                }
                return _Code;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorInfo = "";
            if (BLL.Mem.CheckPassport()) //如果会员已经登录
            {
                ErrorInfo = "<a href='/Mobile/user/login.aspx?action=logout'>注销</a> 您现在已登录，不能注册，如需继续注册，请当退出当前登录 <a href='/user'>会员中心</a>||<a href='/user/login.aspx?action=logout'>退出</a>";
            }
        }

        protected static bool CheckVerifyCode(string verCode)//验证验证码
        {
            return BLL.OSecurity.CheckVerifyCode(verCode);
        }

        protected virtual void Button1_Click(object sender, System.EventArgs e)
        {
            //注册手机

            string UserPhone = txtPhone.Text.Trim();
            string UserPwd = txtPwd.Text.Trim();
            string VerCode = txtVai.Text.Trim();
            string UserEmail = txtEmail.Text.Trim();
            // Phone pattern: 11 characters, made up of a 1, one character from the bracket set
            // such as 3 or 8, then nine digits, e.g. 13912345678.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^1[3|4|5|7|8][0-9]\d{8}$");

            //验证邮箱
            System.Text.RegularExpressions.Regex regemail = new System.Text.RegularExpressions.Regex(@"^([a-zA-Z0-9_-])+@([a-zA-Z0-9_-])+((\.[a-zA-Z0-9_-]{2,3}){1,2})$");

            BlueCrystal.Data.DbSession session = BlueCrystal.Data.DbSession.Default;
            // With no phone the clause starts out null. Whether the email comparison is OR'd in is
            // decided by WhereClip's ! operator, so beUser may match on either field.
            var whereClip = string.IsNullOrEmpty(UserPhone) ? null : tbUser._.MPhone==UserPhone;

            if (!whereClip)
            {
                whereClip |= tbUser._.UserEmail == UserEmail;
            }
            
            // Looked up once, before any validation, and reused by the duplicate check in both
            // branches below.
            IXTEZO.Entities.tbUser beUser = session.Get<IXTEZO.Entities.tbUser>(whereClip);


            //邮箱为空，判断是否为手机注册
            if ((string.IsNullOrEmpty(UserEmail) || UserEmail == "请输入邮箱"))
            {
                //判断手机号码是为空
                if (string.IsNullOrEmpty(UserPhone) || UserPhone == "请输入手机号")
                {
                    // Reached only when both email and phone are empty or still hold their prompt
                    // text.
                    ErrorInfo = "";

                    ErrorInfo += "请输入邮箱或者手机号<br />";
                    return;
                }

            }

            //判断是否为邮箱注册
            if (!string.IsNullOrEmpty(UserEmail) && UserEmail != "请输入邮箱")
            {
                // A usable email selects email mode even when a phone was also typed, and that
                // phone is checked only by the block after both branches. Both branches test in
                // the same order: format, password present, length 6 to 16, code present,
                // duplicate account, and the verification code last.
                if (!regemail.IsMatch(UserEmail))
                {
                    ErrorInfo = "";

                    ErrorInfo += "邮箱格式不正确，请重新填写<br />";
                    return;
                }

                if (string.IsNullOrEmpty(UserPwd) || UserPwd == "6到16位任意字符")
                {
                    ErrorInfo = "";

                    ErrorInfo += "请输入密码<br />";
                    return;
                }

                // Length is measured after Trim, so " abc12 " counts as 5 and is rejected, while
                // exactly 16 characters still passes.
                if (UserPwd.Length < 6 || UserPwd.Length > 16)
                {
                    ErrorInfo = "";

                    ErrorInfo += "密码长度为6到16位任意字符<br />";
                    return;
                }

                if (string.IsNullOrEmpty(VerCode) || VerCode == "请输入验证码")
                {
                    ErrorInfo = "";

                    ErrorInfo += "请输入验证码<br />";
                    return;
                }

                if (beUser != null)
                {
                    ErrorInfo = "";

                    ErrorInfo += "此手机号码或者邮箱已经注册过了<br />";
                    return;
                }


                if (!CheckVerifyCode(VerCode))
                {
                    ErrorInfo = "";

                    ErrorInfo += "验证码不正确，请重新输入<br />";
                    return;
                }

            }

            //如果是手机号码
            else
            {
                // Phone mode: the email is empty or the prompt, and the phone is non-empty here
                // because the earlier check returned otherwise, so the pattern test comes first.
                if (!regex.IsMatch(UserPhone))
                {
                    ErrorInfo = "";

                    ErrorInfo += "您输入的手机号码格式不正确<br />";
                    return;
                }

                if (string.IsNullOrEmpty(UserPwd) || UserPwd == "6到16位任意字符")
                {
                    ErrorInfo = "";

                    ErrorInfo += "请输入密码<br />";
                    return;
                }

                if (UserPwd.Length < 6 || UserPwd.Length > 16)
                {
                    ErrorInfo = "";

                    ErrorInfo += "密码长度为6到16位任意字符<br />";
                    return;
                }

                if (string.IsNullOrEmpty(VerCode) || VerCode == "请输入验证码")
                {
                    ErrorInfo = "";

                    ErrorInfo += "请输入验证码<br />";
                    return;
                }

                if (beUser != null)
                {
                    ErrorInfo = "";

                    ErrorInfo += "此手机号码或者邮箱已经注册过了<br />";
                    return;
                }



                if (!CheckVerifyCode(VerCode))
                {
                    ErrorInfo = "";

                    ErrorInfo += "验证码不正确，请重新输入<br />";
                    return;


                }


            }

            //验证是否手机注册并且邮箱不为空
            if (!string.IsNullOrEmpty(UserPhone) && !string.IsNullOrEmpty(UserEmail) && UserEmail != "请输入邮箱")
            {
                // Covers email mode when a phone was also entered, because that branch never
                // checked the phone's format.
                if (!regex.IsMatch(UserPhone))
                {
                    ErrorInfo = "";

                    ErrorInfo += "您输入的手机号码格式不正确<br />";
                    return;
                }


            }



            string pwd = UserPwd;
            IXTEZO.Entities.tbUser user = new IXTEZO.Entities.tbUser();

            DateTime now = DateTime.Now;
            user.Active = true;
            user.ActiveDate = now;
            user.Address = "";
            user.Answer = string.Empty;
            user.ChnName = "";
            user.City = "";
            user.CompName = "";
            // New accounts start disabled when GlobalConfig.NeedActiveMembership is true, and
            // enabled otherwise.
            user.Enable = !IXTEZO.OConfig.GlobalConfig.NeedActiveMembership;
            user.Fax = "";
            user.IndustryID = 0;
            user.JobID = 0;
            user.InputTime = now;
            user.LastIP = string.Empty;
            user.LastLogin = now;
            user.Lock = false;
            user.MPhone = UserPhone;
            user.OrderID = 50;
            user.Phone = "";
            user.Province = "";
            user.Question = string.Empty;
            user.shortDesc = string.Empty;
            user.UserBirthday = "";
            user.UserEmail = UserEmail;
            user.UserFace = string.Empty;
            user.UserLogins = 0;
            user.UserMsg = string.Empty;
            // The phone takes priority as the login name, so a sign-up with both phone and email
            // gets the phone as UserName. The Login call below uses this same value.
            user.UserName = string.IsNullOrEmpty(UserPhone) ? UserEmail : UserPhone;
            // Only the MD5 of the trimmed password is set on the entity; the plain password is
            // still passed separately to Register and Login.
            user.UserPassword = IXTEZO.Utls.StringUtls.MD5(pwd);
            user.UserPower = 0;
            user.UserSex = 0;
            user.UserWealth = 0;
            user.ZipCode = "";
            user.Hobby = "";
            user.EduID = 0;
            user.UserGroupID = 3;
            user.UserCP = 0;
            user.UserEP = 0;
            user.IMMsn = string.Empty;
            user.IMQQ = string.Empty;
            user.HomeName = string.Empty;
            user.ESN = string.Empty;
            user.EUN = string.Empty;
            user.EKN = string.Empty;
            user.DomainName = "";
            user.CustomeFields = string.Empty;
            user.PointLoginIncreasingTime = DateTime.Now;
            user.CumulativePoint = 0;
            user.CUserName = string.Empty;
            tbInviteLog InviteLog = new tbInviteLog();
            // IDExists shows a generic retry message. Any other non-success result matches no case
            // and leaves ErrorInfo as it was.
            IXTEZO.OEnum.RegisterResult result = BLL.Mem.Register(user, pwd, "", InviteLog);
            switch (result)
            {
                case IXTEZO.OEnum.RegisterResult.IDExists:
                    ErrorInfo = "对不起，注册失败，请稍候重试。<br />";
                    break;
                case IXTEZO.OEnum.RegisterResult.Success:



                    // Login uses the plain password and the UserName stored above. It must come
                    // before the redirect, because Response.Redirect ends the response.
                    IXTEZO.BLL.Mem.Login(user.UserName, pwd, DateTime.Now, IP);
                    Response.Redirect("/Mobile/User/Index.aspx");
                    break;
            }
        }


    }
}
