namespace IXTEZO.Utls.UserControls
{
    public static partial class CheckBoxList
    {
        /// <summary>Fills the list from the view (text and value columns).</summary>
        public static void DataBind(System.Web.UI.WebControls.CheckBoxList list, System.Data.DataView view, string textField, string valueField)
        {
            list.DataSource = view;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }
    }
}
