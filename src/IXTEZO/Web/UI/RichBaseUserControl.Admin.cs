using System.Data;
using System.Web.UI;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 用户控件基类: a user control with the request's query-string and form values, the record id
    /// (oid) of the page, and a table for its data.
    /// </summary>
    public partial class RichBaseUserControl : UserControl
    {
        protected DataTable DT;

        /// <summary>The query-string value, or an empty string.</summary>
        protected string QS(string key)
        {
            return Request.QueryString[key] ?? string.Empty;
        }

        /// <summary>The posted form value, or an empty string.</summary>
        protected string RF(string key)
        {
            return Request.Form[key] ?? string.Empty;
        }

        /// <summary>The page's record id (query string oid; 0 when absent).</summary>
        protected int OID
        {
            get { return ComUtls.ParseInt(QS("oid"), 0); }
        }
    }
}
