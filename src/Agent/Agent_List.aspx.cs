/*
 * Renders the public agent column page through an NVelocity template. Page_Load loads the column
 * row for the requested SID and decides whether to show a text block (the column's ShortDesc or a
 * chosen tbAgent record's content) or a paged list. For the list, BindObjects builds the SQL
 * filter, the sort order and the pager URL. Both methods add their results to the shared context,
 * and the page then writes the rendered template for TempPath. BindObjects reads thisrow, TempPath
 * and PageSize, so Page_Load must set them first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Agent
{
  public class Agent_List : IXTEZO.Web.UI.UserPage
    {

        /// <summary>
        /// Column row set in Page_Load. BindObjects reads its ID, Directory, URL, sid and
        /// ExpandURL, and treats a null row as having no column data.
        /// </summary>
        protected System.Data.DataRow thisrow;

        #region MyRegion

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(base.Profile)); }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(base.ApplicationInstance)); }
        }

        #endregion

        public static readonly ColumnType ColumnType = ColumnType.Agent;

        protected int ShowSummary = 1;
        
        protected NVelocity.VelocityContext context = new NVelocity.VelocityContext();
        protected string TempPath=string.Empty;
        private string _sid = null;
        /// <summary>
        /// Reads the sid query value on first access and caches it. The value must be
        /// comma-separated digit groups such as "3" or "3,12"; anything else shows a failure
        /// message page and returns null.
        /// </summary>
        public string SID
        {
            get
            {
                if (this._sid == null)
                {
                    this._sid = this.QS("sid");
                    if (!System.Text.RegularExpressions.Regex.Match(this._sid, @"^\d+(,\d+)*$").Success)
                    {
                        this.ShowMsgPage("SID格式错误。", OEnum.Common.MessageType.failure);
                        return null;
                    }
                }
                return this._sid;
            }
        }

        private string _ColumnTitle;

        protected string ColumnTitle
        {
            get { return this._ColumnTitle; }
        }
        /// <summary>
        /// 绑定
        /// </summary>
        protected virtual void BindObjects()
        {
            // When the template option "nobind" is "true", nothing is queried, so no rows or
            // pageSplit reach the context.
            if (NVTools.NTools.GetOther("nobind", this.TempPath, this.SID).Equals("true"))
            {
                return;
            }

            this.TableName = "[VW_Agent]";
            this.SLSQLWhere.Clear();
            this.SLSQLWhere.Add("Enable,int,0,=", 1);
            this.SLSQLWhere.Add("ShowTime,fixed,,<", "GETDATE()");

            this.SqlWhere = IXTEZO.ComUtls.GetSQLWhere(this.SLSQLWhere);

            string otherwhere=NVTools.NTools.GetOther("otherwhere", this.TempPath, this.SID);
            if (!string.IsNullOrEmpty(otherwhere))
            {
                this.SqlWhere += " and "+otherwhere.Replace(";", string.Empty).Replace("/*", string.Empty);
            }

            this.ShowedFields = NVTools.NTools.GetShowedFields(ColumnType,this.TempPath,this.SID);
            this.SqlOrder = NVTools.Tools.GetNotNullOrEmpty(NVTools.NTools.GetOther("order", this.TempPath, this.SID), "[OrderID] ASC, [ShowTime] DESC") ;

            // Pager URL pattern. The doubled braces leave a literal {0} for the page number, so
            // SID "3,12" with a UrlExt of ".html" gives "/Agent/agents-3,12-{0}.html".
            string urlformat=string.Format("/Agent/agents-{0}-{{0}}{1}",this.SID,this.UrlExt);

            string othercolumns = NVEngine.Tools.NewTools.GetAppWebConfig(ColumnType.ToString().ToLower() + "_othercolumns");
            if (!string.IsNullOrEmpty(othercolumns)
                && !NVTools.NTools.GetOther("othercolumns", this.TempPath, this.SID).Equals("false"))
            {
                if (this.SqlWhere.Length > 0)
                {
                    // The existing filter is wrapped in parentheses before the column clause is
                    // ANDed on, so an OR inside it cannot bind to the new clause.
                    this.SqlWhere = string.Format("({0}) AND ", SqlWhere);
                }
                if (thisrow != null)
                {
                    // Matches records whose SID starts with the page SID, or whose configured
                    // extra columns contain the column ID wrapped in $$. For SID "3" and ID 7 this
                    // gives ([SID] LIKE '3%' OR cols LIKE '%$$7$$%').
                    this.SqlWhere += string.Format("([SID] LIKE '{0}%' OR {1} LIKE '%{2}%')", this.SID, othercolumns, "$$" + thisrow["ID"].ToString() + "$$");
                }
                else
                {
                    this.SqlWhere+= string.Format("([SID] LIKE '{0}%')", this.SID);
                }
            }
            else
            {
                this.SqlWhere += string.Format(" AND ([SID] LIKE '{0}%')", this.SID);
            }

            this.DT = this.QueryTable();

            // The pager URL is replaced only when there is more than one page. With
            // EnableExpandURL and a column row, the URL comes from the column's own URL settings,
            // with {0} as the page slot.
            if(this.RecordCountVariable>this.PageSize)
            {
                    if (IXTEZO.OConfig.SMTP.EnableExpandURL && SID.Length > 0 && thisrow != null)
                    {
                        urlformat = SysCommon.GetColumnURL(thisrow["Directory"].ToString(), thisrow["URL"].ToString(), thisrow["sid"].ToString(), thisrow["ExpandURL"].ToString(), ColumnType, "{0}");
                    }
                else if (SID.Length == 0)
                {
                    urlformat = string.Format("/{1}/{{0}}{0}", UrlExt, ColumnType);
                }                
            }

            this.context.Put("rows", this.DT.Rows);
            this.context.Put("pageSplit", new NVEngine.Tools.PageSplit(this.RecordCountVariable, this.PageSize, this.PageIndex, urlformat));
            this.DT.Dispose();
        }
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            thisrow = NVTools.NTools.SetColumnSeo(ColumnType, this.SID, this.context);


            // TempPath must be set before BindObjects runs, because every template option is read
            // through it. The ixtezo_preview query value is passed to the path lookup.
            this.TempPath = NVTools.NTools.GetColumnTempPath(this.SID,ColumnType, this.QS("ixtezo_preview"));
            if (thisrow == null)
            {
                this.ShowMsgPage("栏目不存在。", OEnum.Common.MessageType.failure);
                return;
            }
            bool isShowIntroduction = (bool)thisrow["isShowIntroduction"];
            int showdetail = (int)thisrow["ShowDetail"];
            if (isShowIntroduction
                ||showdetail>0
                )
            {
                string content = string.Empty;
                if (isShowIntroduction)
                {
                    content = thisrow["ShortDesc"].ToString();
                }
                else
                {
                    tbAgent detail = DbSession.Default.Get<tbAgent>(showdetail);
                    if (detail != null)
                    {
                        this.context.Put("thisobj", detail);
                        content = detail.Content;
                    }
                }                
                // When the chosen text is empty, for example a blank ShortDesc or a missing
                // tbAgent record, the page falls back to the list. In that case it keeps the
                // PageSize already in effect, not the column's own page size.
                if (string.IsNullOrEmpty(content))
                {
                    this.BindObjects();
                }
                else
                {
                    this.context.Put("content", content);
                }
            }
            else
            {
                // Page size comes from the column row, then the AgentPageSizeDefault global
                // setting, then 20. A blank row value with no global setting therefore yields 20.
                this.PageSize = ComUtls.ParseInt(thisrow["PageSize"].ToString(), ComUtls.ParseInt(NVEngine.Tools.NewTools.GetGlobal(ColumnType + "PageSizeDefault"), 20));
                this.BindObjects();
            }
            // Anything already buffered is discarded, so the response carries only the rendered
            // template HTML.
            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, this.context));
        }
    }
}
