/*
 * Lets a system administrator pick one of a fixed set of tables, then lists that table's
 * text-typed columns for a batch replacement. Page_Load fills the table list once, and the
 * selection-changed handler queries the database schema for the chosen table and rebinds the
 * column list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;using IXTEZO.Utls.UserControls;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class BatchReplacement : AdminPageSet
    {
        protected tbAd OBJ;
        protected override string PermissionId { get {return "ixtezo";} }
        protected override string ItemName { get {return "批量替换";} }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Anyone not flagged as a system administrator is sent to the error page before the
            // lists are built.
            if (!AdminTools.IsSystem)
            {
                RedirectErrorPage("你没有权限访问");
            }
            if (!IsPostBack)
            {
                currentPosition.Add("批量替换", "###");
                ddlTabName.Items.Add("tbProduct");
                ddlTabName.Items.Add("tbProject");
                ddlTabName.Items.Add("tbNews");
                ddlTabName.Items.Add("tbHelp");
                ddlTabName.Items.Add("tbAgent");
                ddlTabName.Items.Add("tbProductColumn");
                ddlTabName.Items.Add("tbProjectColumn");
                ddlTabName.Items.Add("tbNewsColumn");
                ddlTabName.Items.Add("tbHelpColumn");
                ddlTabName.Items.Add("tbAgentColumn");
                ddlTabName.Items.Add("tbSitePage");
                // The placeholder goes in at index 0 with an empty value, so it shows first while
                // its value stays blank.
                ddlTabName.Items.Insert(0, new ListItem("请选择表...", ""));
            }
        }

        protected void ddlTabName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every character other than letters, digits and underscore is stripped before the
            // name is put inside the quoted SQL literal; the placeholder gives an empty name.
            string tabName = System.Text.RegularExpressions.Regex.Replace(ddlTabName.SelectedValue.Trim(), "[^A-Za-z0-9_]", "");
            // Each row's single column joins name and type, e.g. Title[varchar]; the five named
            // columns and every column that is not varchar or text are left out.
            var dt = DbSession.Default.FromSql("select COLUMN_NAME+'[' + DATA_TYPE + ']' as DATA_TYPE " +
                "from information_schema.columns where TABLE_NAME='" + tabName + "' " +
                "and COLUMN_NAME not in('ID','Directory','DefaultTag','BannerPath','TempPath') " +
                "and DATA_TYPE in('varchar','text')").ToDataTable();

            DropdownList.DataBind(ddlColumnName, dt.DefaultView, "DATA_TYPE", "DATA_TYPE", "", "");
        }
    }
}
