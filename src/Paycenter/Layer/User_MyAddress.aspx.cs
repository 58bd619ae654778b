/*
 * Lists the signed-in user's saved delivery addresses. The rows are read sorted by OrderID
 * ascending, then newest first. An extra column of HTML-encoded phone markup is added to each row
 * before it is bound to the repeater, and RepeaterItemCount is set for the page.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Paycenter.Layer
{
    public class User_MyAddress : MembershipPage
    {
        protected HtmlHead Head1;
        protected Repeater rpt;
        protected int RepeaterItemCount;
        /// <summary>
        /// Name of the computed column that holds the phone markup for each row.
        /// </summary>
        protected string TEL_COLUMN_TITLE = "__tel__";

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected override int PermissionID
        {
            // Returns -1 to the MembershipPage base for the permission ID.
            get { return -1; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is bound only on the first request, and postbacks keep the repeater's view
            // state.
            if (IsPostBack) return;
            BasePage.AddStyle("paycenter", "/Skins/Default/Paycenter.css");
            BindObjects();
        }

        /// <summary>
        /// 绑定当前用户的收货地址
        /// </summary>
        private void BindObjects()
        {
            // Restricts the query to the current user's addresses; NField limits the columns that
            // are fetched.
            NWhere = tbUserAddress._.UserID == UserEnt.ID;
            NOrder = tbUserAddress._.OrderID.Asc && tbUserAddress._.InputTime.Desc;
            NField = new Field[] { tbUserAddress._.ID, tbUserAddress._.Address, tbUserAddress._.City, tbUserAddress._.ChnName, tbUserAddress._.Email, tbUserAddress._.MPhone, tbUserAddress._.Province, tbUserAddress._.ZipCode, tbUserAddress._.Phone };
            DT = GetDataTableByFull<tbUserAddress>(200);
            // With no rows the repeater is never bound, and RepeaterItemCount stays 0.
            if (DT.Rows.Count == 0)
            {
                DT.Dispose();
                return;
            }
            DT.Columns.Add(new DataColumn(TEL_COLUMN_TITLE, typeof(string)));
            foreach (DataRow row in DT.Rows)
            {
                string phone = row[tbUserAddress._.Phone.Name].ToString();
                string mobile = row[tbUserAddress._.MPhone.Name].ToString();
                string telHtml = String.Empty;
                bool hasPhone = false;
                // Example: phone "021-1" with mobile "139" gives two spans, and the mobile span
                // gets class "ml10" for spacing. Mobile only gives an empty class.
                if (phone.Length > 0)
                {
                    hasPhone = true;
                    // Values are HTML-encoded because this markup is written into the page as is.
                    telHtml = String.Format("<span><span name='tel'>{0}</span>（电话）</span>", System.Web.HttpUtility.HtmlEncode(phone));
                }
                if (mobile.Length > 0)
                {
                    telHtml += String.Format("<span class='{1}'><span name='mobile'>{0}</span>（手机）</span>", System.Web.HttpUtility.HtmlEncode(mobile), hasPhone ? "ml10" : String.Empty);
                }
                row[TEL_COLUMN_TITLE] = telHtml;
            }
            RepeaterItemCount = DT.Rows.Count;
            rpt.DataSource = DT;
            rpt.DataBind();
            DT.Dispose();
        }
    }
}
