/*
 * Admin edit page for the mobile version of a news record in tbNews. On the first request,
 * SetupObject loads the record for OID and copies its mobile title, mobile content, page model,
 * mobile image path and two-part detail-page directory into the form controls. On submit,
 * btnSubmit_Click passes SaveObject to the inherited ActionEditorButton_Click. SaveObject calls
 * FillObject to build the entity from the controls, saves it, regenerates the static page with
 * CreateHTML.CreateNewsHtml and reports the result. FillObject must run before CreateNewsHtml
 * because it is what sets URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using System.IO;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.Mobile;

namespace IXTEZO.Web.Manager
{
    public class MobileNews_edit : AdminPageSet
    {
        #region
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

        protected override string ItemName
        {
            get { return "资讯"; }
        }

        protected override string TableName
        {
            get { return "tbNews"; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set on every request, postbacks included, so the editor keeps this folder while the
            // form is submitted; the value is "/Mobile" followed by the configured news upload
            // folder.
            txtContent.Directory = "/Mobile" + OConfig.Common.UploadedFolderNews;

            if (!IsPostBack)
            {
                SetupObject();
            }
        }

        #endregion

        #region
        /// <summary>
        /// Holds the entity loaded by ReadObject or built by FillObject; SaveObject saves whichever
        /// FillObject left here.
        /// </summary>
        protected tbNews OBJ;
        /// <summary>
        /// Written by FillObject and read by SaveObject when it regenerates the page, so FillObject
        /// must run first.
        /// </summary>
        protected string URL = string.Empty; 
        /// <summary>
        /// Filled from the record's Title only in SetupObject, which runs only on the first,
        /// non-postback request.
        /// </summary>
        protected string NewsTitle = string.Empty;

        #endregion

        #region
        protected virtual void SetupObject()
        {
            // An OID below 1 means a new record, so the controls keep their defaults.
            if (OID < 1)
            {
                return;
            }
            ReadObject();

            NewsTitle = OBJ.Title;
            txtMobileTitle.Text = OBJ.MTitle;
            txtContent.Value = OBJ.MContent;
            // A missing page model shows as "model1"; a stored one is trimmed and lower-cased, so
            // " Model2 " becomes "model2".
            drpMAgent.Text = string.IsNullOrEmpty(OBJ.PageModel) ? "model1" : OBJ.PageModel.Trim().ToLower();
            imgPhotoPath.Value = OBJ.MobilePath;
            // DetaiPageURL holds two directories joined by AdminTools.Separate. The first part
            // goes to hdPcDiretorie and the second to hdDiretorie, and FillObject joins them back
            // in the same order.
            string[] path = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (path != null && path.Length > 0)
            {
                hdPcDiretorie.Value = path[0];
                if (path.Length > 1) hdDiretorie.Value = path[1];
            }
            SetOtherFieldValue(OBJ);
        }

        protected virtual void FillObject()
        {
            OBJ = new tbNews();
            // Only an edit of an existing record, not a copy, gives the new entity the current ID
            // and calls Attach; a new record or a copy goes to Save without an ID.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            
            OBJ.MTitle = txtMobileTitle.Text;
            OBJ.MContent = txtContent.Value;

            // The text after the last '/' of the stored FirstPage becomes URL, so
            // "/news/2/abc.html" gives "abc.html". With no '/', LastIndexOf returns -1 and the
            // whole string is kept.
            var news = DbSession.Default.Get<tbNews>(OID);
            int f = news.FirstPage.LastIndexOf('/');
            URL = news.FirstPage.Substring(f + 1);
            OBJ.PageModel = drpMAgent.Text;
            OBJ.MobilePath = imgPhotoPath.Value.Trim();
            OBJ.DetaiPageURL = hdPcDiretorie.Value.Trim() + AdminTools.Separate + hdDiretorie.Value.Trim();

            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            // When no row matches OID, the user is sent to the error page with the OID in the
            // message.
            OBJ = DbSession.Default.Get<tbNews>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // The inherited handler receives the title for its messages and SaveObject as the
            // action it runs.
            ActionEditorButton_Click(sender, e, NewsTitle, SaveObject);
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int result = DbSession.Default.Save(OBJ);

            // The page is regenerated for OID whatever the save result was.
            CreateHTML.CreateNewsHtml(OID, URL);
            SaveObjectNotify(result, NewsTitle);
        }
        #endregion

        #region
        #region
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtMobileTitle;
        protected System.Web.UI.WebControls.HiddenField imgPhotoPath;
        protected System.Web.UI.WebControls.TextBox drpMAgent;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        #region

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        #endregion
        #endregion
    }
}
