/*
 * Admin editor for a single friend link (tbFriendLink), used for new records, edits and copies
 * depending on OID and OAction. The first request fills the ranking and category lists, then
 * SetupObject loads the stored record into the controls. Submitting goes through
 * ActionEditorButton_Click to SaveObject, which builds an entity in FillObject, saves it through
 * DbSession and reports the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO;
namespace IXTEZO.Web.Manager
{
    public class friend_links_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected IXTEZO.Entities.tbFriendLink OBJ;
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected DropDownList ddlColumns;
        protected TextBox txtURL;
        protected TextBox txtPhotoName;
        protected HiddenField hdThumbnail;
        protected TextBox txtShortDesc;
        protected DropDownList ddlRanking;
        protected CheckBox chkEnable;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        protected override string ItemName
        {
            get { return "友情链接"; }
        }
        // 对象表名。
        protected override string TableName
        {
            get { return "tbFriendLink"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new link: there is nothing to delete yet, and the input
                // time defaults to now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // The category list must be bound before SetupObject, because SetupObject selects
                // the stored ColumnID by value among the drop-down items.
                this.FillRanking();
                BindColumns();
                SetupObject();
            }
            // Runs on every request, postbacks included, after the first-request setup.
            InvokeMethod("Page_Load_After", sender, e);
        }
        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;
            ReadObject();
            // A copy keeps the source record's fields but takes the current time as its input
            // time.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            this.txtPhotoName.Text = OBJ.PhotoName;
            this.txtTitle.Text = OBJ.Title;
            this.txtURL.Text = OBJ.URL;
            ComUtls.SetSelectedItemByValue(ddlColumns, OBJ.ColumnID.ToString());
            this.hdThumbnail.Value = OBJ.PhotoPath;
        }

        protected virtual void FillObject()
        {
            OBJ = new IXTEZO.Entities.tbFriendLink();
            // Only a real edit attaches the entity to the existing ID. For a new link or a copy no
            // ID is set, so with OID 7 and OAction "copy" the save does not target record 7.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // A non-numeric or empty selection yields column 0.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
            OBJ.PhotoName = txtPhotoName.Text.Trim();
            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.URL = txtURL.Text.Trim();
           
            // Fields with no control on this page are set to fixed defaults on every save, UserID
            // -1 among them.
            OBJ.ChnName = string.Empty;
            OBJ.DelR = false;
            OBJ.DelS = false;
            OBJ.Email = string.Empty;
            OBJ.Flag = false;
            OBJ.MSN = string.Empty;
            OBJ.QQ = string.Empty;
            OBJ.Remark = string.Empty;
            OBJ.UserID = -1;
        }
        protected virtual void ReadObject()
        {
            OBJ = BlueCrystal.Data.DbSession.Default.Get<IXTEZO.Entities.tbFriendLink>(OID);
            if (OBJ == null)
            {
                // A missing record sends the user to the error page with the requested ID in the
                // message, and the return stops ReadObject there.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }
        protected virtual void BindColumns()
        {
            DT = OCache.FriendLinkColumn;
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }
        protected virtual void SaveObject()
        {
            FillObject();
            int i = BlueCrystal.Data.DbSession.Default.Save<IXTEZO.Entities.tbFriendLink>(OBJ);
            this.SaveObjectNotify(i, txtTitle.Text.Trim());
        }
    }
}
