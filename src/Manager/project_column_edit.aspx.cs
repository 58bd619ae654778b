/*
 * Drives an admin page that creates, edits or copies a project column record and its extended URL
 * entry. On the first request, Page_Load fills the ranking and parent lists and, for an existing
 * ID, copies the stored record into the form through SetupObject. On save, btnSubmit_Click passes
 * SaveObject to the base editor handler. SaveObject rebuilds OBJ from the form in FillObject,
 * saves it, then writes the extended URL row and rebinds the attribute repeater. FillObject sets
 * URLOBJ when editing, and SaveObject hands it to the extended URL builder.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using System.Text.RegularExpressions;
using IXTEZO.Utls.UserControls;
using System.Data;
using IXTEZO.Mobile;
using NVEngine;
using NVEngine.Tools;
using IXTEZO.Utls;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.API;
using IXTEZO.OConfig;
using IXTEZO.OConfig2;
using BlueCrystal.Data;
using CheckBoxList = IXTEZO.Utls.UserControls.CheckBoxList;

namespace IXTEZO.Web.Manager
{
    public partial class project_column_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected override string ItemName 
        {
            get { return "方案服务分类"; }
        }

        protected override string TableName
        {
            get { return "tbProjectColumn"; }
        }

        /// <summary>
        /// Holds the record being shown or saved. ReadObject loads it from the database, and
        /// FillObject replaces it with an entity built from the form.
        /// </summary>
        protected tbProjectColumn OBJ;

        /// <summary>
        /// The extended URL row of type "project" for this column. FillObject sets it only when
        /// editing and not copying, so new and copied columns pass null to FillExpandURL.
        /// </summary>
        protected tbExpandURL URLOBJ;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // An ID below 1 means a new record: delete is hidden, and the time and directory
                // get defaults. Both template directories are taken from the "projectdiretorie"
                // key, one from the app config and one from the mobile globals, and each is used
                // only if non-empty.
                if (base.OID < 1)
                {
                    btnDel.Visible = false;
                    txtDirectory.Text = Common.ProjectHtmlTargetPath;
                    txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string name = "projectdiretorie";
                    string p = NewTools.GetAppWebConfig(name);
                    if (!string.IsNullOrEmpty(p))
                    {
                        hdprojectdiretorie.Value = p;
                    }
                    p = NewTools.GetMobileGlobal(name);
                    if (!string.IsNullOrEmpty(p))
                    {
                        hdmobileprojectdiretorie.Value = p;
                    }
                }

                txtInputTime.Attributes.Add("readonly", "readonly");

                this.FillRanking();

                this.BindSystemMenus();

                this.SetupObject();
            }
            // Runs on every request, postbacks included, after the first-load setup.
            base.InvokeMethod("Page_Load_After", sender, e);
        }

        /// <summary>
        /// Copies the stored record into the form controls. It returns early for new records, and
        /// it rejects a record whose ParentID is 0.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (base.OID < 1)
            {
                return;
            }

            this.ReadObject();

            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作进行操作！");
                return;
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
            CheckBoxList.SetValues(cblAuthority, StringUtls.Split(OBJ.Authority, ","));
            hdIco.Value = OBJ.Icon;
            hdPhotopath.Value = OBJ.PhotoPath;
            txtExtendTag.Text = OBJ.ExtendTag;
            txtDefaultTag.Text = OBJ.DefaultTag;
            chkIsBest.Checked = OBJ.isBest;
            chkIsCommend.Checked = OBJ.isCommend;
            chkIsTop.Checked = OBJ.isTop;
            ComUtls.SetSelectedItemByValue(ddlMenus, OBJ.ParentID.ToString());

            if (OBJ.Directory == string.Empty || OBJ.Directory == "")
            {
                txtDirectory.Text = Common.ProjectHtmlTargetPath;
            }
            else
            {
                txtDirectory.Text = OBJ.Directory;
            }
            // Slashes are trimmed only for display; FillObject adds the leading and trailing slash
            // back on save.
            txtDirectory.Text = txtDirectory.Text.Trim(new char[] { '/' });

            RelevantNews.Value = OBJ.MsgNewsIDs;
            RelevantProjects.Value = OBJ.MsgProductIDs;

            rIsShowDescYes.Checked = OBJ.isShowDesc;
            rIsShowDescNo.Checked = !rIsShowDescYes.Checked;

            hidFileName.Value = OBJ.ExpandURL;

            // A copy keeps every field but clears the file name, so the copy does not save the
            // original's extended URL.
            if (this.OAction == "copy")
            {
                hidFileName.Value = string.Empty;
                txtFileName.Text = string.Empty;
            }

            hdprojectdiretorie.Value = OBJ.TempPath;
            // TempPath stores the desktop and mobile template directories joined by
            // AdminTools.Separate. For example, a value with two parts fills both hidden fields,
            // while a single part leaves the mobile field at its default. FillObject joins them
            // again in the same order.
            string[] mTemps = StringUtls.Split(OBJ.TempPath, AdminTools.Separate);
            if (mTemps != null && mTemps.Length > 0)
            {
                hdprojectdiretorie.Value = mTemps[0];
                if (mTemps.Length > 1)
                {
                    hdmobileprojectdiretorie.Value = mTemps[1];
                }
            }

            SetAttributes(OBJ.Attribute);
            // The page size box is looked up by name rather than bound as a field, so its value is
            // only loaded when the markup contains it.
            var mPageSize = this.FindControl("txtPageSize") as TextBox;
            if (mPageSize != null)
                mPageSize.Text = OBJ.PageSize.ToString();

            txtShortDesc.Value = OBJ.ShortDesc;

            base.SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// Fills AttributeRPT from the comma-separated attribute ID list. It clears the repeater
        /// first, so an empty list or no matching rows leaves it empty.
        /// </summary>
        private void SetAttributes(string Attribute)
        {
            string[] Attributes = null;
            AttributeRPT.Controls.Clear();
            if (!string.IsNullOrEmpty(Attribute))
            {
                string temp = Attribute.Trim(new char[] { ',' });
                Attributes = temp.Split(new char[] { ',' });
                if (Attributes != null && Attributes.Length > 0)
                {
                    Attribute = Attribute.Trim().Trim(new char[] { ',' });
                    if (!string.IsNullOrEmpty(Attribute))
                    {
                        // Only the exact config value "false" switches to OrderID ordering; any
                        // other value keeps the stored list order.
                        bool IsOrderByCharIndex = NewTools.GetAppWebConfig("ProjectAttributeOrderByCharIndex").Equals("false") ? false : true;
                        if (IsOrderByCharIndex)
                        {//按purpose中id的位置进行排序
                            List<string> ids = new List<string>();
                            foreach (string id in Attributes)
                            {
                                int n;
                                // Tokens that do not parse as integers are dropped, so the SQL
                                // list holds only numbers.
                                if (int.TryParse(id.Trim(), out n))
                                    ids.Add(n.ToString());
                            }
                            if (ids.Count > 0)
                            {
                                string idList = string.Join(",", ids);
                                // CHARINDEX finds each ID's position inside the comma-wrapped
                                // list. For example, attribute "5,2,9" gives ",5,2,9,", and the
                                // rows come back 5, 2, 9. This branch does not filter on Enable.
                                DataTable dt = DbSession.Default.FromSql(
                                    string.Format("select * from tbProjectAttributeColumn where ID in({0}) order by CHARINDEX(',' + cast(ID AS varchar)+',',',{0},',0) asc", idList)).ToDataTable();
                                if (dt.Rows.Count > 0)
                                {
                                    AttributeRPT.DataSource = dt;
                                    AttributeRPT.DataBind();
                                }
                            }
                        }
                        else
                        {//按ID排序
                            // Returns only enabled attributes, ordered by OrderID and then by
                            // InputTime, whatever order the stored list has.
                            DataTable dt = DbSession.Default.From<tbProjectAttributeColumn>().
                                Where(tbProjectAttributeColumn._.Enable == true && tbProjectAttributeColumn._.ID.In(Attributes)).
                                        OrderBy(tbProjectAttributeColumn._.OrderID.Asc && tbProjectAttributeColumn._.InputTime.Asc).ToDataTable();

                            if (dt.Rows.Count > 0)
                            {
                                AttributeRPT.DataSource = dt;
                                AttributeRPT.DataBind();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh entity from the form instead of changing the loaded one. When editing,
        /// the entity gets the existing ID and is attached, so the save targets that row. New and
        /// copied columns get no ID and take the mobile list defaults instead.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbProjectColumn();
            if (this.OID > 0 && this.OAction != "copy")
            {
                OBJ.ID = this.OID;
                OBJ.Attach();

                // 获取扩展Url的地址
                URLOBJ = DbSession.Default.Get<tbExpandURL>(tbExpandURL._.ColumnID == this.OID && tbExpandURL._.UrlType == "project");
                if (URLOBJ != null && URLOBJ.ID > 0 && URLOBJ.ExpandURL.Length > 0)
                {
                    URLOBJ.Attach();
                }
            }
            else
            {
                OBJ.MShowDetail = 1;
                // Mobile list width and height fall back to 130 when the config value does not
                // parse.
                OBJ.Width = ComUtls.ParseInt(MobileConfig.MProjectListW, 130);
                OBJ.Height = ComUtls.ParseInt(MobileConfig.MProjectListH, 130);
            }

            OBJ.OrderID = this.Ranking;
            OBJ.Enable = rdoEnableYes.Checked;
            OBJ.InputTime = InputTime;

            // Full-width Chinese commas are turned into ASCII commas so tag lists split the same
            // way as lists typed with ASCII commas.
            OBJ.DefaultTag = txtDefaultTag.Text.Trim().Replace("，", ",");
            OBJ.Discount = 10;

            OBJ.MetaDescription = txtMetaDescription.Text.Trim().Replace("，", ",");
            OBJ.MetaKeyword = txtMetaKeyword.Text.Trim().Replace("，", ",");
            OBJ.PageTitle = txtPageTitle.Text.Trim().Replace("，", ",");

            // Falls back to parent 1 when the selected value does not parse.
            OBJ.ParentID = ComUtls.ParseInt(ddlMenus.SelectedValue, 1);
            OBJ.PhotoName = string.Empty;
            OBJ.PhotoPath = hdPhotopath.Value.Trim();
            OBJ.ShortDesc = txtShortDesc.Value;
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.TitleKeyword = txtTitleKeyword.Text.Trim().Replace("，",",");
            OBJ.URL = txtURL.Text.Trim();
            OBJ.ExpandURL = txtFileName.Text.Trim();

            OBJ.Icon = hdIco.Value.Trim();
            OBJ.PhotoPath = hdPhotopath.Value.Trim();
            OBJ.MsgTags = txtDefaultTag.Text.Replace("，", ",");
            OBJ.ExtendTag = txtExtendTag.Text.Replace("，", ",");

            OBJ.isShowSubFolder = false;

            OBJ.isShowMsg = false;

            OBJ.MsgNewsIDs = RelevantNews.Value;
            OBJ.MsgProductIDs = RelevantProjects.Value;

            OBJ.isShowAD = false;
            OBJ.ADKeyword = string.Empty;
            OBJ.BrankName = string.Empty;
            OBJ.isShowCommend = false;

            OBJ.Directory = txtDirectory.Text.Trim();
            var mPageSize = this.FindControl("txtPageSize") as TextBox;
            // An unparseable size becomes 20, and a missing control gives 0.
            if (mPageSize != null)
                OBJ.PageSize = ComUtls.ParseInt(mPageSize.Text.Trim(), 20);
            else
                OBJ.PageSize = 0;
            if (string.IsNullOrEmpty(OBJ.Directory))
            {
                OBJ.Directory = Common.ProjectTemplatePath;
            }
            else
            {
                // Surrounding slashes are removed and every character except letters, digits,
                // slash, underscore, hyphen and CJK ideographs is stripped, then both slashes are
                // added back. For example, "/news/a b?/" becomes "/news/ab/". An empty value uses
                // Common.ProjectTemplatePath instead.
                OBJ.Directory = "/" + Regex.Replace(OBJ.Directory.Trim(new char[] { '/' }), @"[^a-zA-Z0-9/_\-\u4e00-\u9fa5]", "").Trim() + "/";
            }

            OBJ.isTop = chkIsTop.Checked;
            OBJ.isCommend = chkIsCommend.Checked;
            OBJ.isBest = chkIsBest.Checked;

            OBJ.isShowDesc = rdoEnableYes.Checked;

            OBJ.Authority = CheckBoxList.GetSelectValue(cblAuthority);

            OBJ.isFullScreen = chkIsFullScreen.Checked;
            OBJ.BannerAlt = txtBannerAlt.Text.Trim();
            OBJ.BannerURL = txtBannerURL.Text.Trim();
            OBJ.BannerPath = hdBannerPath.Value.Trim();

            OBJ.TempPath = string.Concat(hdprojectdiretorie.Value.Trim(), AdminTools.Separate, hdmobileprojectdiretorie.Value.Trim());

            // The selected attribute IDs come from the raw posted field "attrid", not from a
            // server control.
            OBJ.Attribute = this.RF("attrid").Trim();
            OBJ.isShowDesc = rIsShowDescYes.Checked;
            this.GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbProjectColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage($"对象({OID})不存在。");
            }
        }

        /// <summary>
        /// Fills the parent dropdown from the cached project columns and the authority checkboxes
        /// from the cached user groups.
        /// </summary>
        protected virtual void BindSystemMenus()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Project.ToString());
            if (this.OID > 0 && this.OAction != "copy")
            {
                // The ID is zero-padded to four digits, so 7 becomes "0007". Every row whose sid
                // contains that code is removed from the dropdown, so the edited column is not
                // offered as its own parent. Copies keep the full list.
                var cur = $"{OID:0000}".PadLeft(4, '0');
                DT.DefaultView.RowFilter = "sid not like'%" + cur + "%'";
            }
            ComUtls.BindDataToDropDownList(ddlMenus, DT.DefaultView, "ReName", "ID");
            // The first entry is relabelled as the root choice after binding.
            ddlMenus.Items[0].Text = "方案根目录";

            DT = OCache.UserGroup;
            CheckBoxList.DataBind(cblAuthority, DT.DefaultView, "Title", "ID");
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            PrivateSet.DeleteExpandURLButton(sender, OID, ColumnType.Project);
            // SaveObject is passed as a delegate; the base handler decides when it runs and
            // reports with the trimmed title.
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            // The cached relevant-project table is cleared after saving.
            AdminTools.RemoveCache<DataTable>("SelectRelevantProject");
        }

        protected virtual void SaveObject()
        {
            FillObject();

            int returnValue = DbSession.Default.Save<tbProjectColumn>(OBJ);
            // The SID is computed after the save so that a newly inserted column already has its
            // ID.
            string mSID = ColumnTools.GetSID(OBJ.ID, OBJ.ParentID, ColumnType.Project);

            //保存到扩展表中
            if (mSID.Length > 0
                && OBJ.ExpandURL.Trim().Length > 0)
            {
                DbSession.Default.Save<tbExpandURL>(PrivateSet.FillExpandURL(mSID, "project", OBJ.Title,
                    OBJ.ExpandURL, OBJ.ID, OBJ.ParsePage, OBJ.MParsePage, URLOBJ));
            }

            // SetupObject runs only on the first request, so the attribute repeater is rebound
            // here to show the saved list after the postback.
            SetAttributes(OBJ.Attribute);

            base.SaveObjectNotify(returnValue, txtTitle.Text.Trim());
        }
    }
}
