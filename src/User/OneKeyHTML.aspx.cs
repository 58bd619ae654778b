/*
 * Shows a page that lists menu columns for one-click static page generation. The rows come from a
 * SQL query run on the first load. The repeater's markup calls GetParentID and GetID for each row.
 * Their output depends on whether the query result has a ParentID column, which Page_Load records
 * in _isParentID before binding.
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

using IXTEZO.Web.Mobile;
using IXTEZO.Web.Tools;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
namespace IXTEZO.Web.User {
    public class OneKeyHTML : AdminPageSet, System.Web.SessionState.IRequiresSessionState {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected Repeater rpt;
        protected tbProduct OBJ;
        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                // The SQL text is picked by NewTools.GetNotNullOrEmpty from the two ColumnTools
                // permission constants.
                DT = DbSession.Default.FromSql(NVEngine.Tools.NewTools.GetNotNullOrEmpty(ColumnTools.MENU_COLUMN_PERMISSION_0, ColumnTools.MENU_COLUMN_PERMISSION)).ToDataTable();
                // This must be set before DataBind, since GetParentID and GetID read it while each
                // row is bound.
                _isParentID = DT.Columns.Contains("ParentID");
                rpt.DataSource = DT;
                rpt.DataBind();
            }
        }
        protected bool _isParentID;
        public string GetParentID(RepeaterItem item) {
            DataRowView dv = (DataRowView)item.DataItem;
            if (_isParentID) {
                // Produces the markup attributes parentid and type_ from the row, or an empty
                // string when the result has no ParentID column.
                return " parentid='" + dv["ParentID"].ToString() + "' type_='" + dv["Type"].ToString() + "'";
            }
            return "";
        }
        public string GetID(RepeaterItem item) {
            DataRowView dv = (DataRowView)item.DataItem;
            if (_isParentID) {
                // The type is lowercased and joined with the row's ID and ParentID; for example,
                // type "Product", ID 5 and ParentID 2 give "product;5;2". Without a ParentID
                // column the ID alone, "5", is returned.
                return dv["type"].ToString().ToLower() + ";" + dv["ID"].ToString() + ";" + dv["ParentID"].ToString();
            } else {
                return dv["ID"].ToString();
            }
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e) {
        }
        protected override string ItemName {
            get {
                return "一键生成静态页";
            }
        }
    }
}
