/*
 * Drives the admin edit form for one download column (category). On the first GET, Page_Load fills
 * defaults, binds the parent-menu dropdown and the user-group checkboxes, and then copies a stored
 * tbDownloadColumn into the controls through SetupObject. On submit, btnSubmit_Click hands
 * SaveObject to the shared editor handler. SaveObject rebuilds the entity from the controls in
 * FillObject, saves it, and saves the matching tbExpandURL row when the column has a file name.
 * OBJ and URLOBJ are shared between those steps. The OID and OAction values ("copy" duplicates an
 * existing record) decide between editing, copying and creating.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public partial class download_column_edit : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        #region "系统代码专用区"
        #region "属性"

        /// <summary>
        /// Entity being shown or saved; set by ReadObject when displaying and rebuilt by FillObject
        /// when saving.
        /// </summary>
        protected tbDownloadColumn OBJ;
        /// <summary>
        /// Existing expand-URL row for this column, found in FillObject when editing and passed to
        /// FillExpandURL in SaveObject; it stays null for new or copied columns.
        /// </summary>
        protected tbExpandURL URLOBJ;

        protected override string PermissionId
        { get { return InItPermissionIDS("downloads.aspx", "permission"); } }

        protected override string DelPermissionId
        { get { return InItPermissionIDS("downloads.aspx", "delpermission"); } }

        protected override string UpdatePermissionId
        { get { return InItPermissionIDS("downloads.aspx", "updatepermission"); } }

        protected override string InsertPermissionId
        { get { return InItPermissionIDS("downloads.aspx", "insertpermission"); } }
        protected override string ItemName
        { get { return "下载分类"; } }

        protected override string TableName
        { get { return "tbDownloadColumn"; } }

        #endregion
        #endregion

        #region "事件"

        /// <summary>
        /// BindSystemMenus runs before SetupObject because SetupObject selects the parent in
        /// ddlMenus, which needs its items bound first.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A new column gets no delete button, the configured default HTML directory, and
                // the current time as its input time.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    txtDirectory.Text = IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("DownloadHtmlTargetPath");
                    txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                txtInputTime.Attributes.Add("readonly", "readonly");
                this.FillRanking();
                BindSystemMenus();
                SetupObject();
            }
            // This runs on every request, postbacks included, unlike the set-up block above.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        #endregion
        #region "方法"

        /// <summary>
        /// Loads the record for OID and pushes each field into its control; FillObject reads the
        /// same controls back, so a field added here usually needs a matching line there.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) { return; }
            ReadObject();
            // A column whose ParentID is 0 is refused and sends the user to the error page.
            if (OBJ.ParentID == 0) { RedirectErrorPage("禁止对菜单限操作！"); return; }
            // A copy gets a fresh input time; its file-name fields are cleared further down so it
            // does not reuse the source's expand URL.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;

            rurlYes.Checked = !string.IsNullOrEmpty(OBJ.URL);
            rurlNo.Checked = !rurlYes.Checked;

            txtDefaultTag.Text = OBJ.DefaultTag;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;

            txtPageTitle.Text = OBJ.PageTitle;
            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;
            txtTitle.Text = OBJ.Title;
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            txtURL.Text = OBJ.URL;
            txtFileName.Text = OBJ.ExpandURL;
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, IXTEZO.Utls.StringUtls.Split(OBJ.Authority, ","));
            hdIco.Value = OBJ.Icon;
            hdPhotopath.Value = OBJ.PhotoPath;
            txtDefaultTag.Text = OBJ.DefaultTag;
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            ComUtls.SetSelectedItemByValue(ddlMenus, OBJ.ParentID.ToString());

            // An empty stored directory falls back to the configured default path.
            if ((OBJ.Directory==string.Empty)|| (OBJ.Directory==""))
            {
                txtDirectory.Text = IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("DownloadHtmlTargetPath");
            }
            else
            {
                txtDirectory.Text = OBJ.Directory;
            }

            // Leading and trailing slashes are removed for display, so "/down/" shows as "down";
            // FillObject adds them back.
            txtDirectory.Text = txtDirectory.Text.Trim(new[] { '/' });
            rIsShowDescYes.Checked = OBJ.isShowDesc;
            rIsShowDescNo.Checked = !rIsShowDescYes.Checked;
            // Lists the enabled, undeleted downloads of this column, ordered by OrderID ascending
            // and then newest first, as the choices for the single detail item.
            DataTable DTwmv = DbSession.Default.From<tbDownload>().Select(tbDownload._.Title, tbDownload._.ID).Where(tbDownload._.ColumnID == OBJ.ID && tbDownload._.Enable == true && tbDownload._.isDelete == false).OrderBy(tbDownload._.OrderID.Asc && tbDownload._.InputTime.Desc).ToDataTable(15);
            if (DTwmv.Rows.Count > 0)
            {
                ddlList.Items.Clear();
                ComUtls.BindDataToDropDownList(ddlList, DTwmv.DefaultView, "Title", "ID");
                ddlList.SelectedValue = OBJ.ShowDetail.ToString();
            }
            txtPageSize.Text = OBJ.PageSize.ToString();
            IsShowIntroduction.Checked = OBJ.isShowIntroduction;
            // The detail checkbox is ticked only when a positive ShowDetail is stored and the
            // introduction flag is off, which matches how FillObject writes ShowDetail.
            if (OBJ.ShowDetail > 0 && OBJ.isShowIntroduction == false)
            {
                IsShowDetail.Checked = true;
            }
            ShowTypes.SelectedValue = OBJ.ShowType.ToString();
            hidFileName.Value = OBJ.ExpandURL;
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }

            hdhelpdiretorie.Value = OBJ.TempPath;
            // TempPath holds the desktop help directory and then the mobile one, joined by
            // AdminTools.Separate; a value with no separator fills only the first hidden field.
            string[] htdirectories = IXTEZO.Utls.StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (htdirectories != null && htdirectories.Length > 0)
            {
                hdhelpdiretorie.Value = htdirectories[0];
                if (htdirectories.Length>1)
                {
                    hdmobilehelpdiretorie.Value = htdirectories[1];
                }
            }

            txtShortDesc.Value = OBJ.ShortDesc;
            SetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// Builds OBJ from the form. When editing, it attaches the entity to row OID so the save
        /// updates it; otherwise it starts a new entity with default values.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbDownloadColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
                // Looks up the column's expand-URL row of type "DownLoad" and attaches it only
                // when it has a non-empty ExpandURL.
                URLOBJ = DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == OID && tbExpandURL._.UrlType == "DownLoad");
                if (URLOBJ != null && URLOBJ.ID > 0)
                {
                    if (URLOBJ.ExpandURL.Length > 0)
                    {
                        URLOBJ.Attach();
                    }
                }
            }
            else
            {
                // New and copied columns take their mobile list size from the mobile globals,
                // falling back to 130 when a value does not parse, and start with empty text in
                // the tag and keyword fields.
                OBJ.MShowDetail = 5;
                OBJ.Width = ComUtls.ParseInt(NVEngine.Tools.NewTools.GetMobileGlobal("MDownloadListW"), 130);
                OBJ.Height = ComUtls.ParseInt(NVEngine.Tools.NewTools.GetMobileGlobal("MDownloadListH"), 130);
                OBJ.PhotoName = string.Empty;
                OBJ.Attribute = OBJ.ExtendTag = OBJ.MsgTags = OBJ.MsgNewsIDs = OBJ.ADKeyword = string.Empty;
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width commas are turned into ASCII commas so these lists split on ",".
            OBJ.DefaultTag = txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            // If the dropdown value does not parse, the parent falls back to 1.
            OBJ.ParentID = ComUtls.ParseInt(ddlMenus.SelectedValue, 1);
            OBJ.PhotoPath = hdPhotopath.Value.Trim();
            OBJ.ShortDesc = txtShortDesc.Value;
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.URL = txtURL.Text.Trim();
            OBJ.ExpandURL = txtFileName.Text.Trim();
            OBJ.Icon = hdIco.Value.Trim();
            OBJ.PhotoPath = hdPhotopath.Value.Trim();

            OBJ.Directory = txtDirectory.Text.Trim();
            if (string.IsNullOrEmpty(OBJ.Directory))
            {
                OBJ.Directory = IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("DownloadHtmlTargetPath");
            }
            else
            {
                // Strips the outer slashes and removes every character other than ASCII letters,
                // digits, '/', '_', '-' and CJK ideographs, then wraps the result in slashes. For
                // example, "my dir!" becomes "/mydir/".
                OBJ.Directory = "/" + System.Text.RegularExpressions.Regex.Replace(OBJ.Directory.Trim(new[] { '/' }), "[^a-zA-Z0-9/_\\-\\u4e00-\\u9fa5]", "").Trim() + "/";
            }
            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.isShowDesc = rdoEnableYes.Checked;
            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cblAuthority);
            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            OBJ.isShowIntroduction = IsShowIntroduction.Checked;
            // ShowDetail keeps the chosen download ID only when the detail box is ticked and the
            // introduction is off; in every other case, or when the value does not parse, it is
            // -1.
            OBJ.ShowDetail = IsShowDetail.Checked && OBJ.isShowIntroduction == false ? ComUtls.ParseInt(ddlList.SelectedValue, -1) : -1;
            // An unparseable page size becomes 2, and an unparseable show type becomes 1.
            OBJ.PageSize = ComUtls.ParseInt(txtPageSize.Text.Trim(), 2);
            OBJ.ShowType = ComUtls.ParseInt(ShowTypes.SelectedValue, 1);
            // Joins the two help directories in the order that SetupObject splits them.
            OBJ.TempPath = hdhelpdiretorie.Value.Trim() + AdminTools.Separate + hdmobilehelpdiretorie.Value.Trim();
            // This overrides the earlier isShowDesc value taken from rdoEnableYes, so the stored
            // flag follows the show-description radio.
            OBJ.isShowDesc = rIsShowDescYes.Checked;
            GetOtherFieldValue(OBJ);
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbDownloadColumn>(OID);
            // A missing record sends the user to the error page with the ID in the message.
            if (OBJ == null) { RedirectErrorPage(string.Format("对象({0})不存在。", OID)); }
        }
        /// <summary>
        /// Binds the parent choices from the cached download columns and binds the user groups to
        /// the authority checkboxes, using DT for both lists.
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.download.ToString());
            if (OID > 0 && OAction != "copy")
            {
                // The ID is padded to four digits (7 becomes "0007"), and every row whose sid
                // contains that text is hidden from the parent list.
                string tclassid = OID.ToString().PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + tclassid + "%'";
            }
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "ReName", "ID");
            // The first entry is relabelled as the download root.
            ddlMenus.Items[0].Text = "下载根目录";
            DT = OCache.UserGroup;
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The expand-URL delete routine runs before the save handler is called.
            IXTEZO.OConfig2.PrivateSet.DeleteExpandURLButton(sender, OID, ColumnType.download);
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // 清除下载相关缓存
            AdminTools.RemoveCache<DataTable>("SelectRelevantDownload");
        }
        /// <summary>
        /// Saves the column first, because the sid that the expand URL needs is derived from the
        /// saved ID and ParentID; the URL row is written only when both the sid and the file name
        /// are non-empty.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int result = DbSession.Default.Save<tbDownloadColumn>(OBJ);
            string vSid = ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, ColumnType.download);
            if (vSid.Length > 0)
            {
                if (OBJ.ExpandURL.Trim().Length > 0)
                {
                    DbSession.Default.Save<tbExpandURL>(IXTEZO.OConfig2.PrivateSet.FillExpandURL(vSid, "download", OBJ.Title, OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage, URLOBJ));
                }
            }
            // 清除下载相关缓存
            AdminTools.RemoveCache<DataTable>("SelectRelevantDownload");
            // Reports the save result with the form's title.
            SaveObjectNotify(result, txtTitle.Text.Trim());
            
        }

        #endregion

    }
}
