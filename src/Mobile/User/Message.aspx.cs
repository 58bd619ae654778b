/*
 * Mobile member page for messages; its code-behind adds no logic, because Page_Load is empty.
 */
using System;
using IXTEZO.Utls;
using BlueCrystal.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.BLL;
using IXTEZO.Entities;
using System.Web.SessionState;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Mobile.User
{
    /// <summary>
    /// 我的信件
    /// </summary>
    public partial class Message : MUserPage, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
