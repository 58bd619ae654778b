namespace IXTEZO.Web.Paycenter
{
    public partial class Paycenter_EndingConfirm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pOrderInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbAddrInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPaymentInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDeliveryInfo;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spOrderAmount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pConsumePoint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pReturnPoint;
        protected global::System.Web.UI.WebControls.Repeater rptEndingColumn;
        protected global::System.Web.UI.WebControls.TextBox txtEndingRemark;
        protected global::System.Web.UI.WebControls.Button btnEnd;
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    }
}
