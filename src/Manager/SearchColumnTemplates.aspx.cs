/*
 * Lists templates from the template market service for an admin page shown in an iframe. The list
 * is filtered by a column drop-down, a keyword search and an enable flag, all read from the query
 * string. Page_Load checks access, resolves the template type list into Types and creates the Temp
 * service, then binds. BindColumns fills the drop-down on the first request only, while BindBatch
 * runs on every request. BindBatch reads SqlWhere, which builds its filter once per request and
 * caches it, and passes it through AdjustmentSqlWhere to Temp.GetTemps to fetch one page of 20
 * rows.
 */
using System;

namespace IXTEZO.Web.Manager
{
    public class SearchColumnTemplates : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        private string _Type = string.Empty;

        /// <summary>
        /// Lower-cased value of the "type" query parameter, defaulting to "product". It is read
        /// once and cached in _Type, and assigning an empty value makes the next read go back to
        /// the query string.
        /// </summary>
        public string Type
        {
            get
            {
                if (string.IsNullOrEmpty(_Type))
                    _Type = QS("type", "product").ToLower();
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        private string _Pages = string.Empty; //自定义模版页面类型 搜索模版，市场
        /// <summary>
        /// Works the same way as Type, using the "page" query parameter with "nvtemps" as the
        /// default. Page_Load passes it, together with the column type, to GetTemplateByPage.
        /// </summary>
        public string Pages
        {
            get
            {
                if (string.IsNullOrEmpty(_Pages))
                    _Pages = QS("page", "nvtemps").ToLower();
                return _Pages;
            }
            set
            {
                _Pages = value;
            }
        }
        /// <summary>
        /// Filled by reference in Page_Load and then passed to every Temp call, so it must be set
        /// before BindColumns or BindBatch runs.
        /// </summary>
        private string Types = string.Empty;
        System.Text.RegularExpressions.Regex IntRegex = new System.Text.RegularExpressions.Regex(@"^[1-9]\d*$");
        /// <summary>
        /// Matches one or more four-digit groups separated by commas, such as 0001,0002.
        /// </summary>
        System.Text.RegularExpressions.Regex SIDRegex = new System.Text.RegularExpressions.Regex(@"^\d{4}(,\d{4})*$");
        protected int Count;
        protected System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected System.Web.UI.WebControls.HiddenField popid;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlGenericControl noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.WebControls.HiddenField hdSelectTemp;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #region
        protected void Page_Load(object sender, EventArgs e)
        {
            // The app setting must equal the lower-case string true exactly. Any other value,
            // including True, limits the page to system administrators.
            bool SM = NVEngine.Tools.NewTools.GetAppWebConfig("ShowMoreTemplates").Equals("true");
            if (!SM)
            {
                if (!IXTEZO.Admin.Tools.AdminTools.IsSystem)
                {
                    RedirectErrorPage("你没有权限访问");
                }
            }
            NVTools.NTools.GetTemplateByPage(Pages, NVTools.Tools.GetColumnType(Type), 1, ref Types);

            // Created on every request, postbacks included, because BindBatch below runs each time
            // and uses it.
            Temp = new WebService.TemplateMarket();
            if (!IsPostBack)
            {
                BindColumns();
                this.popid.Value = this.QS("popid");
            }
            BindBatch();
        }
        protected virtual void BindColumns()
        {
            DT = Temp.GetTempColumnBySID("", Types);
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlColumnID, DT.DefaultView, "ReName", "SID");
            // Relabels whatever item the binding put first. An empty list would make this index
            // throw.
            this.ddlColumnID.Items[0].Text = "模版根目录";
            this.ddlColumnID.SelectedValue = this.QS("ddlColumnID");

        }

        string _sqlWhere = null;
        protected string SqlWhere
        {
            get
            {
                if (_sqlWhere == null)
                {
                    // No keyword clause is built unless both a keyword and a field list are
                    // present. The column and enable clauses below are still appended.
                    if (string.IsNullOrEmpty(SqlKeyword) || string.IsNullOrEmpty(SqlField))
                        _sqlWhere = string.Empty;
                    else
                    {
                        string[] keys = SqlField.Split('|');
                        // With several pipe-separated fields, the terms are joined with or. For
                        // example, fields Title|Content and keyword a'b give " and ([Title] LIKE
                        // '%a''b%' or [Content] LIKE '%a''b%')". TrimEnd drops the final ###
                        // marker before the remaining markers become or.
                        if (keys.Length > 1)
                        {
                            System.Text.StringBuilder ss = new System.Text.StringBuilder();
                            foreach (string key in keys)
                            {
                                ss.AppendFormat("{0} LIKE '%{1}%'###", QuoteField(key), SqlKeyword.Replace("'", "''"));
                            }
                            _sqlWhere = " and (" + ss.ToString().TrimEnd('#').Replace("###", " or ") + ")";
                        }
                        else
                            _sqlWhere = string.Format("({0} LIKE '%{1}%' OR [URL] LIKE '%{1}%')", QuoteField(SqlField), SqlKeyword.Replace("'", "''"));
                    }
                    // Takes the column from ddlColumnID, falling back to cid when ddlColumnID is
                    // absent.
                    string ddlColumnID = QS("ddlColumnID",QS("cid"));
                    if (!string.IsNullOrEmpty(ddlColumnID))
                    {
                        // The SID form is tested first, so any four-digit value such as 1234
                        // filters by SID. 0001 is excluded here and fails the integer pattern too,
                        // so it adds no column filter.
                        if (!ddlColumnID.Equals("0001") && SIDRegex.Match(ddlColumnID).Success)
                            _sqlWhere += string.Format(" and {0} LIKE '%{1}%'", "SID", ddlColumnID);
                        else if (IntRegex.Match(ddlColumnID).Success)
                            _sqlWhere += string.Format(" and {0}='{1}'", "ColumnID", ddlColumnID);
                    }
                    _sqlWhere += GetWhere<int>("enable", " and enable={0}");
                }
                return _sqlWhere;
            }
            set { _sqlWhere = value; }
        }

        /// <summary>
        /// Wraps each dot-separated part in brackets and doubles any closing bracket inside it,
        /// after removing one existing outer pair. For example, t.[Na]]me] becomes [t].[Na]]me].
        /// </summary>
        private static string QuoteField(string field)
        {
            string[] parts = field.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string name = parts[i].Trim();
                if (name.StartsWith("[") && name.EndsWith("]") && name.Length >= 2)
                    name = name.Substring(1, name.Length - 2).Replace("]]", "]");
                parts[i] = "[" + name.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
        protected override string ItemName
        {
            get { return "模版搜索"; }
        }
        protected override string TableName
        {
            get { return "tbTemp"; }
        }
        protected virtual void BindBatch()
        {
            // Sets twenty rows per page before PageIndex is passed to the service.
            this.PageSize = 20;
            if (!string.IsNullOrEmpty(SqlWhere))
            {
                System.Collections.Hashtable ht = Temp.GetTemps(this.PageSize, this.PageIndex, Types, AdjustmentSqlWhere(this.SqlWhere), this.SqlOrder);
                // The Error entry is read as a page count. Any value below 1 shows the empty-state
                // element with a zeroed pager and skips binding.
                int PageCount = (int)ht["Error"];
                if (PageCount <1)
                {
                    this.noItemYet.Visible = true;
                    this.pagerMain.Visible = true;
                    this.pagerMain.RecordCount = 0;
                    this.pagerMain.PageIndex = 1;
                    return;
                }
                noItemYet.Visible = false;
                DT = ht["DataTable"] as System.Data.DataTable;
                // Takes the total from the PageCount entry and stores it in both RecordCount and
                // RecordCountVariable before the repeater and pager are bound.
                this.RecordCountVariable = this.RecordCount = (int)ht["PageCount"];
                BindRepeatAndPager();
            }
            else
            {
                // With no filter at all, nothing is queried and the user is asked to set search
                // conditions.
                noItemYet.Visible = true;
                this.noItemYet.InnerText = "请设置查询条件！";
                return;
            }

        }


        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        protected WebService.TemplateMarket Temp;

        #endregion




        public override bool IsIFrame
        {
            get
            {
                return true;
            }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }


        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
