namespace IXTEZO.Web.Manager
{
    public partial class product_attribute_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::ManagerUserControl.radio_controls IsTextBox;
        protected global::ManagerUserControl.radio_controls IsTextarea;
        protected global::ManagerUserControl.radio_controls IsRadioButtonList;
        protected global::ManagerUserControl.radio_controls IsCheckBoxList;
        protected global::ManagerUserControl.radio_controls IsDropDownList;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.Repeater valuesRpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl li;
        protected global::System.Web.UI.WebControls.TextBox hdValueList;
        protected global::System.Web.UI.WebControls.TextBox hdTxtValues;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
