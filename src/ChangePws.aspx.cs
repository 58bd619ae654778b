/*
 * Mobile change-password page for logged-in members: the first request checks the member passport
 * and either sets the page title or redirects to the mobile login page, while postbacks skip both
 * steps.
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




    public partial class Mobile_User_ChangePws : MUserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (IXTEZO.BLL.Mem.CheckPassport()) //如果会员已经登录
                {
                    
                    DataBind();
                }
                else
                {
                    Response.Redirect("/mobile/user/login.aspx");
                }
            }
        }

        /// <summary>
        /// Hides Control.DataBind, so the call in Page_Load only sets the title.
        /// </summary>
        private void DataBind()
        {
            string s1 = "修改密码_会员中心";
            SetTitle(s1);
        }
    }
