/*
 * User control for choosing content columns. It builds a column-type dropdown from the enabled
 * tbSystemMenu rows with IDs 4, 5, 8, 12 and 253. For each type present, it writes that type's
 * column tree as option HTML into a matching hidden field. It then rebuilds ddlvalue from the
 * encoded Value string.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Utls;
using IXTEZO.BLL;
using System.Web.SessionState;
using BlueCrystal.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.XPath;
using IXTEZO.Web.API;
namespace IXTEZO.Web.UserControls.TemplateResource
{
    public partial class XuanZe : IXTEZO.Web.UI.RichBaseUserControl
    {
        public const string COLUMN_SPLTER = "||";
        public const string COLUMN_VALUE_SPLTER = "$$";
        /// <summary>
        /// Option template: {0} receives the column's sid and {1} its ReName.
        /// </summary>
        public const string Temp = "<option value=\"{0}\">{1}</option>";
        private string _Value;

        public string Value
        {
            get
            {
                if (string.IsNullOrEmpty(_Value))
                {
                    // The raw value comes from the form key made of ID plus "$ddlvalue". Commas
                    // become the item separator "$$##$$", then "||" becomes a comma. For example,
                    // "a||b,c" gives "a,b$$##$$c".
                    _Value = RF(this.ID + "$ddlvalue").Replace(",", "$$##$$").Replace(COLUMN_SPLTER, ",");
                }
                return _Value;
            }
            set { _Value = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }

        private void BindObjects()
        {
            // A type is added only when its menu row exists with enable=1, and options follow the
            // order of the query result.
            DT = DbSession.Default.FromSql("select * from [tbSystemMenu] where [id] in(4,5,8,12,253) and [enable]=1").ToDataTable();
            // The current selection is captured before Items.Clear and restored only if an option
            // with that value still exists after the rebuild.
            string selectedColumnType = ddlcolumntype.SelectedValue;
            ddlcolumntype.Items.Clear();
            ddlcolumntype.Items.Add(new ListItem("请选择栏目", ""));
            foreach (DataRow item in DT.Rows)
            {

                int sysid = ComUtls.ParseInt(item["ID"], 0);

                switch (sysid)
                {
                    case 4:
                        ddlcolumntype.Items.Add(new ListItem("资讯中心", "news"));
                        FillColumnsToHidden(ColumnType.News);
                        break;
                    case 5:
                        ddlcolumntype.Items.Add(new ListItem("产品中心", "product"));
                        FillColumnsToHidden(ColumnType.Product);
                        break;
                    case 8:
                        ddlcolumntype.Items.Add(new ListItem("招商中心", "agent"));
                        FillColumnsToHidden(ColumnType.Agent);
                        break;
                    case 12:
                        ddlcolumntype.Items.Add(new ListItem("方案中心", "project"));
                        FillColumnsToHidden(ColumnType.Project);
                        break;
                    case 253:
                        ddlcolumntype.Items.Add(new ListItem("帮助中心", "help"));
                        FillColumnsToHidden(ColumnType.Help);
                        break;
                    default:
                        break;
                }
            }
            if (ddlcolumntype.Items.FindByValue(selectedColumnType) != null)
            {
                ddlcolumntype.SelectedValue = selectedColumnType;
            }


            // This reads the _Value field, not the property, so it is non-empty only if Value was
            // set or read earlier.
            if (!string.IsNullOrEmpty(_Value))
            {
                string[] items = StringUtls.Split(_Value, "$$##$$");

                if (items != null)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        // An item needs at least three "$#$" parts. The first part becomes the
                        // text and the whole item the value; for example, "Name$#$x$#$y" shows
                        // "Name".
                        string[] splits = StringUtls.Split(items[i], "$#$");
                        if (splits != null && splits.Length > 2)
                        {
                            ListItem item = new ListItem();
                            item.Text = splits[0];
                            item.Value = items[i];
                            ddlvalue.Items.Add(item);
                        }
                    }
                }
            }
        }

        private void FillColumnsToHidden(ColumnType type)
        {
            // The hidden field's ID is "hdn" plus the lowercased enum name plus "Columns", so
            // ColumnType.News looks for "hdnnewsColumns". If no such control exists, the type gets
            // no options.
            HiddenField hdn = this.FindControl("hdn" + type.ToString().ToLower() + "Columns") as HiddenField;

            if (hdn == null) { return; }

            DataTable dt = MyTool.GetColumnTreeByColumnType(type);


            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string text = dt.Rows[i]["ReName"].ToString();
                // The direct cast requires the ID column to hold an int.
                int id = (int)dt.Rows[i]["ID"];
                string value = dt.Rows[i]["sid"].ToString();
                sb.AppendFormat(Temp, value, text);
            }
            hdn.Value = sb.ToString();
        }
    }
}
