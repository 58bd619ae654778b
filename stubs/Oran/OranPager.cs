// Stands in for Oran.WebControl.OranPager: the pager of the public and member pages. It pages like
// IndexNavigator; with UrlRewrite on, the page links follow UrlFormat ({0} = page number) instead of
// the query string. SkinPath is the skin folder the page passes on.
namespace Oran.WebControl
{
    public class OranPager : IndexNavigator
    {
        public string SkinPath { get; set; }

        public bool UrlRewrite { get; set; }

        public string UrlFormat { get; set; }

        protected override string PageUrl(int page)
        {
            if (UrlRewrite && !string.IsNullOrEmpty(UrlFormat))
                return string.Format(UrlFormat, page);
            return base.PageUrl(page);
        }
    }
}
