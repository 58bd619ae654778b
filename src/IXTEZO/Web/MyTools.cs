using Oran.WebControl;

namespace IXTEZO.Web
{
    /// <summary>页面工具: setting up the pager of a WebForms list.</summary>
    public static partial class MyTools
    {
        /// <summary>The pager of a list whose pages are ?page=n of the current page.</summary>
        public static void SetPager(OranPager pager, int recordCount, int pageSize, int pageIndex, string skinPath)
        {
            SetPager(pager, recordCount, pageSize, pageIndex, skinPath, false, null);
        }

        /// <summary>
        /// The pager of a list: recordCount rows, pageSize a page, pageIndex shown; with rewrite its
        /// pages are urlFormat ({0} the page), else ?page=n of the current page.
        /// </summary>
        public static void SetPager(OranPager pager, int recordCount, int pageSize, int pageIndex, string skinPath, bool rewrite, string urlFormat)
        {
            pager.RecordCount = recordCount;
            pager.PageSize = pageSize;
            pager.PageIndex = pageIndex;
            pager.SkinPath = skinPath;
            pager.UrlRewrite = rewrite;
            pager.UrlFormat = urlFormat;
        }
    }
}
