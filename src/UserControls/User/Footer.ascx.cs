/*
 * Code-behind for the user footer: it only supplies typed Profile and ApplicationInstance
 * accessors and an empty Page_Load, so the output comes entirely from the markup.
 */
using System;
using IXTEZO.OConfig;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.BLL;

namespace IXTEZO.Web.UserControls.User
{
    public class Footer : IXTEZO.Web.UI.BaseUserControl
    {
        #region 属性
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
