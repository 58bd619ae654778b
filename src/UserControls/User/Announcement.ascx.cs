/*
 * Binds announcements to a repeater. BindObjects sets the base control's where clause, order and
 * column list, fetches the table through GetDataTableByFull, and binds rpt when there are rows or
 * shows the nodata element when there are none. Page_Load runs this on every request.
 */
using System;
using IXTEZO.OConst;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.BLL;

namespace IXTEZO.Web.UserControls.User
{
    public class Announcement : IXTEZO.Web.UI.RichBaseUserControl
    {
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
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
        private void BindObjects()
        {
            // The filter, order and the four listed columns are set on the base control ahead of
            // the fetch that follows.
            NWhere = IXTEZO.OConst.Announcement.WhereEnabled;
            NOrder = IXTEZO.OConst.Announcement.OrderNormal;
            NField = new BlueCrystal.Data.Field[] {
                tbAnnouncement._.ID,
                tbAnnouncement._.Title,
                tbAnnouncement._.Content,
                tbAnnouncement._.ShowTime
            };

            DT = GetDataTableByFull<tbAnnouncement>(6);
            // rpt is bound only when rows exist; otherwise it stays unbound and nodata is made
            // visible in its place.
            if (DT.Rows.Count > 0)
            {
                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else
                nodata.Visible = true;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
