/*
 * Account page where the signed-in admin edits their own tbAdmin record. Every request loads the
 * row for OSession.Admin.ID, and the first request fills the name, phone, department and email
 * boxes. On submit, btnSubmit_Click reloads and attaches the row and stores the trimmed profile
 * fields. It sets the security question and answer, and the password, as MD5 digests only when
 * they are entered, then saves.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

public class iIndex : AdminPage
{
	#region 通用参数(只读)
	/// <summary>
	/// Each permission id is the fixed value "ixtezo".
	/// </summary>
	protected override string PermissionId
	{
		get { return "ixtezo"; }
	}

	protected override string DelPermissionId
	{
		get { return "ixtezo"; }
	}

	protected override string UpdatePermissionId
	{
		get { return "ixtezo"; }
	}

	protected override string InsertPermissionId
	{
		get { return "ixtezo"; }
	}

	protected override string ItemName
	{
		get { return "管理员"; }
	}

	protected override string TableName
	{
		get { return "tbAdmin"; }
	}
	#endregion

	#region Page
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Runs on every request, before the postback check; btnSubmit_Click loads the row again
		// itself.
		OBJ = DbSession.Default.Get<tbAdmin>(IXTEZO.OSession.Admin.ID);
		if (!IsPostBack)
		{
			txtChnName.Text = OBJ.ChnName;
			txtMPhone.Text = OBJ.MPhone;
			txtDepartment.Text = OBJ.Department;
			txtUserEmail.Text = OBJ.UserEmail;
		}
        // The breadcrumb is added on every request, postbacks included.
        cur.Add("账户管理", "iindex.aspx");

	}

	protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
	{
		OBJ= DbSession.Default.Get<tbAdmin>(IXTEZO.OSession.Admin.ID);
		OBJ.Attach();
		string question = txtSecQus.Text.Trim();
		string answer = txtAnswer.Text.Trim();
		// Both question and answer must be filled in; if either is blank, both stored values stay
		// unchanged.
		if (!string.IsNullOrEmpty(question) && !string.IsNullOrEmpty(answer))
		{
			OBJ.Question = question.MD5();
			OBJ.Answer = answer.MD5();
		}

        string upassword = txtUserPassword.Text.Trim();
        // A blank password box leaves the stored password unchanged.
        if (!string.IsNullOrEmpty(upassword))
        {
            OBJ.UserPassword = upassword.MD5();
        }

		OBJ.ChnName = txtChnName.Text.Trim();
		OBJ.MPhone = txtMPhone.Text.Trim();
		OBJ.Department = txtDepartment.Text.Trim();
		OBJ.UserEmail = txtUserEmail.Text.Trim();

		int rc = DbSession.Default.Save(OBJ);
		// Only a positive result sets OID and shows the message with the stored UserName;
		// otherwise nothing is reported.
		if(rc>0)
		{
			OID = rc;
			SaveObjectNotify(rc,OBJ.UserName);
		}
	}
	#endregion

	#region web
	#region web
	protected tbAdmin OBJ;
	protected System.Web.UI.WebControls.TextBox txtChnName;
	protected System.Web.UI.WebControls.TextBox txtDepartment;
	protected System.Web.UI.WebControls.TextBox txtMPhone;
	protected System.Web.UI.WebControls.TextBox txtUserEmail;
	protected System.Web.UI.WebControls.Button btnSave;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
	}

	protected new ASP.global_asax ApplicationInstance
	{
		get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
	}

	protected System.Web.UI.WebControls.TextBox txtUserPassword;
	protected System.Web.UI.WebControls.TextBox txtSecQus;
	protected System.Web.UI.WebControls.TextBox txtAnswer;
	protected System.Web.UI.WebControls.Button Button1;
    protected ManagerUserControl.CurrentPosition cur;
	#endregion
	#endregion

}
