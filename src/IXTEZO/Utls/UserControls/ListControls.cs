using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace IXTEZO.Utls.UserControls
{
    /// <summary>
    /// 复选列表: a CheckBoxList's ticked values as a comma list, and ticking the items of given values.
    /// </summary>
    public static partial class CheckBoxList
    {
        public static string GetSelectValue(System.Web.UI.WebControls.CheckBoxList list)
        {
            List<string> values = new List<string>();
            foreach (ListItem item in list.Items)
            {
                if (item.Selected) values.Add(item.Value);
            }
            return string.Join(",", values);
        }

        public static void SetValues(System.Web.UI.WebControls.CheckBoxList list, string[] values)
        {
            List<string> wanted = new List<string>(values ?? new string[0]);
            foreach (ListItem item in list.Items)
            {
                item.Selected = wanted.Contains(item.Value);
            }
        }
    }

    /// <summary>
    /// 下拉列表: binding a DropDownList to a view, and selecting an item by its value.
    /// </summary>
    public static partial class DropdownList
    {
        /// <summary>Binds the list to the view (text and value columns); selects the item of selectedValue and
        /// puts a first item firstText (value "") before the rows, when these are given.</summary>
        public static void DataBind(DropDownList list, System.Data.DataView view, string textField, string valueField, string selectedValue, string firstText)
        {
            list.Items.Clear();
            list.DataSource = view;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
            if (!string.IsNullOrEmpty(firstText)) list.Items.Insert(0, new ListItem(firstText, string.Empty));
            if (!string.IsNullOrEmpty(selectedValue)) SetSelectIndex(list, selectedValue);
        }

        /// <summary>Selects the item of the value; a value no item has leaves the selection as it is.</summary>
        public static void SetSelectIndex(DropDownList list, string value)
        {
            ListItem item = list.Items.FindByValue(value);
            if (item != null)
            {
                list.ClearSelection();
                item.Selected = true;
            }
        }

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

    /// <summary>列表框: binding a list control to a view.</summary>
    public static partial class ListBox
    {
        public static void DataBind(ListControl list, System.Data.DataView view, string textField, string valueField)
        {
            list.DataSource = view;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }
    }
}
