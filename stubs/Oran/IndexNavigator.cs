// Stands in for Oran.WebControl.IndexNavigator: the pager under the back end's lists. It writes the
// record count and links to the other pages of the list, each the current address with the page
// number in the query string (key "page"); the list page reads that number back.
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Oran.WebControl
{
    public class IndexNavigator : System.Web.UI.WebControls.WebControl
    {
        private int pageSize = 20;
        private int pageIndex = 1;

        public IndexNavigator() : base(HtmlTextWriterTag.Div) { }

        public int RecordCount { get; set; }

        public int PageSize { get { return pageSize; } set { pageSize = value > 0 ? value : 20; } }

        /// <summary>The current page, counted from 1.</summary>
        public int PageIndex { get { return pageIndex; } set { pageIndex = value > 0 ? value : 1; } }

        public int PageCount { get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); } }

        /// <summary>The address of a page of the list.</summary>
        protected virtual string PageUrl(int page)
        {
            HttpRequest request = Context.Request;
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            query["page"] = page.ToString();
            return request.Path + "?" + query.ToString();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount, current = Math.Min(PageIndex, count);
            StringBuilder html = new StringBuilder();
            html.AppendFormat("<span class=\"count\">共{0}条记录 第{1}/{2}页</span> ", RecordCount, current, count);
            Link(html, 1, "首页", current > 1);
            Link(html, current - 1, "上一页", current > 1);
            for (int i = Math.Max(1, current - 4); i <= Math.Min(count, current + 4); i++)
            {
                Link(html, i, i.ToString(), i != current);
            }
            Link(html, current + 1, "下一页", current < count);
            Link(html, count, "尾页", current < count);
            writer.Write(html.ToString());
        }

        private void Link(StringBuilder html, int page, string text, bool enabled)
        {
            if (enabled)
                html.AppendFormat("<a href=\"{0}\">{1}</a> ", HttpUtility.HtmlAttributeEncode(PageUrl(page)), text);
            else
                html.AppendFormat("<span>{0}</span> ", text);
        }
    }
}
