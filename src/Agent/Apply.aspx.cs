/*
 * Handles the public agent application form. Page_Load builds the breadcrumb trail. On first load
 * only, it also shows or hides the verify-code row and fills the industry and application-reason
 * lists from cached tables. btnSubmit_Click checks the validators and the verify code,
 * HTML-encodes and format-checks the inputs, and saves a tbAgentApply record. After a successful
 * save it mails the applicant through SendAgencyApplicationMailNotify, then shows a success page
 * whose text depends on whether the mail was sent.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.UI;
using IXTEZO.Web.UserControls.Common;
using IXTEZO.BLL;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;

namespace IXTEZO.Web.Agent
{
    public class Apply : IXTEZO.Web.UI.UserPage
    {
        protected IXTEZO.Web.UserControls.Common.LocL ucLocR_1;
        protected System.Web.UI.WebControls.TextBox txtCompName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtRealName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtMobilePhone;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.RadioButton rdoMale;
        protected System.Web.UI.WebControls.RadioButton rdoFemale;
        protected System.Web.UI.WebControls.RadioButton rdoSexNon;
        protected System.Web.UI.WebControls.TextBox txtTel1;
        protected System.Web.UI.WebControls.TextBox txtTel2;
        protected System.Web.UI.WebControls.TextBox txtTel3;
        protected System.Web.UI.WebControls.TextBox txtFax1;
        protected System.Web.UI.WebControls.TextBox txtFax2;
        protected System.Web.UI.WebControls.TextBox txtFax3;
        protected Oran.WebControl.ChinaRegion region1;
        protected System.Web.UI.WebControls.TextBox txtAddr;
        protected System.Web.UI.WebControls.DropDownList ddlIndustries;
        protected System.Web.UI.WebControls.DropDownList ddlAgentApplyColumn;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.HtmlControls.HtmlInputText txtVerCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.HtmlControls.HtmlTableRow cntrVerCode;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region Default Function

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(base.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(base.ApplicationInstance)); }
        }
        #endregion

        #region Bind Methods

        /// <summary>
        /// Binds the cached industry table with Title as the visible text and ID as the value that
        /// btnSubmit_Click parses into IndustryID. This method shares the DT field with
        /// BindAgentApplyColumn, so whichever runs last leaves its table there.
        /// </summary>
        private void BindIndustries()
        {
            this.DT = IXTEZO.OCache.IndustryColumn;
            ComUtls.BindDataToDropDownList(ddlIndustries, DT.DefaultView, "Title", "ID");
        }

        private void BindAgentApplyColumn()
        {
            this.DT = IXTEZO.OCache.AgentApplyColumn;
            ComUtls.BindDataToDropDownList(ddlAgentApplyColumn, DT.DefaultView, "Title", "ID");
        }
        #endregion

        #region Event Handlers

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // IsValid reflects the required-field and regular-expression validators on the form.
            // Any failure stops the submit before the verify code is looked at.
            if (!IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。");
                return;
            }
            string VerCode = this.txtVerCode.Value.Trim();
            // The trimmed verify code goes through the security check for postable and matchable
            // characters, script and SQL content before it is passed to CheckVerifyCode.
            IXTEZO.BLL.OSecurity.SecurityCheck(VerCode,
                OEnum.Common.CheckingType.PostableChar,OEnum.Common.CheckingType.MatchableChar,
                OEnum.Common.CheckingType.ScriptAttack, OEnum.Common.CheckingType.SqlInjection);
            if (!IXTEZO.BLL.OSecurity.CheckVerifyCode(VerCode))
            {
                ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。");
                return;
            }
            #region MyRegion
            // Every free-text field is HTML-encoded here. The stored record, the length check
            // below and the mail body therefore all use the encoded form.
            string CompName = System.Web.HttpUtility.HtmlEncode(this.txtCompName.Text.Trim());//安全性处理。
            string ChnName = System.Web.HttpUtility.HtmlEncode(this.txtRealName.Text.Trim());
            string Email = System.Web.HttpUtility.HtmlEncode(this.txtEmail.Text.Trim());
            // Female maps to 0, male to 1, and neither selected to -1.
            int UserSex = rdoFemale.Checked ? 0 : (rdoMale.Checked ? 1 : -1);
            // The three phone boxes are joined with dashes before encoding. Area "010", number
            // "12345678" and an empty extension become "010-12345678-".
            string Tel = System.Web.HttpUtility.HtmlEncode(String.Format("{0}-{1}-{2}", this.txtTel1.Text.Trim(), this.txtTel2.Text.Trim(), this.txtTel3.Text.Trim()));
            string Fax = System.Web.HttpUtility.HtmlEncode(String.Format("{0}-{1}-{2}", this.txtFax1.Text.Trim(), this.txtFax2.Text.Trim(), this.txtFax3.Text.Trim()));
            string MobilePhone = System.Web.HttpUtility.HtmlEncode(this.txtMobilePhone.Text.Trim());
            string Province = System.Web.HttpUtility.HtmlEncode(this.region1.ParentRegion);
            string City = System.Web.HttpUtility.HtmlEncode(this.region1.ChildRegion);
            string Address = System.Web.HttpUtility.HtmlEncode(this.txtAddr.Text.Trim());
            int IndustryID = ComUtls.ParseInt(ddlIndustries.SelectedValue, -1);
            int AgentApplyColumnID = ComUtls.ParseInt(ddlAgentApplyColumn.SelectedValue, -1);
            string ReMark = System.Web.HttpUtility.HtmlEncode(this.txtShortDesc.Text.Trim());
            string survery = this.RF("survey");

            #endregion

            #region Pass data check.
            // The limit applies to the encoded remark, so characters such as & or < count as their
            // longer entity text.
            if (IXTEZO.Utls.StringUtls.GetStringLength(ReMark) > 1000)
                ErrorList.Add("备注太长，请概括后重新提交。");
            // A value containing "--", such as the "--" left when all three boxes are empty, skips
            // the check. Otherwise it must contain a 1–4 digit area code, a 6–8 digit number and a
            // trailing dash, with an optional 3–5 digit extension; "010-12345678-" passes.
            if (!Regex.Match(Tel, "--").Success && !Regex.Match(Tel, @"\d{1,4}-\d{6,8}-(\d{3,5})?").Success)
                ErrorList.Add("电话号码格式错误。");
            if (!Regex.Match(Fax, "--").Success && !Regex.Match(Fax, @"\d{1,4}-\d{6,8}-(\d{3,5})?").Success)
                ErrorList.Add("传真号码格式错误。");

            // Errors from the checks above are collected in ErrorList and shown together as one
            // list, so the user sees every problem in one round.
            if (HasError)
            {
                ShowMsgBox(base.GetErrorLi(), MessageType.error);
                return;
            }
            #endregion

            // New applications are stored enabled, with OrderID 50, empty IM and SubSite fields,
            // the current time, the client IP and the username from OSession.Mem.
            IXTEZO.Entities.tbAgentApply nobj = new IXTEZO.Entities.tbAgentApply();
            #region
            nobj.Address = Address;
            nobj.ChnName = ChnName;
            nobj.City = City;
            nobj.ColumnID = AgentApplyColumnID;
            nobj.CompName = CompName;
            nobj.Email = Email;
            nobj.Enable = true;
            nobj.Fax = Fax;
            nobj.IMMsn = string.Empty;
            nobj.IMQQ = string.Empty;
            nobj.IndustryID = IndustryID;
            nobj.InputTime = DateTime.Now;
            nobj.MPhone = MobilePhone;
            nobj.OrderID = 50;
            nobj.Phone = Tel;
            nobj.Province = Province;
            nobj.ShortDesc = ReMark;
            nobj.SubSite = string.Empty;
            nobj.Survery = survery;
            nobj.UserIP = IP;
            nobj.Username = IXTEZO.OSession.Mem.Username;
            nobj.UserSex = UserSex;
            #endregion
            // Save returns the new record's ID. Only a positive value counts as success, and the
            // mail and success page happen only in that case.
            int OID = DbSession.Default.Save(nobj);

            if (OID > 0)
            {
                //邮件提示
                bool emailOk = SendAgencyApplicationMailNotify(nobj);

                string message = "<li>提交了代理申请成功，我们会尽快安排工作人员与您取得联系。</li>";
                if (emailOk)
                {
                    // The mail line is added only when sending succeeded. A failed mail still
                    // leads to a success page for the saved application.
                    message += string.Format("<li>系统已发送一封邮件通知到您的邮箱上[{0}]，请注意查收。</li>", nobj.Email);
                }

                this.ShowMsgPage("代理加盟", "/agent", message, OEnum.Common.MessageType.success);
                IXTEZO.OSession.Common.LastPost = DateTime.Now;
            }
            else
            {
                ShowMsgBox("提交失败，请稍候重试。", MessageType.error);
            } 
        }

        /// <summary>
        /// 发送代理申请邮件通知
        /// </summary>
        /// <param name="nobj"></param>
        private static bool SendAgencyApplicationMailNotify(IXTEZO.Entities.tbAgentApply nobj)
        {
            bool emailOk = false;

            // Sex, industry and reason are turned into display text. Industry and reason are
            // looked up by ID in the same cached tables that filled the drop-down lists.
            string sex = BLL.Site.GetSexTitle(nobj.UserSex);
            string industry = BLL.Site.GetCellContentByID(OCache.IndustryColumn, nobj.IndustryID);

            string reason = BLL.Site.GetCellContentByID(OCache.AgentApplyColumn, nobj.ColumnID);
            string emailTitle = GlobalConfig.MailNotify.AgencyApplicationSubject;

            string emailBody = IXTEZO.OTemplates.AgencyApplication;
            // Each {name} placeholder in the AgencyApplication template is replaced with a site
            // setting or a field of the saved record. The record values are already HTML-encoded,
            // so they enter the body as encoded text.
            emailBody = emailBody
                .Replace("{site_domain}", IXTEZO.OConfig.Common.SiteDomain)
                .Replace("{site_name}", IXTEZO.OConfig.GlobalConfig.SiteName)

                .Replace("{time}", ComUtls.FormatDateTime(nobj.InputTime))
                .Replace("{ip}", nobj.UserIP)
                .Replace("{comp_name}", nobj.CompName)
                .Replace("{contact}", nobj.ChnName)
                .Replace("{sex}", sex)
                .Replace("{tel}", nobj.Phone)
                .Replace("{mobile}", nobj.MPhone)
                .Replace("{fax}", nobj.Fax)
                .Replace("{email}", nobj.Email)
                .Replace("{province}", nobj.Province)
                .Replace("{city}", nobj.City)
                .Replace("{address}", nobj.Address)
                .Replace("{industry}", industry)
                .Replace("{reason}", reason)
                .Replace("{remark}", nobj.ShortDesc)
                .Replace("{hotline}", GlobalConfig.AgencyHotLine);
            // The mail goes to the address the applicant entered. btnSubmit_Click uses the
            // returned flag to decide whether to mention the mail.
            emailOk = ComUtls.SendMail(nobj.Email, emailTitle, emailBody, true, 5);

            return emailOk;
        }
        #endregion

        #region Page Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // The breadcrumb is added before the postback check, so the trail is present on every
            // request, including the submit postback.
            ucLocR_1.Add(IXTEZO.OConfig2.SMTP.ReName + "招商加盟", "/agent/");
            ucLocR_1.Add("我要申请", "");

            // Lists are bound only on the first request. On postback the selections come back with
            // the controls, and rebinding here would reset them before the click handler reads
            // them.
            if (IsPostBack) return;
            cntrVerCode.Visible = IXTEZO.OConfig.GlobalConfig.EnableVerifyCode;
            this.BindAgentApplyColumn();
            this.BindIndustries();
            this.AddDefaultMetaDescription = false;
            this.AddDefaultMetaKeyword = false;
            this.AddTitlePostfix = false;
        }
        #endregion

    }
}
