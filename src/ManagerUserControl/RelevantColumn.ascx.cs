/*
 * Fills a drop-down with the cached columns of one column type and keeps the chosen column IDs in
 * a hidden field. Value converts between the comma list held in that field and a "$$"-delimited
 * form, and Page_Load writes _Value back into the field after listing the columns.
 */
using System;
using System.Data;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;


namespace ManagerUserControl
{
    public partial class RelevantColumn : RichBaseUserControl
    {

        private string _CssName = "f_cb";
        public string CssName
        {
            get { return _CssName; }
            set { _CssName = value; }
        }

        private string _ColumnName = "关联产品";

        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        private string _MColumnName = "产品";

        public string MColumnName
        {
            get { return _MColumnName; }
            set { _MColumnName = value; }
        }

        private ColumnType _ColumnType = ColumnType.Product;
        public ColumnType ColumnTypes
        {
            get
            { return _ColumnType; }
            set
            {
                _ColumnType = value;
            }
        }



        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        private string _Value;
        public string Value
        {
            get
            {
                if (this._Value == null)
                {
                    // When Value was never set, the getter takes what RF returns for the key
                    // ClientID + "$hdSelectColumnValue", trims commas and wraps each ID in "$$":
                    // ",3,7," becomes "$$3$$7$$".
                    this._Value ="$$"+RF(this.ClientID + "$hdSelectColumnValue").Trim(',').Replace(",","$$")+"$$";
                }
                return this._Value;

            }
            set
            {

                // The setter reverses this, "$$3$$7$$" to "3,7", and null or empty gives an empty
                // string; once set, the getter returns that comma form unchanged.
                _Value = string.IsNullOrEmpty(value) ? string.Empty : value.Replace("$$", ",").Trim(',');

            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.Visible)
                return;
            // The column type's enum name selects the column set; each item shows ReName, carries
            // ID as its value and ParentID as an attribute.
            DataTable dt = IXTEZO.Admin.Tools.AdminTools.GetColumsByCacheByOrderBySID(this._ColumnType.ToString());

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem(dr["ReName"].ToString(), dr["ID"].ToString());
                    li.Attributes.Add("ParentID", dr["ParentID"].ToString());
                    this.ddlSelectColumn.Items.Add(li);
                }
               
            }
            if (dt != null)
                dt.Dispose();
            // The field receives the comma form stored by the setter, or null if Value was neither
            // set nor read before this point.
            hdSelectColumnValue.Value = this._Value;
        }
    }
}
