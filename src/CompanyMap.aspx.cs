/*
 * Mobile company map page on MUserPage whose Page_Load is empty, so the code-behind adds nothing
 * beyond the base class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

public partial class Mobile_MHelp_CompanyMap : MUserPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
      
    }
}
