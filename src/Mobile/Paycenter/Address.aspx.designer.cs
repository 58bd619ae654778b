namespace IXTEZO.Web.Mobile.Paycenter
{
    public partial class Address
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pAddrTools;

        protected global::System.Web.UI.WebControls.TextBox txtAddrName;

        protected global::Oran.WebControl.ChinaRegion regionAddr;

        protected global::System.Web.UI.WebControls.TextBox txtAddrAddr;

        protected global::System.Web.UI.WebControls.TextBox txtAddrMobile;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtRef;

        protected global::System.Web.UI.WebControls.CheckBox chkAddNewAddr;

        protected global::System.Web.UI.WebControls.Button btnPre;

        protected global::System.Web.UI.WebControls.Button btnNext;

        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    }
}
