/*
 * Guards form posts in two ways. One is a single-use session verification code with a time limit.
 * The other is SecurityCheck, which runs the named checks over every posted form value and stops
 * the request at the first failure. Check returns the message for a failed check, or null; Refuse
 * shows that message and ends the response. Two small helpers give an MD5 key for link data and
 * test an elapsed interval.
 */
using System;
using System.Web;
using IXTEZO.OConfig;
using IXTEZO.Utls.Image;
using System.Linq;
using System.Text.RegularExpressions;
using IXTEZO.OEnum.Common;
using IXTEZO.Utls;

namespace IXTEZO.BLL
{
    /// <summary>
    /// 安全: the verification code. With the global setting EnableVerifyCode off every code passes;
    /// otherwise the code must be the one last drawn for this session (Tools_ValidCode.aspx), at
    /// most CodeMinutes old. A code is good for one check.
    /// </summary>
    public static partial class OSecurity
    {
        /// <summary>
        /// A code drawn more than this many minutes ago is refused.
        /// </summary>
        public const int CodeMinutes = 10;

        public static bool CheckVerifyCode(string code)
        {
            if (!GlobalConfig.EnableVerifyCode) return true;
            System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
            string expected = session[RotatedVisibleVerifyCode.SessionKey] as string;
            object time = session[RotatedVisibleVerifyCode.SessionTimeKey];
            // Both keys are removed before any test, so even a wrong or expired code uses up the
            // one drawn; trying again needs a newly drawn code.
            session.Remove(RotatedVisibleVerifyCode.SessionKey);
            session.Remove(RotatedVisibleVerifyCode.SessionTimeKey);
            if (string.IsNullOrEmpty(expected) || string.IsNullOrEmpty(code) || !(time is DateTime)) return false;
            // Example: a code drawn at 10:00 and checked at 10:10:30 is more than 10 minutes old
            // and fails; checked at 10:09, it goes on to the comparison.
            if (DateTime.Now - (DateTime)time > TimeSpan.FromMinutes(CodeMinutes)) return false;
            // Only the submitted code is trimmed, and case is ignored: " ab3 " matches "AB3".
            return string.Equals(expected, code.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches "&lt;script" with optional spaces after "&lt;", "javascript:", and any on...=
        /// attribute such as "onclick =", in any case.
        /// </summary>
        private static readonly Regex ScriptRegex = new Regex(@"<\s*script\b|javascript\s*:|\bon[a-z]+\s*=", RegexOptions.IgnoreCase);

        private static readonly Regex SqlRegex = new Regex(@"\b(and|or)\b.{1,6}?(=|>|<|\bin\b|\blike\b)|/\*.+?\*/|\bEXEC\b|UNION.+?SELECT|UPDATE.+?SET|INSERT\s+INTO.+?VALUES|(SELECT|DELETE).+?FROM|(CREATE|ALTER|DROP|TRUNCATE)\s+(TABLE|DATABASE)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Separators for the ForbiddenWord and ForbiddenIPs lists; empty entries are dropped.
        /// </summary>
        private static readonly char[] ListSeparators = { ',', ';', '|', '\r', '\n' };

        /// <summary>
        /// Checks the posted form of the current request for each kind named; the first failure
        /// ends the request with the message page.
        /// </summary>
        public static void SecurityCheck(string verCode, params CheckingType[] types)
        {
            HttpRequest request = HttpContext.Current.Request;
            // Only form fields are checked, skipping fields whose names start with "__" (such as
            // ASP.NET's __VIEWSTATE); a missing value counts as empty.
            string[] values = request.Form.AllKeys.Where(k => k != null && !k.StartsWith("__")).Select(k => request.Form[k] ?? string.Empty).ToArray();
            // Checks run in the order given, and Refuse ends the request, so no later check runs
            // after a failure.
            foreach (CheckingType type in types)
            {
                string error = Check(type, request, values);
                if (error != null)
                {
                    Refuse(error);
                }
            }
        }

        private static string Check(CheckingType type, HttpRequest request, string[] values)
        {
            switch (type)
            {
                case CheckingType.ForbiddenWord:
                    string[] words = GlobalConfig.ForbiddenWord.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // Words are trimmed and blank ones ignored. Contains is a case-sensitive
                    // substring test, so "Bad" does not catch "bad".
                    return values.Any(v => words.Any(w => v.Contains(w.Trim()) && w.Trim().Length > 0)) ? "您提交的内容含有禁止使用的词语。" : null;
                case CheckingType.Referrer:
                    // A post without a Referer header fails. Only the host is compared, ignoring
                    // case, not the scheme or port.
                    return request.UrlReferrer == null || !string.Equals(request.UrlReferrer.Host, request.Url.Host, StringComparison.OrdinalIgnoreCase) ? "请从本站页面提交。" : null;
                case CheckingType.PostInterval:
                    int interval = GlobalConfig.GlobalSubmitDataInterval;
                    // An interval of 0 or less turns this check off; otherwise a post within that
                    // many seconds of the session's LastPost is refused.
                    return interval > 0 && OSession.Common.LastPost.AddSeconds(interval) > DateTime.Now ? string.Format("两次提交须间隔{0}秒，请稍候再试。", interval) : null;
                case CheckingType.ForbiddenIP:
                    string ip = request.UserHostAddress ?? string.Empty;
                    // Each listed entry must equal the client address exactly after trimming;
                    // there are no ranges or masks.
                    return GlobalConfig.ForbiddenIPs.Split(ListSeparators, StringSplitOptions.RemoveEmptyEntries).Any(f => f.Trim() == ip) ? "您的IP地址不允许提交。" : null;
                case CheckingType.PostableChar:
                    // Control characters other than CR, LF and tab fail.
                    return values.Any(v => v.Any(c => char.IsControl(c) && c != '\r' && c != '\n' && c != '\t')) ? "您提交的内容含有不允许的字符。" : null;
                case CheckingType.MatchableChar:
                    // Each value must hold as many "<" as ">": "a<b" fails and "<b>" passes.
                    return values.Any(v => v.Count(c => c == '<') != v.Count(c => c == '>')) ? "您提交的内容含有不匹配的字符。" : null;
                case CheckingType.ScriptAttack:
                    return values.Any(v => ScriptRegex.IsMatch(v)) ? "您提交的内容含有脚本。" : null;
                case CheckingType.SqlInjection:
                    return values.Any(v => SqlRegex.IsMatch(v)) ? "您提交的参数不合法！" : null;
            }
            // A type with no case here passes.
            return null;
        }

        private static void Refuse(string message)
        {
            IXTEZO.Web.UI.UserPage page = HttpContext.Current.Handler as IXTEZO.Web.UI.UserPage;
            if (page != null)
            {
                // On a UserPage the message box comes first; the encoded message is written and
                // the response ended either way.
                page.ShowMsgBox(message, MessageType.Error);
            }
            HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(message));
            HttpContext.Current.Response.End();
        }

        /// <summary>The check key of a link's data: MD5 of the text.</summary>
        public static string GetNormalKey(string text)
        {
            // Null is hashed as the empty string.
            return (text ?? string.Empty).MD5();
        }

        /// <summary>Whether at least seconds have passed since the last time.</summary>
        public static bool CheckInterval(System.DateTime last, int seconds)
        {
            // Exactly that many seconds passes. A last time in the future gives a negative span
            // and fails for any positive seconds.
            return (System.DateTime.Now - last).TotalSeconds >= seconds;
        }
    }
}
