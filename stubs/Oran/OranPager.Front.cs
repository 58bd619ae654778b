// Stands in for Oran.WebControl.OranPager, the pager control of the pages' lists (the members the
// public site uses): it writes first/previous/page numbers/next/last links, each page's URL being
// UrlFormat with {0} for the page number.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Oran.WebControl
{
    public partial class OranPager : System.Web.UI.WebControls.WebControl
    {
        public int RecordCount { get; set; }
        public int PageSize { get; set; }
        public int CurrentPageIndex { get; set; }
        /// <summary>A page's URL with {0} for the page number.</summary>
        public string UrlFormat { get; set; }

        public int PageCount
        {
            get { return PageSize > 0 ? Math.Max(1, (RecordCount + PageSize - 1) / PageSize) : 1; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount, index = Math.Min(Math.Max(1, CurrentPageIndex), count);
            Link(writer, 1, "首页", index > 1);
            Link(writer, index - 1, "上一页", index > 1);
            for (int i = Math.Max(1, index - 4); i <= Math.Min(count, index + 4); i++)
            {
                Link(writer, i, i.ToString(), i != index);
            }
            Link(writer, index + 1, "下一页", index < count);
            Link(writer, count, "末页", index < count);
        }

        private void Link(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (enabled)
            {
                writer.Write("<a href=\"{0}\">{1}</a> ", HttpUtility.HtmlAttributeEncode(string.Format(UrlFormat ?? "?page={0}", page)), text);
            }
            else
            {
                writer.Write("<span>{0}</span> ", text);
            }
        }
    }
}
