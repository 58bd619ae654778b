/*
 * Edits one online customer service account (tbIMService), picked by OID, or copies it when
 * OAction is "copy". On the first request, Page_Load hides the delete button and sets InputTime
 * for new items, fills the group dropdown and ranking, then loads an existing record with
 * SetupObject. Saving rebuilds the entity from the form in FillObject and writes it through the
 * base editor click handler. After that, the cached IM data in OCache is cleared.
 */
using System;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using Oran.WebControl;
using IXTEZO.Web.UI;
using System.Web.SessionState;
using System.Web;
using System.Web.Caching;
using System.Security.Cryptography;
using ManagerUserControl;

namespace IXTEZO.Web.manager
{
    /// <summary>
    /// im_service_edit 的摘要说明
    /// </summary>
    public partial class im_service_edit : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        protected tbIMService OBJ;

        #region "属性"

        protected override string ItemName
        {
            get { return "在线客服帐号"; }
        }
        protected override string TableName
        {
            get { return tbIMService._.TableName; }
        }
        #endregion
        #region "方法"
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbIMService>(OID);
            if (OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void FillObject()
        {
            OBJ = new tbIMService();
            // When editing, ID is set and the entity is attached so Save updates that row. A copy
            // or new item is inserted instead.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;

            OBJ.Title = txtTitle.Text;
            OBJ.Account = txtAccount.Text.Trim();
            OBJ.DisplayName = txtName.Text.Trim();
            // If the selected group cannot be parsed, -1 is passed as the fallback group id.
            OBJ.Gid = ComUtls.ParseInt(ddlGroups.SelectedValue, -1);
        }
        private void BindCats()
        {
            // Groups are read from the OCache IMGroups table, not queried here.
            DT = OCache.IMGroups;
            ComUtls.BindDataToDropDownList(ddlGroups, DT.DefaultView, tbIMGroup._.Name.Name, tbIMGroup._.ID.Name);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    this.InputTime = DateTime.Now;
                }
                // Groups are bound before SetupObject so the saved Gid can be selected.
                // SetupObject runs last so its Ranking and InputTime replace the defaults set
                // before it.
                BindCats();
                this.FillRanking();
                this.SetupObject();
            }

        }

        /// <summary>
        /// 安装对象
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            this.ReadObject();

            if (OAction == "copy")
            {
                // A copy starts with the current time, not the original's time.
                OBJ.InputTime = DateTime.Now;
            }

            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title;
            txtAccount.Text = OBJ.Account;
            txtName.Text = OBJ.DisplayName;
            ComUtls.SetSelectedItemByValue(ddlGroups, OBJ.Gid.ToString());
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
            // The IM cache is cleared after submit so later reads pick up the saved account.
            OCache.IM = null;
        }
        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int rows = DbSession.Default.Save(OBJ);
            this.SaveObjectNotify(rows, txtTitle.Text.Trim());
        }
        #endregion

    }
}
