namespace IXTEZO.Web.Paycenter
{
    public partial class Paycenter_Paymethod
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected global::System.Web.UI.WebControls.Repeater rptDeliveries;
        protected global::System.Web.UI.WebControls.Repeater rptPaymethods;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAddrInfo;
        protected global::System.Web.UI.WebControls.HiddenField hdnDeliveryID;
        protected global::System.Web.UI.WebControls.HiddenField hdnPaymentID;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.Button btnPre;
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    }
}
