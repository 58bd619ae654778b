using System;
using System.Text;

namespace NVEngine.Tools
{
    /// <summary>
    /// 分页: the pager of a template's list. urlFormat is a page's URL with {0} for the page
    /// number. In a template $pageSplit writes the pager links; RecordCount, PageSize, PageIndex
    /// and PageCount are there too.
    /// </summary>
    public partial class PageSplit
    {
        private readonly string urlFormat;

        public PageSplit(int recordCount, int pageSize, int pageIndex, string urlFormat)
        {
            RecordCount = recordCount;
            PageSize = pageSize > 0 ? pageSize : 20;
            PageCount = Math.Max(1, (recordCount + PageSize - 1) / PageSize);
            PageIndex = Math.Min(Math.Max(1, pageIndex), PageCount);
            this.urlFormat = urlFormat ?? "?page={0}";
        }

        public int RecordCount { get; private set; }
        public int PageSize { get; private set; }
        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }

        /// <summary>The URL of page n.</summary>
        public string GetUrl(int page)
        {
            return string.Format(urlFormat, page);
        }

        /// <summary>The pager: first, previous, the page numbers, next, last (nothing for a single page).</summary>
        public override string ToString()
        {
            if (PageCount <= 1)
            {
                return string.Empty;
            }
            StringBuilder html = new StringBuilder("<div class=\"pagesplit\">");
            Link(html, 1, "首页", PageIndex > 1);
            Link(html, PageIndex - 1, "上一页", PageIndex > 1);
            for (int i = Math.Max(1, PageIndex - 4); i <= Math.Min(PageCount, PageIndex + 4); i++)
            {
                if (i == PageIndex) html.AppendFormat("<span class=\"current\">{0}</span> ", i);
                else Link(html, i, i.ToString(), true);
            }
            Link(html, PageIndex + 1, "下一页", PageIndex < PageCount);
            Link(html, PageCount, "末页", PageIndex < PageCount);
            html.AppendFormat("<span>共{0}条 {1}/{2}页</span></div>", RecordCount, PageIndex, PageCount);
            return html.ToString();
        }

        private void Link(StringBuilder html, int page, string text, bool enabled)
        {
            if (enabled) html.AppendFormat("<a href=\"{0}\">{1}</a> ", System.Web.HttpUtility.HtmlAttributeEncode(GetUrl(page)), text);
            else html.AppendFormat("<span>{0}</span> ", text);
        }
    }
}
