/*
 * Provides the admin edit page for one news column (a news category), used for creating, editing
 * or copying it. On the first request Page_Load fills defaults for a new column, binds the
 * parent-menu and user-group lists, then calls SetupObject to copy the stored record into the form
 * and reads width, height and default template from the ColumnExtend XML store. On submit,
 * btnSubmit_Click hands SaveObject to the shared editor handler. SaveObject calls FillObject to
 * rebuild OBJ and URLOBJ from the form, saves the record and its expand-URL row, and then updates
 * or appends the ColumnExtend entry. OID and OAction decide between new (OID below 1), edit and
 * copy throughout.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BlueCrystal.Data;
using IXTEZO.Utls;
using NVEngine.Tools;
using IXTEZO.Entities;

using IXTEZO.Admin.Tools;
#region 管理部分
namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 子栏目编辑界面
    /// </summary>
    public partial class news_column_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Holds the column record, hiding the base member of the same name: SetupObject loads it
        /// from the database and FillObject rebuilds it from the form before saving.
        /// </summary>
        protected new tbNewsColumn OBJ;
        /// <summary>
        /// Expand-URL row of this column, loaded only by FillObject when editing (not copying). It
        /// is passed to FillExpandURL in SaveObject and stays null for new or copied columns.
        /// </summary>
        protected tbExpandURL URLOBJ;
        protected string str_type = "news";
        protected override string ItemName
        {
            get
            {
                return "资讯分类";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbNewsColumn";
            }
        }

        #region 方法区
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first request, so on postback the values the user
            // typed are not overwritten before the click handler reads them.
            if (IsPostBack == false)
            {
                // OID below 1 means a new column: there is nothing to delete, and the fields get
                // defaults instead of stored values.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    //默认生成路径
                    this.txtDirectory.Text = OConfig.Common.NewsHtmlTargetPath;
                    this.txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The default PC and mobile template directories come from two config sources
                    // under the same key. When editing, SetupObject replaces them with the
                    // column's saved TempPath.
                    string key = "newsdiretorie";
                    if(!string.IsNullOrEmpty(NewTools.GetAppWebConfig(key)))
                    {
                        hdnewsdiretorie.Value = NewTools.GetAppWebConfig(key);
                    }
                    if (!string.IsNullOrEmpty(NewTools.GetMobileGlobal(key)))
                    {
                        hdmobilenewsdiretorie.Value = NewTools.GetMobileGlobal(key);
                    }
                    
                } 
                // The read-only attribute only affects the browser, and the box's value is still
                // posted back.
                this.txtInputTime.Attributes.Add("readonly", "readonly");
                // Ranking and the menu list are bound before SetupObject, because SetupObject
                // selects items in ddlMenus by value and those items must already exist.
                FillRanking();
                //绑定栏目信息
                BindSystemMenus();
                //绑定编辑对象信息
                SetupObject();
                //读取资讯列表宽度和高度
                TextBox Width = this.FindControl("txtWidth") as TextBox;
                // FindControl returns null when the markup lacks these boxes, and then the whole
                // width/height step is skipped.
                TextBox Height = this.FindControl("txtHeight") as TextBox;
                if (Width != null && Height != null)
                {
                    // Looks up the entry by column ID and news type. When no entry is found, both
                    // boxes show 0.
                    ColumnExtend CE = ColumnExtendXMLTools.ReadInfo(OID,API.ColumnType.News);
                    if (CE != null)
                    {
                        Width.Text = CE.Width.ToString();
                        Height.Text = CE.Height.ToString();
                        HiddenField hfTemplate = this.FindControl("hdDefaultTemplate") as HiddenField;
                        if(hfTemplate!=null)
                        {
                            hfTemplate.Value = CE.DefaultTemplate;
                        }
                    }
                    else
                    {
                        Width.Text = Height.Text = "0";
                    }
                }

            }
            //执行Page_Load_After
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        /// <summary>
        /// 绑定要编辑的对象
        /// </summary>
        protected virtual void SetupObject()
        {
            // New columns have nothing to load, so the defaults set in Page_Load stay.
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            //不能更改菜单
            if (OBJ.ParentID == 0)
            {
                // A ParentID of 0 marks a top-level menu row, which this page refuses to edit.
                RedirectErrorPage("禁止对菜单限操作！");
                return;
            }
            if (OAction == "copy")
            {
                // A copy gets the current time instead of the source's, and its file name is
                // cleared further down.
                OBJ.InputTime = DateTime.Now;
            }
            this.rdoEnableYes.Checked = OBJ.Enable;
            this.rdoEnableNo.Checked = !this.rdoEnableYes.Checked;
            //排序
            Ranking = OBJ.OrderID;
            //时间
            InputTime = OBJ.InputTime;
            
            // The URL radio pair is derived from whether a URL is stored, not from a separate
            // field.
            rurlYes.Checked = !string.IsNullOrEmpty(OBJ.URL);
            rurlNo.Checked = !rurlYes.Checked;
            txtDefaultTag.Text = OBJ.DefaultTag;
            txtMetaDescription.Text = OBJ.MetaDescription;
            txtMetaKeyword.Text = OBJ.MetaKeyword;
            txtPageTitle.Text = OBJ.PageTitle;
            this.chkIsFullScreen.Checked = OBJ.isFullScreen;
            this.txtBannerAlt.Text = OBJ.BannerAlt;
            this.txtBannerURL.Text = OBJ.BannerURL;
            this.hdBannerPath.Value = OBJ.BannerPath;
            //资讯栏目名称
            txtTitle.Text = OBJ.Title;
            //搜索关键字
            txtTitleKeyword.Text = OBJ.TitleKeyword;
            //URL
            txtURL.Text = OBJ.URL;
            //栏目路径
            txtFileName.Text = OBJ.ExpandURL;
            //权限
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            hdIco.Value = OBJ.Icon;
            //图片地址
            hdPhotopath.Value = OBJ.PhotoPath;
            //自定义标签
            txtDefaultTag.Text = OBJ.DefaultTag;
            //设置
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            //菜单
            ComUtls.SetSelectedItemByValue(ddlMenus, OBJ.ParentID.ToString());
            //存放路径
            if (OBJ.Directory == string.Empty || OBJ.Directory == "")
            {
                txtDirectory.Text = OConfig.Common.NewsHtmlTargetPath;
            }
            else
            {
                txtDirectory.Text = OBJ.Directory;
            }
            //去掉首尾无效斜杠
            txtDirectory.Text = txtDirectory.Text.Trim(new char[] { '/' });

            rIsShowDescYes.Checked = OBJ.isShowDesc;
            rIsShowDescNo.Checked = !rIsShowDescYes.Checked;

            #region 绑定新闻列表
            // The ID is padded to four digits, so 12 becomes "0012", and news whose sid contains
            // that text are listed.
            string sid = OBJ.ID.ToString().PadLeft(4, '0');
            // Lists enabled news matching the padded ID, sorted by OrderID ascending and then
            // newest first, so one can be chosen as the detail item. If none match, ddlList keeps
            // its markup items.
            DataTable dt = DbSession.Default.From<VW_News>()
                    .Select(VW_News._.Title, VW_News._.ID)
                    .Where(VW_News._.sid.Contains(sid) && VW_News._.Enable == true)
                    .OrderBy(VW_News._.OrderID.Asc & VW_News._.InputTime.Desc)
                    .ToDataTable();
            if (dt.Rows.Count > 0)
            {
                ddlList.Items.Clear();
                ComUtls.BindDataToDropDownList(ddlList, dt.DefaultView, "Title", "ID");
                ddlList.SelectedValue = OBJ.ShowDetail.ToString();
            }
            #endregion
            //列表数量
            txtPageSize.Text = OBJ.PageSize.ToString();

            IsShowIntroduction.Checked = OBJ.isShowIntroduction;
            // The detail box is checked only when a positive ShowDetail is stored and introduction
            // mode is off, mirroring the rule in FillObject where -1 means no detail.
            if (OBJ.ShowDetail > 0 && OBJ.isShowIntroduction == false) IsShowDetail.Checked = true;
            ShowTypes.SelectedValue = OBJ.ShowType.ToString();

            hidFileName.Value = OBJ.ExpandURL;

            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }

            hdnewsdiretorie.Value = OBJ.TempPath;
            // TempPath stores the PC and mobile directories joined by AdminTools.Separate. The
            // first part goes to the PC field and any second part to the mobile field.
            string[] paths=StringUtls.Split(OBJ.TempPath,AdminTools.Separate);
            
            if (paths != null && paths.Length > 0)
            {
                hdnewsdiretorie.Value = paths[0];
                if (paths.Length > 1)
                {
                    hdmobilenewsdiretorie.Value = paths[1];
                }
            }
           
            txtShortDesc.Value = OBJ.ShortDesc;

            //扩展属性
            this.SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 编辑对象
        /// </summary>
        protected virtual void FillObject()
        {
            // A fresh entity is built on every save. A copy is treated like a new column, so it
            // never takes the source ID.
            OBJ = new tbNewsColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                (OBJ as tbNewsColumn).Attach();
                // The expand-URL row is matched by column ID and type "news". It is attached only
                // when it exists with an ID and a non-empty URL.
                URLOBJ = DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == OID && tbExpandURL._.UrlType == "news");
                if (URLOBJ != null && URLOBJ.ID > 0 && URLOBJ.ExpandURL.Length > 0)
                {
                    URLOBJ.Attach();
                }
            }
            else
            {
                // New and copied columns get mobile list defaults, and the width and height fall
                // back to 130 when the mobile config values don't parse.
                OBJ.MShowDetail = 5;
                OBJ.Width = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MNewsListW, 130);
                OBJ.Height = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MNewsListH, 130);
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width Chinese commas are turned into ASCII commas, so these comma lists split
            // the same way wherever they are read.
            OBJ.DefaultTag = txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");
            // An unparsable parent selection falls back to 1.
            OBJ.ParentID = ComUtls.ParseInt(ddlMenus.SelectedValue, 1);
            OBJ.PhotoName = string.Empty;
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.ShortDesc = this.txtShortDesc.Value;
            OBJ.Title = this.txtTitle.Text.Trim();
            OBJ.TitleKeyword = this.txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.URL = this.txtURL.Text.Trim();
            OBJ.ExpandURL = this.txtFileName.Text.Trim();
            OBJ.Icon = this.hdIco.Value.Trim();
            OBJ.PhotoPath = hdPhotopath.Value.Trim();
            OBJ.Directory = this.txtDirectory.Text.Trim();
            if (string.IsNullOrEmpty(OBJ.Directory))
            {
                OBJ.Directory = OConfig.Common.NewsHtmlTargetPath;
            }
            else
            {
                // For example, "a b/c!/" is trimmed of slashes to "a b/c!". The regex then keeps
                // only letters, digits, '/', '_', '-' and CJK characters, giving "ab/c", which is
                // wrapped as "/ab/c/".
                OBJ.Directory = "/" + System.Text.RegularExpressions.Regex.Replace(OBJ.Directory.Trim(new char[] { '/' }), @"[^a-zA-Z0-9/_\-\u4e00-\u9fa5]", "").Trim() + "/";
            }
            OBJ.isTop = this.chkIsTop.Checked;
            OBJ.isCommend = this.chkIsCommend.Checked;
            OBJ.isBest = this.chkIsBest.Checked;
            OBJ.isShowDesc = this.rdoEnableYes.Checked;

            OBJ.Authority = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cblAuthority);
            OBJ.isFullScreen = this.chkIsFullScreen.Checked;
            OBJ.BannerAlt = this.txtBannerAlt.Text.Trim();
            OBJ.BannerURL = this.txtBannerURL.Text.Trim();
            OBJ.BannerPath = this.hdBannerPath.Value.Trim();

            OBJ.isShowIntroduction = IsShowIntroduction.Checked;
            // A detail item is saved only when its box is checked and introduction mode is off.
            // Otherwise, or when the selection doesn't parse, ShowDetail becomes -1.
            bool isShowDetail = IsShowDetail.Checked && !OBJ.isShowIntroduction;
            OBJ.ShowDetail = ComUtls.ParseInt(ddlList.SelectedValue, -1);
            if (!isShowDetail) OBJ.ShowDetail = -1;
            // An unparsable page size falls back to 2, and show type falls back to 1.
            OBJ.PageSize = ComUtls.ParseInt(txtPageSize.Text.Trim(), 2);
            OBJ.ShowType = ComUtls.ParseInt(ShowTypes.SelectedValue, 1);

            
            // Joins the PC and mobile directories in the format that SetupObject splits again.
            OBJ.TempPath = hdnewsdiretorie.Value.Trim() + AdminTools.Separate + hdmobilenewsdiretorie.Value.Trim();
            OBJ.isShowDesc = rIsShowDescYes.Checked;
            //扩展属性
            this.GetOtherFieldValue(OBJ);
            
        }
        /// <summary>
        /// 读取对象，如果对象不存在则退出
        /// </summary>
        protected virtual void ReadObject()
        {
            // Loads the record by primary key. A missing record sends the user to the error page.
            OBJ = DbSession.Default.Get<tbNewsColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }
        /// <summary>
        /// 绑定系统菜单
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            // When editing, the filter drops the column itself and every entry whose sid contains
            // its padded ID, so it can't become its own parent. New and copied columns see the
            // full list.
            DT = AdminTools.GetColumsByCacheByOrderBySID(API.ColumnType.News.ToString());
            if (OID > 0 && OAction != "copy")
            {
                string sid = OID.ToString().PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + sid + "%'";
            }
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "ReName", "ID");
            // The first list entry is relabelled as the news root.
            ddlMenus.Items[0].Text = "资讯根目录";
            //绑定权限
            DT = OCache.UserGroup;
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
        }
        /// <summary>
        /// 按钮控制区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The expand-URL button step runs before the save handler, which receives SaveObject
            // as its save action.
            IXTEZO.OConfig2.PrivateSet.DeleteExpandURLButton(sender, OID, API.ColumnType.News);
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // Clears the cached "SelectRelevantNews" table after saving, so later reads rebuild it
            // with this column's changes.
            AdminTools.RemoveCache<DataTable>("SelectRelevantNews");
        }
        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            // FillObject sets both OBJ and URLOBJ, and the expand-URL save below depends on both.
            FillObject();
            int result = DbSession.Default.Save(OBJ);
            // The sid is computed after Save, from the ID and ParentID that were just saved.
            string sid = ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, API.ColumnType.News);
            // The expand-URL row is written only when a sid comes back and a file name was
            // entered.
            if (sid.Length > 0 && OBJ.ExpandURL.Trim().Length > 0)
            {
                DbSession.Default.Save(IXTEZO.OConfig2.PrivateSet.FillExpandURL(sid, "news", OBJ.Title, OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage,URLOBJ));
            }
            SaveObjectNotify(result, txtTitle.Text.Trim());
            TextBox Width = this.FindControl("txtWidth") as TextBox;
            TextBox Height = this.FindControl("txtHeight") as TextBox;
            if (Width != null && Height != null)
            {
                // The ColumnExtend entry is rebuilt from the form. A missing template field leaves
                // an empty template.
                ColumnExtend newce = new ColumnExtend();
                newce.ID = OBJ.ID;
                newce.UrlType = API.ColumnType.News;
                newce.Width = ComUtls.ParseInt(Width.Text.Trim(), 0);
                newce.Height = ComUtls.ParseInt(Height.Text.Trim(), 0);
                newce.DefaultTemplate = string.Empty;
                HiddenField hfTemplate = this.FindControl("hdDefaultTemplate") as HiddenField;
                if (hfTemplate != null)
                {
                    newce.DefaultTemplate = hfTemplate.Value.Trim();
                }
                // Loads the whole XML list. A matching ID and type is updated in place; otherwise
                // the entry is appended and the full list is written back.
                List<ColumnExtend> list = ColumnExtendXMLTools.Deserialize();
                ColumnExtend query = list.Find(c => { return c.ID == newce.ID && c.UrlType == newce.UrlType; });
                if (query != null)
                {
                    ColumnExtendXMLTools.UpdateInfo(newce);
                }
                else
                {
                    list.Add(newce);
                    ColumnExtendXMLTools.CreateInfo(list);
                }
            }
        }

        #endregion
    }
}
#endregion
