namespace IXTEZO.Web.Manager
{
    public partial class tbLeaveMessage_edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.TextBox txtManagerReply;
        protected global::System.Web.UI.WebControls.PlaceHolder KongJian;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
