using System.Data;
using System.Web.UI;
using BlueCrystal.Data;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 用户控件基类: a user control of the site that reads the query and the form and runs small
    /// queries (the first rows of an entity by NWhere, NOrder and NField).
    /// </summary>
    public partial class RichBaseUserControl : UserControl
    {
        public DataTable DT { get; set; }

        /// <summary>The query value, trimmed; an empty string when it is missing.</summary>
        public string QS(string name)
        {
            string value = Request.QueryString[name];
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>The posted form value, trimmed; an empty string when it is missing.</summary>
        public string RF(string name)
        {
            string value = Request.Form[name];
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>The object id of the query (oid), -1 when it is missing or not a number.</summary>
        public int OID
        {
            get { return ComUtls.ParseInt(QS("oid"), -1); }
        }

        /// <summary>The extension of the friendly URLs (OConfig.Common.ReWriteUrlExt).</summary>
        public string UrlExt
        {
            get { return IXTEZO.OConfig.Common.ReWriteUrlExt; }
        }

        public WhereClip NWhere { get; set; }
        public OrderByClip NOrder { get; set; }
        public Field[] NField { get; set; }

        /// <summary>The first top rows of T matching NWhere, in NOrder, the fields NField.</summary>
        public DataTable GetDataTableByFull<T>(int top) where T : Entity, new()
        {
            return DbSession.Default.From<T>().Where(NWhere).OrderBy(NOrder).Select(NField).ToDataTable(top);
        }
    }
}
