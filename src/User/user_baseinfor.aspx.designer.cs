namespace IXTEZO.Web.User
{
    public partial class User_BaseInfor
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected global::IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected global::System.Web.UI.WebControls.TextBox txtRealName;
        protected global::System.Web.UI.WebControls.RadioButton rdoMale;
        protected global::System.Web.UI.WebControls.RadioButton rdoFemale;
        protected global::System.Web.UI.WebControls.RadioButton rdoSexNon;
        protected global::System.Web.UI.WebControls.TextBox txtBirth;
        protected global::System.Web.UI.WebControls.DropDownList ddlEdu;
        protected global::System.Web.UI.WebControls.TextBox txtCompName;
        protected global::System.Web.UI.WebControls.DropDownList ddlIndustries;
        protected global::System.Web.UI.WebControls.DropDownList ddlPositions;
        protected global::System.Web.UI.WebControls.TextBox txtMobilePhone;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtTel1;
        protected global::System.Web.UI.WebControls.TextBox txtTel2;
        protected global::System.Web.UI.WebControls.TextBox txtTel3;
        protected global::System.Web.UI.WebControls.TextBox txtFax1;
        protected global::System.Web.UI.WebControls.TextBox txtFax2;
        protected global::System.Web.UI.WebControls.TextBox txtFax3;
        protected global::Oran.WebControl.ChinaRegion region1;
        protected global::System.Web.UI.WebControls.TextBox txtAddr;
        protected global::System.Web.UI.WebControls.TextBox txtZipCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtHobby;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
