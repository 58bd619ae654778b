/*
 * Mobile lines map page that derives directly from System.Web.UI.Page rather than MUserPage and
 * has an empty Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.OConfig;
using IXTEZO.Mobile;
using IXTEZO.BLL;

public partial class Mobile_MHelp_LinesMap : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
