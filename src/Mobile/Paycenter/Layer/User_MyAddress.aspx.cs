/*
 * Binds the current member's saved addresses to a repeater on the first request only. Filter,
 * order and field list are set before fetching up to 200 rows. A derived column is then added that
 * combines landline and mobile numbers into one HTML fragment per row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine;

namespace IXTEZO.Web.Mobile.Paycenter.Layer
{
    public partial class User_MyAddress : MembershipPage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.Repeater rpt;
        protected int RepeaterItemCount;
        /// <summary>
        /// Name of the extra column added at runtime. The markup can bind to it without clashing
        /// with a real table field.
        /// </summary>
        protected string TEL_COLUMN_TITLE = "__tel__";
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing is rebound on postback; binding happens only on the initial GET.
            if (IsPostBack) { return; }
            BindObjects();
        }

        private void BindObjects()
        {
            // Only rows of the logged-in user are selected. They are sorted by OrderID ascending,
            // and rows with the same OrderID show the newest input first.
            NWhere = tbUserAddress._.UserID == UserEnt.ID;
            NOrder = tbUserAddress._.OrderID.Asc && tbUserAddress._.InputTime.Desc;

            // Phone and MPhone must stay in this list, because the loop below reads both by column
            // name.
            NField = new Field[] { 
                  tbUserAddress._.ID
                , tbUserAddress._.Address
                , tbUserAddress._.City
                , tbUserAddress._.ChnName
                , tbUserAddress._.Email
                , tbUserAddress._.MPhone
                , tbUserAddress._.Province
                , tbUserAddress._.ZipCode
                , tbUserAddress._.Phone
            };
            DT = GetDataTableByFull<tbUserAddress>(200);
            // With no rows the repeater is never bound and RepeaterItemCount stays 0.
            if (DT.Rows.Count == 0) { DT.Dispose(); return; }
            
            DT.Columns.Add(new DataColumn(TEL_COLUMN_TITLE, typeof(string)));
            foreach (DataRow dr in DT.Rows)
            {
                string tel = dr[tbUserAddress._.Phone.Name].ToString();
                string mobile = dr[tbUserAddress._.MPhone.Name].ToString();
                string strResult = string.Empty;
                bool isTel = false;
                // Each number is HTML-encoded before it is put in a span, because the column is
                // emitted as markup. With both numbers the result is the landline span, "<br />"
                // and then the mobile span. With only a mobile number there is no break.
                if (tel.Length > 0)
                {
                    isTel = true;
                    strResult = string.Format("<span name='tel'>{0}</span>（电话）", HttpUtility.HtmlEncode(tel));
                }
                if (mobile.Length > 0)
                {
                    if (strResult.Length > 0) { strResult += "<br />"; }
                    strResult += string.Format("<span name='mobile'>{0}</span>（手机）", HttpUtility.HtmlEncode(mobile), isTel ? "ml10" : string.Empty);
                }

                dr[TEL_COLUMN_TITLE] = strResult;
            }
            
            // Exposes the row count to the markup, for example to show an empty state or a count.
            RepeaterItemCount = DT.Rows.Count;
            rpt.DataSource = DT;
            rpt.DataBind();
            DT.Dispose();
        }

        protected override int PermissionID
        {
            get { return -1; }
        }
    }
}
