/*
 * Edits one tbTagColumn record. First load fills the ranking list and the parent tree, then
 * SetupObject reads the record for a positive OID and copies it into the form. A root record
 * (ParentID 0) is sent to the error page instead. On submit, SaveObject rebuilds the entity from
 * the form through FillObject and saves it, and the cached OCache.TagColumn table is then set to
 * null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Security;
using System.Web.SessionState;
namespace IXTEZO.Web.Manager
{
	public class tag_column_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition	currentPosition;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.DropDownList ddlTree;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected System.Web.UI.HtmlControls.HtmlForm	form2;

        protected new Entities.tbTagColumn OBJ;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

		/// <summary>
		/// Each permission id is looked up through InItPermissionIDS under the tags.aspx key, with
		/// a different setting name per action.
		/// </summary>
		protected override string PermissionId
		{
			get
			{
				return this.InItPermissionIDS("tags.aspx", "permission");
			}
		}

		protected override string DelPermissionId
		{
			get
			{
				return this.InItPermissionIDS("tags.aspx", "delpermission");
			}
		}

		protected override string UpdatePermissionId
		{
			get
			{
				return this.InItPermissionIDS("tags.aspx", "updatepermission");
			}
		}

		protected override string InsertPermissionId
		{
			get
			{
				return this.InItPermissionIDS("tags.aspx", "insertpermission");
			}
		}

		protected override string TableName
		{
			get
			{
				return "tbTagColumn";
			}
		}

		protected override string ItemName
		{
			get
			{
				return "标签分类";
			}
		}

		/// <summary>
		/// A new record (OID below 1) hides the delete control and defaults InputTime to now.
		/// FillRanking and BindTree run before SetupObject, so the drop-downs already hold items
		/// when SetupObject selects values in them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if ( !this.IsPostBack )
			{
				if ( this.OID<1 )
				{
					this.btnDel.Visible = false;
					this.InputTime = DateTime.Now;
				}
                this.FillRanking();
				this.BindTree();
				this.SetupObject();
			}
		}

		protected virtual void SetupObject()
		{
			if ( this.OID<1 )
			{
				return ;
			}
			
			this.ReadObject();
			
			// The return stops the copying of fields into the form for a root column.
			if ( this.OBJ.ParentID==0 )
			{
				this.RedirectErrorPage( "禁止对根操作！");
				return ;
			}
			
			this.Enable		= OBJ.Enable;
			this.Ranking	= OBJ.OrderID;
			this.InputTime	= OBJ.InputTime;

			this.txtShortDesc.Text	= OBJ.ShortDesc;
			this.txtTitle.Text		= OBJ.Title;

			ComUtls.SetSelectedItemByValue( this.ddlTree, OBJ.ParentID.ToString());
		}


		/// <summary>
		/// A "copy" action builds a fresh entity without ID or Attach. A tree value that does not
		/// parse falls back to ParentID 0, the root marker that SetupObject refuses.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new Entities.tbTagColumn();
			if( this.OID>0 && this.OAction!="copy" )
			{
				OBJ.ID = this.OID;
				OBJ.Attach();
			}

			OBJ.OrderID = this.Ranking;
			OBJ.Enable = this.Enable;
			OBJ.InputTime = this.InputTime;
			OBJ.ParentID = ComUtls.ParseInt( this.ddlTree.SelectedValue, 0);
			OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
			OBJ.Title = this.txtTitle.Text.Trim();
		}

		/// <summary>
		/// Redirects to the error page, naming the OID, when Get returns null.
		/// </summary>
		protected virtual void ReadObject()
		{
			OBJ = BlueCrystal.Data.DbSession.Default.Get<Entities.tbTagColumn>( OID );
			if ( OBJ==null )
			{
				this.RedirectErrorPage( string.Format("对象({0})不存在。", OID));
			}
		}
	
		/// <summary>
		/// Binds the cached TagColumn table into ddlTree with ReName as the shown text and ID as
		/// the value.
		/// </summary>
		private void BindTree()
		{
			DT = OCache.TagColumn;
			ComUtls.BindDataToDropDownList(this.ddlTree, DT.DefaultView, "ReName", "ID");
		}

		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
			this.ActionEditorButton_Click( sender, e, this.txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
			// Runs after every action handled here, whatever its outcome, and sets the cached tag
			// column table to null.
			OCache.TagColumn = (DataTable)null;
		}
		protected virtual void SaveObject()
		{
			FillObject();
            int result = BlueCrystal.Data.DbSession.Default.Save<Entities.tbTagColumn>(OBJ);
			this.SaveObjectNotify(result, this.txtTitle.Text.Trim()); 			
		}
	}
}
