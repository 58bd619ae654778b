/*
 * Admin page that lists administrator accounts one page at a time. On the first request BindBatch
 * builds a WHERE clause that hides account ID 8 and applies an optional login-count range from the
 * uls and ule query strings. It then fetches one page into DT through MQuery.GetBatch and drops
 * system accounts unless the current admin is a super admin. Last, it binds the repeater and
 * pager. Link-button actions pass BindBatch to the base handler so the list is redrawn after the
 * action.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using System.Data.SqlClient;
using BlueCrystal.Data;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    public class admin_list : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected Oran.WebControl.IndexNavigator pagerMain;

        /// <summary>
        /// Twelve bracketed column names used as the select list. isSystem has to stay in this list
        /// because RemoveSuperAdmin reads it from every row.
        /// </summary>
        protected string ShowedFields = string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}], "
                                                       + "[{6}],[{7}],[{8}],[{9}],[{10}],[{11}]",
                                                       tbAdmin._.ID.Name, tbAdmin._.ChnName.Name,
                                                        tbAdmin._.InputTime.Name, tbAdmin._.Enable.Name,
                                                        tbAdmin._.LastLogin.Name, tbAdmin._.UserName.Name,
                                                        tbAdmin._.UserLogins.Name, tbAdmin._.isSystem.Name,
                                                        tbAdmin._.UserEmail.Name, tbAdmin._.LastIP.Name, tbAdmin._.Department.Name, tbAdmin._.MPhone.Name);
        protected override string ItemName
        {
            get { return "管理员"; }
        }

        protected override string TableName
        {
            get { return "tbAdmin"; }
        }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip binding here; list refreshes on postback come through
            // LinkButton_Click.
            if (IsPostBack)
                return;
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // The account with ID 8 is excluded in every case. An existing filter is kept and
            // ANDed with this condition.
            if (string.IsNullOrEmpty(this.SqlWhere))
            {
                this.SqlWhere = " id != 8 ";
            }
            else
            {
                this.SqlWhere = this.SqlWhere + " and id != 8 ";
            }
           // Missing or unparsable bounds become -1 and, like 0, are ignored.
           int ls = IXTEZO.ComUtls.ParseInt(base.QS("uls"), -1) ;
           int le = IXTEZO.ComUtls.ParseInt(base.QS("ule"), -1);
           // Both bounds are inclusive: uls=5 becomes 'UserLogins > 4' and ule=10 becomes
           // 'UserLogins < 11'.
           if (ls > 0)
           {
               ls = ls - 1;
              base.SqlWhere =  base.SqlWhere+" and UserLogins > " + ls;
           }
           if (le > 0)
           {
               le = le +1;
               base.SqlWhere = base.SqlWhere + " and UserLogins < " + le;
           }
            DT = MQuery.GetBatch(this.TableName, this.PK, ShowedFields, SqlOrder, SqlWhere, base.PageSize, PageIndex, ref this.RecordCountVariable);

            // Rows are removed after paging, so a page can show fewer than PageSize rows while the
            // record count still includes them.
            if (!OSession.Admin.IsSuperAdmin)
                RemoveSuperAdmin();
            this.BindRepeatAndPager();
        }

        /// <summary>
        /// 移除超级管理员
        /// </summary>
        public void RemoveSuperAdmin()
        {
            // Rows are collected first and removed in a second loop because removing from DT.Rows
            // inside the foreach would invalidate the enumerator. The cast requires isSystem to be
            // a non-null bool in every row.
            List<DataRow> ds = new List<DataRow>();
            foreach (DataRow dr in DT.Rows)
            {
                bool issys = (bool)dr["isSystem"];
                if (issys)
                    ds.Add(dr);
            }
            foreach (DataRow d in ds)
            {
                DT.Rows.Remove(d);
            }
        }

        /// <summary>
        /// Passes BindBatch to the base handler as the rebind step run after the action.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }



    }
}
