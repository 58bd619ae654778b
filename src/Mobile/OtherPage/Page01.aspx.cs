/*
 * Serves mobile pages defined by rewrite rules. It normalises the raw URL into a rewrite key,
 * picks the rule's mobile target (or the PC target when there is none), copies the rule's title,
 * meta, script, style, breadcrumb and cache settings into the page and the Velocity context, and
 * renders the target's template. An unknown key, or a target without OtherTemp, renders the mobile
 * error template and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using IXTEZO.Web.UI;
using NVEngine;
using NVEngine.Tools;
using NVTools;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using System.Collections.Generic;
using NVelocity;

namespace IXTEZO.Web.Mobile.OtherPage
{
    public partial class Page01 : MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        #region
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Lowercasing makes the lookup case-insensitive. The query string is cut off so that
            // parameters never change the key. The `> 0` test leaves a URL that starts with '?'
            // unchanged.
            string url = Request.RawUrl.ToLower();
            if (url.IndexOf('?') > 0) { url = url.Substring(0, url.IndexOf('?')); }
            // Only the first PageRegex match is replaced with ReWriteUrlExt. Every occurrence of
            // that matched text is then replaced in the URL, and the result is the key used in
            // Rewrites.
            Match m = URLReWrite.PageRegex.Match(url);
            if (m.Success)
            {
                url = url.Replace(m.Value, IXTEZO.OConfig.Common.ReWriteUrlExt);
            }

            if (!NVEngine.Rewrites.Rewrite.Rewrites.ContainsKey(url))
            {
                Response.Clear();
                Response.Write(NVTempHelp.GetHtmlByTemp(NVEngine.NVTempHelp.MobileTempPath + "/error.html", context));
                Response.End();
                return;
            }
            var rw = NVEngine.Rewrites.Rewrite.Rewrites[url];
            // Prefers the mobile target and falls back to the PC target when McTo is null.
            var sub = rw.McTo == null ? rw.PcTo : rw.McTo;
            if (sub == null || string.IsNullOrEmpty(sub.OtherTemp))
            {
                Response.Clear();
                Response.Write(NVTempHelp.GetHtmlByTemp(NVEngine.NVTempHelp.MobileTempPath + "/error.html", context));
                Response.End();
                return;
            }

            // These nullable rule settings override the page flags only when they are set.
            // Otherwise the base-class values stay.
            if (rw.AddTitlePostfix != null)
            {
                this.AddTitlePostfix = rw.AddTitlePostfix.Value;
            }
            if (rw.AddDefaultMetaDescription != null)
            {
                this.AddDefaultMetaDescription = rw.AddDefaultMetaDescription.Value;
            }
            if (rw.AddDefaultMetaKeyword != null)
            {
                this.AddDefaultMetaKeyword = rw.AddDefaultMetaKeyword.Value;
            }

            // Empty rule values leave the context keys unset, so SetColumnSeo and the template see
            // no override.
            if (!string.IsNullOrEmpty(rw.DefaultTitle))
            {
                context.Put("pagetitle", rw.DefaultTitle);
            }
            if (!string.IsNullOrEmpty(rw.DefaultMetaKeyword))
            {
                context.Put("meta_keywords", rw.DefaultMetaKeyword);
            }
            if (!string.IsNullOrEmpty(rw.DefaultMetaDescription))
            {
                context.Put("metaDesc", rw.DefaultMetaDescription);
            }
            if (!string.IsNullOrEmpty(sub.Jss))
            {
                NVTools.Tools.GetScripts(true);
                string[] arrJss = sub.Jss.Split(',');
                int isFirst = 0;
                // Only the first non-empty entry goes to Position.Top, and the rest use the
                // default position. isFirst counts non-empty entries only, so ",a,b" places a at
                // the top and b after it.
                foreach (var j in arrJss)
                {
                    if (!string.IsNullOrEmpty(j))
                    {
                        string f = NewTools.GetFileName(j);
                        if (isFirst == 0)
                        {
                            AddScript(f, j, Position.Top);
                        }
                        else
                        {
                            AddScript(f, j);
                        }
                        isFirst++;
                    }
                }
            }
            if (!string.IsNullOrEmpty(sub.Styles))
            {
                string[] arrStyle = sub.Styles.Split(',');
                int isFirst = 0;
                foreach (var s in arrStyle)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        string f = NewTools.GetFileName(s);
                        if (isFirst == 0)
                        {
                            AddStyle(f, s, Position.Top);
                        }
                        else
                        {
                            AddStyle(f, s);
                        }
                        isFirst++;
                    }
                }
            }
            if (!string.IsNullOrEmpty(sub.Location))
            {
                // Location is a "$$"-separated list of "name||path" items. For example
                // "Home||/m/$$About||/m/a" gives two pairs, each path prefixed with SiteDomain.
                // Items that do not split into exactly two parts are dropped.
                string[] arrLoc = StringUtls.Split(sub.Location, "$$");
                string[] arrItem = null;
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                foreach (var l in arrLoc)
                {
                    if (!string.IsNullOrEmpty(l))
                    {
                        arrItem = StringUtls.Split(l, "||");
                        if (arrItem != null && arrItem.Length == 2)
                        {
                            list.Add(new KeyValuePair<string,string>(arrItem[0], IXTEZO.OConfig.Common.SiteDomain + arrItem[1]));
                        }
                    }
                }
                // "dic" is put into the context only when at least one pair was parsed.
                if (list.Count > 0)
                {
                    context.Put("dic", list);
                }
            }

            // The target counts as mobile when its URL contains "/mobile/" in any letter case.
            // That decides both the SEO call and which template folder is used.
            bool IsMobile = sub.Url.ToLower().Contains("/mobile/");

            NTools.SetColumnSeo(null, string.Empty, context, IsMobile);
            // A value ending in ".html" is used as a direct template path. Otherwise the name is
            // OtherTemp plus TempIndex padded to two digits, so "about" with index 3 becomes
            // "about03".
            if (sub.OtherTemp.EndsWith(".html"))
            {
                TempPath = NTools.GetTempPathByPath(sub.OtherTemp);
            }
            else if (IsMobile)
            {
                TempPath = NTools.GetMobileOtherTempPath(sub.OtherTemp, sub.OtherTemp + sub.TempIndex.ToString().PadLeft(2, '0'));
            }
            else
            {
                TempPath = NTools.GetOtherTempPath(sub.OtherTemp, sub.OtherTemp + sub.TempIndex.ToString().PadLeft(2, '0'));
            }

            // "cache" is set only when the target configures it. "othertemp" is always set for the
            // template.
            if (sub.Cache != null) { context.Put("cache", sub.Cache.Value); }
            context.Put("othertemp", sub.OtherTemp);
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
