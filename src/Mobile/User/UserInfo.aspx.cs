/*
 * Mobile profile page for logged-in members. It loads the member's tbUser row by the session ID
 * into the public user field for the markup and sets the title. Visitors without a passport are
 * redirected to the login page, and unlike ChangePws the check also runs on postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using IXTEZO.Utls;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;
using IXTEZO.OEnum;
using IXTEZO.Entities;

namespace IXTEZO.Web.Mobile.User
{
  public partial  class UserInfo : MUserPage
    {
        public tbUser user;

        protected void Page_Load(object sender, EventArgs e)
        {


            if (BLL.Mem.CheckPassport()) //如果会员已经登录
            {

                DataBind();
            }
            else
            {
                Response.Redirect("/mobile/user/login.aspx");
            }
        }

        private void DataBind()
        {
            
            int uid = IXTEZO.OSession.Mem.ID;
            user = BlueCrystal.Data.DbSession.Default.Get<IXTEZO.Entities.tbUser>(tbUser._.ID == uid);
            string s1 = "修改个人资料_会员中心";
            SetTitle(s1);
        }


    }
}
