using System;
using System.Collections.Generic;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 手机版页面基类: a page of the mobile site. It adds the styles the page names and, when the
    /// page asks for them, the mobile site's common scripts.
    /// </summary>
    public partial class MUserPage : UserPage
    {
        /// <summary>Whether the page wants the mobile site's common scripts.</summary>
        public virtual bool AddScripts
        {
            get { return false; }
        }

        /// <summary>The page's styles by name.</summary>
        public virtual Dictionary<string, string> Styles
        {
            get { return null; }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (Styles != null)
            {
                foreach (KeyValuePair<string, string> style in Styles)
                {
                    AddStyle(style.Key, style.Value);
                }
            }
            if (AddScripts)
            {
                AddScript("common", "/Mobile/js/common.js");
            }
            base.OnLoad(e);
        }

        private int scriptCount;

        /// <summary>The search word of the mobile site: the query kwd (the mobile search's links carry it so).</summary>
        protected new string SqlKeyword
        {
            get { return QS("kwd"); }
        }

        /// <summary>Runs the script (JavaScript statements) when the page has loaded in the browser.</summary>
        protected void AddScript(string script)
        {
            ClientScript.RegisterStartupScript(GetType(), "script" + (++scriptCount), script, true);
        }
    }
}
