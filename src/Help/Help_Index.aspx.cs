/*
 * Renders the help section's home page from a Velocity template. When mobile support is on and the
 * request comes from a mobile agent, the visitor is sent to the mobile URL for the help column.
 * Otherwise SEO values are loaded into the shared context, and the index template path is chosen,
 * taking the ixtezo_preview query value into account. The rendered template then becomes the whole
 * response.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.API;
using NVEngine;
using IXTEZO.Web.UI;
using NVelocity;


namespace IXTEZO.Web.Help
{
    /// <summary>
    /// Help_Index 的摘要说明。
    /// </summary>
    public partial class Help_Index : IXTEZO.Web.UI.UserPage
    {
        #region Properm
        /// <summary>
        /// 栏目类型
        /// </summary>
        public static readonly ColumnType ColumnType = ColumnType.Help;
        #endregion

        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;

        #region EventsHandler
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true" && global::WapCommon.CheckAgent())
            {
                global::ColumnTools.Redirect(NVTools.MobileTools.GetColumnTypeURL(ColumnType));
                return;
            }
            this.AddDefaultMetaDescription = false;
            this.AddDefaultMetaKeyword = false;
            this.AddTitlePostfix = false;

            NVTools.NTools.SetColumnSeo(ColumnType, string.Empty, context);

            //准备模板
            TempPath = NVTools.NTools.GetIndexTempPath(ColumnType, QS("ixtezo_preview"));

            // Clearing first drops anything the page has already buffered, so the response holds
            // only the template output.
            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, context));

        }
        #endregion
    }
}
