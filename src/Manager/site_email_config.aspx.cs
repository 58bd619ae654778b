/*
 * Admin page for the SMTP settings. On first load it copies the stored SMTP values into the text
 * boxes. Saving writes them back, stores the other settings, and clears the template cache. The
 * test button saves the same way and then sends a mail to the first address typed, reporting any
 * errors that were recorded.
 */
using System;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class site_email_config : AdminPageSet
    {
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtSmtpServer;
        protected TextBox txtSmtpUsername;
        protected TextBox txtSmtpPin;
        protected ManagerUserControl.radio_controls rdoDefPortYes;
        protected ManagerUserControl.radio_controls rdoDefPortNo;
        protected TextBox txtSmptPort;
        protected TextBox txtDisplayName;
        protected Button Button1;
        protected TextBox txtEmail;
        protected HtmlForm form1;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected override string PermissionId
        {
            // Every permission ID is read with the key site_adv_config.aspx, so this page uses
            // that entry's rights.
            get { return InItPermissionIDS("site_adv_config.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("site_adv_config.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("site_adv_config.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("site_adv_config.aspx", "insertpermission"); }
        }
        public override bool? IsEdit
        {
            get { return true; }
        }
        protected override string ItemName
        {
            get { return "SMTP服务器设置"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on first load; otherwise a postback would overwrite what the
            // user typed.
            if (!IsPostBack)
            {
                SetupObject();
            }
            currentPosition.Add("全局设置", "###");
            currentPosition.Add(ItemName, "###");
        }

        protected virtual void SaveObject()
        {
            FillObject();
            ShowTopMessage("保存成功。");
            InsertLog(ItemName, "更新", 1);
        }

        /// <summary>
        /// 把表单内容写入SMTP配置并保存
        /// </summary>
        protected virtual void FillObject()
        {
            IXTEZO.OConfig.SMTP.DisplayName = txtDisplayName.Text.Trim();
            IXTEZO.OConfig.SMTP.Password = txtSmtpPin.Text.Trim();
            // The port text is parsed with 25 as the fallback value.
            IXTEZO.OConfig.SMTP.Port = IXTEZO.ComUtls.ParseInt(txtSmptPort.Text.Trim(), 25);
            IXTEZO.OConfig.SMTP.Server = txtSmtpServer.Text.Trim();
            IXTEZO.OConfig.SMTP.Username = txtSmtpUsername.Text.Trim();
            // The sender address always follows the login user name; there is no separate field
            // for it.
            IXTEZO.OConfig.SMTP.Sender = IXTEZO.OConfig.SMTP.Username;
            SaveOtherConfig();
            // The template cache is cleared after saving, so rendered pages pick up the new
            // settings.
            NVEngine.NVTempHelp.ClearCache();
        }

        protected virtual void SetupObject()
        {
            txtDisplayName.Text = IXTEZO.OConfig.SMTP.DisplayName;
            txtSmptPort.Text = IXTEZO.OConfig.SMTP.Port.ToString();
            txtSmtpPin.Text = IXTEZO.OConfig.SMTP.Password;
            txtSmtpServer.Text = IXTEZO.OConfig.SMTP.Server;
            txtSmtpUsername.Text = IXTEZO.OConfig.SMTP.Username;
            // The "default port" radio is set only when the stored port is exactly 25.
            rdoDefPortYes.Checked = IXTEZO.OConfig.SMTP.Port == 25;
            rdoDefPortNo.Checked = !rdoDefPortYes.Checked;
            GetOtherConfig();
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            SaveObject();
        }

        /// <summary>
        /// 发送测试邮件
        /// </summary>
        protected virtual void btnSubmit_Test(object sender, EventArgs e)
        {
            // The form is saved before testing, so the typed settings are stored even when the
            // test mail fails.
            FillObject();
            // Full-width semicolons are turned into ';' before splitting, and only the first
            // address is used. An empty box yields one empty address.
            string[] emails = txtEmail.Text.Trim().Replace('；', ';').Split(new char[] { ';' });
            if (IXTEZO.ComUtls.SendMail(emails[0], "测试此帐号是否正确2", "测试此帐号是否正确2", true))
            {
                _Alert("已经发送邮件至您邮箱！");
                return;
            }
            StringBuilder msg = new StringBuilder();
            msg.Append("发送失败！");
            // Exception messages are added only when the request items hold an Exception array
            // under "error".
            if (Context.Items.Contains("error"))
            {
                Exception[] errors = Context.Items["error"] as Exception[];
                if (errors != null)
                {
                    msg.Append("异常信息：");
                    foreach (Exception ex in errors)
                    {
                        msg.Append(ex.Message);
                    }
                }
            }
            _Alert(msg.ToString());
        }
    }
}
