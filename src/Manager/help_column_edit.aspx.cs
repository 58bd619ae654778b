/*
 * Edits one help column (tbHelpColumn) in the admin area. On the first request Page_Load fills
 * defaults for a new column and binds the ranking, the parent-column list and the user-group
 * checkboxes. SetupObject then copies a stored column into the form, and the width, height and
 * default template are read from the column-extend XML store. On submit, btnSubmit_Click runs
 * DeleteExpandURLButton, saves through the base handler with SaveObject, and removes the cached
 * "SelectRelevantHelp" table. SaveObject calls FillObject, saves the column, saves a tbExpandURL
 * when the column has both an SID and a file name, and writes width, height and template back to
 * the XML store.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

using IXTEZO.Utls;

using IXTEZO;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;

using BlueCrystal.Data;

using OCache = IXTEZO.OCache;

using IXTEZOConfig = IXTEZO.OConfig.Common;
using IXTEZO.OConfig;
using IXTEZO.Utls.UserControls;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 帮助栏目编辑
    /// </summary>
    public class help_column_edit : AdminPageSet, IRequiresSessionState
    {
        /// <summary>
        /// 当前操作的对象
        /// </summary>
        protected tbHelpColumn OBJ;

        /// <summary>
        /// Existing expand URL row of type "help" for this column. FillObject loads it only for
        /// edits, and SaveObject passes it to FillExpandURL, so it stays null for new entries and
        /// copies.
        /// </summary>
        protected tbExpandURL URLOBJ;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.DropDownList ddlMenus;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.TextBox txtFileName;
        protected System.Web.UI.WebControls.HiddenField hidFileName;
        protected System.Web.UI.WebControls.TextBox txtDirectory;
        protected ManagerUserControl.radio_controls rurlNo;
        protected ManagerUserControl.radio_controls rurlYes;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtDefaultTag;
        protected System.Web.UI.WebControls.TextBox txtWidth;
        protected System.Web.UI.WebControls.TextBox txtHeight;
        protected System.Web.UI.WebControls.DropDownList ShowTypes;
        protected System.Web.UI.WebControls.CheckBox IsShowIntroduction;
        protected System.Web.UI.WebControls.CheckBox IsShowDetail;
        protected System.Web.UI.WebControls.DropDownList ddlList;
        protected global::IXTEZOEditor_IXTEZOEditor txtShortDesc;
        protected ManagerUserControl.radio_controls rIsShowDescYes;
        protected ManagerUserControl.radio_controls rIsShowDescNo;
        protected System.Web.UI.WebControls.TextBox txtTitleKeyword;
        protected System.Web.UI.WebControls.TextBox txtPageTitle;
        protected System.Web.UI.WebControls.TextBox txtMetaKeyword;
        protected System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected System.Web.UI.WebControls.HiddenField hdIco;
        protected System.Web.UI.WebControls.HiddenField hdPhotopath;
        protected System.Web.UI.WebControls.HiddenField hdBannerPath;
        protected System.Web.UI.WebControls.CheckBox chkIsFullScreen;
        protected System.Web.UI.WebControls.TextBox txtBannerURL;
        protected System.Web.UI.WebControls.TextBox txtBannerAlt;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected System.Web.UI.WebControls.CheckBox chkIsBest;
        protected System.Web.UI.WebControls.CheckBox chkIsTop;
        protected ManagerUserControl.radio_controls rdoEnableYes;
        protected ManagerUserControl.radio_controls rdoEnableNo;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.HiddenField hdhelpdiretorie;
        protected System.Web.UI.WebControls.HiddenField hdmobilehelpdiretorie;
        protected System.Web.UI.WebControls.HiddenField hdDefaultTemplate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

        /// <summary>
        /// URL type string passed to FillExpandURL in SaveObject; it is the same "help" type that
        /// FillObject searches for.
        /// </summary>
        protected string str_type = "help";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// 操作的项目名称：帮助栏目
        /// </summary>
        protected override string ItemName { get { return "帮助栏目"; } }

        /// <summary>
        /// 操作的表名
        /// </summary>
        protected override string TableName { get { return "tbHelpColumn"; } }

        /// <summary>
        /// 页面加截事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // For a new column, delete is hidden and the directory and time get defaults. The
                // desktop and mobile template paths come from the site config and the mobile
                // globals under the same key, and each is kept only when it is not empty.
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    txtDirectory.Text = IXTEZO.OConfig.Common.HelpHtmlTargetPath;
                    this.txtInputTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    string key = "helpdiretorie";
                    //取站点应用默认路径
                    string helpDirectorie = NVEngine.Tools.NewTools.GetAppWebConfig(key);
                    if (!string.IsNullOrEmpty(helpDirectorie))
                    {
                        hdhelpdiretorie.Value = helpDirectorie;
                    }

                    //取默认设置（手机）
                    helpDirectorie = NVEngine.Tools.NewTools.GetMobileGlobal(key);
                    if (!string.IsNullOrEmpty(helpDirectorie))
                    {
                        this.hdmobilehelpdiretorie.Value = helpDirectorie;
                    }
                }
                // The readonly attribute is added on every first request, for both new and
                // existing columns.
                txtInputTime.Attributes.Add("readonly", "readonly");
                // The parent list and the authority boxes must be bound before SetupObject selects
                // values in them.
                FillRanking();
                BindSystemMenus();
                SetupObject();
                // The boxes are looked up by id so the extend fields are handled only when the
                // markup contains both of them.
                TextBox TextBoxWidth = this.FindControl("txtWidth") as TextBox;
                TextBox TextBoxHeight = this.FindControl("txtHeight") as TextBox;
                if (TextBoxWidth != null && TextBoxHeight != null)
                {
                    // ReadInfo looks up the entry by column id and Help type. When no entry is
                    // stored, both sizes show 0 and the template field is left untouched.
                    ColumnExtend columnExtend = ColumnExtendXMLTools.ReadInfo(OID, ColumnType.Help);
                    if (columnExtend != null)
                    {
                        TextBoxWidth.Text = columnExtend.Width.ToString();
                        TextBoxHeight.Text = columnExtend.Height.ToString();
                        HiddenField hdDefaultTemplate = this.FindControl("hdDefaultTemplate") as HiddenField;
                        if (hdDefaultTemplate != null)
                        {
                            hdDefaultTemplate.Value = columnExtend.DefaultTemplate;
                        }
                    }
                    else
                    {
                        TextBoxWidth.Text = TextBoxHeight.Text = "0";
                    }
                }
            }
            InvokeMethod("Page_Load_After", sender, e);
        }

        /// <summary>
        /// 绑定当前操作对象到界面上
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) { return; }
            ReadObject();
            // Rows with ParentID 0 are refused with an error page, so they can't be edited here.
            if (OBJ.ParentID == 0) { RedirectErrorPage("禁止对菜单限操作！"); return; }
            if (OAction == "copy")
            {
                OBJ.InputTime = System.DateTime.Now;
            }
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            // The external-URL yes/no radios are derived from whether URL is empty.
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
            // Authority is a comma-separated list of user-group ids, matching the ID values bound
            // to cblAuthority.
            IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            hdIco.Value = OBJ.Icon;
            hdPhotopath.Value = OBJ.PhotoPath;
            txtDefaultTag.Text = OBJ.DefaultTag;

            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            ComUtls.SetSelectedItemByValue(ddlMenus, OBJ.ParentID.ToString());
            // An empty stored directory falls back to the configured help output path. Slashes are
            // then trimmed from both ends for display, and FillObject adds them back on save.
            if (OBJ.Directory == string.Empty || OBJ.Directory == "")
            {
                txtDirectory.Text = IXTEZOConfig.HelpHtmlTargetPath;
            }
            else { txtDirectory.Text = OBJ.Directory; }
            txtDirectory.Text = txtDirectory.Text.Trim('/');

            rIsShowDescYes.Checked = OBJ.isShowDesc;
            rIsShowDescNo.Checked = !rIsShowDescYes.Checked;

            // IDs are padded to four digits, for example 12 becomes "0012". Help rows whose sid
            // contains that string are read as this column's items, enabled rows only, ordered by
            // OrderID and then newest first, with 15 passed to ToDataTable.
            string sid = OBJ.ID.ToString().PadLeft(4, '0');
            DataTable tb = BlueCrystal.Data.DbSession.Default.From<IXTEZO.Entities.VW_Help>()
                .Select(IXTEZO.Entities.VW_Help._.Title, IXTEZO.Entities.VW_Help._.ID)
                .Where(IXTEZO.Entities.VW_Help._.sid.Contains(sid) && IXTEZO.Entities.VW_Help._.Enable == true)
                .OrderBy(IXTEZO.Entities.VW_Help._.OrderID.Asc && IXTEZO.Entities.VW_Help._.InputTime.Desc)
                .ToDataTable(15);
            // When there are no such rows, ddlList keeps its existing items and the stored
            // ShowDetail is not selected.
            if (tb.Rows.Count > 0)
            {
                ddlList.Items.Clear();
                ComUtls.BindDataToDropDownList(ddlList, tb.DefaultView, "Title", "ID");
                ddlList.SelectedValue = OBJ.ShowDetail.ToString();
            }
            txtPageSize.Text = OBJ.PageSize.ToString();
            IsShowIntroduction.Checked = OBJ.isShowIntroduction;
            // The detail box is checked only when a detail item is set and the introduction is
            // off, which is the same rule FillObject applies on save.
            if (OBJ.ShowDetail > 0 && !OBJ.isShowIntroduction)
            {
                IsShowDetail.Checked = true;
            }
            ShowTypes.SelectedValue = OBJ.ShowType.ToString();

            hidFileName.Value = OBJ.ExpandURL;
            // A copy clears the file name so that it does not reuse the source column's expand
            // URL.
            if (OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }

            // TempPath holds the desktop and mobile template paths joined by AdminTools.Separate,
            // as written by FillObject. The first part goes to the desktop field, and a second
            // part, if present, goes to the mobile field.
            hdhelpdiretorie.Value = OBJ.TempPath;
            string[] tmpPath = StringUtls.Split(OBJ.TempPath, IXTEZO.Admin.Tools.AdminTools.Separate);
            if (tmpPath != null && tmpPath.Length > 0)
            {
                this.hdhelpdiretorie.Value = tmpPath[0];
                if (tmpPath.Length > 1)
                {
                    this.hdmobilehelpdiretorie.Value = tmpPath[1];
                }
            }
            txtShortDesc.Value = OBJ.ShortDesc;


            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 从界面上读取对象
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbHelpColumn();
            // For an edit, the object is attached to the existing row and its help expand URL is
            // loaded, and that URL row is attached only if it has an id and a non-empty ExpandURL.
            // New entries and copies instead get mobile defaults: MShowDetail 5, and width and
            // height from the mobile config, or 130 when those values don't parse.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
                URLOBJ = BlueCrystal.Data.DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == this.OID && tbExpandURL._.UrlType == "help");
                if (URLOBJ != null && URLOBJ.ID > 0 && URLOBJ.ExpandURL.Length > 0)
                {
                    URLOBJ.Attach();
                }
            }
            else
            {
                OBJ.MShowDetail = 5;
                OBJ.Width = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MHelpListW, 130);
                OBJ.Height = ComUtls.ParseInt(IXTEZO.Mobile.MobileConfig.MHelpListH, 130);
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width commas (，) in the tag, keyword, meta and title fields become ASCII
            // commas.
            OBJ.DefaultTag = this.txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = this.txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = this.txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = this.txtPageTitle.Text.Trim().Replace("，", ",");
            // A parent value that does not parse becomes 1.
            OBJ.ParentID = ComUtls.ParseInt(ddlMenus.SelectedValue, 1);
            OBJ.PhotoName = string.Empty;
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.ShortDesc = txtShortDesc.Value;
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.TitleKeyword = this.txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.URL = txtURL.Text.Trim();
            OBJ.ExpandURL = this.txtFileName.Text.Trim();
            OBJ.Icon = this.hdIco.Value.Trim();
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.Directory = txtDirectory.Text.Trim();
            if (string.IsNullOrEmpty(OBJ.Directory))
            {
                OBJ.Directory = IXTEZOConfig.HelpHtmlTargetPath;
            }
            else
            {
                // Outer slashes are trimmed, every character other than ASCII letters, digits,
                // '/', '_', '-' and CJK ideographs is removed, and the result is wrapped in single
                // slashes. Example: " help dir/a " is trimmed to "help dir/a", the space is
                // dropped to give "helpdir/a", and the result is "/helpdir/a/".
                OBJ.Directory = "/" + System.Text.RegularExpressions.Regex.Replace(OBJ.Directory.Trim('/'), @"[^a-zA-Z0-9/_\-\u4e00-\u9fa5]", "").Trim() + "/";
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
            // ShowDetail keeps the chosen item id only when the detail box is checked and the
            // introduction is off. Otherwise it is -1, which is also the value when the list
            // selection does not parse. Example: detail checked with introduction checked gives
            // -1.
            bool isShowDetail = IsShowDetail.Checked && !OBJ.isShowIntroduction;
            OBJ.ShowDetail = ComUtls.ParseInt(ddlList.SelectedValue, -1);
            if (!isShowDetail) { OBJ.ShowDetail = -1; }
            // Page size defaults to 2 and show type defaults to 1 when their inputs don't parse.
            OBJ.PageSize = ComUtls.ParseInt(txtPageSize.Text.Trim(), 2);
            OBJ.ShowType = ComUtls.ParseInt(ShowTypes.SelectedValue, 1);

            // The separator is always included, even when a path is empty, so SetupObject can
            // split the value back into its desktop and mobile parts.
            OBJ.TempPath = this.hdhelpdiretorie.Value.Trim() + IXTEZO.Admin.Tools.AdminTools.Separate + this.hdmobilehelpdiretorie.Value.Trim();
            OBJ.isShowDesc = this.rIsShowDescYes.Checked;
            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = BlueCrystal.Data.DbSession.Default.Get<tbHelpColumn>(this.OID);
            // A missing column sends the user to the error page with the id in the message.
            if (OBJ == null) { RedirectErrorPage(string.Format("对象({0})不存在。", this.OID)); return; }
        }

        /// <summary>
        /// 绑定菜单
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            // DT holds the help columns from the cache, ordered by sid. When editing, rows whose
            // sid contains this column's padded id are filtered out, which removes the column
            // itself from its own parent choices.
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Help.ToString());
            if (OID > 0 && OAction != "copy")
            {
                string _sid = OID.ToString().PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + _sid + "%'";
            }
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "ReName", "ID");
            // The first list item is relabelled as the help root.
            ddlMenus.Items[0].Text = "帮助根目录";
            // DT is reused for the user groups bound to the authority checkboxes.
            DT = OCache.UserGroup;
            IXTEZO.Utls.UserControls.CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // DeleteExpandURLButton runs before the base save handler, and the cache entry is
            // removed only after the save.
            IXTEZO.OConfig2.PrivateSet.DeleteExpandURLButton(sender, OID, ColumnType.Help);
            base.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            AdminTools.RemoveCache<DataTable>("SelectRelevantHelp");
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int mode = BlueCrystal.Data.DbSession.Default.Save(OBJ);
            //--替换的地址
            string sid = global::ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, ColumnType.Help);
            // The expand URL is saved only when the column has a non-empty SID and a file name.
            // URLOBJ, which is null for new columns and copies, is passed to FillExpandURL along
            // with the SID, type, title, file name, id and both parse pages.
            if (sid.Length > 0 && OBJ.ExpandURL.Trim().Length > 0)
            {
                BlueCrystal.Data.DbSession.Default.Save(IXTEZO.OConfig2.PrivateSet.FillExpandURL(sid, str_type, OBJ.Title, OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage, URLOBJ));
            }
            SaveObjectNotify(mode, txtTitle.Text.Trim());
            TextBox TextBoxWidth = this.FindControl("txtWidth") as TextBox;
            TextBox TextBoxHeight = this.FindControl("txtHeight") as TextBox;
            if (TextBoxWidth != null && TextBoxHeight != null)
            {
                // The extend entry is keyed by column id and Help type, and its template stays
                // empty when the hidden field is absent.
                ColumnExtend newce = new ColumnExtend();
                newce.ID = this.OBJ.ID;
                newce.UrlType = ColumnType.Help;
                newce.Width = ComUtls.ParseInt(TextBoxWidth.Text.Trim(), 0);
                newce.Height = ComUtls.ParseInt(TextBoxHeight.Text.Trim(), 0);
                newce.DefaultTemplate = string.Empty;
                HiddenField hdDefaultTemplate = this.FindControl("hdDefaultTemplate") as HiddenField;
                if (hdDefaultTemplate != null)
                {
                    newce.DefaultTemplate = hdDefaultTemplate.Value.Trim();
                }
                // The whole XML list is read to look for an entry with the same key. If one is
                // found, UpdateInfo writes the new values; otherwise the entry is appended and the
                // list is written with CreateInfo.
                List<ColumnExtend> columnExtendList = ColumnExtendXMLTools.Deserialize();
                ColumnExtend columnExtend = columnExtendList.Find(delegate (ColumnExtend c)
                {
                    return c.ID == newce.ID && c.UrlType == newce.UrlType;
                });
                if (columnExtend != null)
                {
                    ColumnExtendXMLTools.UpdateInfo(newce);
                }
                else
                {
                    columnExtendList.Add(newce);
                    ColumnExtendXMLTools.CreateInfo(columnExtendList);
                }
            }
        }
    }
}
