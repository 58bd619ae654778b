namespace IXTEZO.Web.Paycenter
{
    public partial class Paycenter_ShoppingBag
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spAttrNotice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spOrderAmount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spSave;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pConsumePoint;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spConsumePointNotify;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spReturnPointNotify;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pReturnPoint;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;
    }
}
