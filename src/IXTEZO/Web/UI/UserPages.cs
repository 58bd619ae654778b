using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace IXTEZO.Web.UI
{
    /// <summary>Where a page's style or script goes.</summary>
    public enum Position
    {
        Header,
        Footer,
        Bottom,
        Top
    }

    /// <summary>
    /// 前台页面基类: a public page. It keeps the styles and scripts the page asks for (a template
    /// page writes them through its template) and, for a page with a head, adds them there with the
    /// title postfix and the default meta tags unless the page turns those off.
    /// </summary>
    public partial class UserPages : Page
    {
        private bool addDefaultMetaDescription = true;
        private bool addDefaultMetaKeyword = true;
        private bool addTitlePostfix = true;

        public bool AddDefaultMetaDescription { get { return addDefaultMetaDescription; } set { addDefaultMetaDescription = value; } }
        public bool AddDefaultMetaKeyword { get { return addDefaultMetaKeyword; } set { addDefaultMetaKeyword = value; } }
        public bool AddTitlePostfix { get { return addTitlePostfix; } set { addTitlePostfix = value; } }

        protected void AddStyle(string name, string path)
        {
            AddStyle(name, path, Position.Header);
        }

        protected void AddStyle(string name, string path, Position position)
        {
            NVTools.Tools.Add("Styles", name, path, position);
        }

        protected void AddScript(string name, string path)
        {
            AddScript(name, path, Position.Header);
        }

        protected void AddScript(string name, string path, Position position)
        {
            NVTools.Tools.Add("Scripts", name, path, position);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Header == null)
            {
                return;
            }
            string siteName = IXTEZO.OConfig.GlobalConfig.SiteName;
            if (AddTitlePostfix && siteName.Length > 0)
            {
                Title = string.IsNullOrEmpty(Title) ? siteName : Title + " - " + siteName;
            }
            if (AddDefaultMetaKeyword)
            {
                Header.Controls.Add(new HtmlMeta { Name = "keywords", Content = NVEngine.Tools.NewTools.GetGlobal("MetaKeyword") });
            }
            if (AddDefaultMetaDescription)
            {
                Header.Controls.Add(new HtmlMeta { Name = "description", Content = NVEngine.Tools.NewTools.GetGlobal("MetaDescription") });
            }
            Header.Controls.Add(new LiteralControl(NVTools.Tools.GetStyles(true) + NVTools.Tools.GetScripts(true)));
        }

        /// <summary>Sets the page title from its parts, joined with "_".</summary>
        protected void SetTitle(params string[] parts)
        {
            Title = string.Join("_", parts);
        }
    }
}
