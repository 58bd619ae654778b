/*
 * Edit page for custom form definitions. On first load, a new form just shows the current time. An
 * existing form is loaded by OID into yes/no radio pairs and text boxes. If no record is found,
 * the page falls back to the new-form state with default CSS read from a skin file. Submit reloads
 * the entity, copies the controls into it, fills the template from a default file when it is
 * empty, and saves. It then stores the parsed template in the "Forms_Temp" cache Hashtable keyed
 * by form id, and alerts and jumps to the form list.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Text;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using System.Web.SessionState;
using System.Web.Configuration;
using System.IO;
using Newtonsoft.Json;
using FormDB.Entity;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
  	/// <summary>
	/// tbForms_edit 的摘要说明。
	/// </summary>
	public partial class tbForms_edit : AdminPageSet,IRequiresSessionState
	{
        /// <summary>
        /// Loaded in Page_Load and again in btnSubmit_Click; it is not kept between requests.
        /// </summary>
        private tbForms form;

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
            get { return "ixtezo";}
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string ItemName
        {
            get { return "表单列表"; }
        }
        protected override string TableName
        {
            get { return "tbForms"; }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    // Shows the inherited InputTime value in a fixed 24-hour format.
                    txtInputTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    form = tbForms.GetEntity(OID);
                    // GetEntity is used without a null check; a missing record shows up as an ID
                    // below 1.
                    if (form.ID > 0)
                    {
                        rdoVerYes.Checked = form.IsVer;
                        rdoVerNo.Checked = !rdoVerYes.Checked;
                        // A positive Times means the limit is on; 0 turns it off.
                        rdoTimesYes.Checked = form.Times > 0;
                        rdoTimesNo.Checked = !rdoTimesYes.Checked;

                        rdoEmailToMeYes.Checked = form.IsEmailToMe;
                        rdoEmailToMeNo.Checked = !rdoEmailToMeYes.Checked;
                        rdoEmailTOUserYes.Checked = form.IsEmailTOUser;
                        rdoEmailTOUserNo.Checked = !rdoEmailTOUserYes.Checked;
                        chkEnable.Checked = form.IsEnable;
                        rdoNotifyMeYes.Checked = form.IsNotifyMe;
                        rdoNotifyMeNo.Checked = !rdoNotifyMeYes.Checked;
                        rdoShowYes.Checked = form.IsShow;
                        rdoShowNo.Checked = !rdoShowYes.Checked;
                        rdoSmsNotificationUserYes.Checked = form.IsSmsNotificationUser;
                        rdoSmsNotificationUserNo.Checked = !rdoSmsNotificationUserYes.Checked;
                        rdoSmsToMeYes.Checked = form.IsSmsToMe;
                        rdoSmsToMeNo.Checked = !rdoSmsToMeYes.Checked;
                        HiddenEmailSurgery.Value = form.EmailSurgery;

                        txtInputTime.Text = form.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                        txtTimes.Text = form.Times.ToString();
                        txtTitle.Text = form.Title;
                        txtTemp.Text = form.Temp;
                        txtCss.Text = form.Css;
                    }
                    else
                    {
                        // Missing id: OID is set to 0 and the default CSS is read from the skin
                        // file as UTF-8.
                        OID = 0;
                        txtCss.Text = System.IO.File.ReadAllText(Context.Server.MapPath("/Skins/Default/Template/CustomFormCss.html"), Encoding.UTF8);
                    }
                }
                FillRanking();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {

        }

        /// <summary>
        /// Any exception is swallowed and def is returned. For example, "12" gives 12, while "abc",
        /// a null argument or "99999999999" (overflow) give def.
        /// </summary>
        public static int ToInt(object ob, int def)
        {
            int result = def;
            try
            {
                result = int.Parse(ob.ToString());
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same as the overload above, with 0 as the fallback.
        /// </summary>
        public static int ToInt(object ob)
        {
            int result = 0;
            try
            {
                result = int.Parse(ob.ToString());
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            String ButtonType = ((Button)sender).CommandName;
            // For a missing or new id, the entity comes back with ID below 1 and is filled from
            // scratch.
            form = tbForms.GetEntity(OID);
            if (form.ID < 1)
            {
                form.Css = this.txtCss.Text;
            }
            // Email and SMS recipient and template fields are cleared on every save, whatever they
            // held before, except the email template, which is taken from the hidden field.
            form.Email = string.Empty;
            form.EmailSurgeryToMe = string.Empty;
            form.EmailSurgery = HiddenEmailSurgery.Value;
            // The input time is always reset to now on save, ignoring the text box.
            form.InputTime = DateTime.Now;
            form.IsEmailToMe = rdoEmailToMeYes.Checked;
            form.IsEmailTOUser = rdoEmailTOUserYes.Checked;
            form.IsNotifyMe = rdoNotifyMeYes.Checked;
            form.IsShow = rdoShowYes.Checked;
            form.IsSmsNotificationUser = rdoSmsNotificationUserYes.Checked;
            form.IsSmsToMe = rdoSmsToMeYes.Checked;
            form.IsVer = rdoVerYes.Checked;
            form.IsEnable = this.chkEnable.Checked;

            form.Phone = string.Empty;
            form.SmsSurgery = string.Empty;
            form.SmsSurgeryToMe = string.Empty;

            // "No" stores 0. "Yes" stores the parsed count, so "5" gives 5, while non-numeric text
            // gives 0 and so reads as "no" on the next load.
            form.Times = rdoTimesYes.Checked ? tbForms_edit.ToInt(txtTimes.Text.Trim()) : 0;
            form.Title = txtTitle.Text.Trim();
            form.Temp = txtTemp.Text.Trim();
            form.Css = txtCss.Text.Trim();
            // An empty template is replaced with the default template file, read as UTF-8.
            if (string.IsNullOrEmpty(form.Temp))
            {
                form.Temp = System.IO.File.ReadAllText(Context.Server.MapPath("/Skins/Default/Template/CustomForm.html"), Encoding.UTF8);
            }
            // A missing cache table is replaced by a new, empty one.
            Hashtable FormTemplatesCaches = AdminTools.GetCache<Hashtable>("Forms_Temp");
            if (FormTemplatesCaches == null)
            {
                FormTemplatesCaches = new Hashtable();
            }
            int result = form.Save();
            // A new form takes its id from Save's result; an edit keeps OID. For example, OID 0
            // and a result of 17 give the cache key "17".
            OID = OID > 0 ? OID : result;
            // The parsed template replaces any entry for this id, or is added as a new one.
            if (FormTemplatesCaches.ContainsKey(this.OID.ToString()))
            {
                FormTemplatesCaches[this.OID.ToString()] = FormTemplate.ReadFormTemplate(form.Temp);
            }
            else
            {
                FormTemplatesCaches.Add(this.OID.ToString(), FormTemplate.ReadFormTemplate(form.Temp));
            }
            // Written back every time, so a newly created table also reaches the cache.
            AdminTools.AddCache("Forms_Temp", FormTemplatesCaches);
            // Shows the success message and moves to the form list page.
            _AlertAndJump("保存成功！", true, "tbForms.aspx");
            return;
        }
	}
}
