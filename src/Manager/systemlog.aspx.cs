/*
 * Shows the system operation log from tbSystemLog in a paged repeater, filtered by query-string
 * values. BindBatch turns the user, column name, description and IP terms into LIKE tests joined
 * with OR. It combines them with AND against an optional start and end time, then binds the six
 * columns named in ShowedFields. OnInit adds the date-picker script. LinkButton_Click passes
 * BindBatch to the base handler so the list can be rebound after an action.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.API;
using System.Text;

namespace IXTEZO.Web.Manager
{
    public class admin_systemlog : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Oran.WebControl.IndexNavigator IndexNavigator1;

        #region override

        protected override string ItemName
        {
            get
            {
                return "系统操作日志";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbSystemLog";
            }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddScript("edit", "/Component/My97DatePicker/WdatePicker.js");
        }

        #region web event
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            BindBatch();
        }

        /// <summary>
        /// Joins only the non-empty items and removes the final separator. For example, {a, "", b}
        /// with " OR " gives a OR b, and an all-empty array gives an empty string.
        /// </summary>
        private string GetJoin(string separator, string[] value)
        {
            System.Text.StringBuilder s = new StringBuilder();
            foreach (string item in value)
            {
                if (!string.IsNullOrEmpty(item))
                    s.Append(item + separator);
            }
            if (s.Length > 0)
                s.Remove(s.Length - separator.Length, separator.Length);
            return s.ToString();
        }
        protected virtual void BindBatch()
        {
            string cuser = QS("cuser","");
            string cname = QS("cname", "");
            string desc =QS("desc", "");
            string ip =QS("ip", "");
            string starttime =QS("starttime", "");
            string endtime = QS("endtime", "");
            string where = "";
            // Each supplied term is replaced by its own LIKE clause with single quotes doubled. An
            // absent term stays empty and is dropped by GetJoin.
            if (!string.IsNullOrEmpty(cuser))
                cuser = string.Format(" [UserName] LIKE('%{0}%') ", cuser.Replace("'", "''"));
            if (!string.IsNullOrEmpty(cname))
                cname = string.Format(" [ColumnName] LIKE('%{0}%') ", cname.Replace("'", "''"));
            if (!string.IsNullOrEmpty(desc))
                desc = string.Format(" [ShortDesc] LIKE('%{0}%') ", desc.Replace("'", "''"));
            if (!string.IsNullOrEmpty(ip))
                ip = string.Format(" [LastIP] LIKE('%{0}%') ", ip.Replace("'", "''"));

            where = GetJoin(" OR ", new string[] { cuser, cname, desc, ip });
            // With both times set, the search clause X and the bounds s and e produce (X) AND
            // ([InputTime]>'s' AND [InputTime]<'e'). Both bounds are exclusive, and the AND prefix
            // is left out when there is no search clause.
            if (!string.IsNullOrEmpty(starttime) && !string.IsNullOrEmpty(endtime))
            {
                SqlWhere = string.Format(" {0} ([InputTime]>'{1}' AND [InputTime]<'{2}') ", string.IsNullOrEmpty(where) ? "" : " (" + where + ") AND ", starttime.Replace("'", "''"), endtime.Replace("'", "''"));
            }
            else if (!string.IsNullOrEmpty(starttime))
            {
                SqlWhere = string.Format(" {0} [InputTime]>'{1}' ", string.IsNullOrEmpty(where) ? "" : " (" + where + ") AND ", starttime.Replace("'", "''"));
            }
            else if (!string.IsNullOrEmpty(endtime))
            {
                SqlWhere = string.Format(" {0} [InputTime]<'{1}' ", string.IsNullOrEmpty(where) ? "" : " (" + where + ") AND ", endtime.Replace("'", "''"));
            }
            SqlWhere = SysCommon.IsNullOrEmpty(this.SqlWhere, where);

            BindRepeatAndPager(TableName, this.ShowedFields, SqlWhere, SqlOrder);
        }


        /// <summary>
        /// Built from the entity's field names, so the query reads only ID, InputTime, ColumnName,
        /// LastIP, UserName and ShortDesc.
        /// </summary>
        protected string ShowedFields = string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}]", tbSystemLog._.ID.Name,tbSystemLog._.InputTime.Name,tbSystemLog._.ColumnName.Name,tbSystemLog._.LastIP.Name,tbSystemLog._.UserName.Name,tbSystemLog._.ShortDesc.Name);

        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;


        /// <summary>
        /// Passes BindBatch as a delegate, so a rebind reads the same query-string filters again.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }


        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
    }
}
