/*
 * Lists the logged-in member's intent orders on mobile. The first request checks the passport,
 * then SetPager sets the base-class query fields and binds rptList to the result of QueryTable.
 * Visitors without a passport go to the login page.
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
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.OEnum;

namespace IXTEZO.Web.Mobile.User
{
    public partial class Order : MUserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (BLL.Mem.CheckPassport()) //如果会员已经登录
                {
                   DataBind();
                }
                else
                {
                    Response.Redirect("/Mobile/User/Login.aspx");
                }
            }
        }

        private void DataBind()
        {           
            SetPager();
            string s1 = "我的意向订单_会员中心";
            SetTitle(s1);
        }

        private void SetPager()
        {
            tbUser UserModel = IXTEZO.OSession.Mem.User;

            PageSize = 100;
            TableName = "tbOrder";
            SqlOrder = "ID asc,inputTime desc";
            // An order matches when its UserName, MPhone or Email equals the member's ChnName,
            // MPhone or UserEmail. The <> '' guards stop blank member fields from matching blank
            // order fields.
            SqlWhere = "Enable=1 and ((UserName='" + EscapeSql(UserModel.ChnName) + "' and UserName <> '') or (MPhone='" + EscapeSql(UserModel.MPhone) + "' and MPhone <> '') or (Email='" + EscapeSql(UserModel.UserEmail) + "' and Email <> ''))";
            ShowedFields = "ID,UserRemark,AdminRemark";
            DT = QueryTable();

            rptList.DataSource = DT;
            rptList.DataBind();
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes, so a'b becomes a''b inside the literal; null becomes empty,
            // which the <> '' guard then excludes.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
