/*
 * Edits a single tag: title, column, URL, length, description, ranking, enabled, top flag and
 * input time. On first load it fills the ranking and column lists, then copies an existing tag
 * into the controls; for a new tag it hides delete and sets the input time to now. Submit goes
 * through ActionEditorButton_Click with SaveObject, which builds the entity in FillObject, saves
 * it and reports the result. Permissions are looked up against the tags.aspx menu entry.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{		
    public class tags_edit : IXTEZO.Web.UI.AdminPageSet
	{
		protected IXTEZO.Entities.tbTag OBJ;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.DropDownList ddlColumns;
		protected System.Web.UI.WebControls.TextBox txtMode;
		protected System.Web.UI.WebControls.TextBox txtURL;
		protected System.Web.UI.WebControls.TextBox txtLen;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.CheckBox chkIsTop;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected System.Web.UI.HtmlControls.HtmlForm form2;
		
		/// <summary>
		/// Each permission ID is resolved from the tags.aspx entry with the matching permission
		/// kind.
		/// </summary>
		protected override string PermissionId{get{return base.InItPermissionIDS(@"tags.aspx","permission");}}
		protected override string DelPermissionId{get{return base.InItPermissionIDS(@"tags.aspx","delpermission");}}
		protected override string UpdatePermissionId{get{return base.InItPermissionIDS(@"tags.aspx","updatepermission");}}
		protected override string InsertPermissionId{get{return base.InItPermissionIDS(@"tags.aspx","insertpermission");}}
		
		protected override string ItemName{get{ return "标签"; }}
		protected override string TableName { get { return "tbTag"; } }
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// An OID below 1 means a new tag.
				if (this.OID < 1)
				{
                    btnDel.Visible = false;
                    this.InputTime = DateTime.Now;
				}
                // The lists are filled before SetupObject so that selecting the stored values
                // finds matching items.
                this.FillRanking();
                this.BindColumns();
			    this.SetupObject();
			}
		}
		
		protected virtual void SetupObject()
		{
			if (this.OID < 1)
                return;
		    
			this.ReadObject();

            // These are inherited properties rather than controls declared in this class.
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;

			this.txtLen.Text = OBJ.Len.ToString();
			this.txtShortDesc.Text = OBJ.ShortDesc;
			this.txtTitle.Text = OBJ.Title;
			this.txtURL.Text = OBJ.URL;
            this.chkIsTop.Checked = OBJ.isTop;
            ComUtls.SetSelectedItemByValue(this.ddlColumns, OBJ.ColumnID);
		}

		protected virtual void FillObject()
		{
            OBJ = new IXTEZO.Entities.tbTag();
			// For an existing record that is not being copied, the ID is attached so Save updates
			// it; new and copied tags are inserted.
			if (this.OID > 0 && this.OAction != "copy")
			{
				OBJ.ID = this.OID;
				OBJ.Attach();
			}

            OBJ.OrderID  =this.Ranking;
			OBJ.Enable  = this.Enable;
			OBJ.InputTime  = this.InputTime ;

			// 0 when no column is selected or the value does not parse.
			OBJ.ColumnID = ComUtls.ParseInt(this.ddlColumns.SelectedValue,0);
			OBJ.Title = this.txtTitle.Text.Trim();
			OBJ.URL = this.txtURL.Text.Trim();
			// A blank or unparsable length becomes 1.
			OBJ.Len = ComUtls.ParseInt(this.txtLen.Text.Trim(),1);
			OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
            OBJ.isTop = this.chkIsTop.Checked;
            // A new tag starts with Hits at 0; an existing tag keeps its stored hit count.
            if (!(this.OID > 0 && this.OAction != "copy"))
                OBJ.Hits = 0;
		}
		
		protected virtual void ReadObject()
		{
            OBJ = DbSession.Default.Get<tbTag>(this.OID);
			if (OBJ == null)
			{
                // The error page shows the requested ID that was not found.
                RedirectErrorPage(string.Format("对象({0})不存在。", this.OID));
			    return;
			}
		}
		
		protected virtual void BindColumns()
		{
            // Column names come from the cached tag column table, with ReName shown as the text
            // and ID as the value.
            DT = OCache.TagColumn;
		    ComUtls.BindDataToDropDownList(this.ddlColumns, DT.DefaultView, "ReName","ID");
		}
		
		
		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
            ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), SaveObject);
		}
		
		protected virtual void SaveObject()
		{
			FillObject();
            int rlt = DbSession.Default.Save(OBJ);
			// Notifies with the save result and the trimmed title, whether or not the save
			// succeeded.
			this.SaveObjectNotify(rlt,this.txtTitle.Text.Trim());
		}
		
	}
}
