/*
 * Runs the admin form that creates, edits, copies and soft-deletes one tbProject row. On the first
 * load, Page_Load fills the lists, and for an existing OID SetupObject copies the stored entity
 * into the controls. On submit, SaveObject (passed to ActionEditorButton_Click) checks the title,
 * calls FillObject to turn the controls into OBJ, and saves it. It then stores the column
 * attributes (SaveControlValueList) and the extra tag fields (SaveTagExtend) and generates the
 * desktop and mobile HTML. The attribute inputs are built at runtime by CreateControls and read
 * back from the raw posted form by the same names, so the ID prefixes in the two places must stay
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using IXTEZO;
using IXTEZO.OConfig2;
using IXTEZO.Admin.Tools;
using DbSession = BlueCrystal.Data.DbSession;
using Field = BlueCrystal.Data.Field;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 方案编辑
    /// </summary>
    public partial class projects_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Entity shared by the page's steps. ReadObject loads it from the database, and FillObject
        /// builds a fresh one from the controls. SaveObject reloads it after saving so that
        /// CreateControls and RelevantColumn show stored values. It is null until one of these
        /// runs.
        /// </summary>
        protected IXTEZO.Entities.tbProject OBJ;

        /// <summary>
        /// 模块名称
        /// </summary>
        protected override string ItemName
        {
            // Used in the duplicate-title alert in SaveObject and as the module name in the delete
            // log entry.
            get { return "方案服务中心"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            // Passed to AdminTools.CheckTitle so the duplicate-title check runs against this
            // table.
            get { return "tbProject"; }
        }
        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request. On postbacks they keep view state and
            // posted values, so filling them again here would overwrite the user's edits.
            if (!IsPostBack)
            {
                // An OID below 1 means a new record: the delete button is hidden and both time
                // boxes start at InputTime.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    txtShowTime.Text = txtInputTime.Text = this.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txtHits.Text = "0";

                    // "-1" makes CreateTagExtend_ return true, so CreateTagExtend exits at once
                    // and no extra tag fields appear until a column is chosen.
                    CreateTagExtend("-1", string.Empty);
                    string ProjectTemplatePath = "ProjectTemplatePath";
                    // The default desktop template path comes from app config. For an existing
                    // record, SetupObject later replaces it with the stored DetaiPageURL.
                    string ProjectTemplatePath_Value = NVEngine.Tools.NewTools.GetAppWebConfig(ProjectTemplatePath);
                    if (!string.IsNullOrEmpty(ProjectTemplatePath_Value))
                    {
                        hdprojectdiretorie.Value = ProjectTemplatePath_Value;
                    }
                    //手机模板
                    ProjectTemplatePath_Value = NVEngine.Tools.NewTools.GetMobileGlobal(ProjectTemplatePath);
                    // The same key is looked up in the mobile global settings. An empty result
                    // leaves hdmobileprojectdiretorie unchanged.
                    if (!string.IsNullOrEmpty(ProjectTemplatePath_Value))
                    {
                        hdmobileprojectdiretorie.Value = ProjectTemplatePath_Value;
                    }
                    // Only the exact lower-case string "true" pre-checks mobile sync for new
                    // records. Edits take isTongbu from the stored isToMobile instead.
                    if (NVEngine.Tools.NewTools.GetAppWebConfig("ProjectTongBu").Equals("true"))
                    {
                        isTongbu.Checked = true;
                    }
                }
                FillRanking();
                // Read-only is set as an HTML attribute, not through TextBox.ReadOnly. The browser
                // blocks typing, but ASP.NET still accepts the posted values that FillObject
                // parses into ShowTime.
                txtShowTime.Attributes.Add("readonly", "readonly");
                txtInputTime.Attributes.Add("readonly", "readonly");
                // Must run before SetupObject. SetupObject assigns SelectedColumnID, whose setter
                // sets ddlColumnsSource.SelectedValue, and ASP.NET throws when that value is not
                // among the bound items.
                BindColumns();
                SetupObject();
                // Hands the separator to the page so client script can join values the same way
                // that AllTitle, AllContent and DetaiPageURL are split on the server.
                hdSeparate.Value = IXTEZO.Admin.Tools.AdminTools.Separate;
            }
            // Runs on every request, first load and postback alike, after the page's own setup.
            InvokeMethod("Page_Load_After", sender, e);
        }

        //初始化页面对象值
        protected virtual void SetupObject()
        {
            // New records have nothing to load. The defaults set in Page_Load stay.
            if (OID < 1)
            {
                return;
            }
            // If the row is missing, ReadObject redirects to the error page. OBJ is null in that
            // case, so the lines below rely on that redirect ending the request.
            ReadObject();

            // A copy starts from the source row but gets fresh timestamps, so the duplicate saved
            // later is not dated like the original.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            // Ranking is the order value that FillObject writes back to OrderID.
            this.Ranking = OBJ.OrderID;
            txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
            txtPageTitle.Text = OBJ.PageTitle;
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            cbxKeywordContain.Checked = OBJ.KeywordContain;
            // Selects the list item whose value matches the stored number. KeywordRepeat is read
            // back through the list's Text, which for a DropDownList is its selected value.
            IXTEZO.ComUtls.SetSelectedItemByValue(dropKeywordMax, OBJ.KeywordMax);
            IXTEZO.ComUtls.SetSelectedItemByValue(dropKeywordRepeat, OBJ.KeywordRepeat);
            txtTag.Text = OBJ.Tag;
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtContent.Value = OBJ.Content;
            hdThumbnail.Value = OBJ.PhotoPath;
            string URL = OBJ.URL;
            // Reverses the encoding FillObject applies to external links. A stored URL of
            // "/redirect" + ReWriteUrlExt + "?" + cipher is cut after the first "?", and the rest
            // is decrypted back to the original link. Plain site URLs are shown unchanged.
            if (OBJ.URL.StartsWith("/redirect" + IXTEZO.OConfig.Common.ReWriteUrlExt + "?"))
            {
                int d = URL.IndexOf("?");
                if (d > 0)
                {
                    URL = URL.Substring(d + 1);
                    if (!string.IsNullOrEmpty(URL))
                    {
                        URL = IXTEZO.Utls.StringUtls.Encryption.Decrypt(URL, true);
                    }
                }
            }
            txtUrl.Text = URL;
            // The yes/no link radios follow from the final URL: an empty link checks "no",
            // anything else checks "yes".
            radioUrlNo.Checked = string.IsNullOrEmpty(URL);
            radioUrlYes.Checked = !radioUrlNo.Checked;

            // Authority is stored as comma-separated user-group IDs. The matching boxes in
            // cblAuthority are checked.
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, IXTEZO.Utls.StringUtls.Split(OBJ.Authority, ","));

            // Setting the property writes both the hidden field and the dropdown, so later reads
            // of SelectedColumnID return this column and not a re-parse of the hidden field.
            SelectedColumnID = OBJ.ColumnID;
            
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            // Delay is stored as an integer flag. Only the value 1 counts as checked, matching
            // FillObject, which writes 1 or 0.
            chkIsDelay.Checked = OBJ.Delay == 1;
            txtShowTime.Text = OBJ.ShowTime.ToString("yyyy-MM-dd HH:mm:ss");
            ComUtls.SetSelectedItemByValue(ddlStar, OBJ.Stars);
            txtHits.Text = OBJ.Hits.ToString();
            RelevantColumn.Value = OBJ.OtherColumns;
            // Shows the last path segment of FirstPage, e.g. "/p/intro.html" becomes "intro.html".
            // The block further down strips ".html" from it.
            txtFileName.Text = string.IsNullOrEmpty(OBJ.FirstPage) ? string.Empty : OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1);
            hidFileName.Value = txtFileName.Text;
            // Builds the column's attribute inputs pre-filled from the stored "$$id||value$$"
            // string. The tag extend fields are built next from the saved titles.
            CreateControls(OBJ.ColumnID.ToString(), OBJ.Attribute);
            CreateTagExtend(OBJ.ColumnID.ToString(), OBJ.ExtendName);
            ThumbnailImage.Value = OBJ.OtherPhotos;
            RelevantProjects.Value = OBJ.MsgProductIDs;
            RelevantNews.Value = OBJ.MsgNewsIDs;
            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;
            // DetaiPageURL holds the desktop template, then AdminTools.Separate, then the mobile
            // template, as written by FillObject. The split below puts each part into its own
            // hidden field.
            hdprojectdiretorie.Value = OBJ.DetaiPageURL;
            //-----------for mobile model1------------
            string[] DetaiPageURLS = IXTEZO.Utls.StringUtls.Split(OBJ.DetaiPageURL, IXTEZO.Admin.Tools.AdminTools.Separate);
            // With one part, only the desktop path is set. With two or more, part 1 becomes the
            // mobile path and anything after it is ignored.
            if (DetaiPageURLS != null && DetaiPageURLS.Length > 0)
            {
                hdprojectdiretorie.Value = DetaiPageURLS[0];
                if (DetaiPageURLS.Length > 1)
                {
                    hdmobileprojectdiretorie.Value = DetaiPageURLS[1];
                }
            }
            //--------------------------

            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {

                // Takes the text after the last '/' and removes ".html", e.g. "/p/intro.html"
                // gives "intro". This is the name passed to the HTML generators on save.
                string FirstPageName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");//得到文件名
                txtFileName.Text = FirstPageName;
                hidFileName.Value = FirstPageName;
            }
            isTongbu.Checked = OBJ.isToMobile;
            // A copy must get its own page file, so the file name is cleared and the user has to
            // enter a new one.
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }
            // Extra fields handled outside this class are filled last, after every known control
            // is set.
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 根据页面控件值，写入对象值
        /// </summary>
        protected virtual void FillObject()
        {
            // A new entity is built on every save. For an edit, only the ID is set and Attach is
            // called, so the Save in SaveObject targets the existing row. A copy or a new record
            // carries no ID and is saved as a new row.
            OBJ = new IXTEZO.Entities.tbProject();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width commas are turned into ASCII commas so lists typed with either separator
            // split the same way, e.g. "a，b" becomes "a,b".
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            OBJ.KeywordContain = cbxKeywordContain.Checked;
            // A value that does not parse as a number falls back to 1 through ComUtls.ParseInt.
            OBJ.KeywordMax = ComUtls.ParseInt(dropKeywordMax.SelectedValue, 1);
            OBJ.KeywordRepeat = ComUtls.ParseInt(dropKeywordRepeat.Text.Trim(), 1);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();
            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.OtherPhotos = ThumbnailImage.Value;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Content = hdContent.Value;


            string URL = txtUrl.Text.Trim();
            // Only links starting with "http" or "www" are wrapped in the redirect form.
            // Site-relative URLs are stored as typed.
            if (!string.IsNullOrEmpty(URL))
            {
                if (URL.StartsWith("http") || URL.StartsWith("www"))
                {
                    // Wrapping is on unless the IsChain setting equals exactly "false". The link
                    // is encrypted behind "/redirect" + ReWriteUrlExt + "?", which SetupObject
                    // decodes for display.
                    if (!IXTEZO.OConfig2.AppWebConfigSet.GetAppWebConfig("IsChain").Equals("false"))
                    {
                        URL = "/redirect" + IXTEZO.OConfig.Common.ReWriteUrlExt + "?" + IXTEZO.Utls.StringUtls.Encryption.Encrypt(URL, true);
                    }
                }
            }
            OBJ.URL = URL;//此处有判断

            // Read once through the lazy getter. The same column decides which attribute controls
            // GetControlValueList reads.
            OBJ.ColumnID = SelectedColumnID;
            OBJ.OtherColumns = RelevantColumn.Value;            
            // Packs the posted attribute inputs into the "$$id||value$$" string that
            // CreateControls parses when the page is shown again.
            OBJ.Attribute = GetControlValueList(SelectedColumnID.ToString());
            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cblAuthority);
            OBJ.BrandKeyName = string.Empty;
            OBJ.Hits = ComUtls.ParseInt(txtHits.Text.Trim(), 0);
            // Parses the read-only time box that Page_Load or SetupObject filled.
            OBJ.ShowTime = ComUtls.ParseDateTime(txtShowTime.Text.Trim());
            OBJ.Stars = ComUtls.ParseInt(ddlStar.SelectedValue, 0);

            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.Delay = (chkIsDelay.Checked) ? 1 : 0;

            // hdAllTitle holds the extra tag titles joined by AdminTools.Separate. The same field
            // is split by AllTitle when SaveTagExtend writes the detail rows.
            OBJ.ExtendName = hdAllTitle.Value.Trim();
            OBJ.MsgProductIDs = RelevantProjects.Value;
            OBJ.MsgNewsIDs = RelevantNews.Value;

            // For an edit, the mobile fields stay as stored, and MContent is refreshed only while
            // the mobile site is enabled. For a new record or a copy, every mobile field gets an
            // initial value.
            if (OID > 0 && OAction != "copy")
            {
                //如果开启移动端 而且当前为编辑  则要判断 是否选中同步 否则就还是以前的值
                if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
                {
                    // Loads the stored row only to recover its current MContent. If the row is
                    // gone, MContent counts as empty.
                    IXTEZO.Entities.tbProject modeltbProject = DbSession.Default.Get<IXTEZO.Entities.tbProject>(IXTEZO.Entities.tbProject._.ID == this.OID);
                    string MContent = modeltbProject == null ? ("") : modeltbProject.MContent;
                    // With sync checked, mobile content is regenerated from the desktop content.
                    // Without it, the stored mobile text is kept, unless it is empty, in which
                    // case it is generated once, e.g. a row whose MContent is "" gets
                    // StringRegex(Content).
                    if (isTongbu.Checked == true)
                    {
                        OBJ.MContent = IXTEZO.Mobile.String.StringRegex(OBJ.Content);
                    }
                    else
                    {
                        OBJ.MContent = string.IsNullOrEmpty(MContent) ? IXTEZO.Mobile.String.StringRegex(OBJ.Content) : MContent;
                    }
                }
            }
            else
            {
                //如果开启移动端  新增的话就初始化值
                OBJ.MobilePage = "";
                // New records start on the "model1" page model with empty mobile title, content
                // and paths, not deleted. DeleteTime still needs a value, so it gets the current
                // time.
                OBJ.PageModel = "model1";
                OBJ.MobilePath = "";
                OBJ.MTitle = "";
                OBJ.MContent = "";
                OBJ.isDelete = false;
                OBJ.DeleteTime = DateTime.Now;
            }

            OBJ.PhotoName = string.Empty; ;
            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            // The template choice travels only in DetaiPageURL, so the type is fixed at -1.
            OBJ.DetaiPageType = -1;
            // Joins desktop and mobile paths with AdminTools.Separate, e.g. "a" + sep + "b". If
            // the mobile field is empty, the value ends with the separator, and SetupObject's
            // split then finds only the desktop part.
            OBJ.DetaiPageURL = hdprojectdiretorie.Value.Trim() + IXTEZO.Admin.Tools.AdminTools.Separate + hdmobileprojectdiretorie.Value.Trim();
            OBJ.isToMobile = isTongbu.Checked;
            // Lets code outside this class copy its own fields into OBJ after every field here is
            // set.
            GetOtherFieldValue(OBJ);
        }

        //从数据库取值，赋给对象
        protected virtual void ReadObject()
        {
            // Looks the row up by primary key OID.
            OBJ = DbSession.Default.Get<IXTEZO.Entities.tbProject>(OID);
            if (OBJ == null)
            {
                // A missing row sends the user to the error page with the ID in the message. OBJ
                // stays null.
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }

        /// <summary>
        /// Cache for the selected column ID. Null means it has not yet been read from
        /// hdnSelectedColumn in this request.
        /// </summary>
        private int? _SelectedColumnID = null;
        /// <summary>
        /// 设置当前选中的栏目ID
        /// </summary>
        public int SelectedColumnID
        {
            get
            {
                // The hidden field holds a column SID that AdminTools.GetColumnIDBySID converts to
                // an ID. The result is kept so later reads in the same request don't convert
                // again.
                if (_SelectedColumnID == null)
                {
                    _SelectedColumnID = AdminTools.GetColumnIDBySID(hdnSelectedColumn.Value.Trim());
                }
                // The cached nullable value goes through ComUtls.ParseInt with -1 as the default.
                return ComUtls.ParseInt(_SelectedColumnID, -1);
            }
            set
            {
                // Keeps the cache, the hidden field and the dropdown in step, so whichever is read
                // next agrees with the value just set.
                _SelectedColumnID = value;
                hdnSelectedColumn.Value = value.ToString();
                ddlColumnsSource.SelectedValue = value.ToString();
            }
        }

        //绑定栏目数据
        protected virtual void BindColumns()
        {
            // Loads the project-column list from the admin cache. DT is reused just below for the
            // user groups.
            DT = AdminTools.GetColumsByCacheByOrderBySID(IXTEZO.Web.API.ColumnType.方案服务中心.ToString());
            ComUtls.BindDataToDropDownList(ddlColumnsSource, DT.DefaultView, "ReName", "ID");
            // Renames whatever item sits first after binding, so that entry reads as the project
            // root.
            ddlColumnsSource.Items[0].Text = "方案根目录";
            DT = OCache.UserGroup;
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
            // Drops the first user group after binding, so it can never be ticked in Authority.
            cblAuthority.Items.RemoveAt(0);
        }

        //保存数据
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Passes SaveObject as the action to the shared editor handler, along with the trimmed
            // title.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }

        //删除数据
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            if (OID > 0)
            {
                // Soft delete: the row is kept, and only isDelete and DeleteTime are set. val is
                // the row count the update reports, which is passed to the log.
                int val = DbSession.Default.Update<IXTEZO.Entities.tbProject>(new Field[]
                {
                    IXTEZO.Entities.tbProject._.isDelete, IXTEZO.Entities.tbProject._.DeleteTime
                }, new object[]
                {
                    true, DateTime.Now
                }, IXTEZO.Entities.tbProject._.ID == OID);
                // Writes a script that shows the success alert through the admin page's _alert and
                // then returns to the list view via listView.
                Response.Write("<script language=javascript>_alert('删除成功！',true,function(){listView();});</script>");
                // Logs the delete under this module with the title from the text box and the row
                // count from the update.
                AdminTools.InsertLog(ItemName, txtTitle.Text, true, val,
                    IXTEZO.Web.UI.BasePage.RequestActions.Delete, OID);
            }
        }
        /// <summary>
        /// 页面保存数据
        /// </summary>
        protected virtual void SaveObject()
        {            
            // Adds and copies must not reuse an existing title. Edits skip the check, so an edited
            // record keeps its own title.
            if (OID < 1 || OAction == "copy")//add
            {
                if (IXTEZO.Admin.Tools.AdminTools.CheckTitle(TableName, txtTitle.Text))
                {
                    // On a clash, the alert is shown, the page stays on the form instead of
                    // switching to the list, and nothing is saved.
                    this._Alert("保存失败，已有相同标题的" + ItemName + "！");
                    IsListView = false;
                    return;
                }
            }

            // Builds OBJ from the controls. Everything below reads this OBJ or the posted form.
            FillObject();

            bool isEnable = false;
            // If the current manager's rights call for it, CheckManagerUsersDataInput supplies the
            // Enable value through isEnable, overriding the radio choice.
            if (IXTEZO.Admin.Tools.AdminTools.CheckManagerUsersDataInput(OID, OAction, IXTEZO.Web.API.ColumnType.方案服务中心.ToString(), ref isEnable))
            {
                OBJ.Enable = isEnable;
            }

            // val is the result of Save and is reported at the end by SaveObjectNotify.
            int val = DbSession.Default.Save<IXTEZO.Entities.tbProject>(OBJ);
            // Edits use OID for the attribute rows, tag extends and HTML. Adds and copies have no
            // ID yet and take it from the table below.
            if (OID > 0 && OAction != "copy")
            {
                //开启移动端  判断是否有值 有的话就移动到移动端数据表
                if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
                {
                    //数据库是否存在
                    IXTEZO.Entities.VW_Project OBJMobile =
                        DbSession.Default.Get<IXTEZO.Entities.VW_Project>(
                            IXTEZO.Entities.VW_Project._.Enable == true && IXTEZO.Entities.VW_Project._.ID == this.OID);
                    //有值的话开始 移动化图库
                    if (OBJMobile != null)
                    {
                        // OtherPhotos is split on line breaks, and each picture of the enabled
                        // project row is passed to the mobile picture store.
                        string[] OtherPhotos = IXTEZO.ComUtls.SplitByEnter(OBJMobile.OtherPhotos);
                        if (OtherPhotos.Length > 0)
                        {
                            for (int i = 0; i < OtherPhotos.Length; i++)
                            {
                                IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveOthersPhoto(SelectedColumnID.ToString(), IXTEZO.Web.API.ColumnType.方案服务中心, OtherPhotos[i]);
                            }
                        }
                    }
                }
                // Attribute and tag extend rows are rewritten before the HTML is generated, and
                // each step deletes the project's old rows first.
                SaveControlValueList(SelectedColumnID.ToString(), OID);
                SaveTagExtend(OID);
                //添加更新手机端html生成
                IXTEZO.Web.Mobile.CreateHTML.CreateProjectHtml(OID, txtFileName.Text);
                // The desktop page is generated with the same file name as the mobile one. An
                // empty name is passed on as it is.
                IXTEZO.Web.Tools.CreateHTML.CreateProjectHtml(OID, txtFileName.Text);
                // Reloads the saved row so the steps below see stored values, such as the
                // Attribute string.
                ReadObject();
            }
            else
            {
                // The new record's ID is taken as the largest ID in the table. The "1=1" clause
                // applies no filter.
                int MaxID = (int) DbSession.Default.Max<IXTEZO.Entities.tbProject>(IXTEZO.Entities.tbProject._.ID,
                    new BlueCrystal.Data.WhereClip("1=1"));
                SaveControlValueList(SelectedColumnID.ToString(), MaxID);
                SaveTagExtend(MaxID);
                //添加更新手机端html生成
                IXTEZO.Web.Mobile.CreateHTML.CreateProjectHtml(MaxID, txtFileName.Text);
                IXTEZO.Web.Tools.CreateHTML.CreateProjectHtml(MaxID, txtFileName.Text);
                // Reloads the new row so the steps below work on what was stored.
                OBJ = DbSession.Default.Get<IXTEZO.Entities.tbProject>(MaxID);
            }
            // Rebuilds the attribute inputs from the stored string, so the form shows the saved
            // values after the postback.
            CreateControls(SelectedColumnID.ToString(), OBJ.Attribute);
            RelevantColumn.Value = OBJ.OtherColumns;            
            {
                //移动化图库 
                IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveObject(SelectedColumnID.ToString(), IXTEZO.Web.API.ColumnType.方案服务中心, hdThumbnail.Value.Trim());
                // With the mobile site enabled, each extra photo of the saved record is sent to
                // the mobile picture store, after the thumbnail is uploaded just above.
                if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true" && !string.IsNullOrEmpty(OBJ.OtherPhotos))
                {
                    string[] OtherPhotos = IXTEZO.ComUtls.SplitByEnter(OBJ.OtherPhotos);
                    if (OtherPhotos != null && OtherPhotos.Length > 0)
                    {
                        for (int i = 0; i < OtherPhotos.Length; i++)
                        {
                            IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveOthersPhoto(SelectedColumnID.ToString(), IXTEZO.Web.API.ColumnType.方案服务中心, OtherPhotos[i]);
                        }
                    }
                }
                //移动图片 结束位置
                SaveObjectNotify(val, txtTitle.Text.Trim());
            }
        }
        /// <summary>
        /// 当栏目发生变化时
        /// </summary>
        protected void ddlColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedColumnID re-reads the hidden field the client changed. A column ID of 0 or
            // less builds nothing.
            string _ColumnID = SelectedColumnID.ToString();
            if (int.Parse(_ColumnID) > 0)
            {
                if (OID < 0)
                {
                    CreateTagExtend(_ColumnID, "");
                }

                // A new record gets empty attribute inputs for the chosen column. CreateTagExtend
                // returns early once its repeater has items, so tag fields already shown are not
                // replaced by those of the new column.
                if (OID < 1)
                {
                    CreateTagExtend(_ColumnID, string.Empty);
                    CreateControls(_ColumnID, "");
                }
                else
                {
                    // An existing record reloads its row and pre-fills the inputs from its stored
                    // Attribute string, even when the chosen column differs.
                    ReadObject();
                    if (_ColumnID != OBJ.ColumnID.ToString())
                    {
                        CreateControls(_ColumnID, OBJ.Attribute);
                    }
                    else
                    {
                        CreateControls(_ColumnID, OBJ.Attribute);
                    }
                    // Uses the record's stored extend titles instead of the column's defaults.
                    CreateTagExtend(_ColumnID, OBJ.ExtendName);
                }
            }
        }
        /// <summary>
        /// TagExtend
        /// </summary>
        protected void rpDetailExtend_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a DataRowView. Header, footer and separator items are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;


                // Saved content exists only for stored projects. New ones show empty fields.
                if (OID > 0)
                {
                    HiddenField hd = (HiddenField)e.Item.FindControl("hdExtendTag");
                    // Fetches at most one detail row for this project and this title (column 0 of
                    // the bound row), ordered by OrderID and then ID.
                    DataTable dtTemp = DbSession.Default.From<IXTEZO.Entities.tbProjectDetailExtend>().Select(IXTEZO.Entities.tbProjectDetailExtend._.ID, IXTEZO.Entities.tbProjectDetailExtend._.Content).Where(IXTEZO.Entities.tbProjectDetailExtend._.ProjectID == OID && IXTEZO.Entities.tbProjectDetailExtend._.Title == drv[0].ToString()).OrderBy(IXTEZO.Entities.tbProjectDetailExtend._.OrderID.Asc & IXTEZO.Entities.tbProjectDetailExtend._.ID.Asc).ToDataTable(1);
                    if (dtTemp.Rows.Count.Equals(1))
                    {
                        if (hd != null)
                        {
                            hd.Value = dtTemp.Rows[0][IXTEZO.Entities.tbProjectDetailExtend._.Content.Name].ToString();
                            // Renames the hidden field to "hdExtendTag" plus the title, e.g.
                            // "hdExtendTagSize", so client script can find it by title.
                            hd.ID = "hdExtendTag" + drv[0].ToString();

                        }
                    }
                }
            }

        }

        /// <summary>
        /// 创建Tag额外字段服务来
        /// </summary>
        protected virtual bool CreateTagExtend_(string ColumnID)
        {
            // Returns true for "-1", the placeholder meaning "no column". Overrides can widen the
            // set of columns that skip the tag fields.
            return ColumnID.Equals("-1");
        }

        /// <summary>
        /// 创建Tag额外字段服务来
        /// </summary>
        /// <param name="ColumnID">栏目id</param>
        /// <param name="Extends">用，分割的字段</param>
        protected virtual void CreateTagExtend(string ColumnID, string Extends)
        {
            // Exits for the no-column placeholder, and also when the repeater already holds rows
            // from this load or from view state.
            if (CreateTagExtend_(ColumnID))
            {
                return;
            }
            if (rpDetailExtend.Items.Count > 0)
                return;
            System.Collections.ArrayList arrList = null;
            // Without stored titles, the column's ExtendTag setting supplies the default titles. A
            // stored ExtendName takes precedence.
            if (string.IsNullOrEmpty(Extends))
            {
                // Reads at most one enabled column row. A missing or disabled column gives no
                // titles.
                DataTable dt = DbSession.Default.From<IXTEZO.Entities.tbProjectColumn>().Select
                    (IXTEZO.Entities.tbProjectColumn._.ID, IXTEZO.Entities.tbProjectColumn._.ExtendTag).Where
                    (IXTEZO.Entities.tbProjectColumn._.ID == ColumnID && IXTEZO.Entities.tbProjectColumn._.Enable == true).ToDataTable(1);
            
                string arrTmp=string.Empty;

                var len = dt.Rows.Count;
                // Exactly one row yields its comma-separated ExtendTag. Any other count counts as
                // no titles.
                if (len.Equals(1))
                {
                    arrTmp = dt.Rows[0][IXTEZO.Entities.tbProjectColumn._.ExtendTag.Name].ToString();
                }
                else
                {
                    arrTmp =string.Empty;
                }
                
                string[] arrTmp1 = IXTEZO.Utls.StringUtls.Split(arrTmp, ",");
                if (arrTmp1 != null)
                {
                    arrList = new System.Collections.ArrayList(arrTmp1);
                }
                else
                {
                    arrList = new System.Collections.ArrayList();
                }
            }
            else
            {
                // Stored titles are joined by AdminTools.Separate, the same form FillObject stores
                // from hdAllTitle.
                string[] tmp = IXTEZO.Utls.StringUtls.Split(Extends, IXTEZO.Admin.Tools.AdminTools.Separate);
                if (tmp != null && tmp.Length > 0)
                {
                    arrList = new System.Collections.ArrayList(tmp);
                }
            }
            // Nothing to show: the repeater is left untouched, so it stays empty.
            if (arrList == null || arrList.Count == 0)
            {
                return;
            }
            // Builds a one-column table of titles, with "" as the default value, for the repeater.
            // rpDetailExtend_ItemDataBound then fills each row's saved content.
            System.Data.DataTable dtTagExtend = new System.Data.DataTable("tbTagExtend");
            System.Data.DataColumn dcTitle = new System.Data.DataColumn();
            dcTitle.ColumnName = "Title"; dcTitle.DataType = System.Type.GetType("System.String");
            dcTitle.AllowDBNull = true; dcTitle.DefaultValue = ""; dtTagExtend.Columns.Add(dcTitle);
            for (var i = 0; i < arrList.Count; i++)
            {
                // Blank or whitespace-only titles are dropped, e.g. "Size, ,Color" gives two rows.
                if (arrList[i].ToString().Trim().Length != 0)
                {
                    System.Data.DataRow drTagExtend = dtTagExtend.NewRow();
                    drTagExtend[0] = arrList[i];
                    dtTagExtend.Rows.Add(drTagExtend);
                }
            }
            // Binding fires rpDetailExtend_ItemDataBound once per title row.
            rpDetailExtend.DataSource = dtTagExtend.DefaultView;
            rpDetailExtend.DataBind();
        }

        /// <summary>
        /// 内容，存取额外字段值
        /// </summary>
        protected string[] AllContent
        {
            get
            {
                // Split once per request from the posted hdAllContent by AdminTools.Separate. A
                // null split result becomes an empty array, so callers can index by Length without
                // checks.
                if (_AllContent == null)
                {
                    _AllContent = IXTEZO.Utls.StringUtls.Split(RF("hdAllContent"), IXTEZO.Admin.Tools.AdminTools.Separate);
                    if (_AllContent == null)
                    {
                        _AllContent = new string[0];
                    }
                }
                return _AllContent;
            }
        }

        /// <summary>
        /// Cache for AllContent. Null means the posted field has not been split yet.
        /// </summary>
        private string[] _AllContent;

        /// <summary>
        /// 标题，存取额外字段值
        /// </summary>
        protected string[] AllTitle
        {
            get
            {
                if (_AllTitle == null)
                {
                    // Parsed the same way from hdAllTitle. Its positions line up with AllContent,
                    // so title i goes with content i.
                    _AllTitle = IXTEZO.Utls.StringUtls.Split(RF("hdAllTitle"), IXTEZO.Admin.Tools.AdminTools.Separate);
                    if (_AllTitle == null)
                    {
                        _AllTitle = new string[0];
                    }
                }
                return _AllTitle;
            }
        }
        private string[] _AllTitle;

        /// <summary>
        /// 存取额外字段值
        /// </summary>
        protected virtual void SaveTagExtend(int ProjectID)
        {
            // On an edit, all detail rows of the project are deleted first and then rewritten.
            // Adds and copies have none yet.
            if (OID > 0 && OAction != "copy")
            {
                NWhere = IXTEZO.Entities.tbProjectDetailExtend._.ProjectID == OID;
                DbSession.Default.Delete<IXTEZO.Entities.tbProjectDetailExtend>(NWhere);
            }

            string content = string.Empty;

            // Empty titles are skipped, but i still counts them, so later rows keep their position
            // in both arrays.
            for (int i = 0; i < AllTitle.Length; i++)
            {
                string title = AllTitle[i];
                if(!string.IsNullOrEmpty(title))
                {
                    // A title without matching content gets "", e.g. three titles and two contents
                    // leave the third empty.
                    content = i < AllContent.Length ? AllContent[i] : string.Empty;

                    IXTEZO.Entities.tbProjectDetailExtend OBJDetailExtend = new IXTEZO.Entities.tbProjectDetailExtend();
                    OBJDetailExtend.ProjectID = ProjectID;
                    OBJDetailExtend.Title = title;
                    // OrderID is 5 × position, e.g. positions 0, 1, 2 give 0, 5, 10, which keeps
                    // the entry order when the rows are read back sorted by OrderID.
                    OBJDetailExtend.OrderID = 5 * i;
                    OBJDetailExtend.InputTime = DateTime.Now;
                    OBJDetailExtend.Content = content;
                    DbSession.Default.Save<IXTEZO.Entities.tbProjectDetailExtend>(OBJDetailExtend);

                }
                
            }
        }

        //--- 以下为新添加------------

        /// <summary>
        /// 创建属性列
        /// </summary>
        protected virtual void CreateControls(string ColumnID, string Attribute)
        {
            //判断属性列信息
            Label lab = projectAttr;
            // Finds the column in the cached column tree by ID. Its Attribute field lists the
            // attribute-column IDs, comma-separated, that this column uses.
            System.Data.DataRow[] drArray = OCache.ProjectColumnTree.Select(IXTEZO.Entities.tbProjectColumn._.ID.Name + "=" + ColumnID);
            if (drArray != null && drArray.Length > 0)
            {
                // Outer commas are trimmed so the list drops straight into the "ID in(...)"
                // filters below, e.g. ",3,7," becomes "3,7".
                string AttributeValue = drArray[0]["Attribute"].ToString().Trim().Trim(',');
                if (!string.IsNullOrEmpty(AttributeValue))
                {
                    System.Web.UI.WebControls.Table table = new System.Web.UI.WebControls.Table();
                    table.CssClass = "attribute_table";
                    table.BorderWidth = Unit.Pixel(0);
                    table.CellPadding = 0;
                    table.CellSpacing = 0;
                    Dictionary<string, string> currenctValue = new Dictionary<string, string>();
                    string[] tmp = null;
                    string[] data = null;
                    // Parses the stored "$$id||value$$" string into a dictionary, e.g.
                    // "$$3||red$$7||a,b$$" gives 3→"red" and 7→"a,b". Empty pieces are skipped.
                    if (!string.IsNullOrEmpty(Attribute))
                    {
                        tmp = IXTEZO.Utls.StringUtls.Split(Attribute, "$$");
                        if (tmp.Length > 0)
                        {

                            for (int i = 0; i < tmp.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(tmp[i]))
                                {
                                    data = IXTEZO.Utls.StringUtls.Split(tmp[i], "||");
                                    if (data != null && data.Length > 1)
                                    {
                                        // Pieces without a "||" value are ignored, and if an ID
                                        // repeats, the first value wins.
                                        if (!currenctValue.ContainsKey(data[0]))
                                            currenctValue.Add(data[0], data[1]);
                                    }
                                }
                            }
                        }
                    }

                    // The attribute-column definitions are cached under "ProjectAttributeColumn".
                    // On a miss, the enabled definitions are read in OrderID order and cached.
                    System.Data.DataTable dtAC = AdminTools.GetCache<DataTable>("ProjectAttributeColumn");
                    if (dtAC == null)
                    {
                        dtAC = DbSession.Default.From<IXTEZO.Entities.VW_ProjectAttributeColumn>().Where(IXTEZO.Entities.VW_ProjectAttributeColumn._.Enable == 1).OrderBy(IXTEZO.Entities.VW_ProjectAttributeColumn._.OrderID.Asc).ToDataTable();
                        AdminTools.AddCache("ProjectAttributeColumn", dtAC);
                    }
                    // Works on a copy, so the OrderID rewrite below does not change the cached
                    // table.
                    System.Data.DataTable dtColumn = dtAC.Copy();
                    dtColumn.DefaultView.RowFilter = " ID in(" + AttributeValue + ")";
                    //  如果开启字符串优先  则改变原来的排序方式  
                    bool IsSortByChar = !NVEngine.Tools.NewTools.GetAppWebConfig("ProjectAttributeOrderByCharIndex").Equals("false");
                    if (IsSortByChar)
                    {
                        // Commas around the list and each ID make the match exact, e.g. in
                        // ",12,3,7," the ID 3 is found at index 3 and not inside 12, which sits at
                        // index 0. The sort then gives 12, 3, 7.
                        string searchStr = "," + AttributeValue + ",";
                        foreach (System.Data.DataRow row in dtColumn.Rows)
                        {
                            int index = searchStr.IndexOf("," + row["ID"].ToString() + ",");
                            if (index > -1)
                            {
                                row["OrderID"] = index;
                            }
                            else
                            {
                                // IDs not found in the list get 200 and sort behind the listed
                                // ones.
                                row["OrderID"] = 200;
                            }
                        }
                        dtColumn.DefaultView.Sort = "OrderID asc";

                    }
                    System.Data.DataView drv = dtColumn.DefaultView;
                    // The attribute heading is shown only when at least one input will be built.
                    if (drv.Count > 0)
                    {
                        labAttr.Visible = true;
                    }
                    foreach (System.Data.DataRowView row in drv)
                    {
                        System.Web.UI.WebControls.TableRow tr = new TableRow();
                        System.Web.UI.WebControls.TableCell td = new TableCell();
                        string id = row["id"].ToString();
                        string title = row["title"].ToString();
                        string controlType = row["controlType"].ToString().ToLower();
                        string valueList = row["valueList"].ToString().Trim(',');
                        // Cell and control IDs embed the attribute ID. GetControlValueList and
                        // SaveControlValueList read the posted fields back by these same names:
                        // "txt", "dpl" or "hd" plus the ID.
                        td.ID = "tc1_" + id;
                        td.CssClass = "attribute_td_title";
                        Label tdLabel = new Label();
                        tdLabel.Text = title + "：";
                        tdLabel.CssClass = "attribute_td_span_title";
                        td.Controls.Add(tdLabel);
                        tr.Controls.Add(td);
                        td = new TableCell();
                        td.ID = "tc2_" + id;
                        td.CssClass = "attribute_td_content";
                        // Text boxes and text areas both use a TextBox. Only the text mode and CSS
                        // class differ.
                        if (controlType.Equals("textbox") || controlType.Equals("textarea"))
                        {
                            TextBox txt = new TextBox();
                            txt.ID = "txt" + id;
                            // With no stored value, TryGetValue leaves null and the box starts
                            // empty.
                            string currentValue; currenctValue.TryGetValue(id, out currentValue);
                            txt.Text = currentValue;
                            if (controlType.Equals("textarea"))
                            {
                                txt.TextMode = TextBoxMode.MultiLine;
                                td.CssClass += " attribute_textarea";
                            }
                            else
                            {
                                td.CssClass += " attribute_textbox";
                            }
                            td.Controls.Add(txt);
                        }
                        else if (controlType.Equals("dropdownlist"))
                        {
                            DropDownList dro = new DropDownList();
                            dro.ID = "dpl" + id;
                            string currentText = "";
                            string currentValue; currenctValue.TryGetValue(id, out currentValue);
                            currentText = currentValue;
                            // Options are loaded only for a positive attribute ID. Otherwise the
                            // dropdown is added with no items.
                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                                System.Data.DataTable dtList = OCache.ProjectAttributeValueTree.Copy();
                                // Takes the option rows whose IDs are in valueList. Option text is
                                // used as both text and value, so the stored value is the option
                                // title.
                                dtList.DefaultView.RowFilter = " ID in(" + valueList + ")";//由于改变了orderid的排序方式
                                IXTEZO.Utls.UserControls.DropdownList.DataBind(dro, dtList.DefaultView, "Title", "Title", "", "");
                                IXTEZO.Utls.UserControls.DropdownList.SetSelectText(dro, currentText);
                                dtList.Dispose();
                            }
                            td.Controls.Add(dro);
                            td.CssClass += " attribute_dropdownlist";
                        }
                        else if (controlType.ToLower().Equals("radiobuttonlist"))
                        {
                            RadioButtonList rabList = new RadioButtonList();
                            rabList.ID = "rad" + id;
                            rabList.RepeatLayout = RepeatLayout.Flow;
                            rabList.RepeatDirection = RepeatDirection.Horizontal;
                            string currentText = "";
                            string currentValue; currenctValue.TryGetValue(id, out currentValue);
                            currentText = currentValue;
                            // The hidden "hd" field carries the chosen option. The onclick calls
                            // to SetCurrentRadValue write the clicked value into it, and that
                            // field, not the radio list, is read on save.
                            HiddenField hd = new HiddenField();
                            hd.ID = "hd" + id;
                            hd.Value = currentText;
                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                                System.Data.DataTable dtList = OCache.ProjectAttributeValueTree.Copy();
                                dtList.DefaultView.RowFilter = " ID in(" + valueList + ")";//改变了排序规则
                                IXTEZO.Utls.UserControls.RadioButtonList.DataBind(rabList, dtList.DefaultView, "Title", "Title","");
                                IXTEZO.Utls.UserControls.RadioButtonList.SetSelectText(rabList, currentText);
                                foreach (System.Web.UI.WebControls.ListItem item in rabList.Items)
                                {
                                    // Each option's onclick passes the hidden field ID and the
                                    // option value to SetCurrentRadValue.
                                    item.Attributes.Add("onclick", "SetCurrentRadValue('hd" + id + "','" + item.Value + "')");
                                }
                            }
                            td.Controls.Add(rabList);
                            td.Controls.Add(hd);
                            td.CssClass += " attribute_radiobuttonlist";
                        }
                        else if (controlType.ToLower().Equals("checkboxlist"))
                        {
                            CheckBoxList cbkList = new CheckBoxList();
                            cbkList.ID = "cbl" + id;
                            cbkList.RepeatDirection = RepeatDirection.Horizontal;
                            cbkList.RepeatLayout = RepeatLayout.Flow;
                            HiddenField hd = new HiddenField();

                            hd.ID = "hd" + id;
                            // hdValue collects the option row IDs, while hd holds the checked
                            // titles, comma-separated, as the value that gets stored.
                            HiddenField hdValue = new HiddenField();

                            hdValue.Value = "";
                            string currentValues = "";
                            string currentText; currenctValue.TryGetValue(id, out currentText);
                            currentValues = currentText;
                            hd.Value = currentValues;
                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                                System.Data.DataTable dtList = OCache.ProjectAttributeValueTree.Copy();
                                dtList.DefaultView.RowFilter = " ID in(" + valueList + ")";
                                dtList.DefaultView.Sort = "ID asc";
                                IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cbkList, dtList.DefaultView, "Title", "Title");
                                IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cbkList, IXTEZO.Utls.StringUtls.Split(currentValues, ","));
                                // index walks the view in step with cbkList.Items. Both use the
                                // ID-ascending view, so item n and row n belong together.
                                int index = 0;
                                foreach (System.Web.UI.WebControls.ListItem item in cbkList.Items)
                                {
                                    System.Data.DataRowView drView = dtList.DefaultView[index];
                                    // Each checkbox's onclick passes itself, the hidden field ID,
                                    // its title and its row ID to SetCurrentCBLValue.
                                    item.Attributes.Add("onclick", "SetCurrentCBLValue(this,'hd" + id + "','" + item.Value + "','" + drView["ID"].ToString() + "')");
                                    hdValue.Value = hdValue.Value + drView["ID"].ToString() + ",";
                                    index++;
                                }
                                // Removes the trailing comma, e.g. IDs 4 and 9 give "4,9," and
                                // then "4,9".
                                if (index > 0)
                                {
                                    hdValue.Value = hdValue.Value.Substring(0, hdValue.Value.Length - 1);
                                }
                            }
                            td.Controls.Add(cbkList);
                            td.Controls.Add(hd);
                            hdValue.ID = "hd" + id + "Value";
                            td.Controls.Add(hdValue);
                            td.CssClass += " attribute_checkboxlist";
                        }
                        tr.Controls.Add(td);
                        table.Controls.Add(tr);
                    }
                    dtAC.Dispose();
                    dtColumn.Dispose();
                    // The finished table goes into the projectAttr label, which serves as its
                    // container.
                    lab.Controls.Add(table);
                }
            }

        }

        /// <summary>
        /// 获取列属性
        /// </summary>
        protected virtual string GetControlValueList(string ColumnID)
        {
            // Builds "id||value$$" for each attribute of the column, then wraps the result in
            // "$$", e.g. txt3="red" and hd7="a,b" give "$$3||red$$7||a,b$$". With no attributes
            // the result is "$$$$".
            System.Text.StringBuilder sbvalues = new System.Text.StringBuilder();


            System.Data.DataRow[] drArray = OCache.ProjectColumnTree.Select(IXTEZO.Entities.tbProjectColumn._.ID.Name + "=" + ColumnID);

            if (drArray != null && drArray.Length > 0)
            {
                System.Data.DataRow dr = drArray[0];
                // Same lookup as CreateControls. Values are read from Request.Form by name, so the
                // dynamic controls do not have to exist in this request.
                string AttributeValue = dr["Attribute"].ToString().Trim(',');
                if (!string.IsNullOrEmpty(AttributeValue))
                {
                    string[] arrStr = IXTEZO.Utls.StringUtls.Split(AttributeValue, ",");
                    System.Data.DataTable dtAC = AdminTools.GetCache<DataTable>("ProjectAttributeColumn");
                    if (dtAC == null)
                    {
                        dtAC = DbSession.Default.From<IXTEZO.Entities.VW_ProjectAttributeColumn>().Where(IXTEZO.Entities.VW_ProjectAttributeColumn._.Enable == 1).OrderBy(IXTEZO.Entities.VW_ProjectAttributeColumn._.OrderID.Asc).ToDataTable();
                        AdminTools.AddCache("ProjectAttributeColumn", dtAC);
                    }
                    dtAC.DefaultView.RowFilter = " ID in(" + AttributeValue + ")";
                    System.Data.DataView drv = dtAC.DefaultView;
                    foreach (System.Data.DataRowView drView in drv)
                    {
                        string id = drView["id"].ToString();
                        string controlType = drView["controlType"].ToString().ToLower();
                        // Every listed attribute is written, even with an empty value or an
                        // unknown control type, so CreateControls can pair IDs and values.
                        sbvalues.Append(id + "||");
                        string reValue = string.Empty;
                        if (controlType.Equals("textbox") || controlType.Equals("textarea"))
                        {
                            reValue = RF("txt" + id, "").Trim();
                        }
                        else if (controlType.Equals("dropdownlist"))
                        {

                            reValue = RF("dpl" + id, "").Trim();
                        }
                        else if (controlType.ToLower().Equals("radiobuttonlist"))
                        {
                            reValue = RF("hd" + id, "").Trim();
                        }
                        else if (controlType.ToLower().Equals("checkboxlist"))
                        {
                            reValue = RF("hd" + id, "").Trim();
                        }

                        // '|' and '$' in user input become full-width commas so they cannot break
                        // the separators, e.g. "a|b$c" becomes "a，b，c".
                        sbvalues.Append(reValue.Replace('|', '，').Replace('$', '，') + "$$");
                    }
                }
            }
            // Trimming '$' before re-wrapping keeps exactly one "$$" at each end.
            return "$$" + sbvalues.ToString().Trim('$') + "$$";
        }

        /// <summary>
        /// 保存列属性
        /// </summary>
        private void SaveControlValueList(string ColumnID, int ProjectID)
        {
            System.Text.StringBuilder sbvalues = new System.Text.StringBuilder();
            IXTEZO.Entities.tbProjectAttribute obj = null;
            string value = string.Empty;
            
            System.Data.DataRow[] drArray = OCache.ProjectColumnTree.Select(IXTEZO.Entities.tbProjectColumn._.ID.Name + "=" + ColumnID);
            if (drArray.Length > 0)
            {
                // When the column is found, all of the project's attribute rows are deleted first,
                // so the rows written below replace them.
                DbSession.Default.Delete<IXTEZO.Entities.tbProjectAttribute>(IXTEZO.Entities.tbProjectAttribute._.ProductID == ProjectID);
                System.Data.DataRow dr = drArray[0];
                if (dr[IXTEZO.Entities.tbProjectColumn._.Attribute.Name].ToString().Length > 0)
                {
                    // One row per attribute ID in the column's list. KeyNameID gets the parsed ID,
                    // or 0 if it isn't numeric.
                    string[] tmp = IXTEZO.Utls.StringUtls.Split(dr[IXTEZO.Entities.tbProjectColumn._.Attribute.Name].ToString(), ",");
                    foreach (string s in tmp)
                    {
                        value = s;
                        sbvalues.Append(value + "||");
                        obj = new IXTEZO.Entities.tbProjectAttribute();
                        obj.ProductID = ProjectID;
                        obj.KeyNameID = ComUtls.ParseInt(value, 0);
                        obj.InputTime = DateTime.Now;
                        // A row is saved only when the ID exists in the cached attribute tree,
                        // because its control type decides which form field holds the value.
                        System.Data.DataRow[] drfind = OCache.ProjectAttributeTree.Select("ID=" + value);
                        if (drfind != null && drfind.Length > 0)
                        {
                            string controlType = drfind[0][IXTEZO.Entities.tbProjectAttributeColumn._.ControlType.Name].ToString().ToLower();
                            string reValue = string.Empty;
                            if (controlType.Equals("textbox") || controlType.Equals("textarea"))
                            {
                                reValue = RF("txt" + value, "").Trim();
                            }
                            else if (controlType.Equals("dropdownlist"))
                            {

                                reValue = RF("dpl" + value, "").Trim();
                            }
                            else if (controlType.ToLower().Equals("radiobuttonlist"))
                            {
                                reValue = RF("hd" + value, "").Trim();
                            }
                            else if (controlType.ToLower().Equals("checkboxlist"))
                            {
                                reValue = RF("hd" + value, "").Trim();
                            }
                            // Applies the same separator replacement as GetControlValueList, so
                            // the row value matches the one inside the Attribute string.
                            obj.KeyValue = reValue.Replace('|', '，').Replace('$', '，');

                            DbSession.Default.Save<IXTEZO.Entities.tbProjectAttribute>(obj);

                        }

                    }

                }
            }
        }
        /// <summary>
        /// 定义RF函数以简化代码
        /// </summary>
        private string RF(string paraname)
        {
            string requestvalue = "";
            // Returns "" when the field is missing or empty. AllTitle and AllContent then split an
            // empty string.
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                requestvalue = Request.Form[paraname].ToString();
            }
            return requestvalue;
        }

        /// <summary>
        /// 定义RF函数以简化代码
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string requestvalue = "";
            // Treats an empty posted value the same as a missing one and returns defaultstring in
            // both cases.
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                requestvalue = Request.Form[paraname].ToString();
            }
            else
            {
                requestvalue = defaultstring;
            }
            return requestvalue;
        }
    }
}
