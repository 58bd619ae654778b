namespace IXTEZO.Web.Paycenter
{
    public partial class OrderConfirm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spAttrNotice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAmount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pPoint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pReturnPoint;
        protected global::IXTEZO.Web.UserControls.Cart.SalePromotion uc_SalePromotion_1;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.Button btnPre;
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    }
}
