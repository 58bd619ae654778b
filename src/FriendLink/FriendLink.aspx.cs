/*
 * Page code that on load only registers the script /js/apply.js through NVTools.Tools.AddScript.
 * The page derives from UI.UserPage and implements IRequiresSessionState to get session state, and
 * its ApplicationInstance and Profile properties cast the current context's objects to the site's
 * typed classes.
 */
namespace IXTEZO.Web.FriendLink
{
    using BlueCrystal.Data;
    using IXTEZO.Entities;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;

    public class Apply : UI.UserPage, IRequiresSessionState
    {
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

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the script path is passed; where the tag ends up is up to AddScript.
            NVTools.Tools.AddScript("/js/apply.js");
        }
    }
}
