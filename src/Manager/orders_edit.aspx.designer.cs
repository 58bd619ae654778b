namespace IXTEZO.Web.Manager
{
    public partial class orders_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtOrderNo;
        protected global::System.Web.UI.WebControls.HiddenField hdnUsername;
        protected global::System.Web.UI.WebControls.Literal ltlUsername;
        protected global::System.Web.UI.WebControls.TextBox txtActGoodsAccount;
        protected global::System.Web.UI.WebControls.TextBox txtActDeliveryFee;
        protected global::System.Web.UI.WebControls.TextBox txtActOrderAccount;
        protected global::System.Web.UI.WebControls.TextBox txtActTax;
        protected global::System.Web.UI.WebControls.TextBox txtActConsumePoint;
        protected global::System.Web.UI.WebControls.TextBox txtActReturnPoint;
        protected global::System.Web.UI.WebControls.DropDownList ddlActDeliveryMethod;
        protected global::System.Web.UI.WebControls.DropDownList ddlActPaymentMethod;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderState;
        protected global::System.Web.UI.WebControls.DropDownList ddlDeliveryState;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentState;
        protected global::System.Web.UI.WebControls.TextBox txtAdminRemark;
        protected global::System.Web.UI.WebControls.TextBox txtGoodsAccount;
        protected global::System.Web.UI.WebControls.TextBox txtDeliveryFee;
        protected global::System.Web.UI.WebControls.TextBox txtTax;
        protected global::System.Web.UI.WebControls.TextBox txtOrderAccount;
        protected global::System.Web.UI.WebControls.TextBox txtConsumePoint;
        protected global::System.Web.UI.WebControls.TextBox txtReturnPoint;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentMethod;
        protected global::System.Web.UI.WebControls.DropDownList ddlDeliveryMethod;
        protected global::System.Web.UI.WebControls.TextBox txtChnName;
        protected global::Oran.WebControl.ChinaRegion regionAddr;
        protected global::System.Web.UI.WebControls.TextBox txtAddr;
        protected global::System.Web.UI.WebControls.TextBox txtZipCode;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.TextBox txtMPhone;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtUserRemark;
        protected global::System.Web.UI.WebControls.CheckBox chkNeedInvoice;
        protected global::System.Web.UI.WebControls.TextBox txtInvoiceTitle;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
