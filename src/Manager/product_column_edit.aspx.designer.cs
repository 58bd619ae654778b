namespace IXTEZO.Web.Manager
{
    public partial class product_column_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected ManagerUserControl.CurrentPosition currentPosition;

        protected global::System.Web.UI.WebControls.DropDownList ddlMenus;

        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        protected global::System.Web.UI.WebControls.TextBox txtFileName;

        protected global::System.Web.UI.WebControls.HiddenField hidFileName;

        protected global::System.Web.UI.WebControls.TextBox txtDirectory;

        protected ManagerUserControl.radio_controls rurlNo;

        protected ManagerUserControl.radio_controls rurlYes;

        protected global::System.Web.UI.WebControls.TextBox txtURL;

        protected global::System.Web.UI.WebControls.TextBox txtDefaultTag;

        protected global::IXTEZOEditor_IXTEZOEditor txtShortDesc;

        protected ManagerUserControl.radio_controls rIsShowDescYes;

        protected ManagerUserControl.radio_controls rIsShowDescNo;

        protected global::System.Web.UI.WebControls.TextBox txtTitleKeyword;

        protected global::System.Web.UI.WebControls.TextBox txtPageTitle;

        protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;

        protected global::System.Web.UI.WebControls.TextBox txtMetaDescription;

        protected global::System.Web.UI.WebControls.Repeater AttributeRPT;

        protected global::System.Web.UI.WebControls.HiddenField hdIco;

        protected global::System.Web.UI.WebControls.HiddenField hdPhotopath;

        protected global::System.Web.UI.WebControls.HiddenField hdBannerPath;

        protected global::System.Web.UI.WebControls.CheckBox chkIsFullScreen;

        protected global::System.Web.UI.WebControls.TextBox txtBannerURL;

        protected global::System.Web.UI.WebControls.TextBox txtBannerAlt;

        protected global::System.Web.UI.WebControls.TextBox txtExtendTag;

        protected global::System.Web.UI.WebControls.CheckBoxList cblAuthority;

        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;

        protected global::System.Web.UI.WebControls.CheckBox chkIsCommend;

        protected global::System.Web.UI.WebControls.CheckBox chkIsBest;

        protected global::System.Web.UI.WebControls.CheckBox chkIsTop;

        protected ManagerUserControl.radio_controls rdoEnableYes;

        protected ManagerUserControl.radio_controls rdoEnableNo;

        protected global::System.Web.UI.WebControls.TextBox txtInputTime;

        protected global::System.Web.UI.WebControls.HiddenField hdproductdiretorie;

        protected global::System.Web.UI.WebControls.HiddenField hdmobileproductdiretorie;

        protected ManagerUserControl.SelectRelevant RelevantProducts;

        protected ManagerUserControl.SelectRelevant RelevantNews;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button Button2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
