/*
 * Edits a tbUser member record. First load binds the ranking, industry and group lists, then
 * SetupObject copies the stored user into the form and keeps the original user name, email,
 * question, answer and avatar in hidden fields. On submit, FillObject rebuilds the entity. A
 * changed user name or email is checked for duplicates, a blank password, question or answer keeps
 * its stored value, and new ones are stored as MD5 hashes. btnSubmit_Click also mirrors each
 * change through SyncUser: a delete before the base action, or a profile update after a save or
 * return action.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.SessionState;
namespace IXTEZO.Web.Manager
{
	public class users_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition	currentPosition;
		protected System.Web.UI.WebControls.TextBox txtUsername;
        protected System.Web.UI.WebControls.HiddenField hdnUsername;
        protected System.Web.UI.WebControls.TextBox txtUserEmail;
        protected System.Web.UI.WebControls.HiddenField hdnEmail;
        protected System.Web.UI.WebControls.TextBox txtUserPassword;
        protected System.Web.UI.WebControls.HiddenField hdnPassword;
		protected System.Web.UI.WebControls.DropDownList ddlGroups;
		protected System.Web.UI.WebControls.TextBox txtChnName;
		protected System.Web.UI.WebControls.CheckBox chkActive;
		protected System.Web.UI.WebControls.TextBox txtActiveDate;
        protected System.Web.UI.WebControls.HiddenField hdnSecQus;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlSecQus;
        protected System.Web.UI.WebControls.TextBox txtSecQus;
        protected System.Web.UI.WebControls.TextBox txtCUsername;
        protected System.Web.UI.WebControls.HiddenField hdnAsr;
        protected System.Web.UI.WebControls.TextBox txtSecAsr;
        protected System.Web.UI.WebControls.DropDownList ddlSex;
        protected System.Web.UI.WebControls.TextBox txtBirth;
        protected System.Web.UI.WebControls.TextBox txtUserWealth;
        protected System.Web.UI.WebControls.TextBox txtCompName;
        protected System.Web.UI.WebControls.DropDownList ddlIndustries;
        protected System.Web.UI.WebControls.DropDownList ddlPositions;
        protected System.Web.UI.WebControls.DropDownList ddlEdu;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtFax;
        protected System.Web.UI.WebControls.TextBox txtHobby;
        protected System.Web.UI.WebControls.TextBox txtMPhone;
        protected System.Web.UI.WebControls.TextBox txtZipCode;
        protected Oran.WebControl.ChinaRegion regionAddr;
        protected System.Web.UI.WebControls.TextBox txtAddr;
        protected System.Web.UI.WebControls.HiddenField imgAvatar;
		protected System.Web.UI.WebControls.TextBox txtUserLogins;
		protected System.Web.UI.WebControls.TextBox txtLastLogin;
		protected System.Web.UI.WebControls.TextBox txtLastIP;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected System.Web.UI.HtmlControls.HtmlForm	form2;

        protected new Entities.tbUser OBJ;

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
		/// Each permission id is looked up through InItPermissionIDS under the users.aspx key, with
		/// a different setting name per action.
		/// </summary>
		protected override string PermissionId
		{
			get
			{
				return this.InItPermissionIDS("users.aspx", "permission");
			}
		}

		protected override string DelPermissionId
		{
			get
			{
				return this.InItPermissionIDS("users.aspx", "delpermission");
			}
		}

		protected override string UpdatePermissionId
		{
			get
			{
				return this.InItPermissionIDS("users.aspx", "updatepermission");
			}
		}

		protected override string InsertPermissionId
		{
			get
			{
				return this.InItPermissionIDS("users.aspx", "insertpermission");
			}
		}

		protected override string ItemName
		{
			get
			{
				return "会员";
			}
		}

		protected override string TableName
		{
			get
			{
				return "tbUser";
			}
		}


		/// <summary>
		/// The lists are bound before SetupObject, so its selected values have items to match.
		/// BindPositions and BindEdu have empty bodies, so ddlPositions and ddlEdu keep the items
		/// they already have. InvokeMethod with "Page_Load_After" runs on every request, postbacks
		/// included.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if ( !this.IsPostBack )
			{
				if ( this.OID<1 )
				{
					this.btnDel.Visible = false;
					this.InputTime = DateTime.Now;
				}
                this.FillRanking();
                this.BindEdu();
                this.BindIndustries();
                this.BindPositions();
                this.BindGroup();
				this.SetupObject();
			}
			base.InvokeMethod("Page_Load_After", new object[]{ sender, e });
		}

		protected virtual void SetupObject()
		{
			if ( this.OID<1 )
			{
				return ;
			}
			
			this.ReadObject();
			
			this.Enable		= OBJ.Enable;
			this.InputTime	= OBJ.InputTime;

			this.txtAddr.Text		= OBJ.Address;
            this.txtBirth.Text      = OBJ.UserBirthday;
			this.txtChnName.Text	= OBJ.ChnName;
			this.txtCompName.Text	= OBJ.CompName;
			this.txtCUsername.Text	= OBJ.CUserName;
            this.txtFax.Text        = OBJ.Fax;
			this.txtHobby.Text		= OBJ.Hobby;
			this.txtLastIP.Text		= OBJ.LastIP;
			// Shown as yyyy-MM-dd HH:mm, so seconds are dropped; FillObject parses this text back
			// into LastLogin on save.
			this.txtLastLogin.Text	= OBJ.LastLogin.ToString("yyyy-MM-dd HH:mm");
			this.txtMPhone.Text		= OBJ.MPhone;
			this.txtPhone.Text		= OBJ.Phone;
			this.txtUserEmail.Text	= OBJ.UserEmail;
			this.txtUserLogins.Text	= OBJ.UserLogins.ToString();
			this.txtUsername.Text	= OBJ.UserName;
            this.txtUserWealth.Text = OBJ.UserWealth.ToString();
			this.txtZipCode.Text	= OBJ.ZipCode;

			// ddlPositions is not set from the record; FillObject always stores JobID as -1.
			ComUtls.SetSelectedItemByValue( this.ddlEdu,	OBJ.EduID);
			ComUtls.SetSelectedItemByValue( this.ddlGroups, OBJ.UserGroupID);
            ComUtls.SetSelectedItemByValue( this.ddlIndustries, OBJ.IndustryID);
            ComUtls.SetSelectedItemByValue( this.ddlSex,    OBJ.UserSex );
			this.chkActive.Checked	= OBJ.Active;
			this.txtActiveDate.Text	= ComUtls.FormatDateTime(OBJ.ActiveDate);

			this.regionAddr.ParentRegion = OBJ.Province;
			this.regionAddr.ChildRegion  = OBJ.City;

            // These hidden values let FillObject write back the stored question, answer and avatar
            // when the visible inputs are left blank. New question and answer inputs are stored as
            // MD5 hashes.
            this.hdnAsr.Value = OBJ.Answer;
            this.hdnSecQus.Value = OBJ.Question;
            this.imgAvatar.Value = OBJ.UserFace;
            // hdnUsername and hdnEmail hold the values as loaded; FillObject compares the inputs
            // against them to decide whether the duplicate checks run.
            this.hdnUsername.Value = OBJ.UserName;
            this.hdnEmail.Value = OBJ.UserEmail;
            // Set empty here, so the stored password hash is not put into the page; for an
            // existing record FillObject reloads the hash from the database instead.
            this.hdnPassword.Value = string.Empty;

            base.SetOtherFieldValue( OBJ);
		}

        /// <summary>
        /// An existing record that is not being copied is attached by ID; a "copy" action builds a
        /// new entity and also forces both uniqueness checks below.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new Entities.tbUser();
            if ( OID>0 && OAction!="copy" )
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;

            string username = this.txtUsername.Text.Trim();
            string pwd = this.txtUserPassword.Text.Trim();
            string secQus = this.txtSecQus.Text.Trim();
            string secAns = this.txtSecAsr.Text.Trim();
            string uemail = this.txtUserEmail.Text.Trim();
            // The duplicate check runs only when copying or when the trimmed input differs from
            // hdnUsername. The comparison is case sensitive, so changing "amy" to "Amy" triggers
            // Exists. An unchanged name is taken from the hidden field.
            if ( OAction=="copy" || !username.Equals( this.hdnUsername.Value.Trim()) )
            {
                this.NWhere = Entities.tbUser._.UserName == username;
                if ( BlueCrystal.Data.DbSession.Default.Exists<Entities.tbUser>( this.NWhere) )
                {
                    this.RedirectErrorPage("用户名 " + username + " 已存在。");
                    return ;
                }
                OBJ.UserName = username;
            }
            else
            {
                OBJ.UserName = this.hdnUsername.Value.Trim();
            }

            // The same rule as for the user name: the email is checked only when copying or when
            // it differs from hdnEmail, and otherwise the original is reused.
            if ( OAction=="copy" || !uemail.Equals( this.hdnEmail.Value.Trim()) )
            {
                this.NWhere = Entities.tbUser._.UserEmail == uemail;
                if ( BlueCrystal.Data.DbSession.Default.Exists<Entities.tbUser>( this.NWhere) )
                {
                    this.RedirectErrorPage("电子邮箱地址 " + uemail + " 已存在。");
                    return ;
                }
                OBJ.UserEmail = uemail;
            }
            else
            {
                OBJ.UserEmail = this.hdnEmail.Value.Trim();
            }

            // A non-blank question is hashed with MD5. A blank one keeps the hidden value, which
            // already holds the stored form, so an unchanged value is not hashed again.
            if ( secQus.Length>0 )
            {
                OBJ.Question = Utls.StringUtls.MD5( secQus);
            }
            else
            {
                OBJ.Question = this.hdnSecQus.Value;
            }

            if ( secAns.Length>0 )
            {
                OBJ.Answer = Utls.StringUtls.MD5( secAns );
            }
            else
            {
                OBJ.Answer = this.hdnAsr.Value;
            }

            // A new password is hashed. For an existing record, a blank input reloads the stored
            // hash by OID and falls back to an empty string if the record is gone. For a new
            // record, the hidden field's value is used.
            if ( pwd.Length>0 )
            {
                OBJ.UserPassword = Utls.StringUtls.MD5( pwd);
            }
            else if ( OID>0 )
            {
                Entities.tbUser stored = BlueCrystal.Data.DbSession.Default.Get<Entities.tbUser>(OID);
                OBJ.UserPassword = stored!=null ? stored.UserPassword : string.Empty;
            }
            else
            {
                OBJ.UserPassword = this.hdnPassword.Value.Trim();
            }

            OBJ.Active	= this.chkActive.Checked;
            OBJ.ActiveDate = ComUtls.ParseDateTime( this.txtActiveDate.Text.Trim());
            OBJ.Address = this.txtAddr.Text.Trim();
            OBJ.ChnName = this.txtChnName.Text.Trim();
            OBJ.CompName = this.txtCompName.Text.Trim();
            OBJ.CUserName = this.txtCUsername.Text.Trim();
            // ParseInt fallbacks are -1 for drop-down ids that are unselected or not numeric, and
            // 0 for the login and wealth counters.
            OBJ.EduID = ComUtls.ParseInt( this.ddlEdu.SelectedValue, -1);
            OBJ.Fax = this.txtFax.Text.Trim();
            OBJ.Hobby = this.txtHobby.Text.Trim();
            OBJ.IndustryID = ComUtls.ParseInt( this.ddlIndustries.SelectedValue, -1 );
            OBJ.JobID = -1;
            OBJ.LastIP = this.txtLastIP.Text.Trim();
            OBJ.LastLogin = ComUtls.ParseDateTime( this.txtLastLogin.Text.Trim());
            OBJ.MPhone = this.txtMPhone.Text.Trim();
            OBJ.Phone = this.txtPhone.Text.Trim();
            OBJ.Province = this.regionAddr.ParentRegion;
            OBJ.City = this.regionAddr.ChildRegion;
            OBJ.UserBirthday = this.txtBirth.Text.Trim();
            OBJ.UserEP = 0;
            OBJ.UserFace = this.imgAvatar.Value;
            OBJ.UserGroupID = ComUtls.ParseInt( this.ddlGroups.SelectedValue, -1);
            OBJ.UserLogins = ComUtls.ParseInt( this.txtUserLogins.Text.Trim(), 0);
            OBJ.UserSex = ComUtls.ParseInt( this.ddlSex.SelectedValue, -1);
            OBJ.UserWealth = ComUtls.ParseInt( this.txtUserWealth.Text.Trim(), 0);
            OBJ.ZipCode = this.txtZipCode.Text.Trim();

            // These fields have no input on this page and are set to empty, zero or false on every
            // save; IMQQ and IMMsn are therefore always empty when btnSubmit_Click sends them to
            // SyncUser.
            OBJ.UserPower = 0;
            OBJ.UserMsg = string.Empty;
            OBJ.UserGroup = string.Empty;
            OBJ.UserCP = 0;
            OBJ.shortDesc = string.Empty;
            OBJ.Lock = false;
            OBJ.IMQQ = string.Empty;
            OBJ.IMMsn = string.Empty;
            OBJ.HomeName = string.Empty;
            OBJ.EUN = string.Empty;
            OBJ.ESN = string.Empty;
            OBJ.EKN = string.Empty;
            OBJ.DomainName = string.Empty;
            OBJ.CustomeFields = string.Empty;

            base.GetOtherFieldValue( OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = BlueCrystal.Data.DbSession.Default.Get<Entities.tbUser>(OID);
            if ( OBJ==null )
            {
                this.RedirectErrorPage( string.Format("对象({0})不存在。", OID));
            }
        }

        private void BindPositions()
        {
        }
        private void BindIndustries()
        {
            DT = OCache.IndustryColumn;
            ComUtls.BindDataToDropDownList(this.ddlIndustries, DT.DefaultView, "Title", "ID");
        }
        private void BindEdu()
        {
        }
        private void BindGroup()
        {
            DT = OCache.UserGroup;
            ComUtls.BindDataToDropDownList(this.ddlGroups, DT.DefaultView, "Title", "ID");
        }

        /// <summary>
        /// Returns "-1" when API_Enable is false, "0" when FindError is set after SendPost, and "1"
        /// otherwise. Each value is written under the node key that sPE_Items gives for the
        /// matching con member. The syskey node holds ShortMD5 of the user name followed by
        /// API_Key.
        /// </summary>
        protected string APIUpdateProfile(string username, string email, string realName, string province, string city, string birth, string tel, string addr, string qq, string msn, string sex, string srcPassword, string srcSecQus, string srcSecAsr)
        {
            Web.API.SyncUser ws = new Web.API.SyncUser();
            if ( !ws.API_Enable )
            {
                return "-1";
            }
            ws.prepareXML( true );
            
            string sysKey = Web.API.SyncUser.ShortMD5( username + ws.API_Key );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conAction).ToString(), "update");
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conUsername).ToString(), username);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conEmail).ToString(), email);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conTruename).ToString(), realName );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conProvince).ToString(), province );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conCity).ToString(), city );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conBirthday).ToString(), birth );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conTelephone).ToString(), tel);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conAddress).ToString(), addr);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conQQ).ToString(), qq);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conMsn).ToString(), msn );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conGender).ToString(), sex );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conPassword).ToString(), srcPassword );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conAnswer).ToString(), srcSecAsr );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conQuestion).ToString(), srcSecQus );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conSyskey).ToString(), sysKey );
            ws.SendPost();
            if ( ws.FindError )
            {
                return "0";
            }
            return "1";
        }

        /// <summary>
        /// Uses the same return codes as APIUpdateProfile, but sends only the delete action, the
        /// user name and the syskey.
        /// </summary>
        protected string APIDeleteUser(string username)
        {
            Web.API.SyncUser ws = new Web.API.SyncUser();
            if ( !ws.API_Enable )
            {
                return "-1";
            }
            ws.prepareXML( true );
            
            string sysKey = Web.API.SyncUser.ShortMD5( username + ws.API_Key );
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conAction).ToString(), "delete");
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conUsername).ToString(), username);
            ws.setNodeText( ws.sPE_Items.GetKey(ws.conSyskey).ToString(), sysKey );
            ws.SendPost();
            if ( ws.FindError )
            {
                return "0";
            }
            return "1";
        }

		/// <summary>
		/// The trimmed inputs are sent to APIUpdateProfile in plain text, unlike the MD5 values
		/// FillObject stores, and blank inputs go out as empty strings.
		/// </summary>
		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
            string pwd = this.txtUserPassword.Text.Trim();
            string secQus = this.txtSecQus.Text.Trim();
            string secAns = this.txtSecAsr.Text.Trim();
            string command = ((System.Web.UI.WebControls.Button)sender).CommandName;
            // For "del" the remote delete is sent before the base action runs, using the original
            // name from hdnUsername; its return code is ignored.
            if ( command == "del" )
            {
                this.APIDeleteUser( this.hdnUsername.Value );
            }
            this.ActionEditorButton_Click( sender, e, this.hdnUsername.Value, new DeliBindBatch(SaveObject));
            // For "return" and "save" the profile sync runs after the base action and reads OBJ as
            // FillObject left it. Both cases send the same data, and the return code is ignored,
            // so a failed or disabled sync does not change what the page reports.
            switch (command)
            {
                case "return":
                    this.APIUpdateProfile(OBJ.UserName, OBJ.UserEmail, OBJ.ChnName, OBJ.Province, OBJ.City, OBJ.UserBirthday, OBJ.Phone, OBJ.Address, OBJ.IMQQ, OBJ.IMMsn, OBJ.UserSex.ToString(), pwd, secQus, secAns);
                    break;
                case "save":
                    this.APIUpdateProfile(OBJ.UserName, OBJ.UserEmail, OBJ.ChnName, OBJ.Province, OBJ.City, OBJ.UserBirthday, OBJ.Phone, OBJ.Address, OBJ.IMQQ, OBJ.IMMsn, OBJ.UserSex.ToString(), pwd, secQus, secAns);
                    break;
                default:
                    break;
            }
		}

		/// <summary>
		/// The notification label is hdnUsername, the name as loaded, even when this save changes
		/// the user name.
		/// </summary>
		protected virtual void SaveObject()
		{
            FillObject();
            int result = BlueCrystal.Data.DbSession.Default.Save<Entities.tbUser>( OBJ );
			this.SaveObjectNotify(result, this.hdnUsername.Value ); 			
		}
	}
}
