/*
 * Provides the admin edit page for one tbAgentColumn row, plus its expand-URL record and its
 * width, height and template entry in the ColumnExtend XML store. On first load, Page_Load sets
 * defaults for a new row and fills the ranking list, the parent dropdown and the user-group list.
 * SetupObject then copies the stored row into the controls. On submit, btnSubmit_Click passes
 * SaveObject to the base ActionEditorButton_Click. SaveObject calls FillObject to rebuild OBJ and
 * URLOBJ from the controls, saves them and then writes the ColumnExtend entry. With the "copy"
 * action, the row is rebuilt without its ID and the file name is cleared.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using NVEngine.Tools;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using MobileConfig = IXTEZO.Mobile.MobileConfig;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using CheckBoxList = IXTEZO.Utls.UserControls.CheckBoxList;

namespace IXTEZO.Web.Manager
{
    public class agent_column_edit : AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected DropDownList ddlMenus;
        protected TextBox txtTitle;
        protected TextBox txtFileName;
        protected HiddenField hidFileName;
        protected TextBox txtDirectory;
        protected ManagerUserControl.radio_controls rurlNo;
        protected ManagerUserControl.radio_controls rurlYes;
        protected TextBox txtURL;
        protected TextBox txtDefaultTag;
        protected TextBox txtWidth;
        protected TextBox txtHeight;
        protected DropDownList ShowTypes;
        protected CheckBox IsShowIntroduction;
        protected CheckBox IsShowDetail;
        protected DropDownList ddlList;
        protected global::IXTEZOEditor_IXTEZOEditor txtShortDesc;
        protected ManagerUserControl.radio_controls rIsShowDescYes;
        protected ManagerUserControl.radio_controls rIsShowDescNo;
        protected TextBox txtTitleKeyword;
        protected TextBox txtPageTitle;
        protected TextBox txtMetaKeyword;
        protected TextBox txtMetaDescription;
        protected HiddenField hdIco;
        protected HiddenField hdPhotopath;
        protected HiddenField hdBannerPath;
        protected CheckBox chkIsFullScreen;
        protected TextBox txtBannerURL;
        protected TextBox txtBannerAlt;
        protected TextBox txtPageSize;
        protected System.Web.UI.WebControls.CheckBoxList cblAuthority;
        protected DropDownList ddlRanking;
        protected CheckBox chkIsCommend;
        protected CheckBox chkIsBest;
        protected CheckBox chkIsTop;
        protected ManagerUserControl.radio_controls rdoEnableYes;
        protected ManagerUserControl.radio_controls rdoEnableNo;
        protected ManagerUserControl.radio_controls rdoModelTypeYes;
        protected ManagerUserControl.radio_controls rdoModelTypeNo;
        protected TextBox txtInputTime;
        protected HiddenField hdagentdiretorie;
        protected HiddenField hdmobileagentdiretorie;
        protected HiddenField hdDefaultTemplate;
        protected Button btnSave;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        /// <summary>
        /// Holds the row being edited. ReadObject loads it for display, and FillObject replaces it
        /// with a fresh entity built from the form before each save.
        /// </summary>
        protected tbAgentColumn OBJ;
        /// <summary>
        /// Holds the existing "agent" expand-URL record for this column. FillObject loads it only
        /// when editing, not when copying, and SaveObject hands it to FillExpandURL. It stays null
        /// for new and copied rows.
        /// </summary>
        protected tbExpandURL URLOBJ;

        #region 通用栏目参数
        protected string str_type = "agent";
        #endregion

        protected override string ItemName
        {
            get { return "招商加盟分类"; }
        }

        protected override string TableName
        {
            get { return "tbAgentColumn"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Sets defaults for a new row: the delete button is hidden, the time is set to now
                // and the directory comes from config. Both template-directory hidden fields are
                // read under the same key, and an empty setting leaves its field as it was.
                if (OID < 1)//不存在编号
                {
                    this.btnDel.Visible = false;
                    this.InputTime = DateTime.Now;
                    this.txtDirectory.Text = OConfig.Common.AgentHtmlTargetPath;

                    string key = "agentdiretorie";
                    string value = NewTools.GetAppWebConfig(key);
                    if (!String.IsNullOrEmpty(value))
                    {
                        this.hdagentdiretorie.Value = value;
                    }
                    value = NewTools.GetMobileGlobal(key);
                    if (!String.IsNullOrEmpty(value))
                    {
                        this.hdmobileagentdiretorie.Value = value;
                    }
                }
                // The readonly attribute stops the time field from being typed into in the
                // browser.
                this.txtInputTime.Attributes.Add("readonly", "readonly");
                // Order matters here: BindSystemMenus must fill ddlMenus and cblAuthority before
                // SetupObject selects the saved parent and authority values in them.
                FillRanking();
                BindSystemMenus();
                SetupObject();

                #region 展示宽度
                // The controls are found by id, so this block is skipped when the markup lacks
                // either text box.
                TextBox txtWidth = FindControl("txtWidth") as TextBox;
                TextBox txtHeight = FindControl("txtHeight") as TextBox;

                if (txtWidth != null && txtHeight != null)
                {
                    // When the XML store has no entry for this id and ColumnType.Agent, both sizes
                    // show "0" and the default template field is left untouched.
                    ColumnExtend cf = ColumnExtendXMLTools.ReadInfo(OID, ColumnType.Agent);
                    if (cf != null)
                    {
                        txtWidth.Text = cf.Width.ToString();
                        txtHeight.Text = cf.Height.ToString();

                        var hdDT = FindControl("hdDefaultTemplate") as HiddenField;
                        if (hdDT != null)
                        {
                            hdDT.Value = cf.DefaultTemplate;
                        }
                    }
                    else
                    {
                        txtWidth.Text = txtHeight.Text = "0";
                    }
                }
                #endregion
            }

            // This call runs on every request, postbacks included, after the first-load setup
            // above.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        /// <summary>
        /// Returns at once for a new row. Otherwise it reads the row, stops with an error page when
        /// ParentID is 0, and copies every field into the matching controls.
        /// </summary>
        protected virtual void SetupObject()
        {

            if (OID < 1)//不存在编号
            {
                return;
            }
            ReadObject();

            ///数据权验证
            if (OBJ.ParentID == 0)
            {
                this.RedirectErrorPage("禁止对菜单限操作！");
                return;
            }
            // For a copy, the shown time is reset to now, and the file name fields are cleared
            // further down, so the copy does not reuse the source's expand URL.
            if(this.OAction=="copy")
            {
                this.OBJ.InputTime = DateTime.Now;
            } 
            rdoEnableYes.Checked = OBJ.Enable;
            rdoEnableNo.Checked = !rdoEnableYes.Checked;

            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            // Whether URL is empty decides the radio pair: a null or "" URL selects rurlNo.
            this.rurlYes.Checked = !String.IsNullOrEmpty(OBJ.URL);
            this.rurlNo.Checked = !this.rurlYes.Checked;
            this.txtDefaultTag.Text = OBJ.DefaultTag;
            this.txtMetaDescription.Text = OBJ.MetaDescription;
            this.txtMetaKeyword.Text = OBJ.MetaKeyword;
            this.txtPageTitle.Text = OBJ.PageTitle;
            this.chkIsFullScreen.Checked = OBJ.isFullScreen;
            this.txtBannerAlt.Text = OBJ.BannerAlt;
            this.txtBannerURL.Text = OBJ.BannerURL;
            this.hdBannerPath.Value = OBJ.BannerPath;
            this.txtTitle.Text = OBJ.Title;
            this.txtTitleKeyword.Text = OBJ.TitleKeyword;
            this.txtURL.Text = OBJ.URL;
            this.txtFileName.Text = OBJ.ExpandURL;
            CheckBoxList.SetValues(this.cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            this.hdIco.Value = OBJ.Icon;
            this.hdPhotopath.Value = OBJ.PhotoPath;
            txtDefaultTag.Text = OBJ.DefaultTag;
            this.chkIsBest.Checked = OBJ.isBest;
            this.chkIsCommend.Checked = OBJ.isCommend;
            this.chkIsTop.Checked = OBJ.isTop;
            IXTEZO.ComUtls.SetSelectedItemByValue(this.ddlMenus, OBJ.ParentID.ToString());
            // An empty directory falls back to the configured path. Either way, the slashes at
            // both ends are removed for display: "/agent/" shows as "agent". FillObject adds them
            // back.
            if (OBJ.Directory == string.Empty || OBJ.Directory == "")
            {
                this.txtDirectory.Text = OConfig.Common.AgentHtmlTargetPath;
            }
            else
            {
                this.txtDirectory.Text = OBJ.Directory;
            }
            this.txtDirectory.Text = this.txtDirectory.Text.Trim('/');
            rIsShowDescYes.Checked = OBJ.isShowDesc;
            rIsShowDescNo.Checked = !rIsShowDescYes.Checked;
            // The ID is padded to four digits (7 becomes "0007", while 12345 stays "12345"). Up to
            // 15 enabled VW_Agent rows whose sid contains that text are listed, ordered by OrderID
            // and then newest first. With no rows, ddlList keeps its markup items.
            string sidNew = OBJ.ID.ToString().PadLeft(4, '0');
            DataTable dtList = DbSession.Default.From<VW_Agent>().Select(VW_Agent._.Title, VW_Agent._.ID).Where(VW_Agent._.sid.Contains(sidNew) && VW_Agent._.Enable == true).OrderBy(VW_Agent._.OrderID.Asc & VW_Agent._.InputTime.Desc).ToDataTable(15);
            if (dtList.Rows.Count > 0)
            {
                ddlList.Items.Clear();
                IXTEZO.ComUtls.BindDataToDropDownList(ddlList, dtList.DefaultView, "Title", "ID");
                ddlList.SelectedValue = OBJ.ShowDetail.ToString();
            }
            txtPageSize.Text = OBJ.PageSize.ToString();
            IsShowIntroduction.Checked = OBJ.isShowIntroduction;
            // The detail box is ticked only when a detail item is stored and introduction is off.
            // FillObject applies the same rule in reverse and stores -1 otherwise.
            if (OBJ.ShowDetail > 0 && !OBJ.isShowIntroduction)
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
            // TempPath holds the PC and mobile template directories joined by AdminTools.Separate,
            // as FillObject writes them. The first part goes to hdagentdiretorie and the second,
            // if present, to the mobile field.
            hdagentdiretorie.Value = OBJ.TempPath;
            string[] temppaths = StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (temppaths != null && temppaths.Length > 0)
            {
                hdagentdiretorie.Value = temppaths[0];

                if (temppaths.Length > 1)
                {
                    hdmobileagentdiretorie.Value = temppaths[1];
                }
            }

            // A ModelType of 0 selects the Yes radio. FillObject writes 0 for Yes and 1 otherwise.
            this.rdoModelTypeYes.Checked = OBJ.ModelType.Equals(0);
            this.rdoModelTypeNo.Checked = !this.rdoModelTypeYes.Checked;
            txtShortDesc.Value = OBJ.ShortDesc;

            SetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// A fresh entity is built each time. When editing, it gets OID and is attached, and the
        /// existing expand-URL row is looked up. A new row or a copy gets mobile defaults instead:
        /// MShowDetail is 5, and width and height come from MobileConfig, falling back to 130 when
        /// a value doesn't parse.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbAgentColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
                URLOBJ = DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == OID && tbExpandURL._.UrlType == "agent");

                // URLOBJ is attached only when it has an ID and a non-empty ExpandURL. Otherwise
                // it is passed on as loaded, or as null.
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
                OBJ.MShowDetail = 5;
                OBJ.Width = ComUtls.ParseInt(MobileConfig.MAgentListW, 130);
                OBJ.Height = ComUtls.ParseInt(MobileConfig.MAgentListH, 130);

            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = this.rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;
            // Full-width commas "，" become ASCII "," in the tag, meta and keyword fields, so "a，b"
            // is stored as "a,b".
            OBJ.DefaultTag = this.txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.MetaDescription = this.txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = this.txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = this.txtPageTitle.Text.Trim().Replace("，", ",");
            // An unparsable parent value falls back to 1.
            OBJ.ParentID = ComUtls.ParseInt(this.ddlMenus.SelectedValue, 1);
            OBJ.PhotoName = string.Empty;
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.ShortDesc = this.txtShortDesc.Value;
            OBJ.Title = this.txtTitle.Text.Trim();
            OBJ.TitleKeyword = this.txtTitleKeyword.Text.Trim().Replace("，", ",");
            OBJ.URL = this.txtURL.Text.Trim();
            OBJ.ExpandURL = this.txtFileName.Text.Trim();
            OBJ.Icon = this.hdIco.Value.Trim();
            OBJ.PhotoPath = this.hdPhotopath.Value.Trim();
            OBJ.Directory = this.txtDirectory.Text.Trim();
            if (String.IsNullOrEmpty(OBJ.Directory)) // 目录为空，则为默認目录
            {
                OBJ.Directory = OConfig.Common.AgentHtmlTargetPath;
            }
            else
            {
                // The outer slashes are stripped, every character other than an ASCII letter, a
                // digit, "/", "_", "-" or a CJK ideograph is removed, and the result is wrapped in
                // slashes. For example, "/my dir!/" becomes "my dir!", then "mydir", then
                // "/mydir/".
                OBJ.Directory = "/" + System.Text.RegularExpressions.Regex.Replace(OBJ.Directory.Trim('/'), @"[^a-zA-Z0-9/_\-\u4e00-\u9fa5]", "").Trim() + "/";
            }
            OBJ.isTop = this.chkIsTop.Checked;
            OBJ.isCommend = this.chkIsCommend.Checked;
            OBJ.isBest = this.chkIsBest.Checked;
            OBJ.isShowDesc = this.rdoEnableYes.Checked;
            // SetupObject restores this value by splitting it on ",".
            OBJ.Authority = CheckBoxList.GetSelectValue(this.cblAuthority);
            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();
            OBJ.isShowIntroduction = IsShowIntroduction.Checked;
            // ShowDetail takes the dropdown value, or -1 when that doesn't parse. It is forced to
            // -1 unless Detail is ticked and Introduction is not, so ticking both stores -1.
            bool IsShowDetailValue = IsShowDetail.Checked && !OBJ.isShowIntroduction;
            OBJ.ShowDetail = ComUtls.ParseInt(ddlList.SelectedValue, -1);
            if (!IsShowDetailValue)
            {
                OBJ.ShowDetail = -1;
            }
            // PageSize falls back to 2 and ShowType to 1 when their input doesn't parse.
            OBJ.PageSize = ComUtls.ParseInt(txtPageSize.Text.Trim(), 2);
            OBJ.ShowType = ComUtls.ParseInt(ShowTypes.SelectedValue, 1);
            // SetupObject splits this value back on Separate, so the separator must not appear
            // inside either directory.
            OBJ.TempPath = hdagentdiretorie.Value.Trim() + AdminTools.Separate + hdmobileagentdiretorie.Value.Trim();
            OBJ.ModelType = this.rdoModelTypeYes.Checked ? 0 : 1;
            OBJ.isShowDesc = this.rIsShowDescYes.Checked;
            GetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// Loads the row by OID and sends a missing row to the error page.
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbAgentColumn>(OID);

            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        /// <summary>
        /// Fills the parent dropdown from the cached agent columns ordered by SID. When editing,
        /// rows whose sid contains the padded ID are filtered out; for ID 12 that means sid values
        /// containing "0012". DT is then reused for the user groups bound to cblAuthority.
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Agent.ToString());
            //去掉本身和下级栏目
            if (OID > 0 && OAction != "copy")
            {
                string sidNew = OID.ToString().PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + sidNew + "%'";

            }
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlMenus, DT.DefaultView, "ReName", "ID");
            // Assumes the bound list has at least one item, and renames the first one as the root
            // entry.
            this.ddlMenus.Items[0].Text = "加盟根目录";
            DT = OCache.UserGroup;
            CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
        }

        #region 保存对象

        /// <summary>
        /// Runs DeleteExpandURLButton for this OID first, then lets the base save through
        /// SaveObject. Finally it drops the cached "SelectRelevantAgent" table so it is rebuilt.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            OConfig2.PrivateSet.DeleteExpandURLButton(sender, OID, ColumnType.Agent);
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject); //调用方法来保存对象
            AdminTools.RemoveCache<DataTable>("SelectRelevantAgent");
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            // FillObject must run first. The SID is built from OBJ.ID and ParentID after the save,
            // and the expand URL is saved only when both the SID and the file name are non-empty.
            FillObject();
            int objNumber = DbSession.Default.Save(OBJ);
            string sid = ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, ColumnType.Agent);
            if (sid.Length > 0 && OBJ.ExpandURL.Trim().Length > 0)
            {
                DbSession.Default.Save(OConfig2.PrivateSet.FillExpandURL(sid, "agent", OBJ.Title, OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage, this.URLOBJ));
            }
            SaveObjectNotify(objNumber, txtTitle.Text.Trim());

            #region 保存参数

            // Stores width and height (0 when unparsable) and the default template, keyed by
            // OBJ.ID and ColumnType.Agent. An existing entry with the same key is updated and the
            // method returns. Otherwise the entry is appended and the whole list is written back.
            TextBox txtWidth = FindControl("txtWidth") as TextBox;
            TextBox txtHeight = FindControl("txtHeight") as TextBox;

            if (txtWidth != null && txtHeight != null)
            {
                ColumnExtend newce = new ColumnExtend();
                newce.ID = OBJ.ID;
                newce.UrlType = ColumnType.Agent;
                newce.Width = ComUtls.ParseInt(txtWidth.Text.Trim(), 0);
                newce.Height = ComUtls.ParseInt(txtHeight.Text.Trim(), 0);


                newce.DefaultTemplate = string.Empty;
                var hdDT = FindControl("hdDefaultTemplate") as HiddenField;

                if (hdDT != null)
                {
                    newce.DefaultTemplate = hdDT.Value.Trim();
                }

                //读取所有配置
                List<ColumnExtend> cfList = ColumnExtendXMLTools.Deserialize();

                if (cfList.Find(c => c.ID == newce.ID && c.UrlType == newce.UrlType) != null)
                {
                    ColumnExtendXMLTools.UpdateInfo(newce);
                    return;
                }
                cfList.Add(newce);
                //创建
                ColumnExtendXMLTools.CreateInfo(cfList);
            }

            #endregion
        }

        #endregion

    }
}
