/*
 * Edits a single help comment record. On first load it reads the record named by OID into the
 * form. On submit it builds a tbComment from the form fields, saves it and may award comment
 * points to its author. FillObject and SetupObject mirror each other field by field, so a new form
 * field must be added to both. Permissions are read from the help_comment.aspx settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;		
using IXTEZO.BLL;		
using IXTEZO.Web.UI;
using IXTEZO;		

namespace IXTEZO.Web.Manager
{
    public partial class help_comment_edit : AdminPageSet
    {
        #region 子类配置		
		protected override string PermissionId { get { return InItPermissionIDS("help_comment.aspx", "permission");}}
		protected override string InsertPermissionId { get { return InItPermissionIDS("help_comment.aspx", "insertpermission"); } }
		protected override string UpdatePermissionId { get { return InItPermissionIDS("help_comment.aspx", "updatepermission"); } }
		protected override string DelPermissionId { get { return InItPermissionIDS("help_comment.aspx", "delpermission"); } }
		protected override string ItemName { get { return "帮助评论";}}
		protected override string TableName { get { return "tbComment";} }
        #endregion

        protected tbComment OBJ;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new record: delete is hidden and the input time defaults
                // to now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }

                FillRanking();
                SetupObject();
            }
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;
            ReadObject();
            // Copying keeps the source's content but gives the copy a fresh input time.
            if (OAction == "copy") { OBJ.InputTime = DateTime.Now; }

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
        /// Every saved comment gets column 5 unless a derived page overrides this value.
        /// </summary>
        protected virtual int Columnid { get { return 5; } }

        protected virtual void FillObject()
        {
            OBJ = new tbComment();

            // Attach is skipped for new records and copies, so a copy does not carry over the
            // source ID.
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
            // Non-numeric integral, subject ID and user ID entries are stored as 0.
            OBJ.Integral = ComUtls.ParseInt(txtIntegral.Text.Trim(), 0);
            OBJ.isCommend = chkIsCommend.Checked;
            // An empty IP box falls back to the page's IP value.
            OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim()) ? IP : txtLastIP.Text.Trim();
            OBJ.SubjectID = ComUtls.ParseInt(txtSubjectID.Text.Trim(), 0);
            OBJ.UserID = ComUtls.ParseInt(txtUserID.Text.Trim(), 0);
            OBJ.UserName = txtUserName.Text.Trim();
            OBJ.PointPosted = chkPointPosted.Checked;
            OBJ.FeedBack = txtFeedBack.Text.Trim();
            
            OBJ.Title = string.Empty;
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbComment>(OID);

            // A missing record redirects to the error page with the requested ID in the message.
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed subject ID text is the same value that SaveObject later hands to
            // SaveObjectNotify.
            this.ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), SaveObject);
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int count = DbSession.Default.Save<tbComment>(OBJ);
            SaveObjectNotify(count, txtSubjectID.Text.Trim());
            
            // Points are awarded only when the comment is enabled, not yet marked as posted and
            // has a user name. Ticking the box makes the next save of this form store PointPosted
            // as true, because FillObject reads the checkbox.
            if (OBJ.Enable && !OBJ.PointPosted)
            {
                if (OBJ.UserName.Length > 0)
                {
                    //发放评论积分
                    Mem.AwardPostingProductCommentPoint(OBJ.UserName, OBJ.ID);
                    //更新状态
                    this.chkPointPosted.Checked = true;
                }
            }
        }

        protected static string GetModelTitleInfo(string ID)
        {
            if (string.IsNullOrEmpty(ID))
                return "";

            int id;
            // Empty or non-integer IDs give an empty string; a parsed ID such as ' 12 ' yields the
            // filter [ID]=12, so only an integer reaches the where text.
            if (!int.TryParse(ID.Trim(), out id))
                return "";

            const string TEMPLATE = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            var table = new System.Collections.Specialized.HybridDictionary();
            table.Add("fields", "[ID],[TITLE],[PAGEURL]");
            table.Add("cache", false);
            table.Add("where", "[ID]=" + id);
            var dt = NVTools.Tools.GetDetailed(API.ColumnType.Helps, table);
            if (dt != null && dt.Rows.Count > 0)
            {
                // PageURL becomes the link target, and Title fills both the tooltip and the link
                // text.
                return string.Format(TEMPLATE, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
        }

        protected static string GetTitles(object input)
        {         
            // Input that is not a string reaches GetNotNull as null along with the fallback text,
            // and the result is passed to GetSubstring with 10 and an ellipsis.
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull(input as string, "暂无内容"), 10, "...");
        }	
    }
}
