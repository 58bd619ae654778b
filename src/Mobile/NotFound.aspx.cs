/*
 * Page with an empty Page_Load. Its code-behind only exposes typed Profile and ApplicationInstance
 * accessors, so anything it shows comes from outside this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Mobile
{
    public partial class NotFound : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected new System.Web.Profile.DefaultProfile Profile
        {
            // The direct cast throws InvalidCastException if the profile is of any other type.
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
