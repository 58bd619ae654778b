/*
 * Edit form for one user group record. On the first request, a new record (OID below 1) gets the
 * current time as InputTime, the ranking list is filled, and an existing record is loaded into the
 * controls. Submitting goes through ActionEditorButton_Click with SaveObject as the callback.
 * SaveObject calls FillObject to build a tbUserGroup from the controls, saves it and reports the
 * result. Discount is shown as a number out of ten and stored divided by ten.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// 会员组编辑界面
	/// </summary>
	public class usergroup_edit : IXTEZO.Web.UI.AdminPageSet
	{
		/// <summary>
		/// Holds the record read by ReadObject or built by FillObject; it stays null until one of
		/// them runs.
		/// </summary>
		protected tbUserGroup OBJ=null;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtKeyName;
		protected System.Web.UI.WebControls.TextBox txtPhotoName;
		protected System.Web.UI.WebControls.HiddenField hdPhoto;
		protected System.Web.UI.WebControls.TextBox txtDiscount;
		protected System.Web.UI.WebControls.TextBox txtpPermIDs;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm form2;

		/// <summary>
		/// All four permission IDs are looked up with "usergroup.aspx" as the page key rather than
		/// this page's own name.
		/// </summary>
		protected override string PermissionId{get{return InItPermissionIDS("usergroup.aspx","permission");}}
		protected override string DelPermissionId{get{return InItPermissionIDS("usergroup.aspx","delpermission");}}
		protected override string UpdatePermissionId{get{return InItPermissionIDS("usergroup.aspx","updatepermission");}}
		protected override string InsertPermissionId{get{return InItPermissionIDS("usergroup.aspx","insertpermission");}}
		
		protected override string ItemName{get{return "会员组";}}
		protected override string TableName{get{return IXTEZO.Entities.tbUserGroup.Table;}}
			
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// An OID below 1 means a new record, so only the timestamp default is set here.
				if (OID < 1)
				{
					InputTime = DateTime.Now;
				}
				this.FillRanking();
				SetupObject();
			}
		}

		protected virtual void SetupObject()
		{
			// New records return early and keep the default control values.
			if (OID < 1) return;

			ReadObject();

			Enable = OBJ.Enable;
			Ranking = OBJ.OrderID;
			InputTime = OBJ.InputTime;
			
			txtShortDesc.Text		= OBJ.ShortDesc;
			txtTitle.Text			= OBJ.Title;
			txtKeyName.Text			= OBJ.KeyName;
			txtpPermIDs.Text		= OBJ.Authority;
			txtPhotoName.Text		= OBJ.PhotoName;
            hdPhoto.Value			= OBJ.PhotoPath;
			

            // The stored fraction is scaled up for display: 0.85 shows as 8.5.
            decimal dis = OBJ.Discount;
            dis *= 10;
            this.txtDiscount.Text = dis.ToString();
         
		}
		
		//由视图界面的值赋给数据对象
		protected virtual void FillObject()
		{
			OBJ=new tbUserGroup();

			// For the "copy" action, or when OID is below 1, ID is not set and Attach is not
			// called, so the object carries no existing key.
			if (OID > 0 && OAction!="copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();
			}
			
			OBJ.OrderID		= Ranking;
			OBJ.Enable		= Enable;
			OBJ.InputTime	= InputTime;
			
			
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.KeyName = this.txtKeyName.Text;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.PhotoPath = hdPhoto.Value;
            OBJ.PhotoName = txtPhotoName.Text.Trim();
            OBJ.Authority = txtpPermIDs.Text.Trim();
            // This reverses the display scaling: entering 8.5 stores 0.85, which SetupObject shows
            // as 8.5 again.
            decimal dis = IXTEZO.ComUtls.ParseDecimal(this.txtDiscount.Text.Trim(), 10);
            OBJ.Discount = dis / 10m;
		}
		
		//读取数据库中的值
		protected virtual void ReadObject()
		{
			// The record is fetched by its primary key OID, and a null result sends the user to
			// the error page with the ID in the message.
			OBJ = BlueCrystal.Data.DbSession.Default.Get<tbUserGroup>(OID);
			if (OBJ == null)
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
		}

	
		//按确定后要做的操作
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
            // The trimmed title is passed as the item's display text, and SaveObject is passed as
            // the work to run.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
		}

		//根据不同的Action执行增加的编辑的操作
		protected virtual void SaveObject()
		{
			FillObject();
			
			// The save result and title go to SaveObjectNotify, which reports the outcome.
			int ret = BlueCrystal.Data.DbSession.Default.Save<tbUserGroup>(OBJ);
			
			this.SaveObjectNotify(ret, txtTitle.Text.Trim());
		}
	}
}
