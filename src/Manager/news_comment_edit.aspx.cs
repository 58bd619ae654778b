using System;
using System.Data;
using System.Collections.Specialized;
using IXTEZO.Entities;
using IXTEZO.Web;
using IXTEZO.Web.API;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using NVTools;

namespace IXTEZO.Web.Manager
{
	public partial class news_comment_edit : AdminPageSet
	{

		#region Properties

		/// <summary>
		/// Gets Profile of current session.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)base.Context.Profile;
			}
		}

		/// <summary>
		/// Gets singleton instance helper of current application.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)base.Context.ApplicationInstance;
			}
		}

		#endregion

		#region Protected Members
		/// <summary>
		/// Gets User Permission ID of current Page.
		/// </summary>
		protected override string PermissionId
		{
			get { return this.InItPermissionIDS("news_comment.aspx", "permission"); }
		}

		/// <summary>
		/// Gets User Permission ID of Insert Page.
		/// </summary>
		protected override string InsertPermissionId
		{
			get { return this.InItPermissionIDS("news_comment.aspx", "insertpermission"); }
		}

		/// <summary>
		/// Gets User Permission ID of Update Page.
		/// </summary>
		protected override string UpdatePermissionId
		{
			get { return this.InItPermissionIDS("news_comment.aspx", "updatepermission"); }
		}

		/// <summary>
		/// Gets User Permission ID of Delete Page.
		/// </summary>
		protected override string DelPermissionId
		{
			get { return this.InItPermissionIDS("news_comment.aspx", "delpermission"); }
		}

		/// <summary>
		/// Gets Item Name of current Page.
		/// </summary>
		protected override string ItemName
		{
			get { return "文章评论"; }
		}

		/// <summary>
		/// Gets Table Name.
		/// </summary>
		protected override string TableName
		{
			get { return "tbComment"; }
		}
		#endregion

		protected tbComment OBJ;


        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				//add
				if (OID < 1)
				{
					btnDel.Visible = false;
					// A new comment starts with the current time as its input time.
					InputTime = DateTime.Now;
				}
                FillRanking();

                SetupObject();
			}
            // The Page_Load_After hook runs on every request, including postbacks.
            InvokeMethod("Page_Load_After", sender, e);
		}


		#region Operation Methods
		/// <summary>
		/// Setup the editing object.
		/// </summary>
		protected virtual void SetupObject()
		{
			if (OID < 1)
			{
				return;
			}

			ReadObject();

            // A copy gets a fresh input time. The other fields are taken over from the source
            // comment.
            if (OAction == "copy")
            {
                //复制产生新文章
                OBJ.InputTime = DateTime.Now;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
			txtSubjectID.Text = OBJ.SubjectID.ToString();
			txtUserName.Text = OBJ.UserName;
			txtUserID.Text = OBJ.UserID.ToString();
			txtIntegral.Text = OBJ.Integral.ToString();
			txtContent.Text = OBJ.Content;
			txtFeedBack.Text = OBJ.FeedBack;
			txtLastIP.Text = OBJ.LastIP;
			chkIsCommend.Checked = OBJ.isCommend;
            chkPointPosted.Checked = OBJ.PointPosted;

		}

        protected virtual int Columnid
        {
            // Every comment saved from this page gets column 2. Subclasses can override this
            // value.
            get { return 2; }
        }


		/// <summary>
		/// Fills this instance.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new tbComment();

			// A copy is left unattached so that saving inserts a new comment rather than
			// overwriting the source.
			if (OID > 0 && OAction != "copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();
			}

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            OBJ.ColumnID = this.Columnid;
			OBJ.Content = txtContent.Text.Trim();
			// Text that is not a number becomes 0, and the same applies to the subject and user
			// IDs.
			OBJ.Integral = ComUtls.ParseInt( txtIntegral.Text.Trim(),0);
			OBJ.isCommend = chkIsCommend.Checked;
			// A blank IP field falls back to the IP of the current request.
			OBJ.LastIP = string.IsNullOrEmpty(txtLastIP.Text.Trim()) ? IP : txtLastIP.Text.Trim();
			OBJ.SubjectID = ComUtls.ParseInt( txtSubjectID.Text.Trim(),0);
			OBJ.UserID = ComUtls.ParseInt( txtUserID.Text.Trim(),0);
			OBJ.UserName = txtUserName.Text.Trim();
            OBJ.PointPosted = chkPointPosted.Checked;
            OBJ.FeedBack = txtFeedBack.Text.Trim();
            OBJ.Title = string.Empty;
		}


		/// <summary>
		/// Reads the object.
		/// </summary>
		protected virtual void ReadObject()
		{
			OBJ = DbSession.Default.Get<tbComment>(OID);

			if ( null == OBJ )
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
			}
		}
		/// <summary>
		/// Handles the Click event of the btnSubmit control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			ActionEditorButton_Click(sender, e, txtSubjectID.Text.Trim(), new DeliBindBatch(SaveObject));
		}

		/// <summary>
		/// Saves the object.
		/// </summary>
		protected virtual void SaveObject()
		{
			FillObject();


			int result = DbSession.Default.Save<tbComment>(OBJ);

			
			// The save result is reported before any points are awarded, so a failure in the award
			// does not change that result.
			SaveObjectNotify(result, txtSubjectID.Text.Trim());


           

            //评论审批通过时增加积分
            if ( OBJ.Enable && !OBJ.PointPosted && OBJ.UserName.Length > 0)
            {
                IXTEZO.BLL.Mem.AwardPostingProductCommentPoint(OBJ.UserName, OBJ.ID);
                // The award marks the comment's row as posted; the checkbox is ticked to match.
                chkPointPosted.Checked = true; 
            }	
		}

        /// <summary>
        /// Builds a link to the news item with the given ID, using its title and page URL. An empty
        /// or non-numeric ID, or an ID with no matching row, gives an empty string.
        /// </summary>
        protected static string GetModelTitleInfo(string ID)
        {
            if (string.IsNullOrEmpty(ID))
            {
                return "";
            }
            int id;
            if (!int.TryParse(ID.Trim(), out id))
            {
                return "";
            }
            const string REF = @"<a href=""{0}"" target='_blank' title=""{1}"">{1}</a>";
            HybridDictionary main = new HybridDictionary();
            main.Add("fields", "[ID],[TITLE],[PAGEURL]");
            main.Add("cache", false);
            // The ID has already been parsed as an int, so only a number is placed into the where
            // clause.
            main.Add("where", "[ID]=" + id);
            DataTable dt = ColumnType.News.GetDetailed(main);
            if (dt != null && dt.Rows.Count > 0)
            {
                return string.Format(REF, dt.Rows[0]["PageURL"], dt.Rows[0]["Title"]);
            }
            return "";
        }

        protected static string GetTitles(object input)
        {
            // Null or non-string input shows "暂无内容". Otherwise the text is cut to 10 characters
            // with "..." appended.
            return (input as string).GetNotNull("暂无内容").GetSubstring(10, "...");
        }

		#endregion




	}
}
