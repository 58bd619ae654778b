/*
 * Renders one help column, which is chosen by the sid query value. Page_Load resolves the column
 * row through SetColumnSeo into thisrow, then picks the column template into TempPath. Both must
 * be set before BindObjects, which reads them. Depending on the column row, the page shows a
 * single block of content (the short description or a help record referenced by ShowDetail) or a
 * paged list from VW_Help. The list is filtered by SID and by optional template settings.
 * Everything is collected in the shared Velocity context and rendered as the full response.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using FormDB.Entity;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVelocity;

namespace IXTEZO.Web.Help
{
    /// <summary>
    /// Help_List 的摘要说明。
    /// </summary>
    public partial class Help_List : IXTEZO.Web.UI.UserPage
    {
        /// <summary>
        /// 栏目类型
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.Help;

        #region  Private
        private string _sid = null;

        private string _ColumnTitle;

        protected DataRow thisrow;

        #endregion

        #region Properm

        /// <summary>
        /// Read once from the query and cached. A valid value is digits separated by commas, such
        /// as "3" or "3,12". An empty value also fails the pattern and leads to the access-denied
        /// message.
        /// </summary>
        public string SID
        {
            get
            {
                if (this._sid == null)
                {
                    this._sid = this.QS("sid");
                    if (!Regex.Match(this._sid, @"^\d+(,\d+)*$").Success)
                    {
                        this.ShowMsgPage("SID格式错误。", MessageType.AccessDenied);
                        return null;
                    }
                }

                return this._sid;
            }
        }

        protected string ColumnTitle
        {
            get { return this._ColumnTitle; }
        }


        #endregion


        #region methods

        /// <summary>绑定SqlWhere，绑定Class为DataList或Grid
        /// </summary>
        protected virtual void BindObjects()
        {

            // A template setting of nobind = true skips the query, so no rows or pager reach the
            // context.
            if (NVTools.NTools.GetOther("nobind", TempPath, SID).Equals("true"))
                return;

            TableName = "[VW_Help]";

            //设置查询条件
            SLSQLWhere.Clear();
            SLSQLWhere.Add("Enable,int,0,=", 1);
            // The fixed ShowTime < GETDATE() condition hides entries whose display time has not
            // yet come.
            SLSQLWhere.Add("ShowTime,fixed,,<", "GETDATE()");//设置预定义显示时间，小于当前显示
            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);

            string otherwhere = NVTools.NTools.GetOther("otherwhere", TempPath, SID);
            if (!string.IsNullOrEmpty(otherwhere))
                SqlWhere = SqlWhere + " and " + otherwhere.Replace(";", string.Empty).Replace("/*", string.Empty);

            ShowedFields = NVTools.NTools.GetShowedFields(ColumnType, TempPath, SID);

            this.SqlOrder = NVTools.Tools.GetNotNullOrEmpty(NVTools.NTools.GetOther("order", TempPath, SID), "[OrderID] ASC, [ShowTime] DESC");

            string otherColumns = NVEngine.Tools.NewTools.GetAppWebConfig(ColumnType.ToString().ToLower() + "_othercolumns");
            // The config key is built from the lowercased column type, for example
            // "help_othercolumns". When it is set and the template does not set othercolumns =
            // false, the existing condition is wrapped in parentheses. A row then also matches if
            // the listed columns contain "$$<column ID>$$", for example '%$$7$$%' for ID 7. SID is
            // a prefix match, so "3" also matches "31" and "3,12".
            if (!string.IsNullOrEmpty(otherColumns) && !NVTools.NTools.GetOther("othercolumns", TempPath, SID).Equals("false"))
            {
                if (SqlWhere.Length > 0)
                    this.SqlWhere = string.Format("({0}) AND ", this.SqlWhere);

                if (thisrow != null)
                    SqlWhere += string.Format("([SID] LIKE '{0}%' OR {1} LIKE '%{2}%')", this.SID, otherColumns, "$$" + thisrow["ID"] + "$$");
                else
                    SqlWhere += string.Format("([SID] LIKE '{0}%')", this.SID);
            }
            else
                SqlWhere += string.Format(" AND ([SID] LIKE '{0}%')", this.SID);


            //处理分页参数

            string jumpLink = string.Format("/Help/helps-{0}-{{0}}{1}", SID, UrlExt);
            DT = this.QueryTable();

            // The page link is replaced only when there is more than one page. The expanded column
            // URL is used when the URL option is on and the column row exists.
            if (RecordCountVariable > PageSize)
            {
                if (IXTEZO.OConfig.SMTP.EnableExpandURL && SID.Length > 0 && this.thisrow != null)
                    jumpLink = IXTEZO.Web.API.SysCommon.GetColumnURL(thisrow["Directory"].ToString(), thisrow["URL"].ToString(), thisrow["sid"].ToString(), thisrow["ExpandURL"].ToString(), ColumnType, "{0}");
                else if (SID.Length == 0)
                    jumpLink = string.Format("/{1}/{{0}}{0}", UrlExt, ColumnType);
            }

            context.Put("rows", DT.Rows);
            // The link keeps a {0} slot, which PageSplit fills with the page number.
            context.Put("pageSplit", new NVEngine.Tools.PageSplit(RecordCountVariable, PageSize, this.PageIndex, jumpLink));

            DT.Dispose();
        }

        #endregion


        #region Event handlers.

        protected int ShowSummary = 1;

        protected NVelocity.VelocityContext context = new NVelocity.VelocityContext();
        protected string TempPath = string.Empty;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // SetColumnSeo returns the column row, or null when the column is not found; null
            // leads to the error page below.
            thisrow = NVTools.NTools.SetColumnSeo(ColumnType, SID, context);
            //准备模板
            TempPath = NVTools.NTools.GetColumnTempPath(SID, ColumnType, QS("ixtezo_preview"));

            //首先读出栏目设置,然后根据栏目的配置进行SetCahe，以保证所有页面，包括特殊Temp中的页面缓存信息一致
            //将页面的设置项目与栏目的应该配置项目并轨
            if (thisrow == null)
            {
                ShowMsgPage("栏目不存在。", MessageType.Error);
                return;
            }

            // These direct casts require non-null bool and int values in the column row.
            bool isShowIntroduction = (bool)thisrow["isShowIntroduction"];
            int ShowDetail = (int)thisrow["ShowDetail"];

            //如果显示框精内容
            //绑定内容
            if (isShowIntroduction || ShowDetail > 0)
            {
                string content = string.Empty;

                // The introduction takes precedence over ShowDetail. If the chosen content is
                // empty, the page falls back to the list, with PageSize left unset by the column.
                if (isShowIntroduction)
                    content = thisrow["ShortDesc"].ToString();
                else
                {
                    IXTEZO.Entities.tbHelp helpObj = DbSession.Default.Get<IXTEZO.Entities.tbHelp>(ShowDetail);

                    if (helpObj != null)
                    {
                        context.Put("thisobj", helpObj);
                        content = helpObj.Content;
                    }
                }

                if (string.IsNullOrEmpty(content))
                    BindObjects();
                else
                    context.Put("content", content);


            }
            else
            {
                // The page size falls back in order: the column's PageSize, then the global
                // HelpPageSizeDefault (ColumnType prints as its enum name), then 20. For example,
                // an empty column value with no global setting gives 20.
                this.PageSize = ComUtls.ParseInt(thisrow["PageSize"].ToString(), ComUtls.ParseInt(NVEngine.Tools.NewTools.GetGlobal(ColumnType + "PageSizeDefault"), 20));
                BindObjects();
            }


            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, context));

        }



        #endregion
    }
}
