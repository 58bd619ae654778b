using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using IXTEZO.Utls;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 后台页面基类 (no sign-in needed: the login and error pages): request values, the scripts the
    /// page adds (files by key, code to run when the page has loaded, code for the head), messages
    /// through script, and sending the visitor to the error page.
    /// </summary>
    public partial class AdminBasePage : BasePage
    {
        private readonly List<KeyValuePair<string, string>> scriptFiles = new List<KeyValuePair<string, string>>();
        private readonly StringBuilder startupScript = new StringBuilder();
        private readonly StringBuilder headerScript = new StringBuilder();

        /// <summary>The back end's folder as an address: "/Manager/".</summary>
        public static string ManagerPath
        {
            get { return "/" + OConfig2.PrivateSet.OverrideManagerPath + "/"; }
        }

        #region 请求
        /// <summary>The query-string value, or an empty string.</summary>
        protected string QS(string key)
        {
            return Request.QueryString[key] ?? string.Empty;
        }

        /// <summary>The query-string value, or the default when it is missing or empty.</summary>
        protected string QS(string key, string defaultValue)
        {
            string v = Request.QueryString[key];
            return string.IsNullOrEmpty(v) ? defaultValue : v;
        }

        /// <summary>The posted form value, or an empty string.</summary>
        protected string RF(string key)
        {
            return Request.Form[key] ?? string.Empty;
        }

        protected string RF(string key, string defaultValue)
        {
            string v = Request.Form[key];
            return string.IsNullOrEmpty(v) ? defaultValue : v;
        }

        /// <summary>The visitor's address.</summary>
        protected string IP
        {
            get { return Request.UserHostAddress ?? string.Empty; }
        }
        #endregion

        #region 脚本
        /// <summary>Adds a script file under a key (a later file of the same key replaces it).</summary>
        protected void AddScript(string key, string url)
        {
            RemoveScript(key);
            scriptFiles.Add(new KeyValuePair<string, string>(key, url));
        }

        /// <summary>Adds script code that runs when the page has loaded.</summary>
        protected void AddScript(string script)
        {
            startupScript.AppendLine(script.TrimEnd(';') + ";");
        }

        /// <summary>Adds script code to the page's head.</summary>
        protected void AddScriptToHeader(string script)
        {
            headerScript.AppendLine(script);
        }

        protected void RemoveScript(string key)
        {
            scriptFiles.RemoveAll(s => s.Key == key);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            StringBuilder head = new StringBuilder();
            foreach (KeyValuePair<string, string> file in scriptFiles)
            {
                head.AppendFormat("<script type=\"text/javascript\" src=\"{0}\"></script>", HttpUtility.HtmlAttributeEncode(file.Value)).AppendLine();
            }
            if (headerScript.Length > 0)
            {
                head.Append("<script type=\"text/javascript\">").Append(headerScript).AppendLine("</script>");
            }
            // Without a server-side head the files and head code are written before the page.
            if (Header != null)
                Header.Controls.Add(new LiteralControl(head.ToString()));
            else
                pendingHead = head.ToString();
            if (Form != null && startupScript.Length > 0)
            {
                ClientScript.RegisterStartupScript(GetType(), "AdminBasePage", startupScript.ToString(), true);
                startupScript.Length = 0;
            }
        }

        private string pendingHead = string.Empty;

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(pendingHead);
            base.Render(writer);
            if (startupScript.Length > 0)
            {
                writer.Write("<script type=\"text/javascript\">" + startupScript + "</script>");
            }
        }

        private static string Js(string text)
        {
            return HttpUtility.JavaScriptStringEncode(text ?? string.Empty);
        }
        #endregion

        #region 消息
        /// <summary>Shows the message (through the back end's _alert when the page has it).</summary>
        protected void _Alert(string msg)
        {
            AddScript(string.Format("(window._alert||window.alert)('{0}')", Js(msg)));
        }

        /// <summary>Shows the message; reload true reloads the page after it.</summary>
        protected void _Alert(string msg, bool reload)
        {
            AddScript(string.Format("if(window._alert){{_alert('{0}',{1});}}else{{alert('{0}');{2}}}", Js(msg), reload ? "true" : "false", reload ? "location.reload();" : ""));
        }

        /// <summary>Shows the message; args are the further arguments of _alert (e.g. "true,function(){listView();}").</summary>
        protected void _Alert(string msg, string args)
        {
            AddScript(string.Format("if(window._alert){{_alert('{0}',{1});}}else{{alert('{0}');}}", Js(msg), args));
        }

        /// <summary>Shows the message, then goes to the address (reload: as with _Alert).</summary>
        protected void _AlertAndJump(string msg, bool reload, string url)
        {
            AddScript(string.Format("alert('{0}');location.href='{1}'", Js(msg), Js(url)));
        }

        protected void Alert(string msg)
        {
            AddScript(string.Format("alert('{0}')", Js(msg)));
        }

        protected void AlertAndRedirect(string msg, string url)
        {
            AddScript(string.Format("alert('{0}');location.href='{1}'", Js(msg), Js(url)));
        }

        protected void ShowMsg(string msg)
        {
            Alert(msg);
        }

        /// <summary>Shows the message of an action's result above the page.</summary>
        protected void ShowTopMessage(string msg)
        {
            Alert(msg);
        }

        /// <summary>Asks the question; OK goes to yesUrl, Cancel to noUrl. The message is script text (it may hold \n).</summary>
        protected void ConfirmAndRedirect(string msg, string yesUrl, string noUrl)
        {
            AddScript(string.Format("if(confirm('{0}')){{location.href='{1}';}}else{{location.href='{2}';}}", msg.Replace("'", "\\'"), Js(yesUrl), Js(noUrl)));
        }

        /// <summary>Closes the pop-up this page is shown in.</summary>
        protected void HideHidePop()
        {
            AddScript("if(window.parent&&window.parent!=window&&window.parent.hidePop){window.parent.hidePop();}");
        }

        /// <summary>Hands the message and the object (as JSON) to the opener's callback.</summary>
        protected void Callback(string msg, object obj, bool close)
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            AddScript(string.Format("if(window.parent&&window.parent.callback){{window.parent.callback('{0}',{1},{2});}}else{{alert('{0}');}}", Js(msg), json, close ? "true" : "false"));
        }
        #endregion

        #region 检查
        /// <summary>Sends a form posted from another site to the error page.</summary>
        protected void CheckPostSourceAndRedirect()
        {
            Uri referrer = Request.UrlReferrer;
            string host = (Request.Headers["Host"] ?? Request.Url.Authority).Split(':')[0];
            if (referrer == null || !string.Equals(referrer.Host, host, StringComparison.OrdinalIgnoreCase))
            {
                RedirectErrorPage("非法的提交来源，请从本站页面提交。");
            }
        }

        protected bool CheckVerifyCode(string code)
        {
            return BLL.OSecurity.CheckVerifyCode(code);
        }

        /// <summary>Sends the visitor to the back end's error page with the message (top: out of any frame).</summary>
        protected void RedirectErrorPage(string msg)
        {
            RedirectErrorPage(msg, false);
        }

        protected void RedirectErrorPage(string msg, bool top)
        {
            string url = ManagerPath + "error_cs.aspx?msg=" + HttpUtility.UrlEncode(StringUtls.Encryption.Encrypt(msg, true))
                + "&url=" + HttpUtility.UrlEncode(StringUtls.Encryption.Encrypt(Request.RawUrl, true)) + (top ? "&top=1" : string.Empty);
            Response.Redirect(url, true);
        }
        #endregion

        /// <summary>Hands the message and the object (as JSON) to the opener's callback, then runs the script (e.g. reloading this frame) unless the pop-up closes.</summary>
        protected void Callback(string msg, string script, object obj, bool close)
        {
            Callback(msg, obj, close);
            if (!close && !string.IsNullOrEmpty(script)) AddScript(script);
        }
    }
}
