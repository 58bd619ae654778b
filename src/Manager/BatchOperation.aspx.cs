using System;
using IXTEZO.Web.UI;


namespace IXTEZO.Web.Manager
{
    public partial class BatchOperation : AdminPageSet
    {
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the administrator whose ID is 8 may open this page. Everyone else gets the
            // no-access error page.
            if (ENTAdmin.ID != 8)
            {
                RedirectErrorPage("您无权访问。");

            }
        }

        /// <summary>
        /// Gets Profile of current session.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)base.Context.Profile;
            }
        }

        /// <summary>
        /// Gets singleton instance helper of current application.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }
    }
}
