using System;
using IXTEZO.Entities;
using IXTEZO.Web;
using IXTEZO.Web.API;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Web.Mobile;
using IXTEZO.BLL;


namespace IXTEZO.Web.Manager
{
    public partial class MobileAgents_edit : AdminPageSet
    {
        #region Properties

        /// <summary>
        /// Gets Profile of current session.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)base.Context.Profile;
            }
        }

        /// <summary>
        /// Gets singleton instance helper of current application.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }

        #endregion

        #region Protected Members
        /// <summary>
        /// Gets User Permission ID of current Page.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// Gets User Permission ID of Delete Page.
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// Gets User Permission ID of Update Page.
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// Gets User Permission ID of Insert Page.
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string ItemName
        {
            get { return "招商加盟"; }
        }

        protected override string TableName
        {
            get { return "tbAgent"; }
        }
        #endregion

        protected tbAgent OBJ;


        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The editor's upload directory is set on every request, postbacks included, so
            // uploads always land under the mobile franchise folder.
            this.txtContent.Directory = "/Mobile" + IXTEZO.OConfig.Common.UploadedFolderAgent;
            if (!IsPostBack)
            {
                SetupObject();
            }
        }

        #region Operation Methods
        /// <summary>
        /// Setup the editing object.
        /// </summary>
        protected virtual void SetupObject()
        {
            // A new record (OID below 1) has nothing to load, so the form stays empty.
            if (OID < 1)
            {
                return;
            }
            this.ReadObject();
            txtContent.Value = this.OBJ.MContent;
            this.txtMobileTitle.Text = OBJ.MTitle;
            this.AgentTitle = this.OBJ.Title;
            this.imgPhotoPath.Value = OBJ.MobilePath;
            // A blank page model falls back to "model1". Stored values are trimmed and lower-cased
            // before they are shown.
            this.drpMAgent.Text = string.IsNullOrEmpty(OBJ.PageModel) ? "model1" : OBJ.PageModel.Trim().ToLower();
            // DetaiPageURL holds two directories joined by AdminTools.Separate: the PC directory
            // first, then the mobile one. A value with no separator fills only the PC field.
            string[] urls = IXTEZO.Utls.StringUtls.Split(OBJ.DetaiPageURL, IXTEZO.Admin.Tools.AdminTools.Separate);
            if (urls != null && urls.Length > 0)
            {
                hdPcDiretorie.Value = urls[0];
                if (urls.Length > 1)
                {
                    hdDiretorie.Value = urls[1];
                }
            }
            base.SetOtherFieldValue(OBJ);
        }
        protected string URL = string.Empty;
        /// <summary>
        /// Fills this instance.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbAgent();
            // A copy, like a new record, is left unattached, so saving inserts a row instead of
            // updating the source record.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            // The page file name is read from the stored record by OID, except for a copy, whose
            // page is named by its own ID. Example: "/a/b/page.html" gives "page.html".
            if (OAction != "copy")
            {
                tbAgent model = DbSession.Default.Get<tbAgent>(OID);
                int index = model.FirstPage.LastIndexOf('/');
                URL =  model.FirstPage.Substring(index + 1);
            }
            OBJ.MContent = txtContent.Value;
            OBJ.MTitle = this.txtMobileTitle.Text;
            OBJ.MobilePath = this.imgPhotoPath.Value.Trim();
            OBJ.PageModel = this.drpMAgent.Text.Trim();
            // This writes back in the same two-part order that SetupObject reads: the PC
            // directory, the separator, then the mobile directory.
            OBJ.DetaiPageURL = string.Format("{0}{1}{2}", this.hdPcDiretorie.Value.Trim(), IXTEZO.Admin.Tools.AdminTools.Separate, this.hdDiretorie.Value.Trim());
            base.GetOtherFieldValue(OBJ);
        }
        protected string AgentTitle = string.Empty;
        /// <summary>
        /// Reads the object.
        /// </summary>
        protected virtual void ReadObject()
        {
            // RedirectErrorPage is expected to end the request when the record is missing, because
            // callers go on to read OBJ's fields.
            OBJ = DbSession.Default.Get<tbAgent>(OID);
            if (null == OBJ)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }
        /// <summary>
        /// Handles the Click event of the btnSubmit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // AgentTitle is a page field that only SetupObject sets, on the first GET request. On
            // a postback it still holds its empty initial value unless something restores it.
            ActionEditorButton_Click(sender, e, AgentTitle, new DeliBindBatch(SaveObject));
        }

        /// <summary>
        /// Saves the object.
        /// </summary>
        protected virtual void SaveObject()
        {
            this.FillObject();
            // The row is saved before the HTML is generated, so a failure in generation does not
            // undo the database change.
            int result = DbSession.Default.Save<tbAgent>(OBJ);
            try
            {
                if (OID > 0 && OAction != "copy")
                {
                    CreateHTML.CreateAgentHtml(OID, URL);
                }
                else
                {
                    // A new or copied record takes its ID from the largest tbAgent ID, on the
                    // assumption that the row just inserted holds the largest ID.
                    CreateHTML.CreateAgentHtml((int)DbSession.Default.Max<tbAgent>(tbAgent._.ID, new WhereClip("1=1")), URL);
                }
            }
            catch (Exception ex)
            {

                Log.Error(ex);
                // A failure to write the HTML file is logged and then shown to the user along with
                // the exception message.
                RedirectErrorPage( "出错信息如下：<br/>1\\页面修改失败，请检查是否有权限进行文件的修改。<br/>2\\" + ex.Message);
            }

            SaveObjectNotify(result, this.AgentTitle);

        }

        #endregion


    }
}
