/*
 * Handles user synchronisation requests from another system, either as query-string parameters or
 * as an XML document in the request body. All request and response values pass through the shared
 * SyncUser instance's sPE_Items collection, addressed by the key stored at each con* position.
 * Page_Load chooses the path: with a syskey in the query string it logs the user in or out
 * directly, and otherwise DealResponse loads the posted XML, checks the syskey, and dispatches on
 * the action element to one handler. Handlers report problems through AddErrorString, and
 * DealResponse turns the error state into a status of "1" or "0" before writing the XML reply.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using IXTEZO.Web.API;
using IXTEZO.Utls;
using System.Xml.XPath;
using IXTEZO.OEnum;
using IXTEZO.BLL;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.API
{
    public partial class UserResponse : Page, IRequiresSessionState
    {
        /// <summary>
        /// One SyncUser per page instance holds the field collection, the XML document and the
        /// error list that every method below reads or writes, so handlers communicate with
        /// DealResponse only through this object.
        /// </summary>
        private SyncUser syncUser = new SyncUser();

        /// <summary>
        /// Cleared by Logout; nothing else in this class assigns it a value.
        /// </summary>
        public string Alert = "";

        /// <summary>
        /// Reads the "password" query-string parameter through SyncUser.QS on each access; the
        /// methods below read the password from sPE_Items instead.
        /// </summary>
        protected string APassword { get { return SyncUser.QS("password"); } }

        /// <summary>
        /// Uses the query string when the syskey parameter is present and the posted XML body
        /// otherwise.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //同步登陆
            string ResquestString = Request.RawUrl;

            // The query-string parameter name is the item's key with its first two characters
            // removed, and values are trimmed before being stored back under the full key.
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString()] = SyncUser.QS(syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString().Substring(2)).Trim();
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()] = SyncUser.QS(syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString().Substring(2)).Trim();
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()] = SyncUser.QS(syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString().Substring(2)).Trim();
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSavecookie).ToString()] = SyncUser.QS(syncUser.sPE_Items.GetKey(syncUser.conSavecookie).ToString().Substring(2)).Trim();
            // Syskey and user name with a password log the user in, and without a password log
            // them out. A syskey with an empty user name does nothing. On this path the syskey is
            // not passed to CheckSysKey and no XML reply is written.
            if (syncUser.sPE_Items.GetByIndex(syncUser.conSyskey).ToString() != "")
            {
                if (syncUser.sPE_Items.GetByIndex(syncUser.conUsername).ToString() != "")
                {
                    if (syncUser.sPE_Items.GetByIndex(syncUser.conPassword).ToString() != "")
                    {
                        loginUser();
                    }
                    else
                    {
                        Logout();
                    }
                }
            }
            else
            {
                DealResponse();
            }
        }

        /// <summary>
        /// Parses the posted XML and validates it, runs the requested action, and writes the XML
        /// reply. The reply's status is "1" with a message on any failure and "0" otherwise.
        /// </summary>
        private void DealResponse()
        {
            String vAlertMessage = "";
            //创建对象
            try
            {
                // When createXmlDom returns false the body is never loaded, and the MSXML message
                // is reported.
                if (syncUser.createXmlDom())
                {
                    syncUser.sMyXmlDoc.Load(Request.InputStream);
                    // Only syskey, user name and action are read here. Each handler reads any
                    // further elements it needs, such as email or password, from the same loaded
                    // document.
                    syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString());
                    syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString());
                    syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAction).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conAction).ToString());
                    if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString()].ToString() == "" || syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString() == "" || syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAction).ToString()].ToString() == "")
                    {
                        vAlertMessage = "未包含必须元素，数据同步被拒绝!";
                    }
                    // Runs even when a required element was empty. In that case CheckSysKey
                    // returns false for an empty name or key, and its message replaces the
                    // missing-element message.
                    if (!CheckSysKey(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString(), syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString()].ToString()))
                    {
                        vAlertMessage = "安全码不符，数据同步被拒绝!";
                    }
                }
                else
                {
                    vAlertMessage = "服务器不支持MSXML对象。";
                }
            }
            catch (Exception ex)
            {
                syncUser.AddErrorString(ex.Message.ToString());
                syncUser.WriteErrXml();
                return;
            }
            // FindError is also checked, so errors that SyncUser recorded while reading nodes stop
            // the request before any action runs.
            if (vAlertMessage != "" || syncUser.FindError)
            {
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conStatus).ToString()] = "1";
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMessage).ToString()] = vAlertMessage;
                syncUser.prepareXML(false);
                syncUser.WriteXml();
                return;
            }

            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAction).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conAction).ToString());
            // An action that matches no case runs no handler, and the reply still reports status
            // "0".
            switch (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAction).ToString()].ToString())
            {
                case "checkname":
                    checkUser();
                    break;
                case "reguser":
                    createUser();
                    break;
                case "login":
                    syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString());
                    loginUser();
                    break;
                case "logout":
                    Logout();
                    break;
                case "update":
                    UpdateUser();
                    break;
                case "delete":
                    DeleteUser();
                    break;
                case "getinfo":
                    GetUserInfo();
                    break;
            }
            // Only the first recorded error becomes the reply message. When checkname finds both
            // the name and the email in use, only the name message is returned.
            if (syncUser.FindError)
            {
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conStatus).ToString()] = "1";
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMessage).ToString()] = syncUser.errorInfor[0];
                syncUser.prepareXML(false);
                syncUser.WriteXml();
            }
            else
            {
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conStatus).ToString()] = "0";
                syncUser.prepareXML(false);
                syncUser.WriteXml();
            }
        }



        /// <summary>
        /// 真实性检测
        /// </summary>
        private bool CheckSysKey(string iName, string iSysKey)
        {
            String vSysKeyString;
            String vSysKeyString1;
            bool retValue = false;

            if (iName == null || iName == "" || iSysKey == null || iSysKey == "")
            {
                return retValue;
            }
            //验证安全码and用户名
            if (iSysKey.Length == 32)
            {
                iSysKey = iSysKey.Substring(9, 16);
            }
            // Both strings are computed from the same input, so the second comparison can only
            // succeed when the first does.
            vSysKeyString = SyncUser.ShortMD5(iName + syncUser.API_Key);
            vSysKeyString1 = SyncUser.ShortMD5(iName + syncUser.API_Key);
            if (iSysKey.ToLower() == vSysKeyString.ToLower() || iSysKey.ToLower() == vSysKeyString1.ToLower())
            {
                retValue = true;
            }
            return retValue;
        }



        /// <summary>
        /// 添加一个用户的函数
        /// </summary>
        private void createUser()
        {
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString());

            // The || short-circuits: if the name exists, the email is not checked, and only the
            // name error is recorded.
            if (CheckUserName(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString()) || CheckUserEmail(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()].ToString()))
            {
                return;
            }

            // Called before the remaining profile fields are read from sPE_Items, so every lookup
            // below depends on it.
            syncUser.prepareData(true);

            DateTime _currentTime = DateTime.Now;
            // _secquestion holds the user name value, not a question; it is used for UserName and
            // for the login below.
            string _password = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()].ToString(), _secanswer =
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAnswer).ToString()].ToString(), _secquestion =
                syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString();
              
            // The password and the security answer are stored as StringUtls.MD5 hashes, while the
            // plain values are also passed as extra arguments to Register. The fields that are not
            // synced get fixed defaults, such as group 2, order 50 and -1 ids.
            BLL.Mem.Register(new tbUser
            {
                Active = true,
                ActiveDate = _currentTime,
                Address = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAddress).ToString()].ToString(),
                Answer = StringUtls.MD5(_secanswer),
                ChnName = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTruename).ToString()].ToString(),
                City = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conCity).ToString()].ToString(),
                CompName =string.Empty,
                CumulativePoint = 0,
                CUserName =string.Empty,
                CustomeFields =string.Empty,
                DomainName = string.Empty,
                EduID = -1,
                EKN = string.Empty,
                Enable = true,
                ESN = string.Empty,
                EUN = string.Empty,
                Fax = string.Empty,
                Hobby = string.Empty,
                HomeName = string.Empty,
                IMMsn = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMsn).ToString()].ToString(),
                IMQQ = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQQ).ToString()].ToString(),
                IndustryID = -1,
                InputTime = _currentTime,
                JobID = -1,
                LastIP = string.Empty,
                LastLogin = _currentTime,
                Lock = false,
                MPhone = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMobile).ToString()].ToString(),
                OrderID = 50,
                Phone = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTelephone).ToString()].ToString(),
                PointLoginIncreasingTime = _currentTime,
                Province = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conProvince).ToString()].ToString(),
                Question = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQuestion).ToString()].ToString(),
                shortDesc = "Sync. User",
                UserBirthday = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conBirthday).ToString()].ToString(),
                UserCP = 0,
                UserEmail = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()].ToString(),
                UserEP = 0,
                UserFace = string.Empty,
                UserGroup = string.Empty,
                UserGroupID = 2,
                UserLogins = 0,
                UserMsg = string.Empty,
                UserName = _secquestion,
                UserPassword = StringUtls.MD5(_password),
                UserPower = 0,
                UserSex = syncUser.exchangeGender(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSex).ToString()].ToString()),
                UserWealth = 0,
                ZipCode = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conZipcode).ToString()].ToString()
            }, _password, _secanswer, null);

            // 检验用户并写入 COOKIE
            BLL.Mem.Login(_secquestion, _password, DateTime.Now, ComUtls.HostAddress);
        }
        /// <summary>
        /// 用户登录函数
        /// </summary>
        private void loginUser()
        {
            string UserName = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString();
            string Password = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()].ToString();

            // The password comes from sPE_Items as received and is passed to Mem.Login unchanged.
            IXTEZO.OEnum.Mem.LogingInResult loginresult = IXTEZO.BLL.Mem.Login(UserName, Password, DateTime.Now, ComUtls.HostAddress);
            switch (loginresult)
            {
                case IXTEZO.OEnum.Mem.LogingInResult.Successful:
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.EmialUnvaild:
                    syncUser.AddErrorString("您还没激活用户电子邮箱地址,请查阅您的电子邮件并且按照操作步骤激活您的帐号。");
                    return;
                case IXTEZO.OEnum.Mem.LogingInResult.InitializationIncomplete:
                    syncUser.AddErrorString("您还没激活用户帐号,请查阅您的电子邮件并且按照操作步骤激活您的帐号。");
                    return;
                case IXTEZO.OEnum.Mem.LogingInResult.Locked:
                    syncUser.AddErrorString("用户名被锁定，请联系管理员。");
                    return;
                case IXTEZO.OEnum.Mem.LogingInResult.PasswordError:
                    syncUser.AddErrorString("密码不正确，请返回重试。");
                    return;
                case IXTEZO.OEnum.Mem.LogingInResult.UserNotExsists:
                    syncUser.AddErrorString("数据库中没有此用户的记录");
                    return;
                case IXTEZO.OEnum.Mem.LogingInResult.Failed: syncUser.AddErrorString("failed");
                    return;
                default:
                    break;
            }
        }
        /// <summary>
        /// 用户信息修改函数
        /// </summary>
        private void UpdateUser()
        {
            string UserName = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString();
            WhereClip whereuser = tbUser._.UserName == UserName;
            IXTEZO.Entities.tbUser user = BlueCrystal.Data.DbSession.Default.Get<IXTEZO.Entities.tbUser>(whereuser);
            if (user == null)
            {
                syncUser.AddErrorString("数据库中没有此用户的记录!");
                return;
            }
            // Fills the profile fields before the checks below read them, as in createUser.
            syncUser.prepareData(true);
            // A new password or answer is stored as an MD5 hash, the same way as at registration.
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()].ToString() != "")
            {
                user.UserPassword = StringUtls.MD5(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()].ToString());
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQuestion).ToString()].ToString() != "")
            {
                user.Question = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQuestion).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAnswer).ToString()].ToString() != "")
            {
                user.Answer = StringUtls.MD5(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAnswer).ToString()].ToString());
            }

            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()].ToString() != "")
            {
                user.UserEmail = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTruename).ToString()].ToString() != "")
            {
                user.ChnName = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTruename).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conBirthday).ToString()].ToString() != "")
            {
                user.UserBirthday = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conBirthday).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMobile).ToString()].ToString() != "")
            {
                user.MPhone = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMobile).ToString()].ToString();
            }
            // One telephone value is written to both Phone and Fax.
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTelephone).ToString()].ToString() != "")
            {
                user.Phone = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTelephone).ToString()].ToString();
                user.Fax = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTelephone).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMsn).ToString()].ToString() != "")
            {
                user.IMMsn = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMsn).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQQ).ToString()].ToString() != "")
            {
                user.IMQQ = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQQ).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSex).ToString()].ToString() != "")
            {
                user.UserSex = syncUser.exchangeGender(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSex).ToString()].ToString());
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAddress).ToString()].ToString() != "")
            {
                user.Address = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAddress).ToString()].ToString();
            }
            if (syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conZipcode).ToString()].ToString() != "")
            {
                user.ZipCode = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conZipcode).ToString()].ToString();
            }
            // Attach is called on the loaded entity before Save writes the changed fields back.
            user.Attach();
            DbSession.Default.Save<tbUser>(user);
        }
        /// <summary>
        /// 用户删除函数
        /// </summary>
        private void DeleteUser()
        {

            string[] UserNames = (StringUtls.Split(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString(), ","));
            foreach (string username in UserNames)
            {
                WhereClip whereuser = tbUser._.UserName == username;
                BlueCrystal.Data.DbSession.Default.Delete<IXTEZO.Entities.tbUser>(whereuser);
            }
        }
        /// <summary>
        /// 获取用户账户信息函数
        /// </summary>
        private void GetUserInfo()
        {
            string UserName = syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString();
            WhereClip whereuser = tbUser._.UserName == UserName;

            IXTEZO.Entities.tbUser user = DbSession.Default.Get<tbUser>(whereuser);
            if (user == null)
            {
                syncUser.AddErrorString("数据库中没有此用户的记录!");
                return;
            }
            // The password slot receives UserPower, so the stored password hash is not copied into
            // the reply.
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conPassword).ToString()] = user.UserPower;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()] = user.UserEmail;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQuestion).ToString()] = user.Question;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAnswer).ToString()] = user.Answer;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conJointime).ToString()] = user.InputTime;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUserip).ToString()] = user.LastIP;
            // The userstatus slot carries the Lock flag.
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUserstatus).ToString()] = user.Lock;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTruename).ToString()] = user.ChnName;
            // exchangeGender is given the stored UserSex as a string, the reverse of its use when
            // a user is saved.
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conSex).ToString()] = syncUser.exchangeGender(user.UserSex.ToString());
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conQQ).ToString()] = user.IMQQ;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMsn).ToString()] = user.IMMsn;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conTelephone).ToString()] = user.Phone;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conMobile).ToString()] = user.MPhone;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conProvince).ToString()] = user.Province;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conCity).ToString()] = user.City;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conAddress).ToString()] = user.Address;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conBirthday).ToString()] = user.UserBirthday;
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conZipcode).ToString()] = user.ZipCode;
        }
        /// <summary>
        /// 检查该用户名及Email是否存在
        /// </summary>
        private void checkUser()
        {
            syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()] = syncUser.getNodeText(syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString());
            CheckUserName(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString()].ToString());
            CheckUserEmail(syncUser.sPE_Items[syncUser.sPE_Items.GetKey(syncUser.conEmail).ToString()].ToString());
        }
        /// <summary>
        /// 验证用户是否存在
        /// </summary>
        private bool CheckUserName(string iName)
        {
            bool bRet = false;
            if (iName == null || iName.Equals(string.Empty) || iName == "")
            {
                return bRet;
            }

            WhereClip whereuser = tbUser._.UserName == iName;

            bRet= BlueCrystal.Data.DbSession.Default.Exists<IXTEZO.Entities.tbUser>(whereuser);
            if (bRet) syncUser.AddErrorString("用户名已经存在!");
            return bRet;
        }

        /// <summary>
        /// 验证用户Email是否存在
        /// </summary>
        private bool CheckUserEmail(string iName)
        {
            bool bRet = false;
            if (iName == null || iName.Equals(string.Empty) || iName == "")
            {
                return bRet;
            }

            WhereClip whereEmail = tbUser._.UserEmail == iName;

            bRet = BlueCrystal.Data.DbSession.Default.Exists<IXTEZO.Entities.tbUser>(whereEmail);
            if (bRet) syncUser.AddErrorString("Email已经存在!");
            return bRet;
        }

        #region 退出系统的函数Logout()
        /// <summary>
        /// Ends the current session through Mem.LogOut. It records no error, so the XML path always
        /// reports success for logout.
        /// </summary>
        private void Logout()
        {
            IXTEZO.BLL.Mem.LogOut();
            Alert = "";
        }
        #endregion
    }
}
