/*
 * Edits one download entry identified by OID, creating a new entry when OID is below 1 or copying
 * one when the action is "copy". The first request fills the ranking, the column dropdown and the
 * user-group checkboxes, then copies the stored record into the controls. The submit button hands
 * SaveObject to ActionEditorButton_Click; SaveObject builds a fresh tbDownload from the form,
 * saves it, reloads it and may write a static HTML page. The delete link removes the current row
 * outright. The OBJ and DT fields carry the current entity and the last bound table between these
 * steps.
 */
using System;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using NVEngine.Tools;
using System.Web.UI.HtmlControls;
using IXTEZO.Utls.UserControls;
using System.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.OConfig2;
using IXTEZO.Web.Tools;

namespace IXTEZO.Web.Manager
{
    public class downloads_edit :  IXTEZO.Web.UI.AdminPageSet
    {
        protected tbDownload OBJ;
        protected override string ItemName
        {
            get { return "下载中心"; }
        }
        protected override string TableName
        {
            get { return "tbDownload"; }
        }
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.TextBox txtFileName;
        protected System.Web.UI.WebControls.HiddenField hidFileName;
        protected System.Web.UI.WebControls.DropDownList ddlColumnsSource;
		protected System.Web.UI.WebControls.HiddenField hdPhoto;
		protected System.Web.UI.WebControls.HiddenField hdThumbnail;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.CheckBoxList cblAuthority;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;


		protected HtmlGenericControl btnDel;
		protected HtmlForm form2;
		#region Custom objects and methods

		protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // With no OID the page is for a new entry, so there is nothing to delete and the
                // time starts at now.
                if (this.OID < 1)
                {
                    this.btnDel.Visible = false;
                    this.InputTime = DateTime.Now;    //时间为当前时间
                }

                // Order matters: SetupObject sets the ranking and the dropdown's SelectedValue,
                // which need the items that FillRanking and BindColumns bind first.
                FillRanking();
                BindColumns();
                SetupObject();
            }
            // Runs on every request, postbacks included, after the first-load setup.
            InvokeMethod("Page_Load_After", sender, e);
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
                return;

            ReadObject();
      
            // A copy keeps the source's fields but takes the current time for InputTime and
            // ShowTime.
            if (this.OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }
            this.Enable = OBJ.Enable;       //启用
			this.Ranking = OBJ.OrderID;       //排序
			this.InputTime = OBJ.InputTime;    //时间
			this.txtTitle.Text = OBJ.Title;     //标题
            this.txtShortDesc.Text = OBJ.ShortDesc.ToString();   //摘要
			this.hdPhoto.Value = OBJ.DownloadURL;     //下载地址
            this.hdThumbnail.Value = OBJ.PhotoPath;    //缩略图
            this.ddlColumnsSource.SelectedValue = OBJ.ColumnID.ToString();
            // The Authority field is a comma list of user-group IDs, used to tick the matching
            // checkboxes.
            CheckBoxList.SetValues(this.cblAuthority, StringUtls.Split(OBJ.Authority, ","));    //权限
			SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// A new tbDownload is built from the form each time. Only a plain edit gets ID OID and
        /// Attach; new entries and copies stay unattached, and SaveObject then finds them by
        /// highest ID.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbDownload();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
			OBJ.OrderID = Ranking;       //排序
			OBJ.Enable = Enable;       //启用
			OBJ.InputTime = InputTime;    //时间

            // Columns the form doesn't edit get empty or zero starting values only for new entries
            // and copies; a plain edit does not assign them here.
            if (OID < 1 || OAction == "copy")
            {
                OBJ.TitleKeyword = string.Empty;
                OBJ.PageTitle = string.Empty;
                OBJ.MetaDescription = string.Empty;
                OBJ.MetaKeyword = string.Empty;
                OBJ.Tag = string.Empty;

                OBJ.KeywordContain = false;
                OBJ.KeywordMax = 1;
                OBJ.KeywordRepeat = 1;

                OBJ.PhotoName = string.Empty;
                OBJ.OtherPhotos = string.Empty;

                OBJ.Content = string.Empty;

                OBJ.URL = string.Empty;
                OBJ.Point = 0;
                OBJ.Price = 0;
                OBJ.UserPrice = 0;
                OBJ.AgencyPrice = 0;
                OBJ.OtherPrice = string.Empty;
                OBJ.OtherColumns = string.Empty;
                OBJ.Attribute = string.Empty;
                OBJ.BannerAlt = string.Empty;
                OBJ.BannerHeight = 0;
                OBJ.BannerPath = "";
                OBJ.BannerURL = "";
                OBJ.DeleteTime = System.DateTime.Now;
                OBJ.isDelete = false;
                OBJ.Hits = 0;
                OBJ.CmdNum = 0;
                OBJ.RankTimes = 0;
                OBJ.ShowTime = System.DateTime.Now;
                OBJ.Stars = 0;
                OBJ.isTop = false;
                OBJ.isCommend = false;
                OBJ.isBest = false;
                OBJ.isHot = false;
                OBJ.FirstPage = string.Empty;
                OBJ.CustomerFields = "";
                OBJ.Delay = 0;
                OBJ.VideoKey = string.Empty;
                OBJ.ReturnPoint = 0;
                OBJ.CustomFields01 = string.Empty;
                OBJ.CustomFields02 = string.Empty;
                OBJ.DetaiPageType = 0;
                OBJ.DetaiPageURL = string.Empty;


                OBJ.CustomerFields = string.Empty;//自定义字段

            }

            OBJ.Authority = CheckBoxList.GetSelectValue(cblAuthority); //  权限 
			OBJ.Title = txtTitle.Text.Trim();     //标题

            OBJ.DownloadURL = hdPhoto.Value;     //下载地址
            OBJ.PhotoPath = hdThumbnail.Value.Trim();    //缩略图
            // The summary is cut to its first 480 characters after trimming, so a 500-character
            // text keeps 480.
            OBJ.ShortDesc = txtShortDesc.Text.Trim().Length > 480 ? txtShortDesc.Text.Trim().Substring(0, 480) : txtShortDesc.Text.Trim();   //摘要
        // An unparsable selection falls back to column 1.
        OBJ.ColumnID = IXTEZO.ComUtls.ParseInt((object)ddlColumnsSource.SelectedValue, 1);
            // Discount is UserPrice over Price, so 80 and 100 give 0.8. For new entries and copies
            // Price was set to 0 above, so Discount is 0.
            if (OBJ.Price != 0)
            {
                OBJ.Discount = Convert.ToDouble(OBJ.UserPrice / OBJ.Price);
            }
            else
            {
                OBJ.Discount = 0;

            }



            GetOtherFieldValue(OBJ);

        }

		protected virtual void ReadObject()
        {
            // A missing record sends the user to the error page, with the ID in the message.
            OBJ = db.Get<tbDownload>(OID);
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
		protected virtual void BindColumns()
		{
			// DT is reused. First the download columns fill the dropdown, whose first item is
			// relabelled as the download root; then the user groups fill the checkbox list.
			DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.download.ToString());
            IXTEZO.ComUtls.BindDataToDropDownList(ddlColumnsSource, DT.DefaultView, "ReName", "ID");     //下拉列表绑定方案栏目
            ddlColumnsSource.Items[0].Text = "下载根目录";
            DT = IXTEZO.OCache.UserGroup;
			CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");    //绑定会员等级
			// The first user group is removed from the checkbox choices.
			cblAuthority.Items.RemoveAt(0);
		}
		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
			this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), new DeliBindBatch(this.SaveObject));
		}

        protected virtual void SaveObject()
        {
            FillObject();

            // result is passed to SaveObjectNotify at the end, after any reload and page
            // generation.
            int result = db.Save<tbDownload>(OBJ);

            // A plain edit reloads row OID. Otherwise the saved row is taken to be the one with
            // the highest ID, and both OBJ and the static page refer to it.
            if (OID > 0 && OAction != "copy")
            {
                ReadObject();
                // Static HTML is written only when the CreateDownload setting is exactly "true",
                // using the file name typed in txtFileName.
                if (AppWebConfigSet.GetAppWebConfig("CreateDownload").Equals("true"))
                {
                    CreateHTML.CreateDownloadHtml(OID, txtFileName.Text);
                }

            }
            else
            {
                int maxId = (int)db.Max<tbDownload>(tbDownload._.ID, new WhereClip("1=1"));
                OBJ = db.Get<tbDownload>(maxId);
                if (AppWebConfigSet.GetAppWebConfig("CreateDownload").Equals("true"))
                {
                    CreateHTML.CreateDownloadHtml(maxId, txtFileName.Text);
                }
            }

            SaveObjectNotify(result, txtTitle.Text.Trim());
        }	
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
		{
			//彻底删除
			DataTable dt = db.From<tbDownload>().Select(tbDownload._.ID, tbDownload._.PhotoPath, tbDownload._.FirstPage).Where(tbDownload._.ID == OID).ToDataTable();
			if (dt.Rows.Count > 0)
			{
				// Deletes the one row matching OID. The alert and the listView() call are written
				// whether or not a row was found.
				db.Delete<tbDownload>(tbDownload._.ID == Convert.ToInt32(dt.Rows[0]["id"].ToString()));
			}
			Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
		}


		#endregion
	}
}
