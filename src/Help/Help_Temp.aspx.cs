/*
 * Renders the guest message list through a configurable template instead of a repeater. Page_Load
 * redirects mobile visitors, resolves the template name and loads empty-column SEO values. It then
 * binds enabled messages and the pager into the Velocity context, adds the signed-in member and
 * the column type, and writes the rendered template as the response. TempPath must be set before
 * Bind, because Bind reads the nobind setting from it.
 */
using System;
using IXTEZO.Web.API;
using IXTEZO.OEnum.Common;
using NVelocity;
using IXTEZO.BLL;

namespace IXTEZO.Web.Help
{
    /// <summary>
    /// Leaveword_Temp 的摘要说明。
    /// </summary>
    public partial class Leaveword_Temp : IXTEZO.Web.UI.UserPage
    {
        /// <summary>
        /// 统计问题时读取的列。
        /// </summary>
        protected const string QUESTION_CATEGORY_COLUMN_NAME = "Title";

        #region Object And Method

        /// <summary>
        /// 绑定数据对象。
        /// </summary>
        protected virtual void Bind()
        {
            // A template setting of nobind = true leaves rows and pageSplit out of the context.
            if (NVTools.NTools.GetOther("nobind", TempPath, string.Empty).Equals("true"))
                return;

            this.PageSize = 20;
            TableName = "[tbLeaveword]";
            SqlOrder = "[OrderID] ASC";
            SLSQLWhere.Clear();
            SLSQLWhere.Add("Enable,int,0,=", 1);
            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);

            this.ShowedFields = IXTEZO.ComUtls.GetFields(IXTEZO.Entities.tbLeaveword._.Category,
                 IXTEZO.Entities.tbLeaveword._.Contact,
                   IXTEZO.Entities.tbLeaveword._.InputTime,
                  IXTEZO.Entities.tbLeaveword._.Content,
                 IXTEZO.Entities.tbLeaveword._.IP
                  );
            // The page size starts at 20 and is replaced by the LeavewordPageSize config value
            // when that value parses.
            this.PageSize = IXTEZO.ComUtls.ParseInt(NVEngine.Tools.NewTools.GetAppWebConfig(Type_ + "PageSize"), this.PageSize);
            DT = QueryTable();


            // The doubled braces leave {0} in the link for PageSplit to fill with the page number.
            string jumpLink = string.Format("/help/leaveword-{{0}}{0}", UrlExt);

            context.Put("rows", DT.Rows);
            context.Put("pageSplit", new NVEngine.Tools.PageSplit(RecordCountVariable, this.PageSize, this.PageIndex, jumpLink));

            DT.Dispose();
        }

        #endregion

        #region Event handlers.

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            if (global::WapCommon.CheckAgent() && IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
            {
                Response.Redirect("/mobile/User/Faq.aspx?posttype=1");
                return;
            }
            this.AddDefaultMetaDescription = false;
            this.AddDefaultMetaKeyword = false;
            this.AddTitlePostfix = false;

            //准备模板
            this.TempPath = NVTools.NTools.GetOtherTempPath(Type_, NVTools.Tools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig(Type_ + "Temp"), Type_ + "01"));
            NVTools.NTools.SetColumnSeo(null, string.Empty, context);
            this.Bind();

            // "user" is put into the context only for a signed-in member, so the template must
            // cope when it is absent.
            if (IXTEZO.BLL.Mem.CheckPassport())
            {
                IXTEZO.Entities.tbUser user = IXTEZO.OSession.Mem.User;
                context.Put("user", user);
            }

            context.Put("columntype", ColumnType.Help);
            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
        #endregion

        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;

        private string Type_ = "Leaveword";
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
