/*
 * An editor for one tbComment row stores project comments, with ColumnID taken from the virtual
 * Columnid. On the first request it fills the ranking list and loads the comment for OID into the
 * controls. For a new comment it hides the delete control and defaults the input time to now.
 * Saving goes btnSubmit_Click → ActionEditorButton_Click → SaveObject. SaveObject fills a fresh
 * tbComment from the form, saves it, notifies, and may award the poster comment points once. Two
 * static helpers support the page's display: one builds a link to a merchant product by id, the
 * other shortens text with a placeholder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Specialized;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;

using IXTEZO.Web.UI;

using System.Net.Mail;

using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
	///<summary>
	///project_comment_edit。
	///</summary>
	public class project_comment_edit : AdminPageSet
	{
		protected HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected TextBox txtSubjectID;
		protected TextBox txtUserName;
		protected TextBox txtUserID;
		protected TextBox txtIntegral;
		protected TextBox txtContent;
		protected TextBox txtFeedBack;
		protected TextBox txtLastIP;
		protected CheckBox chkIsCommend;
		protected CheckBox chkPointPosted;
		protected DropDownList ddlRanking;
		protected TextBox txtInputTime;
		protected CheckBox chkEnable;
		protected Button btnSave;
		protected Button btnDels;
		protected HtmlGenericControl btnDel;
		protected HtmlForm form1;

		/// <summary>
		/// Loaded by ReadObject for display, and rebuilt by FillObject when saving.
		/// </summary>
		protected tbComment OBJ;

		#region properties

		protected override string PermissionId
		{
			get
			{
				return InItPermissionIDS("project_comment.aspx", "permission");
			}
		}
		protected override string InsertPermissionId
		{
			get
			{
				return InItPermissionIDS("project_comment.aspx", "insertpermission");
			}
		}
		protected override string UpdatePermissionId
		{
			get
			{
				return InItPermissionIDS("project_comment.aspx", "updatepermission");
			}
		}
		protected override string DelPermissionId
		{
			get
			{
				return InItPermissionIDS("project_comment.aspx", "delpermission");
			}
		}

		protected override string ItemName
		{
			get { return "方案评论"; }
		}

		protected override string TableName
		{
			get { return "tbComment"; }
		}

		#endregion

		#region Init
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// An OID below 1 means a new comment: there is nothing to delete, and the input
				// time starts at now.
				if (OID < 1)
				{
					btnDel.Visible = false;
					InputTime = DateTime.Now;
				}
				// The ranking list is filled before SetupObject assigns Ranking from OBJ.OrderID.
				FillRanking();
				SetupObject();
			}
			// Unlike the setup above, this hook runs on postbacks as well.
			InvokeMethod("Page_Load_After", sender, e);
		}

		/// <summary>
		/// 设置控件数据
		/// </summary>
		protected virtual void SetupObject()
		{
			if (OID < 1) { return; }
			ReadObject();
			// Enable, Ranking and InputTime are page properties, not controls, and FillObject
			// reads them back.
			Enable = OBJ.Enable;
			Ranking = OBJ.OrderID;
			InputTime = OBJ.InputTime;
			txtContent.Text = OBJ.Content;
			txtIntegral.Text = OBJ.Integral.ToString();
			txtLastIP.Text = OBJ.LastIP;
			txtSubjectID.Text = OBJ.SubjectID.ToString();
			txtUserID.Text = OBJ.UserID.ToString();
			txtUserName.Text = OBJ.UserName;
			chkPointPosted.Checked = OBJ.PointPosted;
			txtFeedBack.Text = OBJ.FeedBack;
			chkIsCommend.Checked = OBJ.isCommend;
		}

		/// <summary>
		/// Virtual, so a derived page can store comments under another column type; here it is
		/// ColumnType.Project as an int.
		/// </summary>
		protected virtual int Columnid
		{
			get
			{
				return (int)ColumnType.Project;
			}
		}





		/// <summary>
		/// 给对象赋值.因为其中有ReadOnly字段,所以必须赋值给
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new tbComment();
			// An existing comment that is not being copied keeps its ID and is attached; otherwise
			// a new object without an ID is saved.
			if (OID > 0 && OAction != "copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();
			}
			OBJ.OrderID = Ranking;
			OBJ.Enable = Enable;
			OBJ.InputTime = InputTime;
			// ColumnID is always the project comment kind, whatever the comment's source.
			OBJ.ColumnID = Columnid;
			OBJ.Content = txtContent.Text.Trim();
			OBJ.Integral = ComUtls.ParseInt(txtIntegral.Text.Trim());
			OBJ.isCommend = chkIsCommend.Checked;
			// A blank IP box falls back to the page's IP value.
			OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim()) ? IP : txtLastIP.Text.Trim();
			OBJ.SubjectID = ComUtls.ParseInt(txtSubjectID.Text.Trim());
			OBJ.UserID = ComUtls.ParseInt(txtUserID.Text.Trim());
			OBJ.UserName = txtUserName.Text.Trim();
			OBJ.PointPosted = chkPointPosted.Checked;
			OBJ.FeedBack = txtFeedBack.Text.Trim();
			// The title is always stored empty.
			OBJ.Title = String.Empty;
		}

		protected virtual void ReadObject()
		{
			OBJ = DbSession.Default.Get<tbComment>(OID);
			if (OBJ == null)
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
			}
		}

		#endregion

		#region Save
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{ 
			// The subject ID text is passed as the label for the editor action.
			ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), SaveObject);
		}

		/// <summary>
		/// 保存数据真正入口.
		/// </summary>
		protected virtual void SaveObject()
		{
			FillObject();
			int new_rowid = DbSession.Default.Save(OBJ);
			// Called with whatever Save returned; there is no positive-id check as there is in the
			// news editor.
			SaveObjectNotify(new_rowid, txtSubjectID.Text.Trim());
			// Points are awarded only when the comment is enabled, not yet marked as posted, and
			// has a user name. Ticking the checkbox means the next save submits PointPosted as
			// true and skips this branch.
			if (OBJ.Enable.Equals(true) && !OBJ.PointPosted && OBJ.UserName.Length>0)
			{
				IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(OBJ.UserName,OBJ.ID);
				chkPointPosted.Checked = true;
			}
		}
		/// <summary>
		/// 取得模型标题信息
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		protected static string GetModelTitleInfo(string ID)
		{
			// An empty ID, or one that is not an integer, returns an empty string. Parsing also
			// keeps the where clause below to a bare integer.
			if (string.IsNullOrEmpty(ID))
			{
				return "";
			}

			int idValue;
			if (!int.TryParse(ID, out idValue))
			{
				return "";
			}

			string format = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";

			HybridDictionary hdsTemp = new HybridDictionary();
			// The query asks for ID, TITLE and PAGEURL of the merchant product with that ID, with
			// caching turned off.
			hdsTemp.Add("fields", "[ID],[TITLE],[PAGEURL]");
			hdsTemp.Add("cache", false);
			hdsTemp.Add("where", "[ID]=" + idValue);
			DataTable tableTemp = NVTools.Tools.GetDetailed(ColumnType.商家产品, hdsTemp);


			if (tableTemp != null && tableTemp.Rows.Count > 0)
			{
				// The link uses the first row. For PageURL "/p/5.html" and Title "X", it gives <a
				// href="/p/5.html" target='_blank' title="X">X</a>.
				return string.Format(format, tableTemp.Rows[0]["PageURL"], tableTemp.Rows[0]["Title"]);
			}
			return "";
		}

		protected static string GetTitles(object input)
		{
			// A non-string input, such as DBNull, becomes null through the as cast and goes to
			// GetNotNull with the "暂无内容" fallback. The result goes to GetSubstring with length 10
			// and "...".
			return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
		}


		#endregion
	}
}
