/*
 * Selection control that links items of one column type to the record being edited. Page_Load
 * fills ddlSelectColumn with the categories of that type from a cached table and dllSelect with
 * the items already chosen, whose IDs come from the stored value. Value is a comma-separated ID
 * list: the setter turns "$$" into commas, and on postback the getter takes the list from the
 * posted hidden field instead. Both dropdowns carry a ColumnType attribute with the type name, and
 * an app setting decides whether the chosen items are listed in the order of their IDs in the
 * list.
 */
namespace ManagerUserControl
{
    using IXTEZO.Admin.Tools;
    using IXTEZO.Utls;
    using System;
    using System.Data;
    using System.Text;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using NVEngine;
    using NVTools;

    public class SelectRelevant : IXTEZO.Web.UI.RichBaseUserControl
    {
        /// <summary>
        /// When the type name is found in this string, the item query adds showtime&lt;getdate(),
        /// so only items whose showtime has passed are listed.
        /// </summary>
        private static string ColumnTypesShowTime = "|News|Project|Product|";
        private string _CssName = "f_cb";
        private string _ColumnName = "关联产品";
        private string _MColumnName = "产品";
        private IXTEZO.Web.API.ColumnType _ColumnType = IXTEZO.Web.API.ColumnType.Product;
        private string _Value;
        /// <summary>
        /// Read from app config for each control instance; only the exact text "true" turns on
        /// ordering by position in the ID list.
        /// </summary>
        protected bool SelectRelevantSort = NVEngine.Tools.NewTools.GetAppWebConfig("SelectRelevantSort").Equals("true");
        protected DropDownList ddlSelectColumn;
        protected DropDownList dllSelect;
        protected HiddenField hdSelect;
        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax) base.Context.ApplicationInstance;
            }
        }

        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile) base.Context.Profile;
            }
        }
        public string CssName
        {
            get
            {
                return this._CssName;
            }
            set
            {
                this._CssName = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
            set
            {
                this._ColumnName = value;
            }
        }

        public string MColumnName
        {
            get
            {
                return this._MColumnName;
            }
            set
            {
                this._MColumnName = value;
            }
        }

        public IXTEZO.Web.API.ColumnType ColumnTypes
        {
            get
            {
                return this._ColumnType;
            }
            set
            {
                this._ColumnType = value;
            }
        }

        public string Value
        {
            get
            {
                if (base.IsPostBack)
                {
                    // On postback the posted hidden field, found by the client ID plus
                    // "$hdSelect", replaces any value set in code, and outer commas are trimmed.
                    this._Value = base.RF(this.ClientID + "$hdSelect").Trim(new char[] { ',' });
                }
                return this._Value;
            }
            set
            {
                // Example: "$$3$$7$$" becomes ",3,7," and then "3,7"; null or empty becomes an
                // empty string.
                this._Value = string.IsNullOrEmpty(value) ? string.Empty : value.Replace("$$", ",").Trim(new char[] { ',' });
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            // Categories bind with ReName as the shown text and SID as the value, with a prompt
            // item inserted at the top and selected.
            DataTable dtColumns = AdminTools.GetColumsByCacheByOrderBySID(this.ColumnTypes.ToString());
            if (dtColumns != null && dtColumns.Rows.Count > 0)
            {
                IXTEZO.Utls.UserControls.DropdownList.DataBind(this.ddlSelectColumn, dtColumns.DefaultView, "ReName", "SID", "", "");
                this.ddlSelectColumn.Items.Insert(0, new ListItem("请选择分类....", ""));
                this.ddlSelectColumn.SelectedIndex = 0;
            }
            if (dtColumns != null)
            {
                dtColumns.Dispose();
            }
            // The type name is written as an attribute on both dropdowns so the page's markup can
            // read it.
            this.ddlSelectColumn.Attributes.Add("ColumnType", this.ColumnTypes.ToString());
            this.dllSelect.Attributes.Add("ColumnType", this.ColumnTypes.ToString());
            // This reads the field directly, not Value, so no posted data is read here.
            if (!string.IsNullOrEmpty(this._Value))
            {
                string ids = this._Value.Trim(new char[] { ',' });
                string[] arr = ids.Split(new char[] { ',' });
                if (arr != null)
                {
                    StringBuilder sbids = new StringBuilder();
                    foreach (string s in arr)
                    {
                        int id;
                        // Only entries that parse as integers are kept; " 3, x,7" gives "3,7", so
                        // the IN list is built from parsed numbers only.
                        if (!string.IsNullOrEmpty(s) && int.TryParse(s.Trim(), out id))
                        {
                            sbids.Append(id + ",");
                        }
                    }
                    string _ids = sbids.ToString().Trim(new char[] { ',' });
                    // {0} is the type name, forming a view name such as vw_Product; {1} is the
                    // showtime clause or empty; {2} is the ID list.
                    string sql = "select id,title from vw_{0} where enable=1{1} and id in({2})";
                    if (SelectRelevantSort)
                    {
                        // CHARINDEX gives each ID's position inside the comma-wrapped list, so a
                        // list "7,3" returns 7 before 3; the commas on both sides keep 3 from
                        // matching inside 13.
                        sql = "select id,title from vw_{0} where enable=1{1} and id in({2}) order by CHARINDEX(',' + cast(ID AS varchar) + ',',',{2},',0) asc";
                    }
                    if (!string.IsNullOrEmpty(_ids))
                    {
                        dtColumns = BlueCrystal.Data.DbSession.Default.FromSql(string.Format(sql, this.ColumnTypes.ToString(), (ColumnTypesShowTime.Contains(this.ColumnTypes.ToString()) ? " and showtime<getdate()" : string.Empty), _ids)).ToDataTable();
                        IXTEZO.Utls.UserControls.DropdownList.DataBind(this.dllSelect, dtColumns.DefaultView, "title", "id", "", "");
                        // The hidden field gets the cleaned list, so the next post sends back only
                        // the parsed IDs unless it is changed on the client.
                        hdSelect.Value = _ids;
                    }
                }

            }
            if (dtColumns != null)
            {
                dtColumns.Dispose();
            }
        }
    }
}
