/*
 * An ASP.NET admin page that shows and saves site-wide settings: the verification-code switch,
 * blocked IP lists, forbidden words, report categories, report mail and SMS notification, search
 * page size, user-info collection texts and two private account fields. On a first, non-postback
 * request, SetupObject copies values from OConfig.GlobalConfig, OConfig2.PrivateSet and the app
 * web config into the controls. On submit, btnSubmit_Click calls SaveObject, which runs FillObject
 * to write the controls back into those same static config objects, then persists, clears a
 * template cache, shows a message and writes a log entry.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using BlueCrystal.Data;
using System.Net.Mail;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 系统编辑页面类
    /// </summary>
    public class site_other_config : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Breadcrumb control; Page_Load appends two entries to it on every request, postbacks
        /// included.
        /// </summary>
        protected ManagerUserControl.CurrentPosition currentPosition;
        /// <summary>
        /// Yes/No radio pair; SetupObject checks exactly one of them, and FillObject reads only the
        /// Yes button.
        /// </summary>
        protected ManagerUserControl.radio_controls rdoEnableVerifyCodeYes;
        protected ManagerUserControl.radio_controls rdoEnableVerifyCodeNo;
        protected System.Web.UI.WebControls.TextBox txtGlobalDataSubmittingInterval;
        protected System.Web.UI.WebControls.TextBox txtForbiddenIP;
        protected System.Web.UI.WebControls.TextBox txtForbiddenSubmitIP;
        protected System.Web.UI.WebControls.TextBox txtForbiddenWord;
        protected System.Web.UI.WebControls.TextBox txtReportCategories;
        protected ManagerUserControl.radio_controls rdoSendingReportsMailNotifyToAdminYes;
        protected ManagerUserControl.radio_controls rdoSendingReportsMailNotifyToAdminNo;
        protected System.Web.UI.WebControls.TextBox txtReceivingReportsMailAddress;
        protected ManagerUserControl.radio_controls rdoSendingReportsSMSToAdminYes;
        protected ManagerUserControl.radio_controls rdoSendingReportsSMSToAdminNo;
        protected System.Web.UI.WebControls.TextBox txtReceivingReportsSMSMobileNo;
        protected System.Web.UI.WebControls.TextBox txtCustomerNumber;
        protected System.Web.UI.WebControls.TextBox txtxtuser;
        protected System.Web.UI.WebControls.TextBox txtxtpass;
        protected System.Web.UI.WebControls.TextBox txtSearchingPageSizeDefault;
        protected System.Web.UI.WebControls.TextBox txtCollectingUserInfoDefaultTitle;
        protected System.Web.UI.WebControls.TextBox txtCollectingUserInfoDefaultSuccessMessage;
        protected System.Web.UI.WebControls.TextBox txtCollectingUserInfoInputTooltips;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// All four permission ids return the same value, so view, delete, update and insert share
        /// one permission id.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        #region web event
        /// <summary>
        /// Controls are filled only on the first request, so a postback keeps the values the user
        /// typed for FillObject to read.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                SetupObject();
            currentPosition.Add("全局设置", "###");
            currentPosition.Add(ItemName, "###");
        }

        /// <summary>
        /// Fixed at true; the page has one settings form and no record to create, which matches the
        /// empty TableName.
        /// </summary>
        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// FillObject runs first; if it throws, no success message or log entry is produced.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            ShowTopMessage("保存成功。");
            InsertLog(ItemName, "更新", 1);
        }
        protected virtual void FillObject()
        {
            IXTEZO.OConfig2.PrivateSet.xtuser = txtxtuser.Text.Trim();
            IXTEZO.OConfig2.PrivateSet.xtpass = txtxtpass.Text.Trim();

            IXTEZO.OConfig.GlobalConfig.EnableVerifyCode = rdoEnableVerifyCodeYes.Checked;
            IXTEZO.OConfig.GlobalConfig.ForbiddenIPs = txtForbiddenIP.Text.Trim();
            IXTEZO.OConfig.GlobalConfig.BlockToSubmitIPs = txtForbiddenSubmitIP.Text.Trim();

            IXTEZO.OConfig.GlobalConfig.GlobalSubmitDataInterval = IXTEZO.ComUtls.ParseInt(txtGlobalDataSubmittingInterval.Text.Trim(), 0);
            IXTEZO.OConfig.GlobalConfig.SearchingPageSizeDefault = IXTEZO.ComUtls.ParseInt(txtSearchingPageSizeDefault.Text.Trim(), 0);
            IXTEZO.OConfig.GlobalConfig.CollectingUserInfoDefaultSuccessMessage = txtCollectingUserInfoDefaultSuccessMessage.Text.Trim();
            IXTEZO.OConfig.GlobalConfig.CollectingUserInfoDefaultTitle = txtCollectingUserInfoDefaultTitle.Text.Trim();
            IXTEZO.OConfig.GlobalConfig.CollectingUserInfoInputTooltips = txtCollectingUserInfoInputTooltips.Text.Trim();
            // \r\n is replaced before \n so a Windows line break becomes one "$$" and not "\r$$",
            // e.g. "a\r\nb\nc" is stored as "a$$b$$c"; SetupObject turns "$$" back into \n.
            IXTEZO.OConfig.GlobalConfig.ForbiddenWord = txtForbiddenWord.Text.Trim().Replace("\r\n", "$$").Replace("\n", "$$");
            IXTEZO.OConfig.GlobalConfig.ReportCategories = txtReportCategories.Text.Trim().Replace("\r\n", "$$").Replace("\n", "$$");
            IXTEZO.OConfig.GlobalConfig.SendingReportsMailNotifyToAdmin = rdoSendingReportsMailNotifyToAdminYes.Checked;
            IXTEZO.OConfig.GlobalConfig.SendingReportsSMSToAdmin = rdoSendingReportsSMSToAdminYes.Checked;
            IXTEZO.OConfig.GlobalConfig.ReceivingReportsMailAddress = txtReceivingReportsMailAddress.Text.Trim();
            IXTEZO.OConfig.GlobalConfig.ReceivingReportsSMSMobileNo = txtReceivingReportsSMSMobileNo.Text.Trim();

            // The customer number is written only while the web config has none; once a value is
            // stored, later edits in the field are not saved.
            string CustomerNo = NVEngine.Tools.NewTools.GetAppWebConfig("CustomerNumber");
            if (string.IsNullOrEmpty(CustomerNo))
            {
                // Looked up by id rather than through the txtCustomerNumber field, so a markup
                // without that control is skipped through the null check.
                TextBox im = this.FindControl("txtCustomerNumber") as TextBox;
                if (im != null)
                    NVEngine.Tools.NewTools.SetAppWebConfig("CustomerNumber", im.Text.Trim());
            }
            // Persisting happens after every setting above is assigned, and the cache is cleared
            // afterwards so cached output picks up the new values.
            base.SaveOtherConfig();
            NVEngine.NVTempHelp.ClearCache();
        }
        protected virtual void SetupObject()
        {
            this.txtForbiddenIP.Text = IXTEZO.OConfig.GlobalConfig.ForbiddenIPs.Trim('|').Replace("|", "\r\n");
            // Unlike ForbiddenIPs, this list is shown exactly as stored.
            this.txtForbiddenSubmitIP.Text = IXTEZO.OConfig.GlobalConfig.BlockToSubmitIPs;
            this.txtGlobalDataSubmittingInterval.Text = IXTEZO.OConfig.GlobalConfig.GlobalSubmitDataInterval.ToString();
            this.txtSearchingPageSizeDefault.Text = IXTEZO.OConfig.GlobalConfig.SearchingPageSizeDefault.ToString();
            this.rdoEnableVerifyCodeYes.Checked = IXTEZO.OConfig.GlobalConfig.EnableVerifyCode;
            // Each No button is set to the opposite of its Yes button so exactly one of the pair
            // is checked.
            this.rdoEnableVerifyCodeNo.Checked = !this.rdoEnableVerifyCodeYes.Checked;
            this.txtCollectingUserInfoDefaultSuccessMessage.Text = IXTEZO.OConfig.GlobalConfig.CollectingUserInfoDefaultSuccessMessage;
            this.txtCollectingUserInfoDefaultTitle.Text = IXTEZO.OConfig.GlobalConfig.CollectingUserInfoDefaultTitle;
            this.txtCollectingUserInfoInputTooltips.Text = IXTEZO.OConfig.GlobalConfig.CollectingUserInfoInputTooltips;
            this.txtForbiddenWord.Text = IXTEZO.OConfig.GlobalConfig.ForbiddenWord.Replace("$$", "\n");
            this.txtReportCategories.Text = IXTEZO.OConfig.GlobalConfig.ReportCategories.Replace("$$", "\n");
            this.rdoSendingReportsMailNotifyToAdminYes.Checked = IXTEZO.OConfig.GlobalConfig.SendingReportsMailNotifyToAdmin;
            this.rdoSendingReportsMailNotifyToAdminNo.Checked = !this.rdoSendingReportsMailNotifyToAdminYes.Checked;
            this.rdoSendingReportsSMSToAdminYes.Checked = IXTEZO.OConfig.GlobalConfig.SendingReportsSMSToAdmin;
            this.rdoSendingReportsSMSToAdminNo.Checked = !this.rdoSendingReportsSMSToAdminYes.Checked;
            this.txtReceivingReportsMailAddress.Text = IXTEZO.OConfig.GlobalConfig.ReceivingReportsMailAddress;
            this.txtReceivingReportsSMSMobileNo.Text = IXTEZO.OConfig.GlobalConfig.ReceivingReportsSMSMobileNo;

            this.txtxtuser.Text = IXTEZO.OConfig2.PrivateSet.xtuser;
            // The stored value is emitted as the HTML value attribute of the control instead of
            // being assigned to Text.
            this.txtxtpass.Attributes.Add("value", IXTEZO.OConfig2.PrivateSet.xtpass);

            TextBox im = this.FindControl("txtCustomerNumber") as TextBox;
            if (im != null)
            {
                string CustomerNo = NVEngine.Tools.NewTools.GetAppWebConfig("CustomerNumber");
                im.Text = CustomerNo;
            }
            // Runs after the page's own fields are filled.
            base.GetOtherConfig();

        }
        #endregion

        /// <summary>
        /// Used as the last breadcrumb entry and as the item name in the log entry written by
        /// SaveObject.
        /// </summary>
        protected override string ItemName
        {
            get { return "其它配置"; }
        }

        protected override string TableName
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// Submit handler; all saving goes through SaveObject, which derived pages can override.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            SaveObject();
        }

        /// <summary>
        /// Typed access to the request profile; the cast throws InvalidCastException if the profile
        /// is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }


        /// <summary>
        /// Hides the inherited property to return the application instance as ASP.global_asax; the
        /// cast throws if the instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
