/*
 * Admin edit page for one video category row in tbVideoColumn. The first load fills the ranking
 * list and the parent-category drop-down, then SetupObject copies an existing category into the
 * form. Submitting runs FillObject and saves through the base page's editor handler. OID below 1
 * adds a category, and "copy" saves a new row seeded from an existing one.
 */
using System;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public class video_column_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected tbVideoColumn OBJ;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlTree;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

        protected override string TableName
        {
            get { return "tbVideoColumn"; }
        }

        protected override string ItemName
        {
            get { return "网站视频分类"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A new category has no delete button and its input time starts at now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // The drop-downs are filled before SetupObject selects values in them.
                FillRanking();
                BindTree();
                SetupObject();
            }
            InvokeMethod("Page_Load_After", new[] { sender, e });
        }

        /// <summary>
        /// Loads the category for OID into the controls. Enable, Ranking and InputTime are
        /// base-page properties bound to their controls.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();

            // Root categories, those with ParentID 0, cannot be edited here; the page redirects to
            // an error saying operations on the root are forbidden.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作！");
                return;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;
            ComUtls.SetSelectedItemByValue(ddlTree, OBJ.ParentID.ToString());
        }

        /// <summary>
        /// Builds a fresh entity from the form. Only an edit sets the existing ID and attaches it,
        /// so add and copy leave ID unset.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbVideoColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;

            // An unparsable parent selection falls back to 0.
            OBJ.ParentID = ComUtls.ParseInt(ddlTree.SelectedValue, 0);
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();

        }

        /// <summary>
        /// Loads the row for OID and redirects to the error page when it does not exist.
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbVideoColumn>(OID);
            if (null == OBJ)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// Parent choices come from the cached category tree.
        /// </summary>
        private void BindTree()
        {
            DT = OCache.VideoColumnTree;

            ComUtls.BindDataToDropDownList(ddlTree, DT.DefaultView, "ReName", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // The video category cache is cleared after every submit, whether or not the save
            // succeeded.
            OCache.VideoColumn = null;
        }

        /// <summary>
        /// Saves without a duplicate-title check and passes the affected row count to the base
        /// page's notifier.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();

            int num = DbSession.Default.Save<tbVideoColumn>(OBJ);

            SaveObjectNotify(num, txtTitle.Text.Trim());
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Typed access to the request's profile and application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion

    }
}
