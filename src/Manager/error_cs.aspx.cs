/*
 * Renders an admin error page from an encrypted message and an optional encrypted return URL, both
 * taken from the query string. RefUrl and ErrorMessage decrypt their values once and cache them,
 * and InitObject builds the body HTML from both. Page_Load can add a frame-breaking script before
 * it calls InitObject.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;

namespace IXTEZO.Web.Manager
{
    public partial class error_cs : IXTEZO.Web.UI.AdminBasePage
    {
        private StringBuilder _sbCurrentBody = new StringBuilder();
        private string _refUrl;
        private string istop;
        private string _msg;
        private string _oTitle = "错误";
        protected string RefUrl
        {
            get
            {
                // Null marks the value as not yet read; the empty-string fallback below makes
                // later calls skip decryption.
                if (_refUrl == null)
                {
                    _refUrl = QS("url");
                    if (!string.IsNullOrEmpty(_refUrl))
                    {
                        _refUrl = IXTEZO.Utls.StringUtls.Encryption.Decrypt(_refUrl, true);
                        // A null result, one starting with Base-64, or one containing either
                        // listed phrase is replaced by iindex.aspx.
                        if (_refUrl == null || _refUrl.StartsWith("Base-64") || _refUrl.Contains("不正确的数据") || _refUrl.Contains("长度无效"))
                        {
                            _refUrl = "iindex.aspx";
                        }
                    }
                    if (_refUrl == null)
                        _refUrl = "";
                }
                return _refUrl;
            }
        }

        public string IsTop
        {
            get
            {
                // Unlike the two decrypted properties, an empty value is read from the query
                // string again on every call.
                if (string.IsNullOrEmpty(istop))
                {
                    istop = QS("top");
                }
                return istop;
            }
        }
        protected string ErrorMessage
        {
            get
            {
                if (_msg == null)
                {
                    _msg = QS("msg");
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        _msg = IXTEZO.Utls.StringUtls.Encryption.Decrypt(_msg, true);
                        // Same check as RefUrl, but the fallback is a fixed placeholder message
                        // instead of a page.
                        if (_msg == null || _msg.StartsWith("Base-64") || _msg.Contains("不正确的数据") || _msg.Contains("长度无效"))
                        {
                            _msg = "未知消息";
                        }
                    }
                    if (_msg == null)
                        _msg = "";
                }
                return _msg;
            }
        }
        protected string OMessage
        {
            get
            {
                return _sbCurrentBody.ToString();
            }
        }

        protected string OTitle
        {
            get
            {
                return _oTitle;
            }
            set { _oTitle = value; }
        }

        private void InitObject()
        {

            // Without a message only a placeholder text is shown, and no return link is added even
            // when a URL was passed.
            if (ErrorMessage.Length == 0)
            {
                _sbCurrentBody.Append("无错误消息。");
                return;
            }
            _sbCurrentBody.Append(ErrorMessage);
            if (this.RefUrl.Length > 0)
            {
                string re = RefUrl;
                if (re.Contains("不正确的数据"))
                {
                    re = "javascript:history.back();";
                }
                // The replacement turns a URL whose query was joined with &, e.g. list.aspx&id=3,
                // into list.aspx?id=3.
                _sbCurrentBody.AppendFormat("<p>+ <a href='{0}' class='u'>尝试重新加载请求的页面</a></p>", re.Replace("aspx&", "aspx?"));
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // The script is added only when the top query value is non-empty; it hides the body
            // and loads this URL in the topmost window.
            if (!string.IsNullOrEmpty(IsTop))
            {
                //解决此页面出现在框架内的情况
                AddScriptToHeader("if(window.top != window.self){document.body.style.display='none'; window.top.location.href = location.href;}");
            }

            InitObject();
        }
    }
}
