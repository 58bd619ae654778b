using System.Web.UI.WebControls;

namespace IXTEZO.Utls.UserControls
{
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
