/*
 * Edits the talk99 chat settings kept in OConfig2.SMTP.Talk99, plus the shared OtherLinks value.
 * On first load SetupObject copies the stored values into the form and the breadcrumb is set. On
 * submit, FillObject writes the trimmed form values back, calls SaveOtherConfig, and clears the
 * template cache. SaveObject then shows a success message and writes a log entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Web.UI;
using NVEngine.Tools;


namespace IXTEZO.Web.Manager
{
    public partial class site_talk99_config : AdminPageSet
    {
        protected override string ItemName
        {
            get { return "talk99设置"; }
        }

        protected override string TableName
        {
            get { return ""; }
        }

        /// <summary>
        /// All four permission ids return "ixtezo".
        /// </summary>
        protected override string PermissionId
        {
            get
            {

                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Set before base.OnInit runs, so the base page handles this page in edit mode during
            // its own init.
            this._IsEdit = true;
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SetupObject();
                currentPosition.Add("全局设置", "###");
                currentPosition.Add(ItemName, "###");
            }
        }

        /// <summary>
        /// The "No" radio is set as the inverse of "Yes", so exactly one of them is checked.
        /// GetOtherConfig runs after the talk99 fields are filled.
        /// </summary>
        protected virtual void SetupObject()
        {
            rdoTalk99Yes.Checked = OConfig2.SMTP.Talk99.IsEnableTalk99;
            rdoTalk99No.Checked = !rdoTalk99Yes.Checked;
            txtTalk99ID.Text = OConfig2.SMTP.Talk99.Talk99ID;
            txtTalk99TanTouID.Text = OConfig2.SMTP.Talk99.TanTouID;
            txtCallPhone.Text = OConfig2.SMTP.Talk99.CallPhone;
            txtTalk99GroupID.Text = OConfig2.SMTP.Talk99.GroupID;
            txtTalk99KefuID.Text = OConfig2.SMTP.Talk99.KefuID;
            txtOtherlinks.Text = OConfig2.SMTP.OtherLinks;
            txtImagePath.Text = OConfig2.SMTP.Talk99.ImagePath;
            GetOtherConfig();
        }

        protected virtual void SaveObject()
        {
            FillObject();
            ShowTopMessage("保存成功。");
            InsertLog(ItemName, "更新", 1);
        }

        /// <summary>
        /// Form values are trimmed before being stored. The template cache is cleared after
        /// SaveOtherConfig, so pages are rebuilt with the new chat settings.
        /// </summary>
        protected virtual void FillObject()
        {
            OConfig2.SMTP.Talk99.IsEnableTalk99 = rdoTalk99Yes.Checked;
            OConfig2.SMTP.Talk99.Talk99ID = txtTalk99ID.Text.Trim();
            OConfig2.SMTP.Talk99.TanTouID = txtTalk99TanTouID.Text.Trim();
            OConfig2.SMTP.Talk99.CallPhone = txtCallPhone.Text.Trim();
            OConfig2.SMTP.Talk99.GroupID = txtTalk99GroupID.Text.Trim();
            OConfig2.SMTP.Talk99.KefuID = txtTalk99KefuID.Text.Trim();
            OConfig2.SMTP.OtherLinks = txtOtherlinks.Text.Trim();
            OConfig2.SMTP.Talk99.ImagePath = txtImagePath.Text.Trim();

            SaveOtherConfig();

            NVEngine.NVTempHelp.ClearCache();
        }


        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // SaveObject always reports success and logs the update.
            SaveObject();
        }
    }
}
