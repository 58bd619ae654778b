using System.Data;

namespace IXTEZO.Utls.UserControls
{
    public static partial class CheckBoxList
    {
        /// <summary>Fills the list from the rows: text and value from the named columns.</summary>
        public static void DataBind(this System.Web.UI.WebControls.CheckBoxList list, DataView source, string textField, string valueField)
        {
            list.DataSource = source;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }
    }
}
