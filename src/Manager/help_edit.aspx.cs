/*
 * Backs the admin page that adds, edits, copies and soft-deletes help-center articles stored in
 * tbHelp. On first load, Page_Load fills defaults for a new entry, or SetupObject and ReadObject
 * copy an existing row into the form. On submit, SaveObject rejects a duplicate title when adding,
 * FillObject maps the controls back onto a tbHelp, and after a successful save the desktop and
 * mobile HTML pages are regenerated. OID and OAction from the base page choose the mode: OID below
 * 1 adds, "copy" with an ID makes a new row seeded from an existing one, and any other case edits.
 * The desktop and mobile detail-page template paths travel in two hidden fields and are stored
 * together in DetaiPageURL, joined by AdminTools.Separate.
 */
using System;
using System.Data;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig2;
using IXTEZO.OSite;
using IXTEZO.Utls.UserControls;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.Tools;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class help_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Holds the entity shown or saved. ReadObject loads it for display and FillObject rebuilds
        /// it from the form on save; it stays null until one of them runs.
        /// </summary>
        protected tbHelp OBJ;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtShortTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumnsSource;
        protected System.Web.UI.WebControls.Button btnColumn;
        protected ManagerUserControl.radio_controls radioUrlNo;
        protected ManagerUserControl.radio_controls radioUrlYes;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        protected System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected System.Web.UI.WebControls.TextBox txtTag;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.HiddenField hdhelpdiretorie;
        protected System.Web.UI.WebControls.HiddenField hdmobilehelpdiretorie;
        protected System.Web.UI.WebControls.CheckBox isTongbu;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected System.Web.UI.WebControls.TextBox txtFileName;
        protected System.Web.UI.WebControls.HiddenField hidFileName;
        protected System.Web.UI.WebControls.TextBox txtTitleKeyword;
        protected System.Web.UI.WebControls.TextBox txtPageTitle;
        protected System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected System.Web.UI.WebControls.CheckBox cbxKeywordContain;
        protected System.Web.UI.WebControls.DropDownList dropKeywordRepeat;
        protected System.Web.UI.WebControls.DropDownList dropKeywordMax;
        protected System.Web.UI.WebControls.TextBox txtAuthor;
        protected System.Web.UI.WebControls.TextBox txtAuthorURL;
        protected System.Web.UI.WebControls.TextBox txtEditor;
        protected System.Web.UI.WebControls.TextBox txtEditorURL;
        protected System.Web.UI.WebControls.TextBox txtReffer;
        protected System.Web.UI.WebControls.TextBox txtRefferURL;
        protected System.Web.UI.WebControls.HiddenField hdBannerPath;
        protected System.Web.UI.WebControls.CheckBox chkIsFullScreen;
        protected System.Web.UI.WebControls.TextBox txtBannerURL;
        protected System.Web.UI.WebControls.TextBox txtBannerAlt;
        protected System.Web.UI.WebControls.TextBox txtHits;
        protected System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.DropDownList ddlStar;
        protected System.Web.UI.WebControls.CheckBox chkIsDelay;
        protected System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected System.Web.UI.WebControls.CheckBox chkIsBest;
        protected System.Web.UI.WebControls.CheckBox chkIsTop;
        protected ManagerUserControl.radio_controls rdoEnableYes;
        protected ManagerUserControl.radio_controls rdoEnableNo;
        protected System.Web.UI.WebControls.TextBox txtShowTime;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected ManagerUserControl.SelectRelevant RelevantProducts;
        protected ManagerUserControl.SelectRelevant RelevantHelp;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected string str_type = "help";

        /// <summary>
        /// Label used in the duplicate-title alert and in the delete log entry.
        /// </summary>
        protected override string ItemName
        {
            get { return "帮助中心"; }
        }

        /// <summary>
        /// Table name passed to AdminTools.CheckTitle for the duplicate-title check.
        /// </summary>
        protected override string TableName
        {
            get { return "tbHelp"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The form is filled only on the first request, because filling it again on a postback
            // would overwrite the values the user just posted.
            if (!IsPostBack)
            {
                // Defaults for a new article: no delete button, both times set to the base
                // InputTime, and zero hits.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    txtInputTime.Text = txtShowTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txtHits.Text = "0";

                    //  内容模板
                    string path = "HelpTemplatePath";
                    // The desktop template path comes from the web config and the mobile one from
                    // the mobile globals, both under the key HelpTemplatePath. An empty result
                    // leaves the hidden field unchanged.
                    string diretorie = NVEngine.Tools.NewTools.GetAppWebConfig(path);
                    if (!string.IsNullOrEmpty(diretorie))
                    {
                        hdhelpdiretorie.Value = diretorie;
                    }
                    diretorie = NVEngine.Tools.NewTools.GetMobileGlobal(path);
                    if (!string.IsNullOrEmpty(diretorie))
                    {
                        hdmobilehelpdiretorie.Value = diretorie;
                    }
                    // The sync box starts checked only when the HelpTongBu setting is exactly
                    // "true".
                    if (NVEngine.Tools.NewTools.GetAppWebConfig("HelpTongBu").Equals("true"))
                    {
                        isTongbu.Checked = true;
                    }
                    // Column extension definitions for help columns are serialized to JSON and
                    // emitted as a global columnExtends variable for client script. The key
                    // "myscript" registers the script once per page.
                    var columnExtends = ColumnExtendXMLTools.FindColumnExtend(ColumnType.Help);
                    if (columnExtends != null)
                    {
                        string jsScript = "<script type='text/javascript'>\r\nvar columnExtends = {0};</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "myscript", 
                            jsScript.Replace("{0}", LitJson.JsonMapper.ToJson(columnExtends))
                            .Replace("{1}", hdhelpdiretorie.Value.Trim())
                            .Replace("{2}", hdhelpdiretorie.ClientID));
                    }
                }
                // These lists are filled before SetupObject runs, because SetupObject selects
                // values in them and a drop-down must already hold its items.
                FillRanking();
                // The time boxes render read-only in the browser, but their posted text is still
                // parsed by FillObject.
                txtShowTime.Attributes.Add("readonly", "readonly");
                txtInputTime.Attributes.Add("readonly", "readonly");
                BindColumns();
                SetupObject();
            }
            // This extension hook runs on every request, postbacks included.
            InvokeMethod("Page_Load_After", new[] { sender, e });
        }

        /// <summary>
        /// Copies an existing record into the controls and returns at once for a new one. It
        /// depends on ReadObject to load OBJ, and for a copy it resets both times to now and clears
        /// the file name.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();

            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            // Ranking is a base-page property; the stored OrderID is handed to it here and read
            // back in FillObject.
            Ranking = OBJ.OrderID;
            txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
            txtPageTitle.Text = OBJ.PageTitle;
            txtTitleKeyword.Text = OBJ.TitleKeyword;

            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            cbxKeywordContain.Checked = OBJ.KeywordContain;
            // Selects the drop-down item whose value matches the stored keyword limit or repeat
            // count.
            ComUtls.SetSelectedItemByValue(dropKeywordMax, OBJ.KeywordMax);
            ComUtls.SetSelectedItemByValue(dropKeywordRepeat, OBJ.KeywordRepeat);

            txtTag.Text = OBJ.Tag;
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            txtShortDesc.Text = OBJ.ShortDesc;

            txtContent.Value = OBJ.Content;

            hdThumbnail.Value = OBJ.PhotoPath;
            string url = OBJ.URL;
            // Reverses the link encryption done in FillObject. For a stored "/redirect{ext}?abc",
            // the text after the first '?' ("abc") is decrypted back into the link the user typed.
            // Any other URL is shown as stored.
            if (OBJ.URL.StartsWith("/redirect" + OConfig.Common.ReWriteUrlExt + "?"))
            {
                int length = url.IndexOf("?");
                if (length > 0)
                {
                    url = url.Substring(length + 1);
                    if (!String.IsNullOrEmpty(url))
                    {
                        url = Utls.StringUtls.Encryption.Decrypt(url, true);
                    }
                }
            }
            txtUrl.Text = url;
            // An empty URL selects the "no link" radio and anything else selects "link".
            radioUrlNo.Checked = string.IsNullOrEmpty(url);
            radioUrlYes.Checked = !radioUrlNo.Checked;
            // Authority holds comma-separated user-group IDs, and the matching boxes are ticked.
            CheckBoxList.SetValues(cblAuthority, Utls.StringUtls.Split(OBJ.Authority, ",")); 
            ddlColumnsSource.SelectedValue = OBJ.ColumnID.ToString();
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            // Delay is stored as an int; only 1 ticks the box.
            chkIsDelay.Checked = OBJ.Delay == 1;
            txtShowTime.Text = OBJ.ShowTime.ToString("yyyy-MM-dd HH:mm:ss");
            ComUtls.SetSelectedItemByValue(ddlStar, OBJ.Stars);
            txtHits.Text = OBJ.Hits.ToString();

            // Shows only the file name of the generated page: "/help/abc.html" becomes "abc". The
            // same name goes into both the text box and the hidden field.
            if (!String.IsNullOrEmpty(OBJ.FirstPage))
            {
                string fileName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
                txtFileName.Text = fileName;
                hidFileName.Value = fileName;
            }

            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;
            // DetaiPageURL holds the desktop and mobile template paths joined by
            // AdminTools.Separate. The first part goes to the desktop field and the second, if
            // present, to the mobile field. If the split yields nothing, the raw value stays in
            // the desktop field.
            hdhelpdiretorie.Value = OBJ.DetaiPageURL;
            var pageUrl = Utls.StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);

            if (pageUrl != null && pageUrl.Length > 0)
            {
                hdhelpdiretorie.Value = pageUrl[0];
                if (pageUrl.Length > 1)
                {
                    hdmobilehelpdiretorie.Value = pageUrl[1];
                }
            }

            RelevantHelp.Value = OBJ.MsgNewsIDs;
            RelevantProducts.Value = OBJ.MsgProductIDs;
            txtAuthor.Text = OBJ.Authord;
            txtAuthorURL.Text = OBJ.AuthorURL;
            txtEditor.Text = OBJ.Editor;
            txtEditorURL.Text = OBJ.EditorURL;
            txtReffer.Text = OBJ.Reffer;
            txtRefferURL.Text = OBJ.RefferURL;
            isTongbu.Checked = OBJ.isToMobile;
            // A copy starts with an empty file name instead of the source's, so it does not reuse
            // that page name when HTML is generated.
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }
            // Base-page hook that fills any extra fields from the loaded entity.
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// Builds a fresh tbHelp from the controls. Only an edit carries the existing ID and is
        /// attached; add and copy leave ID unset, and SaveObject treats them as new rows.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbHelp();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width commas are turned into ASCII commas so keyword lists use a single
            // separator: "a，b" becomes "a,b".
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            OBJ.KeywordContain = cbxKeywordContain.Checked;
            // Unparsable values fall back to 1 for the keyword settings and the column, and to 0
            // for hits and stars.
            OBJ.KeywordMax = ComUtls.ParseInt(dropKeywordMax.SelectedValue, 1);
            OBJ.KeywordRepeat = ComUtls.ParseInt(dropKeywordRepeat.Text.Trim(), 1);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();
            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.Content = txtContent.Value;
            OBJ.ShortDesc = txtShortDesc.Text;
            // An empty short description is derived from the body content by
            // ColumnTools.GetShortDesc.
            if (OBJ.ShortDesc.Length == 0)
            {
                OBJ.ShortDesc = ColumnTools.GetShortDesc(OBJ.Content);
            }

            // Typed links that start with "http" or "www" are encrypted into a "/redirect{ext}?…"
            // URL unless the IsChain setting is "false". Other links are stored exactly as typed,
            // after trimming.
            string url = txtUrl.Text.Trim();
            if (!string.IsNullOrEmpty(url)
                && (url.StartsWith("http") || url.StartsWith("www"))
                && !AppWebConfigSet.GetAppWebConfig("IsChain").Equals("false"))
            {
                url = "/redirect" + OConfig.Common.ReWriteUrlExt + "?" + Utls.StringUtls.Encryption.Encrypt(url, true);
            }
            OBJ.URL = url;
            // An unparsable column selection falls back to 1.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumnsSource.SelectedValue, 1);
            OBJ.Authority = CheckBoxList.GetSelectValue(cblAuthority);
            OBJ.Hits = ComUtls.ParseInt(txtHits.Text.Trim(), 0);
            OBJ.ShowTime = ComUtls.ParseDateTime(txtShowTime.Text.Trim());
            OBJ.Stars = ComUtls.ParseInt(ddlStar.SelectedValue, 0);
            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.Delay = chkIsDelay.Checked ? 1 : 0;

            OBJ.MsgNewsIDs = RelevantHelp.Value;
            OBJ.MsgProductIDs = RelevantProducts.Value;
            // When editing with mobile enabled, a checked sync box regenerates the mobile content
            // from the desktop content. Otherwise the existing mobile content is read from the
            // database and kept, and it is regenerated only if it is empty. A new or copied record
            // starts with blank mobile fields, page model "model1" and isDelete false.
            if (OID > 0 && OAction != "copy")
            {
                if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
                {
                    tbHelp tb1 = DbSession.Default.Get<tbHelp>(tbHelp._.ID == OID);
                    string oldContent = tb1 == null ? "" : tb1.MContent;
                    if (isTongbu.Checked)
                        OBJ.MContent = IXTEZO.Mobile.String.StringRegex(OBJ.Content);
                    else
                        OBJ.MContent = string.IsNullOrEmpty(oldContent) ? IXTEZO.Mobile.String.StringRegex(OBJ.Content) : oldContent;
                }
            }
            else
            {
                OBJ.MobilePage = "";
                OBJ.PageModel = "model1";
                OBJ.MobilePath = "";
                OBJ.MTitle = "";
                OBJ.MContent = "";
                OBJ.isDelete = false;
                OBJ.DeleteTime = DateTime.Now;
            }

            OBJ.PhotoName = string.Empty;
            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            OBJ.DetaiPageType = -1;

            // Both template paths are joined with AdminTools.Separate, and SetupObject splits them
            // again. With both fields empty, the stored value is just the separator.
            OBJ.DetaiPageURL = hdhelpdiretorie.Value.Trim() + AdminTools.Separate + hdmobilehelpdiretorie.Value.Trim();

            OBJ.Authord = txtAuthor.Text.Trim();
            OBJ.AuthorURL = txtAuthorURL.Text.Trim();
            OBJ.Editor = txtEditor.Text.Trim();
            OBJ.EditorURL = txtEditorURL.Text.Trim();
            OBJ.Reffer = txtReffer.Text.Trim();
            OBJ.RefferURL = txtRefferURL.Text.Trim();
            OBJ.isToMobile = isTongbu.Checked;
            OBJ.OpenMethod = "";
            // Base-page hook that copies any extra form fields onto the entity.
            GetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// Loads the record for OID. If no row exists, it redirects to the error page with a
        /// message that the object with that ID does not exist.
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbHelp>(OID);
            if (null == OBJ)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// Fills the column drop-down from the cached help columns and the authority list from the
        /// cached user groups. The first column entry is relabelled as the help root, so the column
        /// list must not be empty.
        /// </summary>
        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Help.ToString());

            ComUtls.BindDataToDropDownList(ddlColumnsSource, DT.DefaultView, "ReName", "ID");

            ddlColumnsSource.Items[0].Text = "帮助根目录";

            DT = OCache.UserGroup;
            CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
            // Removes the first user group from the authority choices.
            cblAuthority.Items.RemoveAt(0);
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The base handler receives the trimmed title and SaveObject as the action to run.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }

        protected void AddColumn(object sender, EventArgs e)
        {
            // Clears the cached "SelectRelevantHelp" table and rebinds the column and authority
            // lists.
            AdminTools.RemoveCache<DataTable>("SelectRelevantHelp");
            BindColumns();
        }

        /// <summary>
        /// Soft-deletes the record: it sets isDelete and DeleteTime rather than removing the row. A
        /// log entry is written only when a row changed, but the success alert and its list-view
        /// callback are shown in every case.
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            int num = DbSession.Default.Update<tbHelp>(new[] { tbHelp._.isDelete, tbHelp._.DeleteTime }, new object[] { true, DateTime.Now }, tbHelp._.ID == OID);
            if (num > 0)
            {
                AdminTools.InsertLog(ItemName, txtTitle.Text, false, num, RequestActions.Delete, OID);
            }
            _Alert("删除成功！", "true,function(){listView();}");
        }

        /// <summary>
        /// Runs the save in a fixed order: duplicate-title check (add or copy only), FillObject, an
        /// Enable override, the save, then page regeneration. Nothing after the save runs when no
        /// row was saved.
        /// </summary>
        protected virtual void SaveObject()
        {
            // 添加
            if (OID < 1 || OAction == "copy")
            {
                if (AdminTools.CheckTitle(TableName, txtTitle.Text))
                {
                    _Alert("保存失败，已有相同标题的" + ItemName + "！");
                    // Clears IsListView before returning when a duplicate title is found.
                    IsListView = false;
                    return;
                }
            }

            FillObject();
       
            bool enable = false;
            // When CheckManagerUsersDataInput returns true, the enable flag it sets through the
            // ref argument replaces the one taken from the radio buttons.
            if (AdminTools.CheckManagerUsersDataInput(OID, OAction, ColumnType.Help.ToString(), ref enable))
            {
                OBJ.Enable = enable;
            }
            int num = DbSession.Default.Save<tbHelp>(OBJ);
            if (num > 0)
            {
                // An edit regenerates the pages under OID. For add or copy, the highest ID in the
                // table (the "1=1" clause matches every row) is taken as the new record's ID.
                if (OID > 0 && OAction != "copy")
                {
                    Mobile.CreateHTML.CreateHelpHtml(OID, txtFileName.Text);
                    Tools.CreateHTML.CreateHelpHtml(OID, txtFileName.Text);
                }
                else
                {
                    int onewid = (int)DbSession.Default.Max<tbHelp>(tbHelp._.ID, new WhereClip("1=1"));
                    Mobile.CreateHTML.CreateHelpHtml(onewid, txtFileName.Text);
                    Tools.CreateHTML.CreateHelpHtml(onewid, txtFileName.Text);
                }
                // After the pages are built, the thumbnail path and the selected column are passed
                // to the mobile upload step, and then the base page reports the save.
                Mobile.CreateMobile.UploadFileAndSaveObject(ddlColumnsSource.SelectedValue, ColumnType.Help, hdThumbnail.Value.Trim());
                SaveObjectNotify(num, txtTitle.Text.Trim());
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Typed access to the request's profile and application instance.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// Returns the posted form value, or an empty string when the field is missing or empty.
        /// </summary>
        private string RF(string paraname)
        {
            string outxss = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                outxss = Request.Form[paraname].ToString();

            return outxss;
        }

        /// <summary>
        /// Same as the one-argument overload, but it returns defaultstring when the posted field is
        /// missing or empty.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string outxss = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                outxss = Request.Form[paraname].ToString();
            else
                outxss = defaultstring;

            return outxss;
        }
    }
}
