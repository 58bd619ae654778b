/*
 * Lists tbNVControls rows with paging, and only super admins can use the page. The super-admin
 * check runs before the postback check, so postbacks are blocked too. Link button actions go to
 * the base ActionLinkButton_Click with BindBatch as the rebind callback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO.OSite;
using IXTEZO.Web;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;
using NVEngine;

namespace IXTEZO.Web.Manager
{
    public partial class nvcontrols : AdminPageSet
    {
        protected string ShowedFields = "*";
        protected override string ItemName
        {
            get { return "NVelocity控件库"; }
        }

        protected override string TableName
        {
            get { return "tbNVControls"; }
        }

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!(IXTEZO.OSession.Admin.IsSuperAdmin))
            {
                RedirectErrorPage("对不起，超级管理员才具有编辑模块的权限。");
                return;
            }
            if (IsPostBack)
                return;
            this.BindBatch();
        }
        protected virtual void BindBatch()
        {
            // Uses the base SqlWhere and SqlOrder with every column ("*").
            this.BindRepeatAndPager(this.TableName, ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            base.ActionLinkButton_Click(sender, e, BindBatch);
        }
    }
}
