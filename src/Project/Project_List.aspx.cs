/*
 * Renders a project column's list page. Page_Load first resolves the column row from sid into
 * thisrow and picks TempPath. SetPageSize and BindObjects both depend on those two values.
 * BindObjects queries VW_Project, applying filters for display time, template conditions, SID, the
 * attr and columns query values, and the template's field and order settings. It then places rows
 * and a pager into the shared Velocity context, which is rendered as the full response.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using IXTEZO.Web.API;
using NVelocity;


namespace IXTEZO.Web.Project
{
    /// <summary>基于NB的列表页
    /// </summary>
    public partial class Project_List : IXTEZO.Web.UI.UserPage
    {
        public static readonly ColumnType ColumnType = ColumnType.Project;
        private string _sid = null;
        protected DataRow thisrow;

        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;

        #region Property
        public string SID
        {
            get
            {
                if (this._sid == null)
                {
                    this._sid = this.QS("sid");
                    // Unlike the help list, an empty sid is allowed here and lists all columns; a
                    // non-empty sid must be comma-separated digits.
                    if (_sid.Length > 0 && !Regex.Match(this._sid, @"^\d+(,\d+)*$").Success)
                    {
                        this.ShowMsgPage("SID格式错误。", IXTEZO.OEnum.Common.MessageType.AccessDenied);
                        return null;
                    }
                }
                return this._sid;
            }
        }
        #endregion

        /// <summary>绑定SqlWhere，绑定Class为DataList或Grid
        /// </summary>
        protected virtual void BindObjects()
        {
            if (NVTools.NTools.GetOther("nobind", TempPath, SID).Equals("true"))
                return;


            TableName = "[VW_Project]";

            //设置排序方式
            SqlOrder = NVTools.Tools.GetNotNull(NVTools.NTools.GetOther("orderby", TempPath, SID), "[OrderID] ASC, [ShowTime] DESC");


            //设置查询条件
            SLSQLWhere.Clear();
            SLSQLWhere.Add("Enable,int,0,=", 1);
            SLSQLWhere.Add("ShowTime,fixed,,<", "GETDATE()");//设置预定义显示时间，小于当前显示
            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);
            string otherwhere = NVTools.NTools.GetOther("otherwhere", TempPath, SID);
            if (!string.IsNullOrEmpty(otherwhere))
                SqlWhere = SqlWhere + " and " + otherwhere.Replace(";", string.Empty).Replace("/*", string.Empty);



            //处理分页参数
            string jumpLink = string.Format("/Project/Project-{0}-{{0}}{1}", SID, UrlExt);

            // SID is a contains match, so "3" also matches "13" and "3,5". The OtherColumns
            // alternative is added only when the column row was found.
            if (SID.Length > 0)
            {

                if (this.SqlWhere.Length > 0)
                    this.SqlWhere = string.Format("({0}) AND ", this.SqlWhere);

                if (thisrow != null)
                    SqlWhere += string.Format("([SID] LIKE '%{0}%' OR [OtherColumns] LIKE '%{1}%')", this.SID, "$$" + thisrow["ID"] + "$$");
                else
                    SqlWhere += string.Format("([SID] LIKE '%{0}%')", this.SID);
            }


            //增加条目控制
            string attr = this.QS("attr");
            // Any attr value turns caching off for the template and narrows the query through
            // MyTool.GetSqlWhere.
            if (!string.IsNullOrEmpty(attr))
            {
                context.Put("cache", false);
                SqlWhere = global::MyTool.GetSqlWhere(SqlWhere, attr, false);
            }


            string columns = QS("columns");
            SqlWhere = global::ColumnTools.GetSqlWhere(SqlWhere, columns, false);



            this.ShowedFields = NVTools.NTools.GetShowedFields(ColumnType, TempPath, SID);
            // This later assignment wins over the orderby setting above: the final order comes
            // from the template's order setting or the default.
            this.SqlOrder = NVTools.Tools.GetNotNullOrEmpty(NVTools.NTools.GetOther("order", TempPath, SID), "[OrderID] ASC, [ShowTime] DESC");

            DT = QueryTable();

            //将url转化成其他对象类型的URL
            if (RecordCountVariable > PageSize && thisrow != null)
                jumpLink = IXTEZO.Web.API.SysCommon.GetColumnURL(thisrow["Directory"].ToString(), thisrow["URL"].ToString(), thisrow["sid"].ToString(), thisrow["ExpandURL"].ToString(), ColumnType, "{0}");


            context.Put("rows", DT.Rows);
            context.Put("pageSplit", new NVEngine.Tools.PageSplit(RecordCountVariable, this.PageSize, this.PageIndex, jumpLink));

            DT.Dispose();


        }

        #region EventsHandler
        protected void Page_Load(object sender, System.EventArgs e)
        {
            thisrow = NVTools.NTools.SetColumnSeo(ColumnType, SID, context);

            //准备模板
            TempPath = NVTools.NTools.GetColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));

            SetPageSize(thisrow);
            BindObjects();
            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, context));

        }

        /// <summary>
        /// The page size is decided in this order: the template's pagesize setting, then the
        /// column's PageSize unless it is empty or "0", then the global ProjectPageSizeDefault,
        /// then 20. For example, an empty template value, a column value of "0" and a global "15"
        /// give 15.
        /// </summary>
        protected virtual void SetPageSize(DataRow thisrow)
        {
            //先读资源文件
            string pagesize = NVTools.NTools.GetOther("pagesize", TempPath, SID);

            if (string.IsNullOrEmpty(pagesize))
            {
                if (thisrow != null)
                    pagesize = thisrow["PageSize"].ToString();

                if (string.IsNullOrEmpty(pagesize) || pagesize.Equals("0"))
                    pagesize = NVEngine.Tools.NewTools.GetGlobal(ColumnType + "PageSizeDefault");
            }

            PageSize = IXTEZO.ComUtls.ParseInt(pagesize, 20);
        }
        #endregion


    }
}
