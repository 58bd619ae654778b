/*
 * Mobile member page that shows the newest enabled agent application filed under the logged-in
 * user's email. Visitors without a passport are redirected to the mobile login page. When a row
 * exists, InputTime and ShortDesc are filled for the markup; otherwise Panel1 is hidden and Panel2
 * shown.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Web.SessionState;
using BlueCrystal.Data;

namespace IXTEZO.Web.Mobile.User
{
    /// <summary>
    /// 加盟申请
    /// </summary>
    public partial class MyFaq : MUserPage, IRequiresSessionState
    {
        /// <summary>
        /// These defaults remain when no application is found.
        /// </summary>
        public string InputTime = DateTime.Now.ToString();
        public string ShortDesc = "XXX";

        protected void Page_Load(object sender, EventArgs e)
        {
            IXTEZO.Entities.tbUser user = null;
            // CheckPassport fills user through ref when the visitor is logged in.
            if (BLL.Mem.CheckPassport(ref user))    //判断通行证，如果已经登陆
            {
                DataBind(user);
            }
            else
            {
                Response.Redirect("/mobile/user/login.aspx");
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void DataBind(IXTEZO.Entities.tbUser user)
        {
            string email = user.UserEmail;
            var query = DbSession.Default.From<IXTEZO.Entities.tbAgentApply>()
                .Select(tbAgentApply._.MPhone, tbAgentApply._.InputTime, tbAgentApply._.ShortDesc);

            WhereClip wc = tbAgentApply._.Email == email;
            wc = wc && tbAgentApply._.Enable == true;
            // Sorting newest first and asking ToDataTable for one row yields only the latest
            // application.
            var dt = query.Where(wc).OrderBy(tbAgentApply._.InputTime.Desc).ToDataTable(1);//按时间倒序取最新一条

            if (dt != null && dt.Rows.Count > 0)
            {
                // An unparsable time falls back to the current time. The result is formatted as
                // yyyy-MM-dd HH:mm.
                InputTime = ComUtls.ParseDateTime(dt.Rows[0]["InputTime"].ToString(), DateTime.Now).ToString("yyyy-MM-dd HH:mm");
                ShortDesc = dt.Rows[0]["ShortDesc"].ToString();
            }
            else
            {
                Panel1.Visible = false;
                Panel2.Visible = true;
            }
            string mTitle = "加盟申请_会员中心";
            SetTitle(mTitle);
        }
    }
}
