/*
 * Edit page for one comment record in the agent-comment column. On first load it either prepares a
 * blank form for a new record (OID below 1) or reads the record by OID and copies its fields into
 * the controls. Submit goes through ActionEditorButton_Click with SaveObject as the callback.
 * SaveObject builds a tbComment from the controls through FillObject, saves it, and awards comment
 * points when the comment is enabled, has a user name and has no points posted yet. The "copy"
 * action reuses a record's data without attaching its ID. Two static helpers format a linked title
 * and a shortened text for display.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using System.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using System.Web.SessionState;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
  	/// <summary>
    /// agent_comment_edit 的摘要说明。
	/// </summary>
	public partial class agent_comment_edit : AdminPageSet,IRequiresSessionState
	{
        /// <summary>
        /// Filled by ReadObject when the page loads, and rebuilt from the controls by FillObject on
        /// submit. A new page instance is built for each request, so it does not carry over between
        /// requests.
        /// </summary>
        protected tbComment OBJ;

        protected override string PermissionId
        {
            // All four permission ids are looked up under the list page "agent_comment.aspx", not
            // under this page's own name.
            get { return InItPermissionIDS("agent_comment.aspx", "permission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("agent_comment.aspx", "insertpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("agent_comment.aspx", "updatepermission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("agent_comment.aspx", "delpermission"); }
        }
        protected override string ItemName
        {
            get { return "加盟评论"; }
        }

        protected override string TableName
        {
            get { return "tbComment"; }
        }

        /// <summary>
        /// 页面打开事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // A new record has nothing to delete, and its input time defaults to now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = System.DateTime.Now;
                }
                FillRanking();
                SetupObject();
            }
            // Runs on every request, postbacks included, after any first-load setup.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            // For a copy, the input time is reset to now before it is shown, so the saved copy
            // carries the current time.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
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

        protected virtual Int32 Columnid
        {
            // FillObject stamps every saved comment with this AgentComment value; subclasses can
            // override it.
            get { return ((int)ColumnType.AgentComment);}
        }

        /// <summary>
        /// 写对象
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbComment();
            // Only a real edit sets and attaches the existing ID. New and copied records leave ID
            // unset.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.ColumnID = Columnid;
            OBJ.Content = txtContent.Text.Trim();
            // Text that does not parse is stored as 0, as are the subject and user ids below.
            OBJ.Integral = ComUtls.ParseInt(txtIntegral.Text.Trim(), 0);
            OBJ.isCommend = chkIsCommend.Checked;
            // An empty IP box falls back to the inherited IP value.
            OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim()) ? IP : txtLastIP.Text.Trim();
            OBJ.SubjectID = ComUtls.ParseInt(txtSubjectID.Text.Trim(), 0);
            OBJ.UserID = ComUtls.ParseInt(txtUserID.Text.Trim(), 0);
            OBJ.UserName = txtUserName.Text.Trim();
            OBJ.PointPosted = chkPointPosted.Checked;
            
            OBJ.FeedBack = txtFeedBack.Text.Trim();
            // Title is always stored empty.
            OBJ.Title = string.Empty;
        }

        /// <summary>
        ///读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbComment>(OID);
            if (OBJ == null)
            {
                // A missing record sends the user to the error page, with the requested id in the
                // message.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// 保存按钮事件 
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed subject id is passed as the item name, the same value SaveObjectNotify
            // receives.
            ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), new DeliBindBatch(SaveObject));
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int result = DbSession.Default.Save<tbComment>(OBJ);
            SaveObjectNotify(result, txtSubjectID.Text.Trim());
            // All three tests must pass. For example, an enabled comment with PointPosted false
            // and UserName "abc" gets the award, and OBJ.ID is the id after saving. UserName comes
            // from a trimmed TextBox, so it is not null here.
            if (OBJ.Enable && OBJ.PointPosted == false && OBJ.UserName.Length > 0)
            {
                IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(OBJ.UserName, OBJ.ID);	//奖励评论积分
                // The award marks the comment's row as posted; the checkbox is ticked to match.
                chkPointPosted.Checked = true;
            }
        }

        /// <summary>
        /// 获取对应模型标题
        /// </summary>
        protected static String GetModelTitleInfo(String ID)
        {
            // Returns an empty string for a null, empty or non-integer id, and also when no row
            // matches.
            if (string.IsNullOrEmpty(ID))
            {
                return "";
            }
            int id;
            if (!int.TryParse(ID.Trim(), out id))
            {
                return "";
            }
            var PageUrlFormat = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            System.Collections.Specialized.HybridDictionary currentSearch = new System.Collections.Specialized.HybridDictionary();
            currentSearch.Add("fields", "[ID],[TITLE],[PAGEURL]");
            currentSearch.Add("cache", false);
            // Only the parsed integer is put into the where clause.
            currentSearch.Add("where", "[ID]=" + id);

            DataTable dt = NVTools.Tools.GetDetailed(ColumnType.AgentComment, currentSearch);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The row's Title is used both as the title attribute and as the link text.
                return string.Format(PageUrlFormat, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
            
        }

        protected static string GetTitles(object input)
        {
            // Input that is not a string becomes null through the as-cast. GetNotNull then
            // receives "暂无内容" as its fallback, and GetSubstring is called with 10 and "...".
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string,"暂无内容"),10,"...");
        }
	}
}
