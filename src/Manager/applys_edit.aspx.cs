/*
 * Edits one link application record (tbApply). On the first request it loads the record named by
 * OID into the form, or prepares an empty form when there is no id. On submit it builds a tbApply
 * from the form and saves it. When the enable box is checked and the stored record was not already
 * enabled, the save also creates a new tbFriendLink from the same name, URL and photo path.
 * FillObject must run before the saves because it sets both OBJ and newFriendLink, and SaveObject
 * runs them in that order before reporting the outcome.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



using IXTEZO.Utls;

using IXTEZO;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;

using BlueCrystal.Data;

using OCache = IXTEZO.OCache;

using IXTEZOConfig = IXTEZO.OConfig.Common;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 友情链接申请编辑
    /// </summary>
    public class applys_edit : AdminPageSet, IRequiresSessionState
    {
        /// <summary>
        /// 当前操作的对象
        /// </summary>
        protected tbApply OBJ;

        /// <summary>
        /// 待保存的友情链接
        /// </summary>
        private tbFriendLink newFriendLink;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.HtmlControls.HtmlSelect TxtType;
        protected System.Web.UI.WebControls.TextBox TxtUserName;
        protected System.Web.UI.WebControls.TextBox txtTel;
        protected System.Web.UI.WebControls.TextBox TxtEmail;
        protected System.Web.UI.WebControls.TextBox txtQQ;
        protected System.Web.UI.WebControls.TextBox TxtContent;
        protected System.Web.UI.WebControls.HiddenField hdPhotoPath;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected override string PermissionId { get { return InItPermissionIDS("applys.aspx", "permission"); } }

        /// <summary>
        /// Delete, update and insert checks all use one fixed id here, while the view permission is
        /// built by InItPermissionIDS.
        /// </summary>
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }

        /// <summary>
        /// 操作的项目名称：申请友情连接
        /// </summary>
        protected override string ItemName { get { return "申请友情连接管理"; } }

        /// <summary>
        /// 操作的表名
        /// </summary>
        protected override string TableName { get { return "tbApply"; } }

        /// <summary>
        /// 页面加截事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // With no record id (OID below 1) the form is for a new entry, so delete is
                // hidden, the time defaults to now, and the enabled box starts cleared.
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    InputTime = System.DateTime.Now;
                    chkEnable.Checked = false;
                }
                SetupObject();

            }
            // Runs on every request, postbacks included, after the first-request binding above.
            InvokeMethod("Page_Load_After", sender, e);
        }

        /// <summary>
        /// 绑定当前操作对象到界面上
        /// </summary>
        protected virtual void SetupObject()
        {
            // A new entry has nothing to load, so the form keeps the defaults set in Page_Load.
            if (OID < 1) { return; }
            ReadObject();

            // A copy keeps the source fields but takes the current time, so the saved copy is
            // stamped with the moment it was made.
            if (OAction == "copy")
            {
                OBJ.InputTime = System.DateTime.Now;
            }
            InputTime = OBJ.InputTime;
            TxtEmail.Text = OBJ.Email;
            txtQQ.Text = OBJ.QQ;
            txtTel.Text = OBJ.Phone;
            txtName.Text = OBJ.Name;
            txtURL.Text = OBJ.Url;
            TxtUserName.Text = OBJ.UserName;
            // Type maps to the two options of TxtType by position: 0 selects the first option, and
            // any other value selects the second.
            if (OBJ.Type == 0)
                TxtType.Items[0].Selected = true;
            else
                TxtType.Items[1].Selected = true;
            // Only State 1 counts as enabled, and every other value clears the box.
            if (OBJ.State == 1)
                chkEnable.Checked = true;
            else
                chkEnable.Checked = false;
            hdPhotoPath.Value = OBJ.PhotoPath;
            TxtContent.Text = OBJ.Content;
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 从界面上读取对象
        /// </summary>
        protected virtual void FillObject()
        {
            // Reset first so that a friend link built by an earlier call is never saved again.
            newFriendLink = null;
            bool wasEnabled = false;
            // For an edit, the stored record is read before OBJ is replaced so its old State can
            // be compared. Copies and new entries count as not previously enabled.
            if (OID > 0 && OAction != "copy")
            {
                tbApply old = BlueCrystal.Data.DbSession.Default.Get<tbApply>(OID);
                wasEnabled = old != null && old.State == 1;
            }
            OBJ = new tbApply();
            // Setting ID and calling Attach ties the object to the existing row. Copies and new
            // entries get neither, so they are saved as new records.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.InputTime = InputTime;
            OBJ.Email = TxtEmail.Text;
            OBJ.QQ = txtQQ.Text;
            OBJ.Phone = txtTel.Text;
            OBJ.Name = txtName.Text;
            OBJ.Url = txtURL.Text;
            OBJ.UserName = TxtUserName.Text;
            // Reverse of SetupObject: a selected first option gives 0, and anything else gives 1.
            if (TxtType.Items[0].Selected)
                OBJ.Type = 0;
            else
                OBJ.Type = 1;

            if (chkEnable.Checked)
            {
                OBJ.State = 1;
                // The friend link is filled with fixed values: order 50, column 1, user -1 and
                // empty contact fields. Only the name, URL, photo path, time and Enable come from
                // this page.
                tbFriendLink fl = new tbFriendLink();
                fl.OrderID = 50;
                fl.Enable = Enable;
                fl.InputTime = InputTime;
                fl.ColumnID = 1;
                fl.PhotoName = txtName.Text;
                fl.PhotoPath = hdPhotoPath.Value;
                fl.Title = txtName.Text;
                fl.URL = txtURL.Text;
                fl.ChnName = string.Empty;
                fl.DelR = false;
                fl.DelS = false;
                fl.Email = string.Empty;
                fl.Flag = false;
                fl.MSN = string.Empty;
                fl.QQ = string.Empty;
                fl.Remark = string.Empty;
                fl.UserID = -1;
                // Only a change from not enabled to enabled produces a friend link, so saving an
                // already enabled application again adds no second link. Example: State 0 in the
                // database with the box checked gives wasEnabled false and a new link, while State
                // 1 with the box checked gives none.
                if (!wasEnabled) newFriendLink = fl;
            }
            else
                OBJ.State = 0;

            OBJ.PhotoPath = hdPhotoPath.Value;
            OBJ.Content = TxtContent.Text;
            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = BlueCrystal.Data.DbSession.Default.Get<tbApply>(OID);
            // A missing record sends the user to the error page with the id in the message.
            if (OBJ == null) { RedirectErrorPage(string.Format("对象({0})不存在。", OID)); return; }
        }


        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // The trimmed name goes to the base handler, with SaveObject as the save step.
            ActionEditorButton_Click(sender, e, txtName.Text.Trim(), SaveObject);
        }

        protected virtual void SaveObject()
        {
            FillObject();
            // The result of Save is passed on to SaveObjectNotify, and the friend link is saved
            // only after the application itself.
            int mode = BlueCrystal.Data.DbSession.Default.Save(OBJ);
            if (newFriendLink != null) BlueCrystal.Data.DbSession.Default.Save(newFriendLink);
            SaveObjectNotify(mode, txtName.Text.Trim());
        }
    }
}
