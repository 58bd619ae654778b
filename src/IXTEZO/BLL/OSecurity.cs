using System;
using System.Web;
using IXTEZO.OConfig;
using IXTEZO.Utls.Image;

namespace IXTEZO.BLL
{
    /// <summary>
    /// 安全: the verification code. With the global setting EnableVerifyCode off every code passes;
    /// otherwise the code must be the one last drawn for this session (Tools_ValidCode.aspx), at
    /// most CodeMinutes old. A code is good for one check.
    /// </summary>
    public static partial class OSecurity
    {
        public const int CodeMinutes = 10;

        public static bool CheckVerifyCode(string code)
        {
            if (!GlobalConfig.EnableVerifyCode) return true;
            System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
            string expected = session[RotatedVisibleVerifyCode.SessionKey] as string;
            object time = session[RotatedVisibleVerifyCode.SessionTimeKey];
            session.Remove(RotatedVisibleVerifyCode.SessionKey);
            session.Remove(RotatedVisibleVerifyCode.SessionTimeKey);
            if (string.IsNullOrEmpty(expected) || string.IsNullOrEmpty(code) || !(time is DateTime)) return false;
            if (DateTime.Now - (DateTime)time > TimeSpan.FromMinutes(CodeMinutes)) return false;
            return string.Equals(expected, code.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
