namespace IXTEZO.Web.Mobile.Paycenter
{
    public partial class PaymentNotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl hPayInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderSn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl txtdiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderStateNotify;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBtn;
    }
}
