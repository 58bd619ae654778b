/*
 * Edits one comment record (tbComment) in the admin area. On the first request it fills the
 * ranking choices and, for an existing id, loads the record and copies its fields into the form.
 * On submit the base click handler runs SaveObject, which rebuilds the entity from the form, saves
 * it, sends the save notice and may award points to the commenter. Two static helpers format a
 * linked product title and a shortened text for display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig2;
using IXTEZO.OConfig;
using IXTEZO.Web.API;
using IXTEZO.Web.Tools;
using IXTEZO.Web.UI;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager.ProductComment
{
    public class product_comment_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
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
        /// The four permission ids are looked up under the list page's name, product_comment.aspx,
        /// rather than this page's own name.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("product_comment.aspx", "permission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("product_comment.aspx", "insertpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("product_comment.aspx", "updatepermission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("product_comment.aspx", "delpermission"); }
        }
        protected override string ItemName
        {
            get { return "产品评论"; }
        }

        protected override string TableName
        {
            get { return typeof(tbComment).Name; }
        }

        protected tbComment OBJ;

        /// <summary>
        /// New records (OID below 1) hide the delete control and default the input time to now,
        /// while existing ones get their values from SetupObject; the form is filled only on the
        /// first load, so a postback keeps what the user typed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                FillRanking();
                this.SetupObject();
            }
            // Runs on every request, postbacks included, after any first-load setup.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        /// <summary>
        /// FillObject stamps this into ColumnID on every save, so a derived page that overrides it
        /// stores its comments under another column.
        /// </summary>
        protected virtual int Columnid
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// In copy mode the loaded InputTime is replaced by now before it reaches the form, so the
        /// saved copy carries a fresh time instead of the source's.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;
            this.ReadObject();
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

        /// <summary>
        /// Always builds a fresh entity; only a real edit (id above 0 and not copy) sets ID and
        /// calls Attach, so a copy is saved without the source's id.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbComment();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();

            }
            OBJ.OrderID = this.Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.ColumnID = this.Columnid;

            OBJ.Content = txtContent.Text.Trim();
            // Unparsable numbers become 0; for example, an Integral of "abc" stores 0, and the
            // same holds for SubjectID and UserID.
            OBJ.Integral = IXTEZO.ComUtls.ParseInt(txtIntegral.Text.Trim(), 0);
            OBJ.isCommend = chkIsCommend.Checked;
            // A blank IP box falls back to the page's IP value instead of storing an empty string.
            OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim()) ? IP : txtLastIP.Text.Trim();
            OBJ.SubjectID = IXTEZO.ComUtls.ParseInt(txtSubjectID.Text.Trim(), 0);
            OBJ.UserID = IXTEZO.ComUtls.ParseInt(txtUserID.Text.Trim(), 0);
            OBJ.UserName = txtUserName.Text.Trim();
            OBJ.PointPosted = chkPointPosted.Checked;
            OBJ.FeedBack = txtFeedBack.Text.Trim();
            OBJ.Title = string.Empty;
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbComment>(OID);
            // A missing record sends the user to the error page with the id in the message.
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), SaveObject);
        }

        /// <summary>
        /// Points are awarded only after the save, and only for an enabled record with a non-empty
        /// user name whose PointPosted is false. Ticking chkPointPosted means the next save stores
        /// true and skips the award. For example, the first save with Enable on awards points and
        /// ticks the box, and a second save finds PointPosted true and awards nothing.
        /// </summary>
        protected virtual void SaveObject()
        {
            this.FillObject();
            int id = DbSession.Default.Save<tbComment>(OBJ);
            this.SaveObjectNotify(id, txtSubjectID.Text.Trim());
            if (OBJ.Enable && !OBJ.PointPosted && OBJ.UserName.Length>0)
            {
                Mem.AwardPostingProductCommentPoint(OBJ.UserName, OBJ.ID);
                chkPointPosted.Checked = true;
            }
        }

        /// <summary>
        /// Returns an empty string for a null, empty or non-integer id. Parsing first means only a
        /// number goes into the where text; for example, " 42 " becomes [ID]=42. When a row comes
        /// back, its title is both the tooltip and the link text, and the link opens PageURL in a
        /// new window.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            if (string.IsNullOrEmpty(ID)) return "";
            int numericId;
            if (!int.TryParse(ID.Trim(), out numericId)) return "";
            string html = "<a href=\"{0}\" target='_blank' title=\"{1}\">{1}</a>";
            HybridDictionary ps = new HybridDictionary();
            ps.Add("fields", "[ID],[TITLE],[PAGEURL]");
            ps.Add("cache", false);
            ps.Add("where", "[ID]=" + numericId);
            DataTable dt = NVTools.Tools.GetDetailed(ColumnType.products, ps);
            if (dt != null && dt.Rows.Count > 0)
            {
                return string.Format(html, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
        }

        protected static string GetTitles(object input)
        {
            // Non-string or null input falls back to a fixed placeholder before it is cut with
            // length 10 and an ellipsis suffix.
            return NVTools.Tools.GetSubstring(NVTools.Tools.GetNotNull((input as string), "暂无内容"), 10, "...");
        }

    }
}
