/*
 * Admin add/edit page for tbEndingColumn records. Its permissions come from the
 * "ending_column.aspx" entries through InItPermissionIDS. On the first request, a new record gets
 * the current time as InputTime and the ranking list is filled. SetupObject then loads an existing
 * record into the inherited Enable, Ranking and InputTime properties and into the title and
 * description boxes. On submit, the inherited ActionEditorButton_Click runs SaveObject, which
 * calls FillObject, saves the entity and reports the result. After that, OCache.EndingColumns is
 * cleared so the next reader loads fresh data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    public class ending_column_edit : AdminPageSet
    {
        #region
        protected override string PermissionId
        {
            
            // Each permission kind is looked up under the same page key, "ending_column.aspx",
            // with a different field name.
            get { return InItPermissionIDS("ending_column.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("ending_column.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("ending_column.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("ending_column.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "结束订单回执"; }
        }

        protected override string TableName
        {
            get { return "tbEndingColumn"; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only new records get the current time here; for an existing record SetupObject
                // replaces it with the stored InputTime.
                if (OID < 1)
                {
                    InputTime = DateTime.Now;
                }
                // The ranking list is filled before SetupObject assigns Ranking from the record.
                FillRanking();

                SetupObject();
            }
        }

        #endregion

        #region
        protected tbEndingColumn OBJ;
        #endregion

        #region
        private void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }

            ReadObject();
            // The values pass through the inherited Enable, Ranking and InputTime properties, not
            // the controls, and FillObject reads them back the same way.
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title;
            txtShortDesc.Text = OBJ.ShortDesc;
        }

        protected void FillObject()
        {
            OBJ = new tbEndingColumn();
            // Only an edit that is not a copy reuses the ID and calls Attach; a new record or a
            // copy is saved without an ID.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // Both text fields are trimmed before storing, matching the trimmed title used in the
            // notification.
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbEndingColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // Runs after the handler on every click, so the cached list is rebuilt on next use.
            OCache.EndingColumns = null;
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int result = DbSession.Default.Save(OBJ);

            // The trimmed title names the item in the result message.
            SaveObjectNotify(result, txtTitle.Text.Trim());
        }
        #endregion

        #region
        #region
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected ManagerUserControl.radio_controls rIsShowDescYes;
        protected ManagerUserControl.radio_controls rIsShowDescNo;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected System.Web.UI.WebControls.CheckBox chkIsBest;
        protected System.Web.UI.WebControls.CheckBox chkIsTop;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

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
