using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 会员中心页面基类: a member-centre page. A visitor who is not signed in is sent to the login
    /// page (coming back here after it); a page with a PermissionID above zero also needs that
    /// permission in the member's group.
    /// </summary>
    public partial class MembershipPage : UserPage
    {
        private tbUser _UserEnt;

        /// <summary>The permission the page needs (-1: any member).</summary>
        protected virtual int PermissionID
        {
            get { return -1; }
        }

        /// <summary>The signed-in member's row, read afresh once per request.</summary>
        public tbUser UserEnt
        {
            get
            {
                if (_UserEnt == null)
                {
                    _UserEnt = DbSession.Default.Get<tbUser>(tbUser._.ID == OSession.Mem.ID);
                }
                return _UserEnt;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            if (!BLL.Mem.CheckPassport() || UserEnt == null)
            {
                Response.Redirect("/user/login.aspx?refurl=" + HttpUtility.UrlEncode(Request.RawUrl), true);
                return;
            }
            if (PermissionID > 0 && !BLL.Mem.CheckAuthority(PermissionID.ToString()))
            {
                ShowMsgPage("您没有访问此页面的权限。", MessageType.AccessDeny);
                return;
            }
            base.OnInit(e);
        }
    }
}
