/*
 * Lists every row of tbForms, read through FormDB.SQLHelp, in a repeater. Both link button
 * handlers pass their command to the base ActionLinkButton_Click with BindBatch as the rebind
 * callback. All four permission ids return the same fixed value.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using IXTEZO.Entities;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.manager
{
    public partial class tbForms : AdminPageSet
    {
		protected override string PermissionId
        {
            get { return "ixtezo"; } 
        }
        
        protected override string DelPermissionId
        {
            get { return "ixtezo"; } 
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; } 
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        
        protected override string ItemName {
            get { return "表单表"; }
        }
        protected override string TableName
        {
            get { return "tbForms"; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack)
                return;
            this.BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Reads the whole table with no filter or paging.
            DataTable tb = FormDB.SQLHelp.GetDataTable("select * from tbForms");
            // An empty table leaves the repeater unbound, so nothing is bound to it.
            if (tb.Rows.Count > 0)
            {
                rptMain.DataSource = tb;
                rptMain.DataBind();
            }
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        /// <summary>
        /// Behaves the same as LinkButton_Click.
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

    }
}
