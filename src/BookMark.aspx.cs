/*
 * Mobile help page inheriting MUserPage with an empty Page_Load, so it adds no server-side
 * behaviour of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Utls;
using IXTEZO.BLL;
using IXTEZO.OConfig;
using IXTEZO.Web.UI;

public partial class Mobile_MHelp_BookMark : MUserPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
       

    }
}
