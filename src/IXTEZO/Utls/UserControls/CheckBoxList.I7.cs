namespace IXTEZO.Utls.UserControls
{
    public static partial class CheckBoxList
    {
        /// <summary>Binds the list to the view (text and value columns).</summary>
        public static void DataBind(System.Web.UI.WebControls.CheckBoxList list, System.Data.DataView view, string textField, string valueField)
        {
            list.Items.Clear();
            list.DataSource = view;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }
    }
}
