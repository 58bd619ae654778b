/*
 * Edits a keyword record: title, URL, mode, short description and column, along with the shared
 * enable, ranking and input-time values. On the first request it binds the columns from the cached
 * keyword-column table and, for an existing id, loads the row into the form. Submit runs the base
 * editor handler with SaveObject as its callback, then sets the cached header keywords to null.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class keywords_edit : AdminPageSet
	{
		#region Property

		protected tbKeyword OBJ;
		protected System.Web.Profile.DefaultProfile Profile { get { return this.Context.Profile as System.Web.Profile.DefaultProfile; } }
		protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }
		protected override string PermissionId { get { return "ixtezo"; } }
		protected override string DelPermissionId { get { return "ixtezo"; } }
		protected override string UpdatePermissionId { get { return "ixtezo"; } }
		protected override string InsertPermissionId { get { return "ixtezo"; } }
		protected override string ItemName { get { return "关键字"; } }
		protected override string TableName { get { return "tbKeyword"; } }

		#endregion 

		#region Page & Tools

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				if (this.OID < 1)
				{
					this.btnDel.Visible = false;
					this.InputTime = DateTime.Now;
				}
				this.FillRanking();
				this.BindColumns();
				this.SetupObject();
			}
            // Called on every request, postback or not, after the first-load setup.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
		}

		protected virtual void SetupObject()
		{
			if (this.OID < 1) return;
			this.ReadObject();
			if (this.OAction == "copy") this.OBJ.InputTime = DateTime.Now;
			this.Enable = this.OBJ.Enable;
			this.Ranking = this.OBJ.OrderID;
			this.InputTime = this.OBJ.InputTime;
			// Len is displayed here but is recomputed from the title on save, so changes typed
			// into txtLen are not stored.
			this.txtLen.Text = this.OBJ.Len.ToString();
			this.txtMode.Text = this.OBJ.Mode.ToString();
			this.txtShortDesc.Text = this.OBJ.ShortDesc;
			this.txtTitle.Text = this.OBJ.Title;
			this.txtURL.Text = this.OBJ.URL;
			// Selects the record's column in the dropdown; BindColumns must already have filled
			// it, which Page_Load does first.
			ComUtls.SetSelectedItemByValue(this.ddlColumns, this.OBJ.ColumnID);
		}

		protected virtual void FillObject()
		{
			this.OBJ = new tbKeyword();
			// A positive id without "copy" attaches the existing row; otherwise the entity goes in
			// as a new record.
			if (this.OID > 0 && this.OAction != "copy")
			{
				this.OBJ.ID = this.OID;
				this.OBJ.Attach();
			}
			this.OBJ.OrderID = this.Ranking;
			this.OBJ.Enable = this.Enable;
			this.OBJ.InputTime = this.InputTime;
			// A column value that does not parse becomes 0 here.
			this.OBJ.ColumnID = ComUtls.ParseInt(this.ddlColumns.SelectedValue, 0);
			this.OBJ.Title = txtTitle.Text.Trim();
			this.OBJ.URL = this.txtURL.Text.Trim();
			// Len is set to the length of the trimmed title, e.g. "abc" gives 3.
			this.OBJ.Len = this.txtTitle.Text.Trim().Length;
			// Non-numeric mode text is saved as 0.
			this.OBJ.Mode = ComUtls.ParseInt(this.txtMode.Text.Trim(), 0);
			this.OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
		}

		protected virtual void ReadObject()
		{
			this.OBJ = DbSession.Default.Get<tbKeyword>(OID);
			if (this.OBJ == null) RedirectErrorPage(String.Format("对象({0})不存在。", OID));
		}

		protected virtual void BindColumns()
		{
			this.DT = OCache.KeywordColumn;
			ComUtls.BindDataToDropDownList(this.ddlColumns, this.DT.DefaultView, "ReName", "ID");
		}

		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
            // The cache is cleared after every submit, whatever command the button carried.
            OCache.HeaderKeywords = null;
		}

		protected virtual void SaveObject()
		{
			this.FillObject();
			var result = DbSession.Default.Save<tbKeyword>(this.OBJ);
			// The trimmed title is used as the item name in the save notification.
			this.SaveObjectNotify(result, txtTitle.Text.Trim());
		}
		#endregion

	}
}
