/*
 * Lets an administrator edit one tbAdmin record, picked by OID, inside an iframe. On the first
 * request SetupObject loads the record through ReadObject and copies its fields into the form. On
 * submit, SaveObject is handed to the base class's button handler. It reloads the record, copies
 * the trimmed form values onto it, saves it, and reports how many rows were written.
 */
namespace IXTEZO.Web.Manager
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using BlueCrystal.Data;
	using IXTEZO.Entities;
	using IXTEZO.Web.UI;
	using IXTEZO.Utls;

	public class adminModification : AdminPageSet, IRequiresSessionState
	{

		protected global::System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		protected global::ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		protected System.Web.UI.WebControls.Label LabAdminName;
		protected System.Web.UI.WebControls.CheckBox chkChangePassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.TextBox txtChnName;
		protected System.Web.UI.WebControls.TextBox txtDepartment;
		protected System.Web.UI.WebControls.TextBox txtMPhone;
		protected System.Web.UI.WebControls.TextBox txtUserEmail;

		protected ManagerUserControl.radio_controls radYes;

		protected ManagerUserControl.radio_controls radNo;

		protected System.Web.UI.WebControls.Button btnSave;

		/// <summary>
		/// All four permission ids are read from the admin_admin.aspx entry, each with its own key,
		/// so this page is checked against that page's permissions.
		/// </summary>
		protected override string DelPermissionId
		{
			get { return InItPermissionIDS("admin_admin.aspx", "delpermission"); }
		}

		protected override string InsertPermissionId
		{
			get { return InItPermissionIDS("admin_admin.aspx", "insertpermission"); }
		}

		protected override string PermissionId
		{
			get { return InItPermissionIDS("admin_admin.aspx", "permission"); }
		}

		protected override string UpdatePermissionId
		{
			get { return InItPermissionIDS("admin_admin.aspx", "updatepermission"); }
		}

		protected override string ItemName
		{
			get { return "管理员快速修改"; }
		}

		protected override string TableName
		{
			get { return "tbAdmin"; }
		}

		public override bool IsIFrame
		{
			get { return true; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The form is filled only on the first request, so a postback never overwrites the
			// values the user typed with the stored ones.
			if ( !IsPostBack )
			{
				SetupObject();
			}
		}

		/// <summary>
		/// 请求数据对象。
		/// </summary>
		protected virtual void ReadObject()
		{
			// The key is passed as a one-element array holding OID.
			OBJ = DbSession.Default.Get<tbAdmin>(new object[] { OID });
			if ( OBJ == null )
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
			}
		}
		/// <summary>
		/// Set by ReadObject and shared by SetupObject, FillObject and SaveObject; it is read again
		/// on every request that uses it.
		/// </summary>
		protected tbAdmin OBJ;

		/// <summary>
		/// 初始化对象。
		/// </summary>
		protected virtual void SetupObject()
		{
			ReadObject();
			LabAdminName.Text = OBJ.UserName;
			txtChnName.Text = OBJ.ChnName;
			txtMPhone.Text = OBJ.MPhone;
			txtDepartment.Text = OBJ.Department;
			txtUserEmail.Text = OBJ.UserEmail;
		}

		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// The user name shown in the label goes with SaveObject, which is passed in as the
			// save callback.
			ActionEditorButton_Click(sender, e, LabAdminName.Text, new DeliBindBatch(SaveObject));
		}

		/// <summary>
		/// 从编辑器上初始化对象。
		/// </summary>
		protected virtual void FillObject()
		{
			// The record is read fresh from the database before the edits are applied, and Attach
			// is called before any property is set.
			ReadObject();
			OBJ.Attach();
			OBJ.ChnName = this.txtChnName.Text.Trim();
			OBJ.MPhone = this.txtMPhone.Text.Trim();
			string newPassword = this.txtPassword.Text.Trim();
			// An empty box keeps the current password; input of only spaces trims to "" and is
			// skipped too.
			if ( newPassword.Length > 0 )
			{
				OBJ.UserPassword = StringUtls.MD5(newPassword);
			}
			OBJ.Department = this.txtDepartment.Text.Trim();
			OBJ.UserEmail = this.txtUserEmail.Text.Trim();
		}

		/// <summary>
		/// 保存编辑器上的数据。
		/// </summary>
		protected virtual void SaveObject()
		{
			FillObject();
			// The row count returned by Save is reported together with the user name.
			int n = DbSession.Default.Save<tbAdmin>(OBJ);
			SaveObjectNotify(n, LabAdminName.Text);
			HideHidePop();
		}

		public adminModification()
		{
		}

	}
}
