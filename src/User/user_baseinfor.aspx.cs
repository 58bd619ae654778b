/*
 * Lets a signed-in member view and edit their profile and scores how complete it is. On first load
 * the industry and position lists are bound, and SetupObject reads the member's record into the
 * form, decodes HTML-encoded fields and computes the fullness score. Postbacks skip that step so
 * posted values survive. On submit the form values and the uploaded or carried-over avatar path go
 * to the sync API and then to one database update. The record is then reloaded through
 * SetupObject, whose fresh fullness figures feed the profile-point award.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using BlueCrystal.Data;

using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.User
{
	public partial class User_BaseInfor : MembershipPage
	{
        /// <summary>
        /// This is the sum of every item weight in CalculateFullness: 4+6+4+6+4+4+8+8+6+4+4+4+2+4 =
        /// 68. A profile with all fourteen items filled therefore has a rate of 1.0.
        /// </summary>
        protected const int PROFILE_TOTAL_SCORE = 68;
        /// <summary>
        /// Score, count and rate start at zero on each page instance. Only CalculateFullness adds
        /// to them, and it runs at most once per request through SetupObject.
        /// </summary>
        protected int ProfileFullnessScore = 0;
        /// <summary>
        /// 资料完整的记录数
        /// </summary>
        protected int ProfileFullnessItemCount = 0;
        protected double ProfileFullnessRate = 0;
        /// <summary>
        /// Member record loaded by SetupObject. CalculateFullness reads its string fields through
        /// Length, so they must not be null.
        /// </summary>
        protected tbUser OBJ;

        #region 属性定义


        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(base.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(base.Context.ApplicationInstance)); }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Posts an "update" request with the edited fields to the user sync API. It returns "-1"
        /// when the API is disabled, "0" when the post reports an error and "1" otherwise. The
        /// syskey is the ShortMD5 of the username followed by the API key. Each node name is looked
        /// up through sPE_Items.GetKey before its text is set.
        /// </summary>
        protected string APIUpdateProfile(string username, string email, string realName, string province, string city, string birth, string tel, string addr, string qq, string msn, string sex)
        {
            IXTEZO.Web.API.SyncUser api = new IXTEZO.Web.API.SyncUser();
            if (!api.API_Enable)
            {
                return "-1";
            }
            api.prepareXML(true);
            string syskey = IXTEZO.Web.API.SyncUser.ShortMD5(username + api.API_Key);
            api.setNodeText(api.sPE_Items.GetKey(api.conAction).ToString(), "update");
            api.setNodeText(api.sPE_Items.GetKey(api.conUsername).ToString(), username);
            api.setNodeText(api.sPE_Items.GetKey(api.conEmail).ToString(), email);
            api.setNodeText(api.sPE_Items.GetKey(api.conTruename).ToString(), realName);
            api.setNodeText(api.sPE_Items.GetKey(api.conProvince).ToString(), province);
            api.setNodeText(api.sPE_Items.GetKey(api.conCity).ToString() , city);
            api.setNodeText(api.sPE_Items.GetKey(api.conBirthday).ToString() , birth);
            api.setNodeText(api.sPE_Items.GetKey(api.conTelephone).ToString(), tel);
            api.setNodeText(api.sPE_Items.GetKey(api.conAddress).ToString(), addr);
            api.setNodeText(api.sPE_Items.GetKey(api.conQQ).ToString(), qq);
            api.setNodeText(api.sPE_Items.GetKey(api.conMsn).ToString(), msn);
            api.setNodeText(api.sPE_Items.GetKey(api.conGender).ToString(), sex);
            api.setNodeText(api.sPE_Items.GetKey(api.conSyskey).ToString(), syskey);
            api.SendPost();
            if (api.FindError)
                return "0";
            return "1";
        }

        #endregion

        #region 事件响应
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }

            // The Update call matches NField and NValues by position, so both arrays must keep the
            // same order and length. A new column needs its value at the same index.
            NField = new BlueCrystal.Data.Field[] {
                    tbUser._.Address,
                    tbUser._.ChnName,
                    tbUser._.City,
                    tbUser._.CompName,
                    tbUser._.Fax,
                    tbUser._.IndustryID,
                    tbUser._.JobID,
                    tbUser._.MPhone,
                    tbUser._.Phone,
                    tbUser._.Province,
                    tbUser._.UserBirthday,
                    tbUser._.UserFace,
                    tbUser._.UserSex,
                    tbUser._.ZipCode,
                    tbUser._.Hobby,
                    tbUser._.EduID
                   };
            
			// The hidden field carries the path SetupObject put there, either the stored face or
			// the skin's placeholder image. Without an upload, that same path is saved again.
			System.Web.UI.WebControls.HiddenField OhdnAvatar = this.FindControl("hdnAvatar") as System.Web.UI.WebControls.HiddenField;
			string avatar = "";
			if (OhdnAvatar != null)
			{
				avatar = OhdnAvatar.Value.Trim();
			}

			System.Web.UI.WebControls.FileUpload OFile = this.FindControl("fuAvatar") as System.Web.UI.WebControls.FileUpload;
			if (OFile != null)
			{
				if (OFile.HasFile)
				{
					string sSavePath = IXTEZO.OConfig.Common.UploadedFolderAvatar;
					string sFileName = IXTEZO.OSession.Mem.Username;
					string sExtension = System.IO.Path.GetExtension(OFile.PostedFile.FileName);
					int maxLength = IXTEZO.OConfig.GlobalConfig.AvatarFileSize;
                    string formattings = IXTEZO.OConfig.GlobalConfig.AvatarFormattings;
					// ContentLength and the configured limit are both in bytes, and the message
					// uses integer division by 1024. For example, 307200 bytes against a limit of
					// 204800 reads as 300KB over 200KB.
					if (OFile.PostedFile.ContentLength > maxLength)
					{
						ShowMsgBox("头像图片文件大小最大允许 " + (maxLength / 1024) + "KB，您现在上传的文件大小是 " + (OFile.PostedFile.ContentLength / 1024) + "KB。");
						return;
					}
					if (!IXTEZO.Utls.IOUtls.CheckFileType(formattings, OFile.PostedFile.FileName))
					{
						ShowMsgBox(string.Format("您上传的图片类型不允许，请转换为本站允许的图片格式。\\n允许的文件格式有 {0}", formattings));
						return;
					}

					DateTime now = DateTime.Now;
					// The saved name is the current time stamp, a number from 0 to 99 and the
					// upload's own extension. The virtual path is stored as the avatar, while
					// SaveAs gets the mapped physical path.
					sFileName = now.ToString("yyyyMMddhhmmss") + new System.Random().Next(100) + sExtension;
					string sSavedFile = sSavePath + sFileName;
					OFile.SaveAs(Server.MapPath(sSavedFile));

					avatar = sSavedFile;
				}
			}

            // 2 means no choice and stays when the no-preference button is checked.
            // CalculateFullness counts only 1 or 0 as filled.
            int intSex = 2;
            if (rdoMale.Checked)
            {
                intSex = 1;
            }

            if (rdoFemale.Checked)
            {
                intSex = 0;
            }

            // Free-text and region values are HTML-encoded here and decoded again in SetupObject.
            // Mobile phone, zip code and hobby are stored and shown as typed.
            string strAddr = System.Web.HttpUtility.HtmlEncode(txtAddr.Text.Trim());
            string strChnName = System.Web.HttpUtility.HtmlEncode(txtRealName.Text.Trim());
            string strChildRegion = System.Web.HttpUtility.HtmlEncode(region1.ChildRegion);
            string strCompName = System.Web.HttpUtility.HtmlEncode(txtCompName.Text.Trim());
            // Phone and fax are stored as "a-b-c"; SetupObject splits them back only when there
            // are at least three parts. Empty boxes still store "--", which CalculateFullness
            // does not count as filled.
            string strFax = string.Format("{0}-{1}-{2}", txtFax1.Text.Trim(), txtFax2.Text.Trim(), txtFax3.Text.Trim());
            // -1 is the fallback handed to ParseInt for each list. CalculateFullness only scores
            // IDs above zero.
            int intIndustryID = ComUtls.ParseInt(this.ddlIndustries.SelectedValue, -1);
            int intJobID = ComUtls.ParseInt(this.ddlPositions.SelectedValue, -1);
            string strMPhone = txtMobilePhone.Text.Trim();
            string strPhone = string.Format("{0}-{1}-{2}", txtTel1.Text.Trim(), txtTel2.Text.Trim(), txtTel3.Text.Trim());
            string strParentRegion = System.Web.HttpUtility.HtmlEncode(region1.ParentRegion);
            string strBirth = System.Web.HttpUtility.HtmlEncode(txtBirth.Text.Trim());
            string strZipCode = txtZipCode.Text.Trim();
            string strHobby = txtHobby.Text.Trim();
            // Education is always written as -1, and CalculateFullness only scores EduID above
            // zero.
            int intEduID = -1;

            NValues = new object[] {	strAddr,
										strChnName,
										strChildRegion,
										strCompName,
										strFax,
										intIndustryID,
										intJobID,
										strMPhone,
										strPhone,
										strParentRegion,
										strBirth,
										avatar,
										intSex,
										strZipCode,
										strHobby,
                                        intEduID};
            // The sync API receives the same encoded values as the database, with QQ and MSN sent
            // empty. Its return value is not checked, so the database update runs whatever it
            // reports.
            APIUpdateProfile(IXTEZO.OSession.Mem.Username, IXTEZO.OSession.Mem.User.UserEmail, strChnName, strParentRegion, strChildRegion, strBirth, strPhone, strAddr, string.Empty, string.Empty, intSex.ToString());
            // Only the row whose ID matches the session member is updated. The affected-row count
            // picks the message below.
            int iResult = DbSession.Default.Update<tbUser>(NField, NValues, tbUser._.ID == IXTEZO.OSession.Mem.ID);

            string strMsg = "更新个人资料" + (iResult > 0 ? "成功。" : "失败，请稍候重试。");
            ShowMsgBox(strMsg, iResult > 0 ? IXTEZO.OEnum.Common.MessageType.OK : IXTEZO.OEnum.Common.MessageType.Faild);

            // Reloading refreshes the form from the stored record and computes the fullness
            // figures that the award call reads. It must therefore stay before that call.
            SetupObject();

            IXTEZO.BLL.Mem.AwardProfileFullnessPoint(this.UserEnt.UserName, ProfileFullnessRate, ProfileFullnessItemCount, ProfileFullnessScore);
        }


        /// <summary>
        /// Adds each filled item's weight to the score, increments the item count, then sets the
        /// rate to score over 68. For example, a name (4), a mobile (8) and a phone "010-1234-5678"
        /// (8) give score 20, count 3 and rate 20/68 ≈ 0.29. Because it only adds, calling it twice
        /// on one instance would double the figures.
        /// </summary>
        void CalculateFullness()
        {
            if (OBJ.ChnName.Length > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.UserSex == 1 || OBJ.UserSex == 0)
            {
                ProfileFullnessScore += 6;
                ProfileFullnessItemCount++;
            }

            if (OBJ.EduID > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.CompName.Length > 0)
            {
                ProfileFullnessScore += 6;
                ProfileFullnessItemCount++;
            }

            if (OBJ.IndustryID > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.JobID > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.MPhone.Length > 0)
            {
                ProfileFullnessScore += 8;
                ProfileFullnessItemCount++;
            }

            // Trimming dashes makes the "--" stored for empty boxes count as not filled, while any
            // box with text counts.
            if (OBJ.Phone.Trim('-').Length > 0)
            {
                ProfileFullnessScore += 8;
                ProfileFullnessItemCount++;
            }

            if (OBJ.Fax.Trim('-').Length > 0)
            {
                ProfileFullnessScore += 6;
                ProfileFullnessItemCount++;
            }

            // Province and city together make one item; a province alone scores nothing.
            if (OBJ.Province.Length > 0 && OBJ.City.Length > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.Address.Length > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.ZipCode.Length > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (OBJ.Hobby.Length > 0)
            {
                ProfileFullnessScore += 2;
                ProfileFullnessItemCount++;
            }

            if (OBJ.UserBirthday.Length > 0)
            {
                ProfileFullnessScore += 4;
                ProfileFullnessItemCount++;
            }

            if (ProfileFullnessScore == 0)
            {
                ProfileFullnessRate = 0d;
                return;
            }

            ProfileFullnessRate = (double)ProfileFullnessScore / (double)PROFILE_TOTAL_SCORE;
        }

        protected string Avatar = string.Empty;
		
		/// <summary>
		/// Loads the session member's record into OBJ, fills the form controls from it, then
		/// computes fullness and the last-award notice. A missing record logs the member out and
		/// shows an error page, returning before any control or score is touched.
		/// </summary>
		void SetupObject()
		{
			NWhere = tbUser._.ID == IXTEZO.OSession.Mem.ID;
			OBJ = DbSession.Default.Get<tbUser>(NWhere);
            if (OBJ == null)
            {
                IXTEZO.BLL.Mem.LogOut();
                ShowMsgPage("数据异常。", IXTEZO.OEnum.Common.MessageType.Faild);
                return;
            }
			txtAddr.Text = System.Web.HttpUtility.HtmlDecode(OBJ.Address);
			txtBirth.Text = System.Web.HttpUtility.HtmlDecode(OBJ.UserBirthday);
			txtCompName.Text = System.Web.HttpUtility.HtmlDecode(OBJ.CompName);
			txtHobby.Text = OBJ.Hobby;
			txtMobilePhone.Text = OBJ.MPhone;
			txtRealName.Text = System.Web.HttpUtility.HtmlDecode(OBJ.ChnName);
			txtZipCode.Text = OBJ.ZipCode;
			region1.ParentRegion = System.Web.HttpUtility.HtmlDecode(OBJ.Province);
			region1.ChildRegion = System.Web.HttpUtility.HtmlDecode(OBJ.City);

            // Selecting by value only finds an item after Page_Load has bound both lists.
            IXTEZO.ComUtls.SetSelectedItemByValue(this.ddlIndustries, OBJ.IndustryID);
            IXTEZO.ComUtls.SetSelectedItemByValue(this.ddlPositions, OBJ.JobID);
            
			if (OBJ.UserFace.Length > 0)
			{
                this.Avatar = OBJ.UserFace;
			}
			else
			{
                this.Avatar = SkinPath + "img/no_avatar.gif";
			}
			System.Web.UI.WebControls.HiddenField OAvatar = this.FindControl("hdnAvatar") as System.Web.UI.WebControls.HiddenField;
			if (OAvatar != null)
			{
				OAvatar.Value = this.Avatar;
			}

			if (OBJ.UserSex == 1)
			{
				rdoMale.Checked = true;
			}
			else if (OBJ.UserSex == 0)
			{
				rdoFemale.Checked = true;
			}
			else
			{
				rdoSexNon.Checked = true;
			}

			// A stored "010-1234-5678" splits into three parts for the three boxes, and "--" gives
			// three empty parts. With fewer than three parts the boxes are left as they are, and
			// parts beyond the third are dropped.
			string[] phone = OBJ.Phone.Split('-');
			if (phone.Length > 2)
			{
				txtTel1.Text = phone[0];
				txtTel2.Text = phone[1];
				txtTel3.Text = phone[2];
			}

			string[] fax = OBJ.Fax.Split('-');
			if (fax.Length > 2)
			{
				txtFax1.Text = fax[0];
				txtFax2.Text = fax[1];
				txtFax3.Text = fax[2];
			}

            this.CalculateFullness();
            this.InitAwardingTimeInfo();
		}

        /// <summary>
        /// 初始化完善资料最近获得积分的信息
        /// </summary>
        void InitAwardingTimeInfo()
        {
            // Looks up the member's profile-point log by username. When a record exists, the
            // notice div is made visible and its {$time$} placeholder is replaced with the log's
            // input time. Without a record the div keeps the visibility the markup gives it.
            WhereClip Where = tbUserProfilePointLog._.Username == this.UserEnt.UserName;
            tbUserProfilePointLog log = DbSession.Default.Get<tbUserProfilePointLog>(Where);
            if (log != null)
            {
                System.Web.UI.HtmlControls.HtmlGenericControl OdivAwardingTimeInfo = this.FindControl("divAwardingTimeInfo") as System.Web.UI.HtmlControls.HtmlGenericControl;
                if (OdivAwardingTimeInfo != null)
                {
                    OdivAwardingTimeInfo.Visible = true;
                    OdivAwardingTimeInfo.InnerHtml = OdivAwardingTimeInfo.InnerHtml.Replace("{$time$}", ComUtls.FormatDateTime(log.InputTime));
                }
            }
        }

        void BindPositions()
        {
            // Each cached row's Title is shown and its ID used as the value. SetupObject selects
            // by that value and the submit parses it.
            DT = OCache.PositionColumn;
            ComUtls.BindDataToDropDownList(ddlPositions, DT.DefaultView, "Title", "ID");
        }

        void BindIndustries()
        {
            DT = OCache.IndustryColumn;
            ComUtls.BindDataToDropDownList(ddlIndustries, DT.DefaultView, "Title", "ID");
        }
        void BindEdu()
        {
        }

        void BindPosition()
        {
            DT = OCache.PositionColumn;
            ComUtls.BindDataToDropDownList(ddlPositions, DT.DefaultView, "Title", "ID");
        }
		#endregion
		
		protected void Page_Load(object sender, EventArgs e)
		{
			this.uc_UserActions_1.CurrentPosition = "profile";
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("基本信息", string.Empty);

            this.Title = "基本信息 - 会员中心";
			// Postbacks return here so posted values and bound lists are not overwritten; the
			// submit handler reloads the record itself.
			if (IsPostBack)
				return;

			BindEdu();
			BindIndustries();
			BindPositions();
			txtBirth.Attributes.Add("readonly", "readonly");

            #region 平台经验
            // A positive configured point value shows the info row and the amount. Zero or less
            // leaves both as the markup has them.
            int intEnablePoint = IXTEZO.OConfig.GlobalConfig.PointUserProfile;
            if (intEnablePoint > 0)
            {
                System.Web.UI.Control trPointInfo = this.FindControl("trPointInfo");
                if (trPointInfo != null)
                    trPointInfo.Visible = true;

                System.Web.UI.HtmlControls.HtmlGenericControl OPoint = this.FindControl("spPoint") as System.Web.UI.HtmlControls.HtmlGenericControl;
                if (OPoint != null)
                    OPoint.InnerHtml = intEnablePoint.ToString();
            }
            #endregion

			SetupObject();
        }


        protected override int PermissionID
        {
            get
            {
                return -1;
            }
        }
    }
}
