/*
 * Shows a message log for one follower and sends a reply to them. The follower is picked by the
 * followid and token values, and FormUser looks up the sender string from that follower's oldest
 * tbWeiXinLog row. SaveObject checks the form, builds a tbWeiXinLog entity through FillObject, and
 * sends the text or news reply through NetHelper.SendMessage. It saves the entity only when the
 * send returns success. GetMsg turns a stored message type and body into display HTML, and
 * getUsername maps a user id to a baseID from enabled tbWeiXinUsers rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data;
using System.Text;
using System.Reflection;
namespace IXTEZO.Web.Manager
{
    public class WXMessage : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Its InnerHtml is the per-article template GetMsg uses when a news body holds several
        /// articles; {$PageUrl$}, {$Title$}, {$ShortDesc$}, {$Img$} and {$class$} are replaced by
        /// text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsTemp;
        /// <summary>
        /// Its InnerHtml is the template GetMsg uses when a news body holds exactly one article; no
        /// {$class$} substitution is made on it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl newTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl clickTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl viewTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl textTemp;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition	currentPosition;
        /// <summary>
        /// Selected value "1" means a text reply taken from txtContent; any other value means a
        /// news reply taken from XZ.Value.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlMode;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected IXTEZO.Web.UserControls.TemplateResource.XuanZe XZ;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;
		protected System.Web.UI.HtmlControls.HtmlForm	form2;

        /// <summary>
        /// Hides the base OBJ with the entity type this page sends and logs; FillObject builds it
        /// and SaveObject saves it.
        /// </summary>
        protected new Entities.tbWeiXinLog OBJ;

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
		/// All four permission id overrides on this page return the same fixed value.
		/// </summary>
		protected override string PermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		protected override string DelPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		protected override string UpdatePermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		protected override string InsertPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

        protected string ShowedFields = ComUtls.GetFields(new BlueCrystal.Data.Field[]{});

		protected override string ItemName
		{
			get
			{
				return "微信用户列表";
			}
		}

		protected override string TableName
		{
			get
			{
				return "tbWeiXinlog";
			}
		}


        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// On first load only, a new record (OID below 1) gets the current time as InputTime;
		/// BindBatch has an empty body in this class.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if ( !this.IsPostBack )
			{
                if ( this.OID<1 )
                {
                    this.InputTime = DateTime.Now;
                }
        
				this.BindBatch();
			}
		}

      

        /// <summary>
        /// Parsed from QS("followid") with 0 as the fallback passed to ComUtls.ParseInt; FormUser
        /// treats 0 as no follower.
        /// </summary>
        public int FollowID
        {
            get
            {
                return ComUtls.ParseInt(QS("followid"), 0);
            }
        }
        public int UID
        {
            get
            {
                return ComUtls.ParseInt(QS("token"), 0);
            }
        }
        /// <summary>
        /// Builds a filter only when FollowID is non-zero, adding the UID condition when UID is
        /// also non-zero, and returns FormUser from the oldest row by inputtime. It returns an
        /// empty string when FollowID is 0 or no row matches. Example: followid=12 with no token
        /// filters on UserName=12 alone. The database is queried on every read, so SaveObject runs
        /// this query twice.
        /// </summary>
        public string FormUser
        {
            get
            {
                string sql = "";
                if (FollowID != 0)
                {
                    sql += " UserName=" + FollowID;
                    if (UID != 0)
                    {
                        sql += " and UID=" + UID + "";
                    }
                }
                string rstr = "";
                if (!string.IsNullOrEmpty(sql))
                {
       
                     DataTable dsdata = DA.GetDataSetBySql("select * from tbWeiXinLog where  " + sql + " order by inputtime asc");
                    if (dsdata.Rows.Count > 0)
                    {
                        rstr = dsdata.Rows[0]["FormUser"].ToString();
                    }
                }
                return rstr;
            }
        }
		protected virtual void BindBatch()
		{
		}

		/// <summary>
		/// Starts from a new entity; only for an existing record that is not being copied are ID
		/// and Attach applied before the fields are assigned.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new Entities.tbWeiXinLog();
			if(	this.OID>0 && this.OAction!="copy" )
			{
				OBJ.ID = this.OID;
				OBJ.Attach();
			}
            OBJ.InputTime = InputTime;
            OBJ.MsgType = "";
            OBJ.Form = false;//是否用户发出
            OBJ.InputTime = InputTime;
            // Only "1" maps to "text"; SaveObject later parses this string into ResponseMsgType,
            // so both strings must match that enum's member names, ignoring case.
            OBJ.RMsgType = ddlMode.SelectedValue == "1" ? "text" : "news";
            OBJ.RMessage = ddlMode.SelectedValue == "1" ? txtContent.Text : XZ.Value;
            OBJ.FormUser = FormUser;
            OBJ.UID = UID;
            OBJ.UserName = FollowID;
		}

		protected virtual void ReadObject()
		{

		}
             
	

		private void BindNewsMenus()
		{
		
		}
        /// <summary>
        /// Passes SaveObject to ActionEditorButton_Click as a DeliBindBatch delegate, with an empty
        /// item name.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, "", new DeliBindBatch(SaveObject));


        }

		/// <summary>
		/// A blank reply for the chosen mode, whitespace-only included, is rejected with an alert
		/// before anything is built or sent.
		/// </summary>
		protected virtual void SaveObject()
		{
            if (this.ddlMode.SelectedValue == "1")
            {
                if (string.IsNullOrEmpty(this.txtContent.Text.Trim()))
                {
                    this.Alert("文本内容不可为空!");
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.XZ.Value.Trim()))
                {
                    this.Alert("图文内容不能为空!");
                    return;
                }
            }


            // FillObject must run before the send because the message type and body are read back
            // from OBJ.
            FillObject();
            // Enum.Parse with ignoreCase true converts "text" or "news" into ResponseMsgType and
            // throws if the string names no member.
            IXTEZO.WeiXin.JsonReturnCode resulttext =  IXTEZO.WeiXin.NetHelper.SendMessage(FormUser, (IXTEZO.WeiXin.ResponseMsgType)Enum.Parse(typeof(IXTEZO.WeiXin.ResponseMsgType), OBJ.RMsgType, true), OBJ.RMessage, UID);
			// Stays 0 when the send fails, so SaveObjectNotify below receives 0 on that path.
			int result = 0;
            if (resulttext.errcode == IXTEZO.WeiXin.ReturnCode.请求成功)
            {
                // The log row is written only after the send reports success; BindBatch and the
                // success alert follow.
                result = BlueCrystal.Data.DbSession.Default.Save<Entities.tbWeiXinLog>( OBJ );
                this.BindBatch();
                this.Alert("回复成功！");
            }
            else
            {
                // On failure the alert shows the returned error code followed by its message text.
                this.Alert(resulttext.errcode + resulttext.errmsg);
          }


			// Reached on both the success and the failure path, but not after an empty-content
			// return.
			this.SaveObjectNotify(result, "回复:微信关注者:" + this.FollowID ); 	
		}

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns the posted form value, or an empty string when the field is absent or empty.
        /// </summary>
        private string RF(string paraname)
        {

            string para = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                para = Request.Form[paraname].ToString();
            }
            return para;

        }
        /// <summary>
        /// Like the one-argument RF, but returns defaultstring when the field is absent or empty.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {

            string para = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                para = Request.Form[paraname].ToString();
            }
            else
            {
                para = defaultstring;
            }
            return para;

        }
        /// <summary>
        /// Only Item and AlternatingItem rows are handled, so header, footer and separator rows are
        /// skipped. The row's "div" control is shown only when the ID column is non-empty; a DBNull
        /// ID converts to an empty string and hides it.
        /// </summary>
        protected void rptData_ItemDataBound( object sender, RepeaterItemEventArgs e )
        {
            if ( e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem )
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string tiezi = drv["ID"].ToString();
                System.Web.UI.Control c = e.Item.FindControl( "div" );
                if ( string.IsNullOrEmpty( tiezi ) )
                {
                    c.Visible = false;
                }
                else
                {
                    c.Visible = true;
                }
       
            }
        }
        public string GetMsg(object Type, object Message)
        {
            string type = Type.ToString();
            string msg = Message.ToString();
            StringBuilder str = new StringBuilder();
            if (type.Equals("news"))
            {
                string[] arr = IXTEZO.Utls.StringUtls.Split(msg, "$$##$$");
                if (arr != null && arr.Length == 1)
                {

                    string[] article = IXTEZO.Utls.StringUtls.Split(arr[0], "$#$");
                    if (article != null && article.Length > 0 && article.Length > 3)
                    {
                        string temp = newTemp.InnerHtml;
                        str.Append(temp.Replace("{$PageUrl$}", article[3]).Replace("{$Title$}", article[0]).Replace("{$ShortDesc$}", article[1]).Replace("{$Img$}", article[2]));
                    }

                }
                else if (arr != null && arr.Length > 1)
                {
                    // The article at index 0 gets class "firstpic" and every later index gets
                    // "firstspic"; the test uses i, so an empty first piece still leaves the first
                    // rendered article with "firstspic".
                    string class2 = "firstpic";
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(arr[i]))
                        {
                            if (i != 0)
                            {
                                class2 = "firstspic";
                            }

                            string[] article = IXTEZO.Utls.StringUtls.Split(arr[i], "$#$");
                            if (article != null && article.Length > 0 && article.Length > 3)
                            {
                                string temp = newsTemp.InnerHtml;
                                str.Append(temp.Replace("{$PageUrl$}", article[3]).Replace("{$Title$}", article[0]).Replace("{$ShortDesc$}", article[1]).Replace("{$Img$}", article[2]).Replace("{$class$}", class2));
                            }
                        }
                    }
                }
            }
            else
            {
                str.Append(HttpUtility.HtmlEncode(msg));
            }
            return str.ToString();


        }
        /// <summary>
        /// Loads all enabled tbWeiXinUsers rows newest first and filters them in memory with
        /// DataTable.Select on id. It returns baseID of the first match. An empty input or no match
        /// returns the fixed label "公众帐号".
        /// </summary>
        protected string getUsername(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                DataRow[] dr = BlueCrystal.Data.DbSession.Default.FromSql("select * from tbWeiXinUsers where enable=1 order by inputtime desc").ToDataTable().Select("id=" + input);
                if (dr != null && dr.Length > 0)
                {
                    return dr[0]["baseID"].ToString();
                }
            }
            return "公众帐号";
        }
    

    }
}
