/*
 * Page class that inherits all its behavior from AliNotityPage and adds only the Head1 head
 * control field.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.Web.API;

namespace IXTEZO.Web.API
{
    public class API_AliNotity : AliNotityPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
