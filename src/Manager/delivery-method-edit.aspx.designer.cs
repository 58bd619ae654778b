namespace IXTEZO.Web.Manager
{
    public partial class delivery_method_edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.TextBox txtPhotoName;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.HiddenField hdThumbnail;
    }
}
