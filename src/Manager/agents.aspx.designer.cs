namespace IXTEZO.Web.Manager
{
    public partial class agents_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtShortTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnsSource;
        protected global::System.Web.UI.WebControls.Button btnColumn;
        protected global::ManagerUserControl.radio_controls radioUrlNo;
        protected global::ManagerUserControl.radio_controls radioUrlYes;
        protected global::System.Web.UI.WebControls.TextBox txtUrl;
        protected global::System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.HiddenField hdagentdiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdmobileagentdiretorie;
        protected global::System.Web.UI.WebControls.CheckBox isTongbu;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected global::System.Web.UI.WebControls.TextBox txtFileName;
        protected global::System.Web.UI.WebControls.HiddenField hidFileName;
        protected global::System.Web.UI.WebControls.TextBox txtTitleKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtPageTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected global::System.Web.UI.WebControls.CheckBox cbxKeywordContain;
        protected global::System.Web.UI.WebControls.DropDownList dropKeywordRepeat;
        protected global::System.Web.UI.WebControls.DropDownList dropKeywordMax;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::System.Web.UI.WebControls.TextBox txtAuthorURL;
        protected global::System.Web.UI.WebControls.TextBox txtEditor;
        protected global::System.Web.UI.WebControls.TextBox txtEditorURL;
        protected global::System.Web.UI.WebControls.TextBox txtReffer;
        protected global::System.Web.UI.WebControls.TextBox txtRefferURL;
        protected global::System.Web.UI.WebControls.HiddenField hdBannerPath;
        protected global::System.Web.UI.WebControls.CheckBox chkIsFullScreen;
        protected global::System.Web.UI.WebControls.TextBox txtBannerURL;
        protected global::System.Web.UI.WebControls.TextBox txtBannerAlt;
        protected global::System.Web.UI.WebControls.TextBox txtHits;
        protected global::System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.DropDownList ddlStar;
        protected global::System.Web.UI.WebControls.CheckBox chkIsDelay;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected global::System.Web.UI.WebControls.CheckBox chkIsBest;
        protected global::System.Web.UI.WebControls.CheckBox chkIsTop;
        protected global::ManagerUserControl.radio_controls rdoEnableYes;
        protected global::ManagerUserControl.radio_controls rdoEnableNo;
        protected global::System.Web.UI.WebControls.TextBox txtShowTime;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::ManagerUserControl.SelectRelevant RelevantProducts;
        protected global::ManagerUserControl.SelectRelevant RelevantAgent;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
