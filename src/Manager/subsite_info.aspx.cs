/*
 * Edits one subsite information record of type tbSubsiteInfo, loaded from and saved to the
 * database through DbSession.Default. On first load the record named by OID fills the form; when
 * OID is below 1, defaults are set for a new record instead. On save, FillObject builds a new
 * tbSubsiteInfo from the controls. SaveObject is passed as the callback to
 * ActionEditorButton_Click, which stores the object and reports the affected row count. Three text
 * boxes are packed into the ContactInfo column, joined with "$$".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using System.Data.SqlClient;
using ManagerUserControl;
using IXTEZO.Utls;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    public class subsite_info_edit : AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtDomain;
        protected System.Web.UI.WebControls.TextBox txtFromTime;
        protected System.Web.UI.WebControls.TextBox txtToTime;
        protected System.Web.UI.WebControls.TextBox txtContactInfo;
        protected System.Web.UI.WebControls.TextBox subtitle;
        protected System.Web.UI.WebControls.TextBox subkeyword;
        protected System.Web.UI.WebControls.TextBox subDescription;
        protected System.Web.UI.WebControls.TextBox txtChnName;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.TextBox txtCompName;
        protected System.Web.UI.WebControls.TextBox txtMPhone;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtFax;
        protected System.Web.UI.WebControls.TextBox txtAddr;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Holds the record loaded by ReadObject, or the object FillObject built for saving.
        /// </summary>
        protected tbSubsiteInfo OBJ;

        /// <summary>
        /// All four permission IDs are looked up under the key "subsite_info.aspx", so this edit
        /// page shares permissions with that page.
        /// </summary>
        protected override string PermissionId { get { return this.InItPermissionIDS("subsite_info.aspx", "permission"); } }
        protected override string DelPermissionId { get { return this.InItPermissionIDS("subsite_info.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return this.InItPermissionIDS("subsite_info.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return this.InItPermissionIDS("subsite_info.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "分站信息"; } }
        protected override string TableName { get { return "tbSubsiteInfo"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack)
                return;

            // A new record gets no delete button. The From time defaults to now and the To time to
            // 30 days later, in the same format SetupObject uses.
            if (OID < 1)
            {
                btnDel.Visible = false;
                InputTime = DateTime.Now;
                txtFromTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm");
                txtToTime.Text = InputTime.AddDays(30).ToString("yyyy-MM-dd HH:mm");
            }
            this.FillRanking();
            // The readonly attribute stops typing into the date boxes in the browser, so their
            // values come from the defaults, the loaded record or the page's client-side controls.
            this.txtFromTime.Attributes.Add("readonly", "readonly");
            this.txtToTime.Attributes.Add("readonly", "readonly");

            SetupObject();
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;

            ReadObject();

            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtAddr.Text = OBJ.Address;
            txtChnName.Text = OBJ.ChnName;
            txtCompName.Text = OBJ.CompName;
            // ContactInfo carries three fields joined by "$$", as FillObject writes them. A value
            // without "$$" leaves the three boxes empty. The split expects at least three parts.
            if (OBJ.ContactInfo.IndexOf("$$") != -1)
            {
                var strt = OBJ.ContactInfo.Split(new string[] { "$$" }, StringSplitOptions.None);
                subtitle.Text = strt[0];
                subkeyword.Text = strt[1];
                subDescription.Text = strt[2];
            }
            txtDomain.Text = OBJ.Domain;
            txtFax.Text = OBJ.Fax;
            txtFromTime.Text = OBJ.FormTime.ToString("yyyy-MM-dd HH:mm");
            txtMPhone.Text = OBJ.MPhone;
            txtPhone.Text = OBJ.Phone;
            txtTitle.Text = OBJ.Title;
            txtToTime.Text = OBJ.ToTime.ToString("yyyy-MM-dd HH:mm");
            txtEmail.Text = OBJ.Email;
            txtShortDesc.Text = OBJ.ShortDesc;
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// Builds the object to save from the form. When an existing ID is edited, the ID is set
        /// and Attach is called before the fields are assigned. When OID is below 1 or the action
        /// is "copy", the object keeps no ID, so the form is saved as a separate record.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbSubsiteInfo();

            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.Address = txtAddr.Text.Trim();
            OBJ.ChnName = txtChnName.Text.Trim();
            OBJ.CompName = txtCompName.Text.Trim();
            // Always joins three parts, which is the layout that SetupObject splits apart again.
            OBJ.ContactInfo = subtitle.Text.Trim() + "$$" + subkeyword.Text.Trim() + "$$" + subDescription.Text.Trim();
            OBJ.Domain = txtDomain.Text.Trim();
            OBJ.Email = txtEmail.Text.Trim();
            OBJ.Fax = txtFax.Text.Trim();
            // Both dates are parsed with ComUtls.ParseDateTime from the "yyyy-MM-dd HH:mm" text
            // shown in the boxes.
            OBJ.FormTime = ComUtls.ParseDateTime(txtFromTime.Text.Trim());
            OBJ.MPhone = txtMPhone.Text.Trim();
            OBJ.Phone = txtPhone.Text.Trim();
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ToTime = ComUtls.ParseDateTime(txtToTime.Text.Trim());
            GetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// Loads the record by OID and sends the user to the error page, naming the ID, when no
        /// record exists.
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbSubsiteInfo>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), SaveObject);
        }

        /// <summary>
        /// FillObject must run first so that OBJ reflects the current form. The row count from Save
        /// and the trimmed title are passed to SaveObjectNotify.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int rows = DbSession.Default.Save(OBJ);
            this.SaveObjectNotify(rows, this.txtTitle.Text.Trim());
        }
    }
}
