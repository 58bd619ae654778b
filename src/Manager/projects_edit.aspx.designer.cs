namespace IXTEZO.Web.Manager
{
    public partial class projects_edit
    {
        protected global::ManagerUserControl.RelevantColumn RelevantColumn;
        protected global::ManagerUserControl.SelectRelevant RelevantNews;
        protected global::ManagerUserControl.SelectRelevant RelevantProjects;
        protected global::ManagerUserControl.ThumbnailImage ThumbnailImage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected global::System.Web.UI.WebControls.CheckBox cbxKeywordContain;
        protected global::System.Web.UI.WebControls.CheckBox chkIsBest;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected global::System.Web.UI.WebControls.CheckBox chkIsDelay;
        protected global::System.Web.UI.WebControls.CheckBox chkIsFullScreen;
        protected global::System.Web.UI.WebControls.CheckBox chkIsTop;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnsSource;
        protected global::System.Web.UI.WebControls.DropDownList ddlStar;
        protected global::System.Web.UI.WebControls.DropDownList dropKeywordMax;
        protected global::System.Web.UI.WebControls.DropDownList dropKeywordRepeat;
        protected global::System.Web.UI.WebControls.HiddenField hdAllTitle;
        protected global::System.Web.UI.WebControls.HiddenField hdBannerPath;
        protected global::System.Web.UI.WebControls.HiddenField hdContent;
        protected global::System.Web.UI.WebControls.HiddenField hdSeparate;
        protected global::System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected global::System.Web.UI.WebControls.HiddenField hdmobileprojectdiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectedColumn;
        protected global::System.Web.UI.WebControls.HiddenField hdprojectdiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hidFileName;
        protected global::System.Web.UI.WebControls.CheckBox isTongbu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl labAttr;
        protected global::System.Web.UI.WebControls.Label projectAttr;
        protected global::ManagerUserControl.radio_controls radioUrlNo;
        protected global::ManagerUserControl.radio_controls radioUrlYes;
        protected global::ManagerUserControl.radio_controls rdoEnableNo;
        protected global::ManagerUserControl.radio_controls rdoEnableYes;
        protected global::System.Web.UI.WebControls.Repeater rpDetailExtend;
        protected global::System.Web.UI.WebControls.TextBox txtBannerAlt;
        protected global::System.Web.UI.WebControls.TextBox txtBannerURL;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected global::System.Web.UI.WebControls.TextBox txtFileName;
        protected global::System.Web.UI.WebControls.TextBox txtHits;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtPageTitle;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;
        protected global::System.Web.UI.WebControls.TextBox txtShortTitle;
        protected global::System.Web.UI.WebControls.TextBox txtShowTime;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtTitleKeyword;
        protected global::System.Web.UI.WebControls.TextBox txtUrl;
    }
}
