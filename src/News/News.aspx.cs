/*
 * Page that renders the enabled friend links through a template and sends the result as the whole
 * response. Page_Load resolves the template path, puts the page title, SEO values and the link
 * rows into the template context, then clears the response, writes the rendered HTML and ends the
 * response, so no page markup follows.
 */
namespace IXTEZO.Web.News
{
    using IXTEZO.Entities;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;

    public class Index : UI.UserPage, IRequiresSessionState
    {
        /// <summary>
        /// A fresh template context for each page instance, filled only in Page_Load.
        /// </summary>
        protected NVelocity.VelocityContext context = new NVelocity.VelocityContext();
        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax) base.Context.ApplicationInstance;
            }
        }
        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile) base.Context.Profile;
            }
        }
        private string Type_ = "FriendLink";
        protected string TempPath = string.Empty;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // The template path depends on the "ixtezo_preview" query value, so a preview can
            // load a different template for the same "FriendLink" type.
            TempPath = NVTools.NTools.GetOtherTempPath(Type_, NVTools.NTools.GetOtherTempPathByIxtezoPreview(base.QS("ixtezo_preview"), Type_));
            context.Put("pagetitle", "友情链接");
            NVTools.NTools.SetColumnSeo(null, string.Empty, context);
            // Only enabled links are read, sorted by OrderID ascending and, within the same
            // OrderID, higher IDs first.
            DT = BlueCrystal.Data.DbSession.Default.From<VW_FriendLink>().Where((VW_FriendLink._.Enable == true)).OrderBy((VW_FriendLink._.OrderID.Asc) && (VW_FriendLink._.ID.Desc)).ToDataTable();

            context.Put("rows", DT.Rows);
            Response.Clear();
            Response.Write(NVEngine.NVTempHelp.GetHtmlByTemp(TempPath, context));
            // Response.End ends the request here, so the rest of the page lifecycle renders
            // nothing after the template output.
            Response.End();


        }
    }
}
