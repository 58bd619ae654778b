/*
 * Creates or edits a news item. On the first load, new items get default times, template paths and
 * the sync flag; existing items are read by OID and copied into the controls. The column and
 * user-group lists are bound before values are applied. On submit, SaveObject rejects duplicate
 * titles for new or copied items and FillObject builds the entity from the controls. A review rule
 * may override Enable, the row is saved, and static PC and mobile HTML pages are generated for the
 * saved ID. External links are stored encrypted behind a redirect address and decrypted back for
 * editing. A separate delete action marks the row deleted with a timestamp.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Admin.Tools;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Web.API;
using IXTEZO.Utls.UserControls;
using ManagerUserControl;
using System.Collections.Generic;
using log4net;
using System.Web.UI;
using System.Web;
using LitJson;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
    public class news_edit : AdminPageSet
    {
        protected tbNews OBJ;

        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected string str_type = "news";
        protected TextBox txtTitle;
        protected TextBox txtShortTitle;
        protected DropDownList ddlColumnsSource;
        protected Button btnColumn;
        protected radio_controls radioUrlNo;
        protected radio_controls radioUrlYes;
        protected TextBox txtUrl;
        protected HiddenField hdThumbnail;
        protected TextBox txtTag;
        protected TextBox txtShortDesc;
        protected HiddenField hdnewsdiretorie;//pc端新闻发布路径
        protected HiddenField hdmobilenewsdiretorie;//手机端新闻发布路径
        protected CheckBox isTongbu;//是否同步至手机端
        protected IXTEZOEditor_IXTEZOEditor txtContent;
        protected TextBox txtFileName;
        protected HiddenField hidFileName;

        protected TextBox txtTitleKeyword;//标题关键字
        protected TextBox txtPageTitle;
        protected TextBox txtMetaKeyword;
        protected TextBox txtMetaDescription;
        protected CheckBox cbxKeywordContain;
        protected DropDownList dropKeywordRepeat;
        protected DropDownList dropKeywordMax;

        protected TextBox txtAuthor;//作者
        protected TextBox txtAuthorURL;//作者地址

        protected TextBox txtEditor;//责任编辑
        protected TextBox txtEditorURL;//责任编辑地址

        protected TextBox txtReffer;//来源
        protected TextBox txtRefferURL;//来源地址

        protected HiddenField hdBannerPath;
        protected CheckBox chkIsFullScreen;
        protected TextBox txtBannerURL;
        protected TextBox txtBannerAlt;
        protected TextBox txtHits;
        protected System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected DropDownList ddlRanking;
        protected DropDownList ddlStar;
        protected CheckBox chkIsDelay;
        protected CheckBox chkIsCommend;
        protected CheckBox chkIsBest;
        protected CheckBox chkIsTop;
        protected radio_controls rdoEnableYes;
        protected radio_controls rdoEnableNo;
        protected TextBox txtShowTime;
        protected TextBox txtInputTime;
        protected SelectRelevant RelevantProducts;
        protected SelectRelevant RelevantNews;
        protected Button btnSave;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form1;
        #region 属性设定
        protected override string ItemName
        {
            get { return "资讯"; }
        }

        protected override string TableName
        {
            get { return "tbNews"; }
        }
        #endregion

        #region protected void Page_Load(object sender, EventArgs e) ...
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    //如果添加则删除按键不可见
                    btnDel.Visible = false;
                    // Both time boxes show the base InputTime in the same format that FillObject
                    // parses back.
                    txtInputTime.Text = txtShowTime.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
                    //访问量
                    txtHits.Text = "0";
                    //初始化模板路径样式
                    var tempPath = "NewsTemplatePath";
                    // The PC template path comes from the app web config and the mobile path from
                    // the mobile global config. An empty value leaves the hidden field at its
                    // default.
                    var val = NewTools.GetAppWebConfig(tempPath);
                    if (!string.IsNullOrEmpty(val))
                    {
                        //pc端新闻路径
                        hdnewsdiretorie.Value = val;
                    }
                    val = NewTools.GetMobileGlobal(tempPath);
                    if (!string.IsNullOrEmpty(val))
                    {
                        //手机站新闻路径
                        hdmobilenewsdiretorie.Value = val;
                    }
                    //同步路径
                    var newsTongBu = NewTools.GetAppWebConfig("NewsTongBu");
                    // Only the exact text "true" pre-checks the sync-to-mobile box.
                    if (newsTongBu.Equals("true"))
                    {
                        isTongbu.Checked = true;
                    }
                    //初始化模板获取
                    List<ColumnExtend> cols = ColumnExtendXMLTools.FindColumnExtend(ColumnType.News);
                    // The column extensions are serialized with JsonMapper and emitted as a
                    // startup script that assigns the columnExtends variable.
                    if (cols != null)
                    {
                        string style = @"<script type='text/javascript'>
var columnExtends = {0};</script>";
                        Page.ClientScript.RegisterStartupScript(Page.ClientScript.GetType(), "myscript", style.Replace("{0}", JsonMapper.ToJson(cols)).Replace("{1}", hdnewsdiretorie.Value.Trim()).Replace("{2}", hdnewsdiretorie.ClientID));
                    }
                }
                // The column and user-group lists are bound before SetupObject, so the stored
                // column and authority values have items to select.
                FillRanking();
                // The time boxes are read-only in the browser. Their text is still posted and
                // parsed on save.
                txtShowTime.Attributes.Add("readonly", "readonly");
                txtInputTime.Attributes.Add("readonly", "readonly");
                BindColumns();
                SetupObject();
            }
            // This runs on every request, postbacks included, after any first-load setup.
            InvokeMethod("Page_Load_After",new object[]{sender,e});
        }
        #endregion

        #region protected virtual void SetupObject() 初始化
        /// <summary>
        /// 初始化面板内容
        /// </summary>
        protected virtual void SetupObject()
        {
            #region /*** 实例化对象 ***/
            if (OID < 1) { return; } //如果要修改的对象不存在，则返回
            ReadObject(); //读取对象(该对象可以从父类的对象读取)
            #endregion

            // For a copy, the form shows the current time. The loaded entity is not saved here;
            // FillObject builds a new one.
            if (OAction == "copy")
            {
                //如果为复制则新闻发布时间、信息录入时间=当前服务器时间 
                OBJ.InputTime = DateTime.Now;
                OBJ.ShowTime = DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            Ranking = OBJ.OrderID;

            txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm:ss");
            //seo信息设置
            txtPageTitle.Text = OBJ.PageTitle;
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            cbxKeywordContain.Checked = OBJ.KeywordContain;
            ComUtls.SetSelectedItemByValue(dropKeywordMax, OBJ.KeywordMax);
            ComUtls.SetSelectedItemByValue(dropKeywordRepeat, OBJ.KeywordRepeat);

            txtTag.Text = OBJ.Tag;
            txtTitle.Text = OBJ.Title;
            txtShortTitle.Text = OBJ.ShortTitle;
            txtShortDesc.Text = OBJ.ShortDesc;
            txtContent.Value = OBJ.Content;
            hdThumbnail.Value = OBJ.PhotoPath;

            //去掉URL中的外部链接标记
            string linkurl = OBJ.URL;
            // A link stored as "/redirect" + ReWriteUrlExt + "?" + encrypted text is reversed for
            // editing. Everything after the first "?" is decrypted, so the box shows the original
            // address. Other URLs are shown as stored.
            if (OBJ.URL.StartsWith("/redirect" + OConfig.Common.ReWriteUrlExt + "?"))
            {
                var idx = linkurl.IndexOf("?");
                if (idx > 0)
                {
                    //取到原地址
                    linkurl = linkurl.Substring(idx + 1);
                    if (!string.IsNullOrEmpty(linkurl))
                    {
                        linkurl = StringUtls.Encryption.Decrypt(linkurl, true);
                    }
                }
            }
            txtUrl.Text = linkurl;
            // An empty link selects the "no link" radio button. Any link selects the other one.
            radioUrlNo.Checked = string.IsNullOrEmpty(linkurl);
            radioUrlYes.Checked = !radioUrlNo.Checked;

            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            ddlColumnsSource.SelectedValue = OBJ.ColumnID.ToString();
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            chkIsDelay.Checked = OBJ.Delay == 1;
            txtShowTime.Text = OBJ.ShowTime.ToString("yyyy-MM-dd HH:mm:ss");
            ComUtls.SetSelectedItemByValue(ddlStar, OBJ.Stars);
            txtHits.Text = OBJ.Hits.ToString();
            //生成静态文件名称
            if (!string.IsNullOrEmpty(OBJ.FirstPage))
            {
                // The static file name is the last segment of FirstPage with ".html" removed. For
                // example, "/news/abc.html" gives "abc". The hidden field keeps the same value.
                var fileName = OBJ.FirstPage.Substring(OBJ.FirstPage.LastIndexOf('/') + 1).Replace(".html", "");
                txtFileName.Text = fileName;
                hidFileName.Value = fileName;
            }
            chkIsFullScreen.Checked = OBJ.isFullScreen;
            txtBannerAlt.Text = OBJ.BannerAlt;
            txtBannerURL.Text = OBJ.BannerURL;
            hdBannerPath.Value = OBJ.BannerPath;
            
            //PC端详情页、手机详情页
            hdnewsdiretorie.Value = OBJ.DetaiPageURL;
            // The whole packed value is assigned first and then replaced by the PC part once the
            // split yields parts. It is the same PC + Separate + mobile format that FillObject
            // writes.
            string[] dirs = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (dirs != null && dirs.Length > 0)
            {
                hdnewsdiretorie.Value = dirs[0]; //pc端路径
                if (dirs.Length > 1)
                {
                    hdmobilenewsdiretorie.Value = dirs[1]; //手机路径
                }
            }

            //相关资讯和服务
            RelevantNews.Value = OBJ.MsgNewsIDs;
            RelevantProducts.Value = OBJ.MsgProductIDs;



            //作者
            txtAuthor.Text = OBJ.Authord;
            txtAuthorURL.Text = OBJ.AuthorURL;
            //责任编辑
            txtEditor.Text = OBJ.Editor;
            txtEditorURL.Text = OBJ.EditorURL;
            //来源
            txtReffer.Text = OBJ.Reffer;
            txtRefferURL.Text = OBJ.RefferURL;

            //同步设置
            isTongbu.Checked = OBJ.isToMobile;


            // A copy starts with no static file name, so it does not take the original's page
            // name.
            if (OAction == "copy")
            {
                //如果是复制，则清空文件名
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }
            
            SetOtherFieldValue(OBJ);
        }
        #endregion

        #region protected virtual void FillObject() ...
        protected virtual void FillObject()
        {
            #region /*** 实例化对象 初始化字段***/
            OBJ = new tbNews();
            // For an edit, the entity gets OID and is attached. For a new record or a copy, it has
            // no ID and is saved as a new row.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            
            // Ranking and InputTime come from base-page properties, not from the loaded row.
            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;

            // Full-width commas are normalized to ASCII commas. For example, "a，b" becomes "a,b".
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");

            OBJ.Tag = txtTag.Text.Trim().Replace("，", ",");
            OBJ.KeywordContain = cbxKeywordContain.Checked;
            // Unparseable keyword limits default to 1.
            OBJ.KeywordMax = ComUtls.ParseInt(dropKeywordMax.SelectedValue, 1);
            OBJ.KeywordRepeat = ComUtls.ParseInt(dropKeywordRepeat.Text.Trim(), 1);

            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ShortTitle = txtShortTitle.Text.Trim();
            OBJ.PhotoPath = hdThumbnail.Value;
            OBJ.Content = txtContent.Value;
            OBJ.ShortDesc = txtShortDesc.Text;
            // An empty short description is derived from the body content.
            if (OBJ.ShortDesc.Length == 0)
            {
                OBJ.ShortDesc = ColumnTools.GetShortDesc(OBJ.Content);
            }

            //外部链接转为跳转地址
            var url = txtUrl.Text.Trim();
            if (!string.IsNullOrEmpty(url))
            {
                // Links starting with "http" or "www" are wrapped as "/redirect" + ReWriteUrlExt +
                // "?" + encrypted URL unless the IsChain setting is exactly "false". Relative
                // links are stored unchanged. SetupObject reverses this wrapping.
                if (url.StartsWith("http") || url.StartsWith("www"))
                {
                    if (!OConfig2.AppWebConfigSet.GetAppWebConfig("IsChain").Equals("false"))
                    {
                        url = "/redirect" + OConfig.Common.ReWriteUrlExt + "?" + StringUtls.Encryption.Encrypt(url, true);
                    }

                }
            }
            OBJ.URL = url;
            // With no parseable selection, the item goes to column 1.
            OBJ.ColumnID = ddlColumnsSource.SelectedValue.ParseInt(1);
            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cblAuthority);

            OBJ.Hits = txtHits.Text.Trim().ParseInt(0);
            OBJ.ShowTime = txtShowTime.Text.Trim().ParseDateTime();
            OBJ.Stars = ddlStar.SelectedValue.ParseInt(0);
            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;
            OBJ.Delay = chkIsDelay.Checked ? 1 : 0;

            // For edits with the mobile site enabled, a checked sync box regenerates mobile
            // content from the PC content. When unchecked, the stored mobile content is kept, or
            // regenerated if it is empty. With the mobile site disabled, MContent is not assigned.
            // New and copied items get empty mobile fields, page model "model1", isDelete false
            // and DeleteTime set to now.
            if (OID > 0 && OAction != "copy")
            {
                if (MobileConfig.MEnableMobile == "true")
                {
                    var tb_news = DbSession.Default.Get<tbNews>(tbNews._.ID == OID);
                    var mCont = tb_news==null?"":tb_news.MContent;
                    if (isTongbu.Checked)
                    {
                        OBJ.MContent = IXTEZO.Mobile.String.StringRegex(OBJ.Content);
                    }
                    else
                    {
                        OBJ.MContent = string.IsNullOrEmpty(mCont) ? IXTEZO.Mobile.String.StringRegex(OBJ.Content) : mCont;
                    }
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
             OBJ.MsgNewsIDs = RelevantNews.Value;
             OBJ.MsgProductIDs = RelevantProducts.Value;
             OBJ.PhotoName = string.Empty;
             OBJ.isFullScreen = chkIsFullScreen.Checked;
             OBJ.BannerAlt = txtBannerAlt.Text.Trim();
             OBJ.BannerURL = txtBannerURL.Text.Trim();
             OBJ.BannerPath = hdBannerPath.Value.Trim();
             // PC and mobile template paths are packed with AdminTools.Separate and split again in
             // SetupObject.
             OBJ.DetaiPageURL= hdnewsdiretorie.Value.Trim()+AdminTools.Separate+hdmobilenewsdiretorie.Value.Trim();
             OBJ.DetaiPageType = -1;
             OBJ.Authord = txtAuthor.Text.Trim();
             OBJ.AuthorURL = txtAuthorURL.Text.Trim();
             OBJ.Editor = txtEditor.Text.Trim();
             OBJ.EditorURL = txtEditorURL.Text.Trim();
             OBJ.Reffer = txtReffer.Text.Trim();
             OBJ.RefferURL = txtRefferURL.Text.Trim();
             OBJ.isToMobile = isTongbu.Checked; //是否同步至手机端标记

            GetOtherFieldValue(OBJ);
            #endregion
        }
        #endregion

        #region protected void ReadObject() ...
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbNews>(OID);

            if (OBJ == null)
            {
                RedirectErrorPage("对象({0})不存在。".FormatWith(OID));
            }
        }
        #endregion

        #region protected void BindColumns() ...
        protected virtual void BindColumns()
        {
            var ct = ColumnType.News.ToString();
            // Item 0 of the bound column list is relabelled as the news root.
            DT = AdminTools.GetColumsByCacheByOrderBySID(ct);//全部栏目
            ComUtls.BindDataToDropDownList(ddlColumnsSource, DT.DefaultView, "ReName", "ID");
            ddlColumnsSource.Items[0].Text = "资讯根目录";
            //用户组
            DT = OCache.UserGroup;
            cblAuthority.DataBind(DT.DefaultView, "Title", "ID");
            cblAuthority.Items.RemoveAt(0);//去掉管理员这一项
            
        }
        #endregion

        #region protected virtual void btnSubmit_Click(object sender, EventArgs e) ...
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title is passed to the base handler as the item label, and SaveObject is
            // the save callback.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
        }
        #endregion

        #region 相关栏目的添加页面 protected void AddColumn(object sender, EventArgs e)

        protected void AddColumn(object sender, EventArgs e)
        {
            // The cached "SelectRelevantNews" table is dropped before the column list is rebound.
            AdminTools.RemoveCache<DataTable>("SelectRelevantNews");
            BindColumns();
        }
        #endregion

        #region protected virtual void LinkButton_Click2(object sender, EventArgs e) ...
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // This is a soft delete: isDelete and DeleteTime are set and the row is kept. A log
            // entry is written only when the update affected rows. The alert runs listView in the
            // browser either way.
            int id = DbSession.Default.Update<tbNews>(new Field[] { tbNews._.isDelete, tbNews._.DeleteTime }, new object[] { true, DateTime.Now }, tbNews._.ID == OID);
            if (id > 0)
            {
                IXTEZO.Admin.Tools.AdminTools.InsertLog(ItemName, txtTitle.Text, false, id, IXTEZO.Web.UI.BasePage.RequestActions.移至您的回收站, OID);
            }
            _Alert("删除成功！", "true,function(){listView();}");
        }
        #endregion

        #region protected virtual void SaveObject() ...
        protected virtual void SaveObject()
        {
            // Title uniqueness is checked only for new or copied items. On a duplicate, an alert
            // is shown, IsListView is cleared and nothing is saved.
            if (OID < 1 || OAction == "copy")
            {
                if (AdminTools.CheckTitle(TableName, txtTitle.Text))
                {
                    //繼續返回到自己的新聞頁面讓其修改
                    _Alert("保存失败，已有相同标题的{0}！".FormatWith(ItemName));
                    IsListView = false;
                    return;
                }
            }

            FillObject();
            //受保护的，需要审核才能生效的 
            bool authoriti = false;
            // When the review check returns true, the authoriti value it sets decides Enable,
            // overriding the radio button.
            if (AdminTools.CheckManagerUsersDataInput(OID, OAction, ColumnType.News.ToString(), ref authoriti))
            {
                OBJ.Enable = authoriti;
            }
            int num = DbSession.Default.Save(OBJ);


            // Static pages, the thumbnail upload and the notification all happen only when the
            // save affected rows.
            if (num > 0)
            {
                if (OID > 0 && OAction != "copy")
                {
                    //生成静态HTML 手机和PC端
                    IXTEZO.Web.Mobile.CreateHTML.CreateNewsHtml(OID, txtFileName.Text);
                    IXTEZO.Web.Tools.CreateHTML.CreateNewsHtml(OID, txtFileName.Text);
                }
                else
                {
                    //生成静态HTML 手机和PC端
                    var maxId = (int)DbSession.Default.Max<tbNews>(tbNews._.ID,new BlueCrystal.Data.WhereClip("1=1"));
                    IXTEZO.Web.Mobile.CreateHTML.CreateNewsHtml(maxId, txtFileName.Text);
                    IXTEZO.Web.Tools.CreateHTML.CreateNewsHtml(maxId, txtFileName.Text);
                }

                // The thumbnail path is handed on with the selected column ID and the news column
                // type.
                IXTEZO.Web.Mobile.CreateMobile.UploadFileAndSaveObject(ddlColumnsSource.SelectedValue, ColumnType.News, hdThumbnail.Value.Trim());

                SaveObjectNotify(num, txtTitle.Text.Trim());
            }
        }

        #endregion

        #region 获得旧的URL
        /// <summary>
        /// 获得旧的URL
        /// </summary>
        /// <param name="paraname">参数名</param>
        /// <returns>获得Request.Form[参数名]的值</returns>
        private string RF(string paraname)
        {
            string str = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                str = Request.Form[paraname].ToString();
            return str;
        }

        private string RF(string paraname, string defaultstring)
        {
            string str = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                str = Request.Form[paraname].ToString();
            else str = defaultstring;
            return str;
        }
        #endregion

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
