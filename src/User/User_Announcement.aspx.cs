/*
 * Lists the enabled announcements and filters them by authority. Anonymous visitors see only
 * unrestricted announcements, and signed-in members also see those assigned to their group.
 * Page_Load calls BindObject on every request, postbacks included. BindObject builds the filter
 * through GetWhere, sets the order and columns, fetches up to 100 rows, and then either binds them
 * to the repeater or shows the nodata element.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Web.SessionState;
using IXTEZO.Web.UI;

using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.OEnum.Common;
using System.Web.Services;


namespace IXTEZO.Web.User
{
    //公告页面
    public class Announcement : IXTEZO.Web.UI.UserPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected Repeater rpt;
        protected HtmlGenericControl nodata;

        #region 属性

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #endregion

        /// <summary>
        /// Starts from the enabled-announcement condition. Without a valid passport it also
        /// requires an empty Authority. Otherwise it accepts either an empty Authority or one equal
        /// to the member's GroupID as text, so an announcement whose Authority is "3" matches only
        /// a member whose GroupID is 3.
        /// </summary>
        private WhereClip GetWhere()
        {
            WhereClip w = IXTEZO.OConst.Announcement.WhereEnabled;
            bool playp = IXTEZO.BLL.Mem.CheckPassport();
            if (!playp)
            {
                w &= tbAnnouncement._.Authority == string.Empty;
                return w;
            }
            WhereClip m = w;
            WhereClip m1 = tbAnnouncement._.Authority == string.Empty || tbAnnouncement._.Authority == IXTEZO.OSession.Mem.GroupID.ToString();
            w = (m & m1);
            return w;
        }
        protected void BindObject()
        {
            // 显示最新公告
            NWhere = GetWhere();
            NOrder = IXTEZO.OConst.Announcement.OrderNormal;
            NField = new Field[] { tbAnnouncement._.ID, tbAnnouncement._.Title, tbAnnouncement._.ShowTime
                ,tbAnnouncement._.Content,tbAnnouncement._.Url};
            // Fetches at most 100 rows using the filter, order and columns assigned just above.
            // nodata stays hidden unless nothing comes back.
            DT = GetDataTableByFull<tbAnnouncement>(100);
            if (DT.Rows.Count > 0)
            {
                this.rpt.DataSource = DT;
                this.rpt.DataBind();
            }
            else
                this.nodata.Visible = true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObject();
        }
    }
}
