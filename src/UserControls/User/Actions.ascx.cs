/*
 * Code-behind for a user-area actions control. It exposes CurrentPosition as a string that the
 * page or markup can set and read, and it holds the divAgent element from the markup; Page_Load
 * does no work.
 */
using System;
using IXTEZO.OConfig;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;

namespace IXTEZO.Web.UserControls.User
{
    public class Actions : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl divAgent;
        /// <summary>
        /// Starts as an empty string, so readers get "" rather than null until something is
        /// assigned.
        /// </summary>
        private string _currentPosition = string.Empty;
        #region 属性
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        /// <summary>
        /// 当前位置
        /// </summary>
        public string CurrentPosition
        {
            get
            {
                return _currentPosition;
            }
            set
            {
                _currentPosition = value;
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        private void IsAgent()
        {
            tbUser model = BlueCrystal.Data.DbSession.Default.Get<tbUser>(tbUser._.ID == IXTEZO.OSession.Mem.ID);
            if (model != null && model.UserGroupID == (int)IXTEZO.OEnum.Users.UserRank.Agent)
            {
                divAgent.Visible = true;
            }
        }
    }
}
