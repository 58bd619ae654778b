using System.Web.UI.WebControls;

namespace IXTEZO.Utls.UserControls
{
    public static partial class DropdownList
    {
        /// <summary>Selects the item of that text (none when no item has it).</summary>
        public static void SetSelectText(System.Web.UI.WebControls.DropDownList list, string text)
        {
            list.ClearSelection();
            ListItem item = list.Items.FindByText(text ?? string.Empty);
            if (item != null) item.Selected = true;
        }
    }

    /// <summary>单选列表: binding a RadioButtonList to a view, and selecting an item by its text.</summary>
    public static partial class RadioButtonList
    {
        public static void DataBind(System.Web.UI.WebControls.RadioButtonList list, System.Data.DataView view, string textField, string valueField, string selectedValue)
        {
            list.DataSource = view;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
            ListItem item = list.Items.FindByValue(selectedValue ?? string.Empty);
            if (item != null) item.Selected = true;
        }

        public static void SetSelectText(System.Web.UI.WebControls.RadioButtonList list, string text)
        {
            list.ClearSelection();
            ListItem item = list.Items.FindByText(text ?? string.Empty);
            if (item != null) item.Selected = true;
        }
    }
}
