namespace IXTEZO.Web.Help
{
    public partial class Help_Leaveword
    {
        protected global::IXTEZO.Web.UserControls.Common.LocL ucLocR_1;
        protected global::System.Web.UI.WebControls.Repeater rt;
        protected global::Oran.WebControl.OranPager pagerMain;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtContact;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtTel1;
        protected global::System.Web.UI.WebControls.TextBox txtTel2;
        protected global::System.Web.UI.WebControls.TextBox txtTel3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMobileNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtVerCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow cntrVerCode;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
