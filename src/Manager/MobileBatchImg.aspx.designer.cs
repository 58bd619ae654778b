namespace IXTEZO.Web.Manager
{
    public partial class MobileBatchImg
    {
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        protected global::System.Web.UI.WebControls.TextBox txtProductListW;
        protected global::System.Web.UI.WebControls.TextBox txtProductListH;
        protected global::System.Web.UI.WebControls.TextBox txtProductDetailW;
        protected global::System.Web.UI.WebControls.TextBox txtProductDetailH;
        protected global::System.Web.UI.WebControls.TextBox txtNewsListW;
        protected global::System.Web.UI.WebControls.TextBox txtNewsListH;
        protected global::System.Web.UI.WebControls.TextBox txtHelpListW;
        protected global::System.Web.UI.WebControls.TextBox txtHelpListH;
        protected global::System.Web.UI.WebControls.TextBox txtAgentListW;
        protected global::System.Web.UI.WebControls.TextBox txtAgentListH;
        protected global::System.Web.UI.WebControls.TextBox txtProjectListW;
        protected global::System.Web.UI.WebControls.TextBox txtProjectListH;
        protected global::System.Web.UI.WebControls.TextBox txtProjectDetailW;
        protected global::System.Web.UI.WebControls.TextBox txtProjectDetailH;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
