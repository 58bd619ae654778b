/*
 * Runs a popup that searches stored templates through the template-market web service and returns
 * the one the user picks. Page_Load creates the service client on every request, fills the column
 * drop-down on first load only, and then calls BindBatch. BindBatch sends page size, page index,
 * Types, SqlWhere and SqlOrder to GetTemps. SqlWhere builds and caches a filter from the keyword,
 * field list, column id and enable value. On submit, btnSubmit_Click fetches the chosen template
 * by id, checks the returned error code, and passes the result back to the opener through
 * Callback.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using NVEngine.Tools;


namespace IXTEZO.Web.Manager
{
    public partial class SearchTemplates : AdminPageSet
    {
        /// <summary>
        /// Service client shared by BindColumns, BindBatch and btnSubmit_Click. It is created in
        /// Page_Load before any of them run.
        /// </summary>
        protected WebService.TemplateMarket Temp = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Recreated on every request, postbacks included, because BindBatch below runs on
            // every request.
            Temp = new WebService.TemplateMarket();
            if (!IsPostBack)
            {
                BindColumns();
                popid.Value = QS("popid");
            }
           
            // Runs outside the IsPostBack check, so the list and pager are rebound on every
            // postback as well.
            BindBatch();
        }
            /// <summary>
            /// Matches a positive integer with no leading zero, such as "12" but not "0012".
            /// </summary>
            private Regex IntRegex = new Regex(@"^[1-9]\d*$");
        /// <summary>
        /// Matches one or more four-digit groups joined by commas, such as "0002" or "0002,0003".
        /// </summary>
        private Regex SIDRegex = new Regex(@"^\d{4}(,\d{4})*$");
        /// <summary>
        /// Allows only word characters, square brackets, dots and pipes in the field list. Any
        /// other character in SqlField drops the keyword filter.
        /// </summary>
        private Regex FieldRegex = new Regex(@"^[\w\[\]\.|]+$");
        private string _Types;
        /// <summary>
        /// Template type, read once from the "types" query value, lower-cased, and cached. It is
        /// "news" when that value is empty.
        /// </summary>
        public string Types
        {
            get
            {
                if (_Types == null)
                {
                    _Types = QS("types").ToLower();
                    if (string.IsNullOrEmpty(_Types))
                    {
                        _Types = "news";
                    }
                }
                return _Types;
            }
            set
            {
                _Types = value;
            }
        }
        public override bool IsIFrame
        {
            get { return true; }
        }
        protected virtual void BindColumns()
        {
            // An empty SID asks the service for the columns of the current Types.
            DT = Temp.GetTempColumnBySID("",Types);
            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "ReName", "SID");
            // The first list item, when the binder creates one, is relabelled as the root entry.
            if (ddlColumnID.Items.Count > 0)
                ddlColumnID.Items[0].Text = "模版根目录";
        }

        private string _sqlWhere;

        protected int Count = 0;

        /// <summary>
        /// Builds the WHERE fragment once per request and caches it in _sqlWhere. For SqlField
        /// "Title|Content" and keyword "a'b", the quote is doubled, each field gets a LIKE joined
        /// by "###", the trailing "###" is trimmed, and the rest become " or ". That gives " and
        /// (Title LIKE '%a''b%' or Content LIKE '%a''b%')". A single field is also matched against
        /// [URL].
        /// </summary>
        protected string SqlWhere
        {
            get
            {

                if (_sqlWhere == null)
                {
                    if (string.IsNullOrEmpty(SqlKeyword) || string.IsNullOrEmpty(SqlField) || !FieldRegex.IsMatch(SqlField))
                    {
                        _sqlWhere = string.Empty;
                    }
                    else
                    {
                        string keyword = SqlKeyword.Replace("'", "''");
                        string[] fields = SqlField.Split('|');
                        if (fields.Length > 1)
                        {
                            StringBuilder where = new StringBuilder();
                            foreach (string field in fields)
                            {
                                where.AppendFormat("{0} LIKE '%{1}%'###", field, keyword);
                            }
                            _sqlWhere = " and (" + where.ToString().TrimEnd('#').Replace("###", " or ") + ")";
                        }
                        else
                            _sqlWhere = string.Format("({0} LIKE '%{1}%' OR [URL] LIKE '%{1}%')", SqlField, keyword);
                    }


                    {
                        // @ddlColumnID
                        string columnID = QS("ddlColumnID", QS("cid"));
                        // Column filter: "0002,0003" or "1234" passes SIDRegex and becomes a SID
                        // LIKE test. "12" fails SIDRegex and passes IntRegex, giving
                        // ColumnID='12'. "0001" matches neither branch, so it adds nothing.
                        if (!string.IsNullOrEmpty(columnID))
                        {
                            if (!columnID.Equals("0001") && SIDRegex.Match(columnID).Success)
                            {
                                _sqlWhere += string.Format(" and {0} LIKE '%{1}%'", "SID", columnID);
                            }
                            else if (IntRegex.Match(columnID).Success)
                            {
                                _sqlWhere += string.Format(" and {0}='{1}'", "ColumnID", columnID);
                            }
                        
                    }
                        // Appended even when no keyword or column is given.
                        _sqlWhere += GetWhere<int>("enable", " and enable={0}");
                    }
                }
                return _sqlWhere;
            }

            set { _sqlWhere = value; }
        }

        /// <summary>
        /// Shows 20 templates per page. An Error value below 1 shows the empty-state panel and
        /// resets the pager to page 1 with no records. Otherwise the returned table is bound and
        /// the "PageCount" entry is used as the record count.
        /// </summary>
        protected virtual void BindBatch()
        {
            PageSize = 20;
            Hashtable result = Temp.GetTemps(PageSize, PageIndex, Types, SqlWhere, SqlOrder);
            int ErrorNum = (int)result["Error"];
            if (ErrorNum < 1)
            {
                noItemYet.Visible = true;
                pagerMain.Visible = true;
                pagerMain.RecordCount = 0;
                pagerMain.PageIndex = 1;
            }
            else
            {
                noItemYet.Visible = false;
                DT = result["DataTable"] as DataTable;
                RecordCountVariable = RecordCount = (int)result["PageCount"];
                BindRepeatAndPager();
            }

        }

        #region Attrubutes



        protected override string ItemName
        {
            get { return "模版搜索"; }
        }

        protected override string TableName
        {
            get { return "tbTemp"; }
        }

        /// <summary>
        /// The same "ixtezo" id is returned for view, delete, update and insert permission.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }



        #endregion

        /// <summary>
        /// hdSelectTemp holds the selected template id, and -1 is used when it does not parse.
        /// Error codes -1, 0 and 1 each show an alert and stop. Any other code continues to the
        /// download callback.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            int id = ComUtls.ParseInt(hdSelectTemp.Value.Trim(), -1);
            if (id < 0)
            {
                _Alert("请选择模版！");
                return;
            }
            Hashtable result = Temp.GetTempByID(id, Types);
            int ErrorNum = (int)result["Error"];
            if (ErrorNum == -1)
            {
                _Alert("服务器异常，请稍后重试！");
                return;
            }
            else
            {
                if (ErrorNum == 0)
                {
                    _Alert("该单篇模版不存在，请稍后重试！");
                    return;
                }
                else
                {
                    if (ErrorNum == 1) { _Alert("您没有权限访问！"); return; }
                }
            }
            // When the replace box is ticked, a Cover entry is added to the result sent back.
            bool cover = ComUtls.ParseBool(RF("chkCover"), false);
            if (cover) //如果是替换改单篇模版
            {
                result.Add("Cover", cover);
            }
            // Escaping "</script>" as "<\/script>" stops embedded template content from closing
            // the script element that carries the callback data.
            result["content"] = result["content"].ToString().Replace("</script>", @"<\/script>");
            Callback("正在下载模版中，请稍后...", result, false);
        }
        public SearchTemplates()
        {
           
        }
               
    }
}
