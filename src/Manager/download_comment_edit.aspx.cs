/*
 * Edits one comment attached to a download item. On first load it fills the ranking choices. A new
 * entry hides the delete button and defaults the time to now. An existing row named by OID is
 * copied into the form. Submitting passes SaveObject to the shared editor handler. SaveObject
 * builds a tbComment from the form, saves it and reports the result. It awards posting points for
 * an enabled comment that has a user name. Two static helpers render the commented download's
 * linked title and a shortened comment text for the markup.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using System.Collections.Specialized;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	///下载评论管理控制层
	/// </summary>
	public partial class download_comment_edit : AdminPageSet
	{	
		/// <summary>
		/// Holds the comment loaded by ReadObject or built by FillObject; it lives for one request
		/// only.
		/// </summary>
		protected tbComment OBJ;
		
		#region override
		
		/// <summary>
		/// Rights are looked up under the list page's name, so this editor follows the permissions
		/// set for download_comment.aspx.
		/// </summary>
		protected override string PermissionId { get{ return InItPermissionIDS("download_comment.aspx","permission"); }}
		
		protected override string InsertPermissionId { get{ return InItPermissionIDS("download_comment.aspx","insertpermission");  }}
		
		protected override string UpdatePermissionId { get{ return InItPermissionIDS("download_comment.aspx","updatepermission"); }}

		protected override string DelPermissionId { get{ return InItPermissionIDS("download_comment.aspx","delpermission"); }}	
			
		protected override string ItemName { get{ return "下载评论";  }}
		protected override string TableName { get{ return "tbComment"; }}
		#endregion
		
		#region -PageEvent-
			
		protected void Page_Load(object sender,EventArgs e)
		{
			if(!IsPostBack)
			{
				if (OID < 1)
				{
					btnDel.Visible = false;
					InputTime =DateTime.Now;
				}
				FillRanking();
				SetupObject();
			}
			// Runs on every request, postback or not, after the first-load form fill.
			InvokeMethod("Page_Load_After", sender,e);
		}
		
		#endregion
		#region -Method-
		protected virtual void SetupObject()
		{
			if (OID < 1)
			{
				return;
			}
			ReadObject();
			// A copy keeps the stored content but stamps the current time. FillObject then leaves
			// the ID unset, so the save is handed an object with no existing ID.
			if (OAction == "copy")
			{
				OBJ.InputTime = DateTime.Now;
			}
			Enable = OBJ.Enable;
			Ranking = OBJ.OrderID;
			InputTime = OBJ.InputTime;

			txtContent.Text =OBJ.Content;
			txtIntegral.Text =OBJ.Integral.ToString();
			txtLastIP.Text =OBJ.LastIP;
			txtSubjectID.Text =OBJ.SubjectID.ToString();
			txtUserID.Text =OBJ.UserID.ToString();
			txtUserName.Text =OBJ.UserName;
			chkPointPosted.Checked = OBJ.PointPosted;
			txtFeedBack.Text = OBJ.FeedBack;
			chkIsCommend.Checked = OBJ.isCommend;
		}
		
		/// <summary>
		/// This value is written into every saved comment's ColumnID. A subclass can override it to
		/// file comments under another column.
		/// </summary>
		protected virtual int Columnid { get { return 6; } }
		
		protected virtual void FillObject()
		{
			OBJ = new tbComment();
			// Only an edit of an existing row, and not a copy, gets the ID and the Attach call.
			// Otherwise Save receives a fresh object.
			if (OID > 0 && OAction!="copy")
			{ 
				OBJ.ID = OID;
				OBJ.Attach();
			}
			
			OBJ.OrderID = Ranking;
			OBJ.Enable = Enable;
			OBJ.InputTime = InputTime;
			OBJ.ColumnID = Columnid;
			OBJ.Content =txtContent.Text.Trim();
			// Non-numeric text becomes 0, so "abc" is stored as 0.
			OBJ.Integral =txtIntegral.Text.Trim().ParseInt(0);
			OBJ.isCommend = chkIsCommend.Checked;
			// A blank IP box falls back to the page's IP property.
			OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim())?IP:txtLastIP.Text.Trim();
			OBJ.SubjectID =txtSubjectID.Text.Trim().ParseInt(0);
			OBJ.UserID =txtUserID.Text.Trim().ParseInt(0);
			OBJ.UserName =txtUserName.Text.Trim();
			OBJ.PointPosted = chkPointPosted.Checked;
			OBJ.FeedBack = txtFeedBack.Text.Trim();
			OBJ.Title = string.Empty;
		}
		
		protected virtual void ReadObject()
		{
			OBJ = DbSession.Default.Get<tbComment>(OID);
			if(OBJ == null)
			{
				// When no row has this OID, the user is sent to the error page, with the OID in
				// the message.
				RedirectErrorPage(string.Format("对象({0})不存在。",OID));
			}
		}
		
		protected virtual void btnSubmit_Click(object sender , EventArgs e)
		{
			ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), SaveObject);
		}
		
		protected virtual void SaveObject()
		{
			FillObject();

			int result = DbSession.Default.Save(OBJ);
			
			SaveObjectNotify(result, txtSubjectID.Text.Trim());
			// Points require all three conditions. An anonymous comment with an empty user name,
			// or one already marked posted, gets none.
			if (OBJ.Enable && !OBJ.PointPosted && OBJ.UserName.Length > 0)
			{
				Mem.AwardPostingProductCommentPoint(OBJ.UserName, OBJ.ID);
				// The award marks the comment's row as posted; the checkbox is ticked to match.
				chkPointPosted.Checked = true;
			}
		}
		
		protected static string GetModelTitleInfo(string ID)
		{
			if (string.IsNullOrEmpty(ID))
			{
				return "";
			}
			int subjectId;
			// Non-numeric input returns an empty string. Only the parsed integer reaches the where
			// text.
			if (!int.TryParse(ID.Trim(), out subjectId))
			{
				return "";
			}
			string tag = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
			HybridDictionary con = new HybridDictionary();
			con.Add("fields", "[ID],[TITLE],[PAGEURL]");
			con.Add("cache", false);
			con.Add("where", "[ID]=" + subjectId);
			var dt = NVTools.Tools.GetDetailed(ColumnType.Download, con);
			if (dt != null && dt.Rows.Count > 0)
			{
				// The first row's PageURL becomes the href, and its Title fills both the tooltip
				// and the link text.
				return string.Format(tag, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
			}
			return "";
		}
		/// <summary>
		/// 获取文本字符串
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		protected static string GetTitles(object input)
		{
			// Null or non-string input shows the placeholder text. The result goes through
			// GetSubstring with length 10 and the suffix "...".
			return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
		}
		#endregion
	}
}
