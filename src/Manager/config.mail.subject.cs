/*
 * Admin page for editing the subject lines of the site's notification mails, all held on
 * GlobalConfig.MailNotify. On the first request SetupObject copies each of the 17 stored subjects
 * into its text box and then calls GetOtherConfig. On postback the submit handler runs SaveObject,
 * which calls FillObject to write the trimmed box values back, then shows a success message and
 * writes a log entry. FillObject and SetupObject cover the same 17 properties, so a new subject
 * needs a text box plus one line in each of them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using IXTEZO.OConfig;
namespace IXTEZO.Web.Manager
{
    public class site_config_mail_subject : AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtRegisterNotifySubject;
        protected TextBox txtResetPasswordByMailSubject;
        protected TextBox txtFindingPinNotifySubject;
        protected TextBox txtMailingNewsSubject;
        protected TextBox txtMailingProductSubject;
        protected TextBox txtMailSubscriptionSubject;
        protected TextBox txtConfirmCancelMailSubscriptionSubject;
        protected TextBox txtCancelMailSubscriptionSubject;
        protected TextBox txtOrderBuiltSubject;
        protected TextBox txtInitationRegisterSubject;
        protected TextBox txtReturnInitationRegisterSubject;
        protected TextBox txtLeavewordMailNotifySubject;
        protected TextBox txtLeavewordMailNotifyToPosterSubject;
        protected TextBox txtOrderBuiltMailSubjectToAdmin;
        protected TextBox txtOrderPaidSubject;
        protected TextBox txtOrderDeliveried;
        protected TextBox txtReportsSubject;
        protected Button Button2;
        protected HtmlForm form2;

        #region 属性声明
        /// <summary>
        /// Passed to InsertLog in SaveObject as the name of the item being logged.
        /// </summary>
        protected override string ItemName
        {
            get { return "邮件通知主题设置"; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request matters: on a postback the boxes hold what the
            // user typed, and reloading from GlobalConfig here would overwrite those values before
            // btnSubmit_Click reads them.
            if (!IsPostBack)
            {
                SetupObject();
            }
            // Both breadcrumb entries are added on every request, postbacks included, and both use
            // ### as their link.
            currentPosition.Add("全局设置", "###");
            currentPosition.Add("网站邮件发送设置", "###");
        }

        public override bool? IsEdit => true;

        /// <summary>
        /// Copies each box into the matching MailNotify property with surrounding whitespace
        /// removed, so "  Order paid " is stored as "Order paid" and an empty box stores an empty
        /// string. SaveOtherConfig and the NVTempHelp cache clear run last, after all 17 properties
        /// are set.
        /// </summary>
        protected virtual void FillObject()
        {
            GlobalConfig.MailNotify.CancelMailSubscriptionSubject = txtCancelMailSubscriptionSubject.Text.Trim();
            GlobalConfig.MailNotify.ConfirmCancelMailSubscriptionSubject = txtConfirmCancelMailSubscriptionSubject.Text.Trim();
            GlobalConfig.MailNotify.FindingPinNotifySubject = txtFindingPinNotifySubject.Text.Trim();
            GlobalConfig.MailNotify.InitationRegisterSubject = txtInitationRegisterSubject.Text.Trim();
            GlobalConfig.MailNotify.LeavewordMailNotifySubject = txtLeavewordMailNotifySubject.Text.Trim();
            GlobalConfig.MailNotify.LeavewordMailNotifyToPosterSubject = txtLeavewordMailNotifyToPosterSubject.Text.Trim();
            GlobalConfig.MailNotify.MailingNewsSubject = txtMailingNewsSubject.Text.Trim();
            GlobalConfig.MailNotify.MailingProductSubject = txtMailingProductSubject.Text.Trim();
            GlobalConfig.MailNotify.MailSubscriptionSubject = txtMailSubscriptionSubject.Text.Trim();
            GlobalConfig.MailNotify.OrderBuiltSubject = txtOrderBuiltSubject.Text.Trim();
            GlobalConfig.MailNotify.RegisterNotifySubject = txtRegisterNotifySubject.Text.Trim();
            GlobalConfig.MailNotify.ResetPasswordByMailSubject = txtResetPasswordByMailSubject.Text.Trim();
            GlobalConfig.MailNotify.ReturnInitationRegisterSubject = txtReturnInitationRegisterSubject.Text.Trim();
            GlobalConfig.MailNotify.OrderBuiltMailSubjectToAdmin = txtOrderBuiltMailSubjectToAdmin.Text.Trim();
            GlobalConfig.MailNotify.ReportsSubject = txtReportsSubject.Text.Trim();
            GlobalConfig.MailNotify.OrderPaidSubject = txtOrderPaidSubject.Text.Trim();
            GlobalConfig.MailNotify.OrderDeliveried = txtOrderDeliveried.Text.Trim();
            SaveOtherConfig();
            NVEngine.NVTempHelp.ClearCache();
        }
        /// <summary>
        /// Values are loaded without trimming, so the boxes show exactly what is stored;
        /// GetOtherConfig runs after the 17 subjects are placed.
        /// </summary>
        protected virtual void SetupObject()
        {
            txtCancelMailSubscriptionSubject.Text = GlobalConfig.MailNotify.CancelMailSubscriptionSubject;
            txtConfirmCancelMailSubscriptionSubject.Text = GlobalConfig.MailNotify.ConfirmCancelMailSubscriptionSubject;
            txtFindingPinNotifySubject.Text = GlobalConfig.MailNotify.FindingPinNotifySubject;
            txtInitationRegisterSubject.Text = GlobalConfig.MailNotify.InitationRegisterSubject;
            txtLeavewordMailNotifySubject.Text = GlobalConfig.MailNotify.LeavewordMailNotifySubject;
            txtLeavewordMailNotifyToPosterSubject.Text = GlobalConfig.MailNotify.LeavewordMailNotifyToPosterSubject;
            txtMailingNewsSubject.Text = GlobalConfig.MailNotify.MailingNewsSubject;
            txtMailingProductSubject.Text = GlobalConfig.MailNotify.MailingProductSubject;
            txtMailSubscriptionSubject.Text = GlobalConfig.MailNotify.MailSubscriptionSubject;
            txtOrderBuiltSubject.Text = GlobalConfig.MailNotify.OrderBuiltSubject;
            txtRegisterNotifySubject.Text = GlobalConfig.MailNotify.RegisterNotifySubject;
            txtResetPasswordByMailSubject.Text = GlobalConfig.MailNotify.ResetPasswordByMailSubject;
            txtReturnInitationRegisterSubject.Text = GlobalConfig.MailNotify.ReturnInitationRegisterSubject;
            txtOrderBuiltMailSubjectToAdmin.Text = GlobalConfig.MailNotify.OrderBuiltMailSubjectToAdmin;
            txtReportsSubject.Text = GlobalConfig.MailNotify.ReportsSubject;
            txtOrderPaidSubject.Text = GlobalConfig.MailNotify.OrderPaidSubject;
            txtOrderDeliveried.Text = GlobalConfig.MailNotify.OrderDeliveried;
            GetOtherConfig();
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            SaveObject();
        }
        /// <summary>
        /// The success message and the log entry follow FillObject with no check of its outcome, so
        /// they are reached only when FillObject returns without throwing.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            ShowTopMessage("保存成功。");
            InsertLog(ItemName, "更新", 1);
        }
    }
}
