namespace IXTEZO.Web.Manager
{
    public partial class tbForms_edit
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtTemp;
        protected global::System.Web.UI.WebControls.TextBox txtCss;
        protected global::System.Web.UI.WebControls.TextBox txtTimes;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.HiddenField HiddenEmailSurgery;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::ManagerUserControl.radio_controls rdoVerYes;
        protected global::ManagerUserControl.radio_controls rdoVerNo;
        protected global::ManagerUserControl.radio_controls rdoTimesYes;
        protected global::ManagerUserControl.radio_controls rdoTimesNo;
        protected global::ManagerUserControl.radio_controls rdoEmailToMeYes;
        protected global::ManagerUserControl.radio_controls rdoEmailToMeNo;
        protected global::ManagerUserControl.radio_controls rdoEmailTOUserYes;
        protected global::ManagerUserControl.radio_controls rdoEmailTOUserNo;
        protected global::ManagerUserControl.radio_controls rdoNotifyMeYes;
        protected global::ManagerUserControl.radio_controls rdoNotifyMeNo;
        protected global::ManagerUserControl.radio_controls rdoShowYes;
        protected global::ManagerUserControl.radio_controls rdoShowNo;
        protected global::ManagerUserControl.radio_controls rdoSmsNotificationUserYes;
        protected global::ManagerUserControl.radio_controls rdoSmsNotificationUserNo;
        protected global::ManagerUserControl.radio_controls rdoSmsToMeYes;
        protected global::ManagerUserControl.radio_controls rdoSmsToMeNo;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
