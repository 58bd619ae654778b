/*
 * Runs the admin page that creates, edits, copies and soft-deletes tbProduct records. On the first
 * request, Page_Load either fills defaults for a new record or calls SetupObject, which loads the
 * row through ReadObject and copies it into the controls; CreateControls and CreateTagExtend build
 * the column-specific attribute inputs and the extension-tag repeater. On save, btnSubmit_Click
 * passes SaveObject to the base page. SaveObject calls FillObject to build OBJ from controls and
 * posted form fields, saves it, rewrites the attribute and extension rows, and regenerates desktop
 * and mobile detail pages. The dynamic inputs are named by a prefix plus an attribute ID, and
 * GetControlValueList and SaveControlValueList read them back from Request.Form under those same
 * names.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Utls;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Entities;
using ManagerUserControl;
using NVEngine.Tools;
using IXTEZO.Admin.Tools;
using IXTEZO.OConfig;
using IXTEZO.OConfig2;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Edit page for tbProduct built on AdminPageSet. Edit, copy and new modes are told apart by
    /// OID and OAction: OID below 1 means a new record, and OAction "copy" with OID above 0 loads
    /// an existing row but saves it as a new one.
    /// </summary>
    public class products_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtShortTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumnsSource;
        protected System.Web.UI.WebControls.HiddenField hdnSelectedColumn;
        protected System.Web.UI.WebControls.Button btnColumn;
        protected ManagerUserControl.RelevantColumn RelevantColumn;
        protected System.Web.UI.WebControls.Label productAttr;
        protected System.Web.UI.HtmlControls.HtmlGenericControl labAttr;
        protected System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected ManagerUserControl.radio_controls radioUrlNo;
        protected ManagerUserControl.radio_controls radioUrlYes;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        protected System.Web.UI.WebControls.TextBox txtTag;
        protected ManagerUserControl.ThumbnailImage ThumbnailImage;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.HiddenField hdproductdiretorie;
        protected System.Web.UI.WebControls.HiddenField hdmobileproductdiretorie;
        protected System.Web.UI.WebControls.CheckBox isTongbu;
        protected System.Web.UI.WebControls.HiddenField hdContent;
        protected System.Web.UI.WebControls.Repeater rpDetailExtend;
        protected System.Web.UI.WebControls.HiddenField hdAllContent;
        protected System.Web.UI.WebControls.HiddenField hdSeparate;
        protected System.Web.UI.WebControls.HiddenField hdAllTitle;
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
        protected System.Web.UI.WebControls.HiddenField hdBannerPath;
        protected System.Web.UI.WebControls.CheckBox chkIsFullScreen;
        protected System.Web.UI.WebControls.TextBox txtBannerURL;
        protected System.Web.UI.WebControls.TextBox txtBannerAlt;
        protected System.Web.UI.WebControls.CheckBox cbxShopUrl;
        protected System.Web.UI.WebControls.TextBox txtShopUrl;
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
        protected ManagerUserControl.SelectRelevant RelevantNews;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// The tbProduct being shown or saved. ReadObject, FillObject and SaveObject assign it, and
        /// SetupObject and SaveObject read its fields afterwards, so one of those must run before
        /// it is used.
        /// </summary>
        protected tbProduct OBJ;

        /// <summary>
        /// Hides the base Profile with a typed cast of Context.Profile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        /// <summary>
        /// Hides the base ApplicationInstance with a cast to the application's global_asax type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        /// <summary>
        /// Item label used in the duplicate-title alert in SaveObject and in the delete log entry
        /// in LinkButton_Click2.
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "产品中心"; 
            }
        }
        /// <summary>
        /// Table name passed to AdminTools.CheckTitle when SaveObject checks for duplicate titles.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tbProduct";
            }
        }
        /// <summary>
        /// 页面载入事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. Postbacks do not rebuild the dynamic attribute
            // controls here, so their values are read straight from Request.Form by name (see RF).
            if (!IsPostBack)
            {
                #region 获取默认的模板路径

                // New record: there is nothing to delete, so the delete control is hidden, both
                // time boxes start from InputTime and the hit count starts at zero.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    txtInputTime.Text = txtShowTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    txtHits.Text = "0";
                    CreateTagExtend("-1", string.Empty);

                    {
                        // Default desktop and mobile detail-page template paths come from the app
                        // config and the mobile global settings. A hidden field is changed only
                        // when the value found is non-empty. FillObject later joins both fields
                        // into DetaiPageURL.
                        string d = "ProductTemplatePath";
                        string tempPath = NewTools.GetAppWebConfig(d);

                        if (!string.IsNullOrEmpty(tempPath))
                        {
                            hdproductdiretorie.Value = tempPath;
                        }
                        tempPath = NewTools.GetMobileGlobal(d);

                        if (!string.IsNullOrEmpty(tempPath))
                        {
                            hdmobileproductdiretorie.Value = tempPath;
                        }


                        // When the ProductTongBu setting equals "true", new products start with
                        // mobile content sync checked.
                        if (NewTools.GetAppWebConfig("ProductTongBu").Equals("true"))
                        {
                            this.isTongbu.Checked = true;
                        }
                    }
                }
                #endregion

                this.FillRanking();
                // The readonly attribute blocks typing in the time boxes on the client. Their text
                // still posts back, and FillObject parses txtShowTime.
                txtShowTime.Attributes.Add("readonly", "readonly");
                txtInputTime.Attributes.Add("readonly", "readonly");
                //加载栏目列表
                BindColumns();
                SetupObject();
                // Puts the separator into the page so client script can use the same separator
                // that AllTitle, AllContent and DetaiPageURL are split on.
                hdSeparate.Value = IXTEZO.Admin.Tools.AdminTools.Separate;
            }

            // Runs on every request, postbacks included, after the first-load setup.
            InvokeMethod("Page_Load_After",sender,e);
        }

        /// <summary>
        /// 装配控件与对象
        /// </summary>
        protected virtual void SetupObject()
        {
            #region "非空处理"

            // New records have nothing to load. OBJ stays null, and the controls keep the defaults
            // set in Page_Load.
            if (OID < 1)
            {
                return;
            }

            #endregion
            //从数据库读取出对象并验证该对象是否可用
            ReadObject();

            // A copy gets the current time for both InputTime and ShowTime. FillObject skips
            // Attach for copies, so the save inserts a new row.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            // The stored OrderID goes into the Ranking property, which FillObject reads back.
            Ranking = OBJ.OrderID;
            txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
            txtPageTitle.Text = OBJ.PageTitle;
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            cbxKeywordContain.Checked = OBJ.KeywordContain;
            // Keyword settings are selected by value in their dropdowns, matching the ParseInt
            // reads in FillObject.
            ComUtls.SetSelectedItemByValue(dropKeywordMax, OBJ.KeywordMax);
            ComUtls.SetSelectedItemByValue(dropKeywordRepeat, OBJ.KeywordRepeat);
            txtTag.Text = OBJ.Tag;
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            txtShortDesc.Text = OBJ.ShortDesc;
            // The editor gets the stored content, but FillObject reads content from hdContent and
            // not from this editor.
            txtContent.Value = OBJ.Content;
            hdThumbnail.Value = OBJ.PhotoPath;
            //加密了链接种类的，解密成文本框显示
            string ShowURL = OBJ.URL;
            if (OBJ.URL.StartsWith("/redirect" + Common.ReWriteUrlExt + "?"))
            {
                // The prefix contains "?", so once StartsWith matched the index is always above 0.
                // Substring keeps only the encrypted part.
                int equalsIndn = ShowURL.IndexOf("?");
                if (equalsIndn > 0)
                {
                    ShowURL = ShowURL.Substring(equalsIndn + 1);

                    if (!string.IsNullOrEmpty(ShowURL))
                    {
                        ShowURL = StringUtls.Encryption.Decrypt(ShowURL, true);
                    }
                }
            }
            txtUrl.Text = ShowURL;
            // The URL radio pair follows the decoded text: No when it is empty, Yes otherwise.
            radioUrlNo.Checked = string.IsNullOrEmpty(ShowURL);
            radioUrlYes.Checked = !radioUrlNo.Checked;
            //设置栏目状态
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            // The SelectedColumnID setter also updates hdnSelectedColumn and the column dropdown,
            // keeping all three in step.
            SelectedColumnID = OBJ.ColumnID;
            //设置推荐项
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            // Delay is stored as an int, and only the value 1 ticks the box. FillObject writes 1
            // or 0 back.
            chkIsDelay.Checked = OBJ.Delay == 1;
            txtShowTime.Text = OBJ.ShowTime.ToString("yyyy-MM-dd HH:mm:ss");
            //设置星级
            ComUtls.SetSelectedItemByValue(ddlStar, OBJ.Stars);
            //设置点击数
            txtHits.Text = OBJ.Hits.ToString();
            RelevantColumn.Value = OBJ.OtherColumns;
            RelevantProducts.Value = OBJ.MsgProductIDs;
            RelevantNews.Value = OBJ.MsgNewsIDs;
            // FirstPage holds a page path. Only the part after the last '/' is shown. The block
            // below overwrites this with ".html" removed whenever FirstPage is non-empty.
            txtFileName.Text = string.IsNullOrEmpty(OBJ.FirstPage) ? string.Empty : OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1);
            hidFileName.Value = txtFileName.Text;
            // Rebuilds the attribute inputs for the product's column using the saved
            // "$$id||value$$" attribute string, and binds the extension tags from the saved
            // ExtendName list.
            CreateControls(OBJ.ColumnID.ToString(), OBJ.Attribute);
            CreateTagExtend(OBJ.ColumnID.ToString(), OBJ.ExtendName);
            ThumbnailImage.Value = OBJ.OtherPhotos;
            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;

            // DetaiPageURL holds the desktop and mobile template paths joined by
            // AdminTools.Separate, as FillObject writes them. Example: "d" + sep + "m" splits to
            // arr[0] "d" for desktop and arr[1] "m" for mobile. The plain assignment above stays
            // only when the split returns null.
            hdproductdiretorie.Value = OBJ.DetaiPageURL;
            string[] arr = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (arr != null && arr.Length > 0)
            {
                hdproductdiretorie.Value = arr[0];

                if (arr.Length > 1)
                {
                    hdmobileproductdiretorie.Value = arr[1];
                }
            }

            isTongbu.Checked = OBJ.isToMobile;
            
            // Example: FirstPage "/product/abc.html" gives "abc" in both the text box and the
            // hidden field.
            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                string f = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html","");
                txtFileName.Text = f;
                hidFileName.Value = f;
            }
            
            // A copy must not reuse the source product's page file name, so both file-name fields
            // are cleared.
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }
            // The shop-URL checkbox is ticked when a shop URL is stored. FillObject blanks the URL
            // again when the box is unticked.
            cbxShopUrl.Checked = OBJ.ShopUrl.Length>0;
            txtShopUrl.Text = OBJ.ShopUrl;
            // Passes OBJ to SetOtherFieldValue after every built-in field has been set.
            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 装配对象
        /// </summary>
        protected virtual void FillObject()
        {
            // Starts from a fresh entity. Only a true edit (OID above 0 and not a copy) gets OID
            // as its ID and is attached. New records and copies go through the insert path, where
            // SaveObject looks up the new ID afterwards.
            OBJ = new tbProduct();

            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;


            // InputTime comes from the page's InputTime property, not from the txtInputTime text.
            OBJ.InputTime = InputTime;
            // Full-width commas are replaced with ASCII commas so these lists use a single
            // delimiter. Example: "a，b" becomes "a,b".
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，","," );
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            OBJ.KeywordContain = cbxKeywordContain.Checked;
            // KeywordMax is read from SelectedValue and KeywordRepeat from Text. For a
            // DropDownList both give the selected value, and each is parsed with 1 as the second
            // ParseInt argument.
            OBJ.KeywordMax = ComUtls.ParseInt(dropKeywordMax.SelectedValue, 1);
            OBJ.KeywordRepeat = ComUtls.ParseInt(dropKeywordRepeat.Text.Trim(), 1);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle =txtShortTitle.Text.Trim();
            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.OtherPhotos = ThumbnailImage.Value;
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            // Content is taken from the hidden field hdContent. SetupObject fills the editor
            // txtContent, but that value is not read here.
            OBJ.Content = hdContent.Value;
            // A link that starts with "http" or "www" is wrapped into the encrypted redirect form
            // unless the IsChain setting is "false". Example: a value starting with "www" becomes
            // "/redirect" + ReWriteUrlExt + "?" + its encryption. Other text, relative paths
            // included, is stored as typed. SetupObject reverses the wrapping for display.
            string ShowURL = txtUrl.Text.Trim();
            if (!string.IsNullOrEmpty(ShowURL) && (ShowURL.StartsWith("http") || ShowURL.StartsWith("www")))
            {
                if (!AppWebConfigSet.GetAppWebConfig("IsChain").Equals("false"))
                {
                    ShowURL = "/redirect" + Common.ReWriteUrlExt + "?" + StringUtls.Encryption.Encrypt(ShowURL, true);
                }
            }
            OBJ.URL = ShowURL;


            //设置栏目项
            OBJ.ColumnID = SelectedColumnID;
            OBJ.OtherColumns = RelevantColumn.Value;
            // Attribute is built from the posted dynamic inputs of the selected column in the
            // "$$id||value$$" format that CreateControls parses.
            OBJ.Attribute = GetControlValueList(SelectedColumnID.ToString());
            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cblAuthority);
            // BrandKeyName is always saved as empty from this page.
            OBJ.BrandKeyName = string.Empty;
            //设置推荐项
            OBJ.Hits = ComUtls.ParseInt(txtHits.Text.Trim(), 0);
            // ShowTime is parsed from the readonly text box written in "yyyy-MM-dd HH:mm:ss"
            // format.
            OBJ.ShowTime = ComUtls.ParseDateTime(txtShowTime.Text.Trim());
            OBJ.Stars = ComUtls.ParseInt(ddlStar.SelectedValue, 0);
            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.Delay = chkIsDelay.Checked ? 1 : 0;
            // ExtendName is the posted list of extension titles joined by Separate.
            // CreateTagExtend splits it again when the product is reopened.
            OBJ.ExtendName = hdAllTitle.Value.Trim();

            {
                // True edit with mobile enabled: the stored MContent is loaded. With sync checked,
                // mobile content is regenerated from the desktop content through StringRegex.
                // Otherwise the stored mobile content is kept and regenerated only when it is
                // empty. With mobile disabled, MContent is not assigned on this path.
                if (OID > 0 && OAction != "copy")
                {
                    if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
                    {
                        tbProduct _OBJ = DbSession.Default.Get<tbProduct>(tbProduct._.ID == OID);
                        string c = _OBJ == null ? "" : _OBJ.MContent;
                        if (isTongbu.Checked)
                        {
                            OBJ.MContent = IXTEZO.Mobile.String.StringRegex(OBJ.Content);
                        }
                        else
                        {
                            OBJ.MContent = string.IsNullOrEmpty(c) ? IXTEZO.Mobile.String.StringRegex(OBJ.Content) : c;
                        }
                    }
                }
                else
                {
                    // New records and copies start with blank mobile fields and page model
                    // "model1", which is also the model SaveObject passes to the mobile page
                    // generator. They are marked not deleted.
                    OBJ.MobilePage = "";
                    OBJ.PageModel = "model1";
                    OBJ.MobilePath = "";
                    OBJ.MTitle = "";
                    OBJ.MContent = "";
                    OBJ.isDelete = false;
                    OBJ.DeleteTime = DateTime.Now;
                }
            }

            OBJ.PhotoName = string.Empty;
            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            OBJ.MsgProductIDs = RelevantProducts.Value;
            OBJ.MsgNewsIDs = RelevantNews.Value;



            // DetaiPageType is always saved as -1 from this page.
            OBJ.DetaiPageType = -1;

            // Stores both template paths in one field. Example: desktop "d" and mobile "m" give
            // "d" + Separate + "m", which SetupObject splits back into the two hidden fields.
            OBJ.DetaiPageURL = hdproductdiretorie.Value.Trim() + IXTEZO.Admin.Tools.AdminTools.Separate + hdmobileproductdiretorie.Value.Trim();
            OBJ.isToMobile = this.isTongbu.Checked;

            // The shop URL is kept only when cbxShopUrl is ticked and is saved as empty otherwise.
            OBJ.ShopUrl = txtShopUrl.Text.Trim();
            if (!cbxShopUrl.Checked)
            {
                OBJ.ShopUrl = "";
            }
            // Passes OBJ to GetOtherFieldValue last, after every built-in field has been assigned.
            GetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // Loads the row with ID equal to OID. When none exists, RedirectErrorPage is called
            // with a message that includes OID.
            OBJ = DbSession.Default.Get<tbProduct>(OID);
            //判断对象是否存在，如不存在，则跳转
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// 当前选中的栏目ID
        /// </summary>
        public int SelectedColumnID
        {
            // Lazily converts the posted hdnSelectedColumn value with GetColumnIDBySID once per
            // request and caches the result. The getter returns it parsed with -1 as the fallback
            // argument, which the column-change handler treats as "no column" because it acts only
            // on values above 0.
            get
            {
                if (!_SelectedColumnID.HasValue)
                    _SelectedColumnID = IXTEZO.Admin.Tools.AdminTools.GetColumnIDBySID(hdnSelectedColumn.Value.Trim());
                return ComUtls.ParseInt(_SelectedColumnID.Value,-1);
            }
            set
            {
                // Writing the cache, hidden field and dropdown together means later reads in the
                // same request return this value without going back to hdnSelectedColumn.
                _SelectedColumnID = value;
                hdnSelectedColumn.Value = value.ToString();
                ddlColumnsSource.SelectedValue = value.ToString();
            }
        }
        /// <summary>
        /// Null until the first read or write of SelectedColumnID in the request.
        /// </summary>
        private int? _SelectedColumnID = null;

        /// <summary>
        /// 绑定栏目列表
        /// </summary>
        protected virtual void BindColumns()
        {
            // Fills the column dropdown with showcase-type columns, using ReName as the text and
            // ID as the value. The first item's text is replaced with a root label.
            DT = IXTEZO.Admin.Tools.AdminTools.GetColumsByCacheByOrderBySID(ColumnType.ShowCase.ToString());
            ComUtls.BindDataToDropDownList(this.ddlColumnsSource, DT.DefaultView, "ReName", "ID");
            ddlColumnsSource.Items[0].Text = "产品根目录";
            DT = OCache.UserGroup;
            // User groups from OCache.UserGroup become the authority checkboxes, with Title as
            // text and ID as value. The first bound group is removed and is not offered as a
            // choice.
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
            cblAuthority.Items.RemoveAt(0);
        }

        /// <summary>
        /// 保存或更新事件
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Passes the trimmed title and SaveObject as a delegate to the base page's
            // ActionEditorButton_Click, which decides when SaveObject runs.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // Soft delete: the row is kept but flagged with isDelete and the current DeleteTime.
            // Client script then shows an alert and returns to the list view, and a delete log
            // entry records the affected row count. Nothing happens when OID is below 1.
            if (OID > 0)
            {

                int rowCount = DbSession.Default.Update<tbProduct>(new Field[]{tbProduct._.isDelete,tbProduct._.DeleteTime}, new object[]{true,System.DateTime.Now}, tbProduct._.ID==OID);
                Response.Write("<script language=javascript>_alert('删除成功！',true,function(){listView();});</script>");
                AdminTools.InsertLog(ItemName, txtTitle.Text, true, rowCount,
                    RequestActions.Delete, OID);
            }
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            // The duplicate-title check applies only to rows that will be inserted (new or copy).
            // On a match it alerts, keeps the page out of list view and returns before anything is
            // saved.
            if (OID < 1 || OAction == "copy")
            {
                if (IXTEZO.Admin.Tools.AdminTools.CheckTitle(TableName, txtTitle.Text))
                {
                    _Alert(string.Format("保存失败，已有相同标题的{0}！", ItemName));
                    IsListView = false;
                    return;
                }
            }
            // FillObject must run before the permission check because the check may override
            // OBJ.Enable.
            FillObject();
            bool Enable = false;
            // CheckManagerUsersDataInput hands back an Enable value through ref. OBJ.Enable takes
            // it only when the call returns true; otherwise the radio choice stays.
            if (IXTEZO.Admin.Tools.AdminTools.CheckManagerUsersDataInput(OID, OAction, ColumnType.ShowCase.ToString(), ref Enable))
            {
                OBJ.Enable = Enable;
            }
            // The row count from Save is passed to SaveObjectNotify at the end.
            int rowCount = DbSession.Default.Save<tbProduct>(OBJ);

            // True edit: attribute rows and extension rows are rewritten under OID, the mobile
            // page and then the desktop page are regenerated with the entered file name, and OBJ
            // is reloaded from the database.
            if (OID > 0 && OAction != "copy")
            {
                SaveControlValueList(SelectedColumnID.ToString(), OID);
                SaveTagExtend(OID);
                ///调用生成详细页
                IXTEZO.Web.Mobile.CreateHTML.CreateProductHtml(OID, txtFileName.Text,"model1");
                IXTEZO.Web.Tools.CreateHTML.CreateProductHtml(OID, txtFileName.Text);
                ReadObject();
            }
            else
            {
                // Insert path: the new product's ID is taken as the largest ID in tbProduct. That
                // ID is used for the attribute rows, extension rows and page generation, and OBJ
                // is then reloaded by it.
                int id = (int)DbSession.Default.Max<tbProduct>(tbProduct._.ID, new WhereClip("1=1"));

                SaveControlValueList(SelectedColumnID.ToString(), id);
                SaveTagExtend(id);
                ///调用生成详细页
                IXTEZO.Web.Mobile.CreateHTML.CreateProductHtml(id, txtFileName.Text, "model1");
                IXTEZO.Web.Tools.CreateHTML.CreateProductHtml(id, txtFileName.Text);
                OBJ = DbSession.Default.Get<tbProduct>(id);
            }

            // Page_Load does not recreate the dynamic attribute inputs on postback, so they are
            // rebuilt here from the saved attribute string so the page shows them after saving.
            CreateControls(SelectedColumnID.ToString(), OBJ.Attribute);
            RelevantColumn.Value = OBJ.OtherColumns;
            {
                int thisColumnID = this.SelectedColumnID;

                // The thumbnail is passed to the mobile uploader for the current column. When
                // mobile is enabled, each entry of OtherPhotos, split by ComUtls.SplitByEnter, is
                // passed to the others-photo uploader.
                IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveObject(thisColumnID.ToString(), ColumnType.ShowCase, this.hdThumbnail.Value.Trim());

                if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "true")
                {
                    if (!string.IsNullOrEmpty(OBJ.OtherPhotos))
                    {
                        string[] arrOthers = ComUtls.SplitByEnter(OBJ.OtherPhotos);
                        if (arrOthers != null && arrOthers.Length > 0)
                        {
                            for (int i = 0; i < arrOthers.Length; i++)
                            {
                                IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveOthersPhoto(SelectedColumnID.ToString(), ColumnType.ShowCase, arrOthers[i]);
                            }
                        }
                    }
                }
                // Reports the outcome with the Save row count and the trimmed title.
                SaveObjectNotify(rowCount, txtTitle.Text.Trim());
            }
        }

        /// <summary>
        /// 栏目下拉框选择事件
        /// </summary>
        protected virtual void ddlColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
             // The column comes from SelectedColumnID, which reads hdnSelectedColumn and not the
             // dropdown directly. Only IDs above 0 rebuild anything.
             string columnId = SelectedColumnID.ToString();

            if (ComUtls.ParseInt(columnId) > 0)
            {
                // New record: the column's extension tags are built from its defaults, and
                // attribute inputs are built with no saved values.
                if (OID < 1)
                {
                    CreateTagExtend(columnId, string.Empty);
                    CreateControls(columnId, "");
                }
                else
                {
                    // Existing record: attribute inputs are built from the saved attribute string.
                    // Values are looked up by attribute ID, so an attribute present in both the
                    // old and new column keeps its saved value and the others start empty.
                    ReadObject();

                    if (columnId != OBJ.ColumnID.ToString())
                    {
                        CreateControls(columnId, OBJ.Attribute);
                    }
                    else
                    {
                        CreateControls(columnId, OBJ.Attribute);
                    }

                    // CreateTagExtend returns early when the repeater already holds items, such as
                    // items restored from viewstate, so the tag list is rebuilt only when the
                    // repeater is empty.
                    CreateTagExtend(columnId, OBJ.ExtendName);
                }
            }
        }

        /// <summary>
        /// 扩展标签
        /// </summary>
        protected virtual void rpDetailExtend_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled. Header, footer and separator items have no DataRowView.
            // Each row's single column is the extension title.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView dr = (DataRowView)e.Item.DataItem;
                System.Web.UI.WebControls.HiddenField hdExtendTag = (System.Web.UI.WebControls.HiddenField)e.Item.FindControl("hdExtendTag");

                if (hdExtendTag == null)
                {
                    return;
                }

                if (this.OID > 0)
                {
                    // For a saved product, looks up extension content for this title ordered by
                    // OrderID then ID, calling ToDataTable with argument 1, and uses it only when
                    // exactly one row comes back.
                    WhereClip wc = tbProductDetailExtend._.ProductID == OID && tbProductDetailExtend._.Title == dr[0].ToString();
                    DataTable dt = DbSession.Default.From<tbProductDetailExtend>().Select(tbProductDetailExtend._.ID, tbProductDetailExtend._.Content).Where(wc).OrderBy(tbProductDetailExtend._.OrderID.Asc && tbProductDetailExtend._.ID.Asc).ToDataTable(1);

                    if (dt.Rows.Count.Equals(1))
                    {
                        hdExtendTag.Value = dt.Rows[0][tbProductDetailExtend._.Content.Name].ToString();
                        // When saved content is found, the hidden field's ID gets the title
                        // appended.
                        hdExtendTag.ID = "hdExtendTag" + dr[0].ToString();
                    }
                }

                // Without saved content, the content falls back to a file named in
                // ProductShortDescExtend. That setting is a "$$"-separated list of "title||path"
                // entries, and "$$" is prefixed so the first entry matches too. Example: setting
                // "Specs||/tpl/specs.html$$Care||/tpl/care.html" with title "Care" contains
                // "$$Care||", so "/tpl/care.html" is read.
                if (string.IsNullOrEmpty(hdExtendTag.Value.Trim()))
                {
                    string newShortDescExtend = IXTEZO.OConfig2.SMTP.ProductShortDescExtend;
                    string title = dr["Title"].ToString();
                    if (!string.IsNullOrEmpty(newShortDescExtend) && ("$$" + newShortDescExtend).Contains("$$" + title + "||"))
                    {
                        string[] arrExtend = StringUtls.Split(newShortDescExtend, "$$");
                        string[] arr = null;
                        if (arrExtend != null && arrExtend.Length > 0)
                        {
                            foreach (string item in arrExtend)
                            {
                                if (item.StartsWith(title + "||"))
                                {
                                    arr = StringUtls.Split(item, "||");
                                    if (arr != null && arr.Length > 1)
                                    {
                                        string fileFullPath = arr[1].Trim();
                                        // A path is read only when its last '/' is past position
                                        // 0. Example: "/tpl/care.html" (last slash at index 4) is
                                        // read, while "/care.html" (index 0) is not.
                                        if (!string.IsNullOrEmpty(fileFullPath)
                                            && fileFullPath.LastIndexOf('/') > 0
                                            )
                                        {
                                            hdExtendTag.Value = IOUtls.ReadFile(IOUtls.GetMapPath(fileFullPath));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 判断是否不生成扩展标签
        /// </summary>
        /// <param name="ColumnID"></param>
        /// <returns></returns>
        protected virtual bool CreateTagExtend_(string ColumnID)
        {
            // Returns true only for "-1", the value that means no extension tags are built. Being
            // virtual, a derived page can change the rule.
            return ColumnID.Equals("-1");
        }
        /// <summary>
        /// 生成扩展标签
        /// </summary>
        protected virtual void CreateTagExtend(string ColumnID, string Extends)
        {
            // Builds nothing for column "-1" or when the repeater already has items.
            if (CreateTagExtend_(ColumnID))
                return;
            if(this.rpDetailExtend.Items.Count>0){return;}
            ArrayList al = null;
            // Without saved titles, the list is the column's ExtendTag (enabled column only) plus
            // the title part of every ProductShortDescExtend entry.
            if (string.IsNullOrEmpty(Extends))
            {
                WhereClip wc = tbProductColumn._.ID == ColumnID && tbProductColumn._.Enable == true;
                DataTable dt = DbSession.Default.From<tbProductColumn>()
                  .Select(tbProductColumn._.ID, tbProductColumn._.ExtendTag)
                  .Where(wc)
                  .ToDataTable(1);

                string newShortDescExtend = IXTEZO.OConfig2.SMTP.ProductShortDescExtend;
                string ss = string.Empty;
                if (!string.IsNullOrEmpty(newShortDescExtend))
                {
                    string[] arrOtherShortDescExtend = StringUtls.Split(newShortDescExtend, "$$");
                    if (arrOtherShortDescExtend != null && arrOtherShortDescExtend.Length > 0)
                    {
                        foreach (string item in arrOtherShortDescExtend)
                        {
                            string[] arrs = StringUtls.Split(item, "||");
                            if (arrs != null && arrs.Length > 0)
                            {
                                // Collects the title before "||" of each entry. Example:
                                // "C||/p/c.html$$D||/p/d.html" gives ",C,D", which the Trim below
                                // turns into "C,D".
                                ss += "," + arrs[0];
                            }
                        }
                    }
                }
                ss = ss.Trim(',');

                string s;
                // Example: ExtendTag "A,B" plus "C,D" gives "A,B,C,D". With an empty ExtendTag,
                // ",C,D" is trimmed to "C,D". When the column row is missing, only the configured
                // titles are used.
                if (dt.Rows.Count.Equals(1))
                {
                    s = dt.Rows[0][tbProductColumn._.ExtendTag.Name].ToString();
                    s += "," + ss;
                }
                else
                {
                    s = ss;
                }
                s = s.Trim(',');
                string[] arr = StringUtls.Split(s, ",");
                if (arr != null)
                    al = new ArrayList(arr);
                else al = new ArrayList();
            }
            else
            {
                // With saved titles (ExtendName), the list is split on Separate, the same
                // separator FillObject's hdAllTitle value uses.
                string[] arr = StringUtls.Split(Extends, IXTEZO.Admin.Tools.AdminTools.Separate);
                if (arr != null && arr.Length > 0)
                {
                    al = new ArrayList(arr);
                }
            }

            // An empty or null list leaves the repeater unbound.
            if (al == null || al.Count == 0)
            {
                return;
            }
            else
            {
                // A one-column "Title" table is the repeater's data source. ItemDataBound reads
                // that column as dr[0] and dr["Title"].
                DataTable dtTagExtend = new DataTable("tbTagExtend");

                DataColumn dc = new DataColumn();

                dc.ColumnName = "Title";
                dc.DataType = System.Type.GetType("System.String");
                dc.AllowDBNull = true;
                dc.DefaultValue = "";

                //加入表的列集合
                dtTagExtend.Columns.Add(dc);
                for (int i = 0; i < al.Count; i++)
                {

                    // Blank or whitespace-only titles get no row.
                    if (al[i].ToString().Trim().Length > 0)
                    {
                        //添加DataSet表行对象
                        DataRow drData = dtTagExtend.NewRow();
                        drData[0] = al[i];
                        //加入表的行集合
                        dtTagExtend.Rows.Add(drData);
                    }

                }

                this.rpDetailExtend.DataSource = dtTagExtend.DefaultView;
                this.rpDetailExtend.DataBind();
            }
        }

        /// <summary>
        /// Posted extension contents, split on Separate and cached for the request. A null split
        /// becomes an empty array, so SaveTagExtend can index into it. Entries pair by index with
        /// AllTitle.
        /// </summary>
        protected string[] AllContent
        {
            get
            {
                if (_AllContent == null)
                {
                    _AllContent = StringUtls.Split(RF("hdAllContent"), IXTEZO.Admin.Tools.AdminTools.Separate);

                    if (_AllContent == null)
                    {
                        _AllContent = new string[0];
                    }
                }
                return _AllContent;
            }
        }
        /// <summary>
        /// Posted extension titles, split and cached the same way as AllContent.
        /// </summary>
        protected string[] AllTitle
        {
            get
            {
                if (_AllTitle == null)
                {
                    _AllTitle = StringUtls.Split(RF("hdAllTitle"), IXTEZO.Admin.Tools.AdminTools.Separate);

                    if (_AllTitle == null)
                    {
                        _AllTitle = new string[0];
                    }
                }
                return _AllTitle;
            }
        }
        /// <summary>
        /// Both stay null until their property is first read in the request.
        /// </summary>
        private string[] _AllContent = null;
        private string[] _AllTitle = null;
        /// <summary>
        /// 保存扩展标签
        /// </summary>
        protected virtual void SaveTagExtend(int ProductID)
        {
            // On a true edit, all extension rows of the product are deleted before reinserting.
            // New records and copies save under a new ID, which has no rows to clear.
            if (OID > 0 && OAction != "copy")
            {
                NWhere = tbProductDetailExtend._.ProductID == OID;
                DbSession.Default.Delete<tbProductDetailExtend>(NWhere);
            }
            string content = string.Empty;
            // Titles pair with contents by index. A missing content becomes empty, and empty
            // titles are skipped.
            for (int i = 0; i < AllTitle.Length; i++)
            {
                string T = AllTitle[i];

                if (!string.IsNullOrEmpty(T))
                {
                    if (i < AllContent.Length)
                    {
                        content = AllContent[i];
                    }
                    else
                    {
                        content = string.Empty;
                    }

                    tbProductDetailExtend o = new tbProductDetailExtend();
                    o.ProductID = ProductID;
                    o.Title = T;
                    // OrderID uses steps of five by position. Example: i = 0, 1, 2 gives 0, 5, 10,
                    // and skipped empty titles leave gaps. ItemDataBound orders lookups by OrderID
                    // then ID.
                    o.OrderID = 5 * i;
                    o.InputTime = DateTime.Now;
                    o.Content = content;

                    DbSession.Default.Save<tbProductDetailExtend>(o);
                }
            }
        }


        /// <summary>
        /// 根据栏目动态生成相应的控件
        /// </summary>
        protected virtual void CreateControls(string ColumnID, string Attribute)
        {
            // The selected column's row in the cached product column table supplies the column's
            // Attribute, a comma-separated list of attribute IDs. Nothing is built when no row
            // matches or the list is empty.
            Label AttrPlaceHolder = this.productAttr;
            DataRow[] rows = IXTEZO.Admin.Tools.AdminTools.GetColumsByCacheByOrderBySID("product").Select(tbProductColumn._.ID.Name + "=" + ColumnID);
            if (rows != null && rows.Length > 0)
            {
                string _AttrList = rows[0]["Attribute"].ToString().Trim().Trim(',');
                if (!string.IsNullOrEmpty(_AttrList))
                {
                    Dictionary<string, string> Attr = new Dictionary<string, string>();
                    string[] attrList = null;
                    string[] attrValue = null;
                    //加载第一次的包含属性值attr集合
                    if (!string.IsNullOrEmpty(Attribute))
                    {
                        attrList = StringUtls.Split(Attribute, "$$");
                        if (attrList.Length > 0)
                        {
                            for (int i = 0; i < attrList.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(attrList[i]))
                                {
                                    attrValue = StringUtls.Split(attrList[i], "||");
                                    if (attrValue != null && attrValue.Length > 1 && !Attr.ContainsKey(attrValue[0]))
                                    {
                                        Attr.Add(attrValue[0], attrValue[1]);
                                    }
                                }
                            }
                        }
                    }
                    System.Web.UI.WebControls.Table T = new Table();
                    T.CssClass = "attribute_table";
                    T.BorderWidth = 0;
                    T.CellPadding = 0;
                    T.CellSpacing = 0;

                    // Attribute definitions are cached under "ProductAttributeColumn". When the
                    // cache is empty, enabled rows of VW_ProductAttributeColumn ordered by OrderID
                    // are loaded and cached. Filtering and reordering then happen on a copy.
                    DataTable dtCache = IXTEZO.Admin.Tools.AdminTools.GetCache<DataTable>("ProductAttributeColumn");
                    if (dtCache == null)
                    {
                        dtCache = DbSession.Default.From<VW_ProductAttributeColumn>().Where(VW_ProductAttributeColumn._.Enable == 1).OrderBy(VW_ProductAttributeColumn._.OrderID.Asc).ToDataTable();
                        IXTEZO.Admin.Tools.AdminTools.AddCache("ProductAttributeColumn", dtCache);
                    }
                    DataTable dtV = dtCache.Copy();
                    dtV.DefaultView.RowFilter = " ID in(" + _AttrList + ")";
                    // Unless ProductAttributeOrderByCharIndex is "false", each row's OrderID is
                    // replaced by the character position of ",id," in ",list,", so inputs follow
                    // the column's listed order. Example: list "7,3" becomes ",7,3,", giving 7
                    // position 0 and 3 position 2, so 7 comes first. Rows not in the list get 200.
                    bool f = !NVEngine.Tools.NewTools.GetAppWebConfig("ProductAttributeOrderByCharIndex").Equals("false");
                    if (f)
                    {
                        string _AttrList2 = "," + _AttrList + ",";
                        foreach (DataRow item in dtV.Rows)
                        {
                            int ij = _AttrList2.IndexOf("," + item["ID"].ToString() + ",");
                            if (ij > -1)
                            {
                                item["OrderID"] = ij;
                            }
                            else
                            {
                                item["OrderID"] = 200;
                            }
                        }
                        dtV.DefaultView.Sort = "OrderID asc";
                    }
                    DataView dv = dtV.DefaultView;
                    // The attributes label is shown only when the column has at least one matching
                    // attribute.
                    if (dv.Count > 0)
                    {
                        labAttr.Visible = true;
                    }
                    // Each attribute gets a row with a title cell "tc1_"+id and a value cell
                    // "tc2_"+id. Value input IDs use the prefixes that GetControlValueList and
                    // SaveControlValueList read from Request.Form.
                    foreach (DataRowView drv in dv)
                    {
                        TableRow row = new TableRow();
                        TableCell cell = new TableCell();

                        string id = drv["id"].ToString();
                        string colTitle = drv["title"].ToString();
                        string ctlType = drv["controlType"].ToString().ToLower();
                        string valueList = drv["valueList"].ToString().Trim(',');

                        cell.ID = "tc1_" + id;
                        cell.CssClass = "attribute_td_title";
                        Label lbl = new Label();
                        lbl.Text = colTitle + "：";
                        lbl.CssClass = "attribute_td_span_title";
                        cell.Controls.Add(lbl);
                        row.Controls.Add(cell);

                        //value
                        cell = new TableCell();
                        cell.ID = "tc2_" + id;
                        cell.CssClass = "attribute_td_content";
                        // Text and textarea types share "txt"+id and differ only in TextMode and
                        // CSS. The text is the saved value, and an attribute without a saved value
                        // gets none.
                        if (ctlType.Equals("textbox") || ctlType.Equals("textarea"))
                        {
                            TextBox txt = new TextBox();

                            txt.ID = "txt" + id;
                            string ss;
                            Attr.TryGetValue(id, out ss);
                            txt.Text = ss;

                            if (ctlType.Equals("textarea"))
                            {
                                txt.TextMode = TextBoxMode.MultiLine;
                                cell.CssClass += " attribute_textarea";
                            }
                            else
                            {
                                cell.CssClass += " attribute_textbox";
                            }
                            cell.Controls.Add(txt);
                        }
                        else if (ctlType.Equals("dropdownlist"))
                        {
                            // Options are the value-tree rows whose IDs appear in the attribute's
                            // valueList. Both text and value are the Title, so the posted "dpl"+id
                            // value is the option text.
                            DropDownList dpl = new DropDownList();
                            dpl.ID = "dpl" + id;

                            string defaultValue = "";
                            string ss;
                            Attr.TryGetValue(id, out ss);
                            defaultValue = ss;

                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                              DataTable  dt = IXTEZO.OCache.ProductAttributeValueTree.Copy();
                              dt.DefaultView.RowFilter = " ID in(" + valueList + ")";

                                IXTEZO.Utls.UserControls.DropdownList.DataBind(dpl, dt.DefaultView, "Title", "Title", "", "");
                                IXTEZO.Utls.UserControls.DropdownList.SetSelectText(dpl, defaultValue);
                                dt.Dispose();
                            }

                            cell.Controls.Add(dpl);
                            cell.CssClass += " attribute_dropdownlist";
                        }
                        else if (ctlType.ToLower().Equals("radiobuttonlist"))
                        {
                            // The radio list itself is not read back. Clicking an option calls
                            // SetCurrentRadValue, which is given the hidden field "hd"+id and the
                            // option value, and "hd"+id is what the save methods read. The hidden
                            // field starts with the saved value.
                            RadioButtonList rad = new RadioButtonList();
                            rad.ID = "rad" + id;

                            rad.RepeatLayout = RepeatLayout.Flow;
                            rad.RepeatDirection = RepeatDirection.Horizontal;

                            string defaultValue = "";
                            string ss;
                            Attr.TryGetValue(id, out ss);
                            defaultValue = ss;
                            HiddenField hd = new HiddenField();
                            hd.ID = "hd" + id;
                            hd.Value = defaultValue;

                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                                DataTable dt = IXTEZO.OCache.ProductAttributeValueTree.Copy();
                                dt.DefaultView.RowFilter = " ID in(" + valueList + ")";
                                IXTEZO.Utls.UserControls.RadioButtonList
                                .DataBind(rad, dt.DefaultView, "Title", "Title", "");
                                IXTEZO.Utls.UserControls.RadioButtonList
                                    .SetSelectText(rad, defaultValue);
                                foreach (ListItem li in rad.Items)
                                {
                                    li.Attributes.Add("onclick", "SetCurrentRadValue('hd" + id + "','" + li.Value + "')");
                                }
                            }
                            cell.Controls.Add(rad);
                            cell.Controls.Add(hd);
                            cell.CssClass += " attribute_radiobuttonlist";
                        }
                        else if (ctlType.ToLower().Equals("checkboxlist"))
                        {
                            // Hidden field "hd"+id starts with the saved comma-separated titles
                            // and is what the save methods read. Each checkbox calls
                            // SetCurrentCBLValue with that field, its title and its value-tree ID.
                            // Options are sorted by ID, and the loop assumes the items are in the
                            // same order as dt.DefaultView.
                            CheckBoxList cbl = new CheckBoxList();
                            cbl.ID = "cbl" + id;

                            cbl.RepeatDirection = RepeatDirection.Horizontal;
                            cbl.RepeatLayout = RepeatLayout.Flow;
                            HiddenField hd = new HiddenField();
                            hd.ID = "hd" + id;

                            HiddenField hd2 = new HiddenField();
                            hd2.Value = "";//用于保存该checkboxlist值下的id
                            string defaultValue = "";
                            string ss;
                            Attr.TryGetValue(id, out ss);
                            defaultValue = ss;
                            hd.Value = defaultValue;
                            if (ComUtls.ParseInt(id, 0) > 0)
                            {
                                DataTable dt = IXTEZO.OCache.ProductAttributeValueTree.Copy();
                                dt.DefaultView.RowFilter = " ID in(" + valueList + ")";
                                dt.DefaultView.Sort = "ID asc";
                                IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cbl, dt.DefaultView, "Title", "Title");
                                IXTEZO.Utls.UserControls.CheckBoxList
                                    .SetValues(cbl, StringUtls.Split(defaultValue, ","));
                                int valueIndex = 0;
                                foreach (ListItem li in cbl.Items)
                                {
                                    DataRowView drvs = dt.DefaultView[valueIndex];
                                    li.Attributes.Add("onclick", "SetCurrentCBLValue(this,'hd" + id + "','" + li.Value + "','" + drvs["ID"].ToString() + "')");
                                    // Builds the ID list for "hd"+id+"Value". Example: options
                                    // with IDs 12 and 15 give "12,15," and the trailing comma is
                                    // removed below.
                                    hd2.Value += drvs["ID"].ToString() + ",";
                                    valueIndex++;
                                }
                                if (valueIndex > 0)
                                {
                                    hd2.Value = hd2.Value.Substring(0, hd2.Value.Length - 1);
                                }
                            }

                            cell.Controls.Add(cbl);
                            cell.Controls.Add(hd);
                            hd2.ID = "hd" + id + "Value";
                            cell.Controls.Add(hd2);
                            cell.CssClass += " attribute_checkboxlist";
                        }
                        row.Controls.Add(cell);
                        T.Controls.Add(row);
                    }
                    dtCache.Dispose();
                    dtV.Dispose();
                    // The finished table goes into the productAttr label's control collection.
                    AttrPlaceHolder.Controls.Add(T);
                }
            }
        }
        /// <summary>
        /// 保存要新插入的form的数据
        /// </summary>
        protected virtual string GetControlValueList(string ColumnID)
        {
            // Serializes the posted dynamic inputs into the "$$id||value$$" string that
            // CreateControls parses, in the order of the cached attribute view. "|" and "$" inside
            // values become full-width commas so they cannot break the delimiters.
            StringBuilder sbControlValue = new StringBuilder();
            DataRow[] rows = IXTEZO.Admin.Tools.AdminTools.GetColumsByCacheByOrderBySID("product").Select(tbProductColumn._.ID.Name + "=" + ColumnID);
            if (rows != null && rows.Length > 0)
            {
                DataRow drcolumn = rows[0];
                string _AttrList = drcolumn["Attribute"].ToString().Trim().Trim(',');

                if (!string.IsNullOrEmpty(_AttrList))
                {
                    DataTable dtColumn = IXTEZO.Admin.Tools.AdminTools.GetCache<DataTable>("ProductAttributeColumn");
                    if (dtColumn == null)
                    {
                        dtColumn = DbSession.Default.From<VW_ProductAttributeColumn>().Where(VW_ProductAttributeColumn._.Enable == 1).OrderBy(VW_ProductAttributeColumn._.OrderID.Asc).ToDataTable();
                        IXTEZO.Admin.Tools.AdminTools.AddCache("ProductAttributeColumn", dtColumn);
                    }
                    dtColumn.DefaultView.RowFilter = " ID in(" + _AttrList + ")";
                    DataView dv = dtColumn.DefaultView;
                    foreach (DataRowView drv in dv)
                    {
                        string id = drv["id"].ToString();
                        string ctlType = drv["controlType"].ToString().ToLower();
                        sbControlValue.Append(id + "||");
                        string controlValue = string.Empty;
                        if (ctlType.Equals("textbox") || ctlType.Equals("textarea"))
                        {
                            controlValue = RF("txt" + id, "").Trim();
                        }
                        else if (ctlType.Equals("dropdownlist"))
                        {
                            controlValue = RF("dpl" + id, "").Trim();
                        }
                        else if (ctlType.ToLower().Equals("radiobuttonlist"))
                        {
                            controlValue = RF("hd" + id, "").Trim();
                        }
                        else if (ctlType.ToLower().Equals("checkboxlist"))
                        {
                            controlValue = RF("hd" + id, "").Trim();
                        }
                        sbControlValue.Append(controlValue.Replace("|", "，").Replace("$", "，")
                            + "$$");
                    }
                }
            }
            // Example: attribute 3 = "Red" and 7 = "L|XL" build "3||Red$$7||L，XL$$", which is
            // trimmed and wrapped as "$$3||Red$$7||L，XL$$". With no column or no attributes the
            // result is "$$$$".
            return "$$" + sbControlValue.ToString().Trim('$') + "$$";
        }
        /// <summary>
        /// 保存动态表单数据
        /// </summary>
        protected virtual void SaveControlValueList(string ColumnID, int ProductID)
        {
            // Replaces the product's tbProductAttribute rows: the old rows are deleted once the
            // column is found, then one row is saved per listed attribute ID found in
            // OCache.ProductAttributeTree, holding the posted value under KeyNameID. IDs missing
            // from the tree get no row. Input names and value cleaning match GetControlValueList.
            StringBuilder sbControlValue = new StringBuilder();
            tbProductAttribute _OBJ = null;
            string id = string.Empty;
            DataRow[] rows = IXTEZO.Admin.Tools.AdminTools.GetColumsByCacheByOrderBySID("product").Select(tbProductColumn._.ID.Name + "=" + ColumnID);
            if (rows.Length > 0)
            {
                DbSession.Default.Delete<tbProductAttribute>(tbProductAttribute._.ProductID == ProductID);

                DataRow dr = rows[0];
                if (dr[tbProductColumn._.Attribute.Name].ToString().Length > 0)
                {
                    string[] attributeIDs = StringUtls.Split(dr[tbProductColumn._.Attribute.Name].ToString(), ",");
                    foreach (string _ in attributeIDs)
                    {
                        id = _;
                        sbControlValue.Append(id + "||");
                        _OBJ = new tbProductAttribute();
                        _OBJ.ProductID = ProductID;
                        _OBJ.KeyNameID = ComUtls.ParseInt(id, 0);
                        _OBJ.InputTime = DateTime.Now;

                        DataRow[] drProductAttribute = IXTEZO.OCache.ProductAttributeTree.Select("ID=" + id);
                        if (drProductAttribute != null && drProductAttribute.Length > 0)
                        {
                            string ctlType = drProductAttribute[0][tbProductAttributeColumn._.ControlType.Name].ToString().ToLower();
                            string controlValue = string.Empty;
                            if (ctlType.Equals("textbox") || ctlType.Equals("textarea"))
                            {
                                controlValue = RF("txt" + id, "").Trim();
                            }
                            else if (ctlType.Equals("dropdownlist"))
                            {
                                controlValue = RF("dpl" + id, "").Trim();
                            }
                            else if (ctlType.ToLower().Equals("radiobuttonlist"))
                            {
                                controlValue = RF("hd" + id, "").Trim();
                            }
                            else if (ctlType.ToLower().Equals("checkboxlist"))
                            {
                                controlValue = RF("hd" + id, "").Trim();
                            }
                            _OBJ.KeyValue = controlValue.Replace("|", "，").Replace("$", "，");
                            DbSession.Default.Save<tbProductAttribute>(_OBJ);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the posted form value under this exact key, or "" when it is absent or empty.
        /// The dynamic inputs are not recreated on postback, so their values are read here by their
        /// raw IDs.
        /// </summary>
        private string RF(string paraname)
        {
            string result = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                result = Request.Form[paraname].ToString();
            return result;
        }
        /// <summary>
        /// Like RF above, but returns defaultstring instead of "" when the key is absent or empty.
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string result = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                result = Request.Form[paraname].ToString();
            }
            else
            {
                result = defaultstring;
            }
            return result;
        }
}
}
