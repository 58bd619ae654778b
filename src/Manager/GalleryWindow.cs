/*
 * Runs the admin page that adds new picture gallery columns. On init it hands the request to
 * Html5Gallery.aspx when ColumnTools.IsWebUploader is set; otherwise the page loads normally. On
 * first load it fills two drop-down lists with the picture columns and records a permission ID for
 * the page. btnCreate_Click saves a child column under the column chosen in ddlColumns01, then
 * clears a cached table and rebinds both lists so the new column shows up.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
    public class GalleryWindow : IXTEZO.Web.UI.AdminPageSet
	{
		protected System.Web.UI.WebControls.DropDownList ddlColumns;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.DropDownList ddlColumns01;		
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		protected override string PermissionId{get{ return "ixtezo";}}
		protected override string DelPermissionId{get{ return "ixtezo";}}
		protected override string UpdatePermissionId{get{ return "ixtezo";}}
		protected override string InsertPermissionId{get{ return "ixtezo";}}

        protected override void OnInit(EventArgs e)
        {
            // When the request is transferred, base.OnInit is skipped, so none of this page's own
            // initialisation runs.
            if (ColumnTools.IsWebUploader)
                Server.Transfer("Html5Gallery.aspx");
            else
                base.OnInit(e);
        }
		/// <summary>
		/// -1 means "not read yet": the first get parses the query value "max" with 100 as the
		/// ParseInt fallback and caches it, and setting -1 forces a re-read.
		/// </summary>
		private int _Max = -1;
		protected int Max
		{
			get
			{
				if(_Max == -1)
				{
					_Max = ComUtls.ParseInt(QS("max"),100);
				}
				return _Max; 
			}
			set { _Max = value; }
		}
		
		protected string SessionID = string.Empty;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
			    BindColumns();
				// Set only on the first load; on a postback the field keeps its initial empty
				// string.
				this.SessionID = ColumnTools.GetPermissionID(ENTAdmin);
			}
		}

		
		protected virtual void BindColumns()
		{
            // When the hook returns true, binding is skipped and both lists keep whatever items
            // they already have.
            if (Invoke("BindColumnsBfore", false))
                return;
			this.DT = AdminTools.GetColumsByCacheByOrderBySID("picture");
			
			this.ddlColumns.Items.Clear();
			this.ddlColumns01.Items.Clear();
			foreach (DataRow dr in this.DT.Rows)
			{
				// The same ListItem instance goes into both lists, so a change to its text or
				// attributes shows in both.
				ListItem li = new ListItem(dr["ReName"].ToString(),dr["ID"].ToString());
				// The lowercased directory is rendered as an extra attribute on the option
				// element.
				li.Attributes.Add("directory",dr["directory"].ToString().ToLower());
				this.ddlColumns.Items.Add(li);
				this.ddlColumns01.Items.Add(li);
			}
			if(this.ddlColumns.Items.Count > 0)
			{
				// Whichever row comes first from the SID-ordered query is relabelled as the
				// gallery root.
				this.ddlColumns.Items[0].Text = "图库根目录";
			}
			if(this.ddlColumns01.Items.Count > 0)
			{
				this.ddlColumns01.Items[0].Text = "图库根目录";
			}
		}

		protected override string ItemName { get { return "图库管理"; } }
		protected override string TableName { get { return "tbGallery"; } }
		
		protected void btnCreate_Click(object sender, EventArgs e)
		{
			string title = this.txtTitle.Text.Trim();
			// Falls back to column 1 when the selected value is not an integer.
			int parentID = ComUtls.ParseInt(this.ddlColumns01.SelectedValue,1);
            tbPictureColumn p_Model = DbSession.Default.Get<tbPictureColumn>(parentID);
			int Count = -1;
			if(p_Model != null)
			{
                tbPictureColumn Model = new tbPictureColumn();
				Model.Title = title;
				// The child is placed right after its parent: for a parent with OrderID 10 at
				// 09:00, the child gets OrderID 12 at 09:01.
				Model.OrderID = p_Model.OrderID + 2;
				Model.InputTime = p_Model.InputTime.AddMinutes(1);
				Model.ParentID = parentID;
				Model.Enable = true;
				// The path is the pinyin spelling of the title.
				Model.Path = StrToPinyin.GetChineseSpell(title);
				
				Count = DbSession.Default.Save(Model);
			}
			// Count stays -1 when the parent column was not found, so that case also reports
			// failure.
			if(Count > 0)
			{
				this._Alert("保存成功",true);
			    // The cached table is dropped before BindColumns so the rebind reads fresh rows.
			    AdminTools.RemoveCache<DataTable>(" vw_picturecolumn _SelectRelevant");
			    BindColumns();
			}
			else
			{
				this._Alert("保存失败，请稍后重试！");
			}
		}
	}
}
