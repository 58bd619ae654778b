/*
 * Edits one tbAgentApplyColumn record, taking its permission ids from the agent_applies.aspx
 * settings. On first load, a new record (OID below 1) hides the delete button and defaults
 * InputTime to now. An existing record is read and copied into the base Enable, Ranking and
 * InputTime fields and the text boxes. Saving builds a fresh entity in FillObject, saves it and
 * reports the result, then clears the OCache.AgentApplyColumn cache.
 */
using System;
using BlueCrystal.Data;
using com = IXTEZO.ComUtls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class  agent_apply_column_edit : AdminPageSet
    {
		protected tbAgentApplyColumn OBJ;

		protected override string PermissionId
        {
            get { return this.InItPermissionIDS("agent_applies.aspx", "permission"); }
        }
        
        protected override string DelPermissionId
        {
            get { return this.InItPermissionIDS("agent_applies.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return this.InItPermissionIDS("agent_applies.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return this.InItPermissionIDS("agent_applies.aspx", "insertpermission"); }
        }

		protected override string ItemName {
            get { return "申请加盟原因"; }
        }
        protected override string TableName
        {
            get { return "tbAgentApplyColumn"; }
        }

		protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
				FillRanking();
                SetupObject();
            }
            // Runs on every request, including postbacks, after the first-load setup.
            this.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;
            ReadObject();
            // A copy gets the current time so it does not carry the source record's InputTime.
            if (OAction == "copy")
                OBJ.InputTime = DateTime.Now;
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;

            this.txtTitle.Text = OBJ.Title;
            this.txtShortDesc.Text = OBJ.ShortDesc;
        }

        protected virtual void FillObject() 
        {
            OBJ = new tbAgentApplyColumn();
            // Attaching with the id makes Save update the existing row. A new record or a copy
            // skips this and is saved without an id.
            if(OID>0&&OAction!="copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;

            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbAgentApplyColumn>(OID);
            // If the id matches no row, the page redirects to the error page instead of filling
            // the form.
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), SaveObject);
            // Clears the cached column list once the editor button handler has returned.
            IXTEZO.OCache.AgentApplyColumn = null;
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int returnVal = DbSession.Default.Save<tbAgentApplyColumn>(OBJ);
            SaveObjectNotify(returnVal, this.txtTitle.Text.Trim());
        }
    }
}
